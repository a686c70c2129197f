/*
 * Builds and sends an authenticated GET request for the feed and returns the raw response for the
 * caller to read. Every failure is logged to the console and turned into a null return. HTTP error
 * responses report their status code and description, while other WebExceptions and any other
 * exception report only their message.
 */
using System;
using System.Net;
using System.Text;
using ZuluFeedsSampleApp.Configuration;

namespace ZuluFeedsSampleApp.Sender
{
    public class FeedsRequestSender
    {
        public static WebResponse sendRequest(ZuluTradingServerConfig config,
            FenbeTorAuthenticationInfo authenticationInfo, string feedsRequest)
        {
            try
            {
                // Because the URL is built by plain concatenation, a base URL without its trailing
                // slash would run straight into the path.
                var request = (HttpWebRequest) WebRequest.Create(config.TradingServicesUrl + feedsRequest);

                // The credentials are encoded as ASCII bytes of user:password and then Base64; any
                // non-ASCII character is replaced with '?' by Encoding.ASCII.
                string auth =
                    Convert.ToBase64String(
                        Encoding.ASCII.GetBytes(authenticationInfo.ZuluAccountUsername + ":" +
                                               authenticationInfo.ZuluAccountPassword));

                string authHeader = string.Format("{0} {1}", "Basic", auth);


                request.Method = "GET";
                request.Headers[HttpRequestHeader.Authorization] = authHeader;
                request.ContentType = "text/event-stream; charset=UTF-8"; // in case of events

                // The response comes back still open, and the caller owns it and must dispose it.
                return request.GetResponse();
            }
            catch (WebException webException)
            {
                // When the server returns an HTTP error status, GetResponse throws with Response
                // set. When the failure happens at the network level, Response is null.
                var errorResponse = webException.Response as HttpWebResponse;
                if (errorResponse == null)
                {
                    Console.WriteLine("Exception when sending Feeds Request :" + webException.Message);
                    return null;
                }

                var statusCode = errorResponse.StatusCode;
                var statusDescription = errorResponse.StatusDescription;

                Console.WriteLine("Exception when sending Feeds Request :" + statusCode + ", message: " +
                                  statusDescription);
                return null;
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception when sending Feeds Request :" + e.Message);
                return null;
            }
        }
    }
}
