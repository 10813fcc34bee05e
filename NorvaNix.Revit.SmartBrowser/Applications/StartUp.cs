using Autodesk.Revit.UI;
using NorvaNix.Revit.Extentions.AppVerCheckUtils;
using NorvaNix.Revit.SmartBrowser.Menu;

namespace NorvaNix.Revit.SmartBrowser.Applications
{
    /// <summary>
    /// The add-in's application, named in the .addin manifest beside the assembly: Revit calls
    /// OnStartup once, when it loads the add-in, and the ribbon is built there.
    /// </summary>
    public class StartUp : IExternalApplication
    {
        /// <summary>
        /// Feature switches, read from the package settings by ManageInitialSwitches.
        /// </summary>
        public static bool IncludeSubCategories, ProSB, IncludeFamilyReload, ITXMenu, IncludeCreateSharedParameters, HidePurge, App;

        public Result OnStartup(UIControlledApplication application)
        {
            VersionCheck.UpdateFeedUrl = CurrentPackage.Package.Parameters.GetValue("UpdateFeedUrl");
            CreateMenu.InitializedFromRevitStartUp = true;
            CreateMenu.Create(application);
            return Result.Succeeded;
        }

        public Result OnShutdown(UIControlledApplication application)
        {
            return Result.Succeeded;
        }

        /// <summary>
        /// A switch is on when the component's parameter of that name, or else the package's, is
        /// "true".
        /// </summary>
        public static void ManageInitialSwitches()
        {
            IncludeSubCategories = GetSwitch(nameof(IncludeSubCategories));
            ProSB = GetSwitch(nameof(ProSB));
            IncludeFamilyReload = GetSwitch(nameof(IncludeFamilyReload));
            ITXMenu = GetSwitch(nameof(ITXMenu));
            IncludeCreateSharedParameters = GetSwitch(nameof(IncludeCreateSharedParameters));
            HidePurge = GetSwitch(nameof(HidePurge));
            App = GetSwitch(nameof(App));
        }

        private static bool GetSwitch(string name)
        {
            var value = CurrentComponent.Component.Parameters.GetValue(name) ?? CurrentPackage.Package.Parameters.GetValue(name);
            return bool.TryParse(value, out var on) && on;
        }
    }
}
