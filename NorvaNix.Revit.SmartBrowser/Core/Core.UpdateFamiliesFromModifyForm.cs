using System.Runtime.CompilerServices;
using Autodesk.Revit.UI;
using NorvaNix.Repository.Data.Factory;
using NorvaNix.Revit.SmartBrowser.ProjectManager;
using NorvaNix.SmartBrowser.Models.BrowserSettings;
using NorvaNix.SmartBrowser.Mui;
using NorvaNix.Utilities;

namespace NorvaNix.Revit.SmartBrowser.Core
{
    // Updates the project's families from a library in FormReloadFamilies. The form lists the
    // libraries through a WPF view: only Reload names the form, so under Mono the action checks its
    // input and fails only where the form is made.
    public partial class Core
    {
        private Result UpdateFamiliesFromModifyForm()
        {
            if (ActiveDocument(false) == null)
            {
                return Result.Cancelled;
            }
            var librariesConfig = CommonFunctions.CommonFunctions.GetBrowserLibrariesConfiguration();
            if (CollectionUtils.IsNullOrEmptyIList(librariesConfig?.AvailableLibraries))
            {
                return Report(SmartBrowserMui.GetString("messageNoLibraryConfigured", "No family library is configured."), Result.Cancelled);
            }
            return Reload(librariesConfig);
        }

        /// <summary>
        /// Shows FormReloadFamilies on the project and the libraries until the user closes it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Result Reload(BrowserLibrariesConfiguration librariesConfig)
        {
            using (var form = new FormReloadFamilies(uiApp, librariesConfig, new FamiliesXmlLibraryRepositoryFactory()))
            {
                form.HelpRequested += form.OpenHelp;
                form.ShowDialog();
            }
            return Result.Succeeded;
        }
    }
}
