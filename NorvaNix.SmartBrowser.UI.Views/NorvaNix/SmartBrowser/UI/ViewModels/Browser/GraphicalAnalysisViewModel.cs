using NorvaNix.Wpf.Extensions.Base;

namespace NorvaNix.SmartBrowser.UI.ViewModels.Browser
{
    /// <summary>
    /// View model of the graphical analysis window; its Close closes the window.
    /// </summary>
    public class GraphicalAnalysisViewModel : ViewModelBase
    {
    }
}
