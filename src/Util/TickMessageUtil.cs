/*
 * Turns one server-sent-events line into a TickMessage. A line without the "data: " marker returns
 * null. A line whose remainder fails JSON parsing also returns null, and the error is printed.
 */
using System;
using Newtonsoft.Json;
using ZuluFeedsSampleApp.Model;

namespace ZuluFeedsSampleApp.Util
{
    public class TickMessageUtil
    {
        public static TickMessage getTick(string line)
        {
            // Contains finds the marker anywhere in the line, not only at its start.
            if (line.Contains("data: "))
            {
                try
                {
                    // Replace removes every occurrence of the marker, not just a leading one, so
                    // "data: {...}" becomes "{...}".
                    var jsonPart = line.Replace("data: ", "");
                    return JsonConvert.DeserializeObject<TickMessage>(jsonPart);
                }
                catch (Exception e)
                {
                    Console.WriteLine("Exception processing Tick: {0}", e.Message);
                    return null;
                }
            }
            return null;
        }
    }
}
