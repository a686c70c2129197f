/*
 * Opens the feed stream by passing the stored server config, the credentials and the path from a
 * request generator to FeedsRequestSender. Any exception is printed and turned into a null
 * response, so callers can only detect failure as null.
 */
using System;
using System.Net;
using ZuluFeedsSampleApp.Configuration;
using ZuluFeedsSampleApp.Sender;

namespace ZuluFeedsSampleApp.Feeds
{
    public class ZuluFeedsGatewayImpl : IZuluFeedsGateway
    {
        private readonly FenbeTorAuthenticationInfo _authenticationInfo;
        private readonly ZuluTradingServerConfig _config;
        /// <summary>
        /// The generator is built here, not passed in, so the request path is always the one
        /// ZuluFeedsRequestGeneratorImpl returns.
        /// </summary>
        private readonly IZuluFeedsRequestGenerator _generator = new ZuluFeedsRequestGeneratorImpl();

        public ZuluFeedsGatewayImpl(FenbeTorAuthenticationInfo authenticationInfo, ZuluTradingServerConfig config)
        {
            _authenticationInfo = authenticationInfo;
            _config = config;
        }

        public WebResponse getStream()
        {
            try
            {
                return FeedsRequestSender.sendRequest(_config, _authenticationInfo,
                                                      _generator.getStreamRequest());
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception when getting response: " + e.Message);
                // FeedsRequestSender already returns null for its own failures, so callers handle
                // both cases with the same null check.
                return null;
            }
        }
    }
}
