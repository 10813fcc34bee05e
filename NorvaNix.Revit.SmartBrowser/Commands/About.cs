/*
 * Shows the product's About box as a read-only Revit command. Execute passes the Revit application
 * to Start. Start picks the UI language, with "en" as the fallback, and sets up the app domain
 * with the product and sub-product resource strings and the help URL. It then resets the culture
 * and opens the About form with localized text. The result is always Succeeded.
 */
namespace NorvaNix.Revit.SmartBrowser.Commands
{
    [Autodesk.Revit.Attributes.Transaction(Autodesk.Revit.Attributes.TransactionMode.ReadOnly)]
    [Autodesk.Revit.Attributes.Journaling(Autodesk.Revit.Attributes.JournalingMode.UsingCommandData)]
    public class About : Autodesk.Revit.UI.IExternalCommand, Ac.AppApi.v3_0_2.Controllers.Interfaces.ISmartRevitAppWithResult
    {
        public Autodesk.Revit.UI.Result Execute(Autodesk.Revit.UI.ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            return Start(commandData.Application);
        }

        public Autodesk.Revit.UI.Result Start(Autodesk.Revit.UI.UIApplication UiApp)
        {
            // The chosen language is read back from Ac.Mui.Localization.Language on the next line,
            // so this assignment must come before InitAppDomain.
            Ac.Mui.Localization.Language = NorvaNix.Utilities.AppDomainUtils.ConfigAppDomain.GetDesiredLanguage("en");

            NorvaNix.Utilities.AppDomainUtils.ConfigAppDomain.InitAppDomain(
                Ac.Mui.Localization.Language, 
                SmartBrowser.Properties.Resources.ApplicationData_ProductH91, 
                SmartBrowser.Properties.Resources.ApplicationData_SubProductH91, 
                EHelpWeb.GetHelpURL()
            );

            Ac.Mui.Utils.Culture.ResetCurrentCultureToOriginal();

            var aboutText = NorvaNix.SmartBrowser.Mui.SmartBrowserMui.GetString("labelAboutText");
            // The About form is filled from the installed package, the package, the component id
            // and the localized text under key "labelAboutText".
            NorvaNix.CommonControls.About.FormAbout.ShowAboutInfo(CurrentPackage.InstalledPackage, CurrentPackage.Package, CurrentComponentId.Id, aboutText);
            return Autodesk.Revit.UI.Result.Succeeded;
        }
    }
}
