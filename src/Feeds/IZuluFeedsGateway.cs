/*
 * Abstracts opening the feed stream; the implementation returns null rather than throwing when the
 * request fails.
 */
using System.Net;

namespace ZuluFeedsSampleApp.Feeds
{
    public interface IZuluFeedsGateway
    {
        WebResponse getStream();
    }
}
