// Stand-in for the trading server, which can't be had here: a small HttpListener program that
// checks the Basic credentials and streams the ticks of a file as an event stream.
// Arguments: the prefix it listens on (such as http://127.0.0.1:5080/), the user name and the
// password it accepts, and a ticks file with one JSON tick a line.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace TradingServer
{
    public static class StandInTradingServer
    {
        private static void Main(string[] args)
        {
            Start(args[0], args[1], args[2], args[3]);
            Console.WriteLine("Stand-in trading server listening on " + args[0]);
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// Starts listening and serves one request after another on a background thread until the
        /// returned listener is stopped.
        /// </summary>
        public static HttpListener Start(string prefix, string user, string password, string ticksFile)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();

            var streamPath = new Uri(prefix).AbsolutePath + "stream";
            var expectedAuth = "Basic " + Convert.ToBase64String(Encoding.ASCII.GetBytes(user + ":" + password));
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try
                    {
                        context = listener.GetContext();
                    }
                    catch (Exception e) when (e is HttpListenerException || e is InvalidOperationException)
                    {
                        // Stop() was called, while this thread waited for a request or before.
                        return;
                    }
                    Serve(context, streamPath, expectedAuth, ticksFile);
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        private static void Serve(HttpListenerContext context, string streamPath, string expectedAuth,
            string ticksFile)
        {
            var response = context.Response;
            if (context.Request.Url.AbsolutePath != streamPath)
            {
                response.StatusCode = 404;
            }
            else if (context.Request.Headers["Authorization"] != expectedAuth)
            {
                response.StatusCode = 401;
            }
            else
            {
                response.ContentType = "text/event-stream";
                foreach (var line in File.ReadAllLines(ticksFile))
                {
                    if (line.Trim().Length == 0) continue;
                    var bytes = Encoding.UTF8.GetBytes("data: " + line + "\n\n");
                    response.OutputStream.Write(bytes, 0, bytes.Length);
                    response.OutputStream.Flush();
                }
            }
            response.Close();
        }
    }
}
