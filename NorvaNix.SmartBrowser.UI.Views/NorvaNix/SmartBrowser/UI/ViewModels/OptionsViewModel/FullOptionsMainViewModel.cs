using NorvaNix.Wpf.Extensions.Base;

namespace NorvaNix.SmartBrowser.UI.ViewModels.OptionsViewModel
{
    /// <summary>
    /// View model of the full options window.
    /// </summary>
    public class FullOptionsMainViewModel : ViewModelBase
    {
    }
}
