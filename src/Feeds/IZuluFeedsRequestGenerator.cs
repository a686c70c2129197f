/*
 * Supplies the request path that is appended to the server's base URL when the feed is opened.
 */
namespace ZuluFeedsSampleApp.Feeds
{
    public interface IZuluFeedsRequestGenerator
    {
        string getStreamRequest();
    }
}
