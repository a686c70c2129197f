/*
 * Supplies the fixed path "stream", which is appended to the base URL to form the feed endpoint.
 */
namespace ZuluFeedsSampleApp.Feeds
{
    public class ZuluFeedsRequestGeneratorImpl : IZuluFeedsRequestGenerator
    {
        public string getStreamRequest()
        {
            return "stream";
        }
    }
}
