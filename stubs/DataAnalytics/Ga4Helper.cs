// Stand-in for the analytics library: an event is written to Trace and nothing is sent.
using System.Diagnostics;

namespace NorvaNix.DataAnalytics.GoogleAnalytics
{
    public static class Ga4Helper
    {
        public static void SendSuccessEventToGa(string eventName, string value = "None")
        {
            Trace.WriteLine($"Analytics success event: {eventName} = {value}");
        }

        public static void SendFailedEventToGa(string eventName, string value = "None")
        {
            Trace.WriteLine($"Analytics failed event: {eventName} = {value}");
        }
    }
}
