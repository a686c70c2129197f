/*
 * Holds the trading server's base URL, to which FeedsRequestSender appends the request path by
 * plain string concatenation.
 */
namespace ZuluFeedsSampleApp.Configuration
{
    public class ZuluTradingServerConfig
    {
        public ZuluTradingServerConfig(string tradingServicesUrl)
        {
            TradingServicesUrl = tradingServicesUrl;
        }

        public string TradingServicesUrl { get; private set; }
    }
}
