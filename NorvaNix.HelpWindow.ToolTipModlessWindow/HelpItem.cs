namespace NorvaNix.HelpWindow.ToolTipModlessWindow
{
    /// <summary>
    /// One entry of the modeless help window. The project only creates one, to load this library.
    /// </summary>
    public class HelpItem
    {
    }
}
