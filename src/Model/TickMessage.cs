/*
 * Holds one tick read from an event-stream data line; Json.NET fills the properties from the JSON
 * fields with matching names.
 */
namespace ZuluFeedsSampleApp.Model
{
    public class TickMessage
    {
        public string Currency { get; set; }

        public double Buy { get; set; }

        public double Sell { get; set; }

        public long DateUTCTimeStamp { get; set; }

        public string DateAsString { get; set; }
    }
}
