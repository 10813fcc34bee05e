namespace NorvaNix.SmartBrowser.Common.Charts
{
    /// <summary>
    /// One item of a chart, such as a slice of the categories pie chart. The views import this
    /// namespace but use none of its members yet.
    /// </summary>
    public class ChartItem
    {
    }
}
