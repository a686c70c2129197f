/*
 * Runs the gateway's getStream against StandInTradingServer on a loopback port and checks both the
 * ticks it reads and how it fails. xUnit makes a new instance for each test, so the constructor
 * starts a fresh server and Dispose stops it. The Console collection keeps these tests from
 * running at the same time as others that swap Console.Out.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using TradingServer;
using Xunit;
using ZuluFeedsSampleApp.Configuration;
using ZuluFeedsSampleApp.Feeds;
using ZuluFeedsSampleApp.Util;

namespace ZuluFeedsSampleApp.Tests
{
    /// <summary>
    /// Runs the streaming job against the stand-in trading server serving the shipped ticks file.
    /// </summary>
    [Collection("Console")]
    public class FeedsStreamTests : IDisposable
    {
        private readonly string _baseUrl = "http://127.0.0.1:" + FreePort() + "/";
        private readonly HttpListener _server;

        public FeedsStreamTests()
        {
            _server = StandInTradingServer.Start(_baseUrl, "sample_user", "YOUR_PASSWORD", "ticks.txt");
        }

        public void Dispose()
        {
            // Stopping the listener makes the server thread's waiting GetContext throw, which ends
            // that thread.
            _server.Stop();
        }

        /// <summary>
        /// Binding port 0 lets the system pick an unused loopback port, which the probe then gives
        /// up for the caller to use.
        /// </summary>
        private static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint) probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private static IZuluFeedsGateway Gateway(string password, string baseUrl)
        {
            return new ZuluFeedsGatewayImpl(new FenbeTorAuthenticationInfo("sample_user", password),
                new ZuluTradingServerConfig(baseUrl));
        }

        [Fact]
        public void getStream_ReadsEachTickOfTheStream()
        {
            var ticks = new List<string>();
            using (var response = Gateway("YOUR_PASSWORD", _baseUrl).getStream())
            {
                var stream = new StreamReader(response.GetResponseStream());
                string message;
                // The server follows each 'data: ' line with a blank line, so getTick must give
                // null for those blank lines or the list would not end with exactly two entries.
                while ((message = stream.ReadLine()) != null)
                {
                    var tick = TickMessageUtil.getTick(message);
                    if (tick != null)
                        ticks.Add(string.Join("|", tick.Currency, tick.Buy, tick.Sell, tick.DateUTCTimeStamp,
                            tick.DateAsString));
                }
            }

            Assert.Equal(new[]
            {
                "EURUSD|1.0852|1.0854|1765630800000|2025-12-13 13:00:00",
                "GBPUSD|1.2731|1.2734|1765630801000|2025-12-13 13:00:01"
            }, ticks);
        }

        [Fact]
        public void getStream_WrongPasswordOrNoServer_GivesNull()
        {
            var output = new StringWriter();
            var original = Console.Out;
            Console.SetOut(output);
            try
            {
                Assert.Null(Gateway("WRONG_PASSWORD", _baseUrl).getStream());
                Assert.Contains("Unauthorized", output.ToString());

                // A newly probed port has no listener, so the connection fails and getStream gives
                // null rather than throwing.
                Assert.Null(Gateway("YOUR_PASSWORD", "http://127.0.0.1:" + FreePort() + "/").getStream());
            }
            finally
            {
                Console.SetOut(original);
            }
        }
    }
}
