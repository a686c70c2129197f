/*
 * Console entry point that opens the feed with fixed credentials and a base URL taken from the
 * first argument or a default. It reads the response line by line and prints each tick that
 * parses, skipping the rest. The loop ends when the server closes the stream. If the connection
 * fails, the response is null and only the exit prompt is printed.
 */
using System;
using System.IO;
using ZuluFeedsSampleApp.Configuration;
using ZuluFeedsSampleApp.Feeds;
using ZuluFeedsSampleApp.Util;

namespace ZuluFeedsSampleApp
{
    internal class ZuluFeedsSampleApp
    {
        private static void Main(string[] args)
        {
            // The URL needs its trailing slash because the request path is appended to it by plain
            // string concatenation. The first argument, when given, is the trading server's base URL.
            var config = new ZuluTradingServerConfig(args.Length > 0 ? args[0] : "https://tradingserver.example/");
            var authenticationInfo = new FenbeTorAuthenticationInfo(
                "sample_user",
                "YOUR_PASSWORD");
            IZuluFeedsGateway zuluFeedsGateway = new ZuluFeedsGatewayImpl(authenticationInfo,
                config);


            try
            {
                // using var disposes the response when the try block exits, even if reading
                // throws; a null response is allowed and is simply not disposed.
                using var response = zuluFeedsGateway.getStream();

                if (response != null)
                {
                    var receiveStream = response.GetResponseStream();
                    using var stream = new StreamReader(receiveStream);
                    string message;
                    // ReadLine blocks until the next line arrives, so the loop runs for as long as
                    // the server keeps the stream open.
                    while ((message = stream.ReadLine()) != null)
                    {
                        var tickMessage = TickMessageUtil.getTick(message);

                        // Blank separator lines and any other lines without data yield null and
                        // are skipped.
                        if (tickMessage == null) continue;

                        Console.Write("tick:");
                        Console.Write(" currency: " + tickMessage.Currency);
                        Console.Write(", buy: " + tickMessage.Buy);
                        Console.Write(", sell: " + tickMessage.Sell);
                        Console.Write(", timeStampInUtc: " + tickMessage.DateUTCTimeStamp);
                        Console.Write(", dateAsString: " + tickMessage.DateAsString);
                        Console.WriteLine();
                    }
                }
            }
            catch (Exception e)
            {
                Console.Out.WriteLine("Exception requesting for feeds: " + e.Message);
            }

            Console.WriteLine();
            Console.WriteLine("Press any key to exit...");
            // Waits for a key so the console window stays open after the stream ends or fails.
            Console.ReadKey();
        }
    }
}
