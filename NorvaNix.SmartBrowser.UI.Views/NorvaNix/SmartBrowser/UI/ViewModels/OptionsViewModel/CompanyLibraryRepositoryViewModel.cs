using NorvaNix.Wpf.Extensions.Base;

namespace NorvaNix.SmartBrowser.UI.ViewModels.OptionsViewModel
{
    /// <summary>
    /// View model of the simple options window, which shows the company library's storage
    /// location.
    /// </summary>
    public class CompanyLibraryRepositoryViewModel : ViewModelBase
    {
    }
}
