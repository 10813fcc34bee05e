// Stand-in for the analytics library: an event is written to Trace and nothing is sent.
using System.Diagnostics;

namespace NorvaNix.DataAnalytics
{
    public class TelemetryEvent
    {
        public static TelemetryEvent Create(string name, string value, int count)
        {
            Trace.WriteLine($"Telemetry event: {name} = {value} ({count})");
            return new TelemetryEvent();
        }
    }
}
