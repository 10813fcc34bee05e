namespace NorvaNix.Revit.SmartBrowser.Commands
{
    /// <summary>
    /// Opens the family browser on the families loaded in the active project. The work is done by Core under the action "ProjectFamilyBrowser".
    /// </summary>
    [Autodesk.Revit.Attributes.Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
    [Autodesk.Revit.Attributes.Regeneration(Autodesk.Revit.Attributes.RegenerationOption.Manual)]
    public class CommandProjectFamilyBrowser : Autodesk.Revit.UI.IExternalCommand, Autodesk.Revit.UI.IExternalCommandAvailability, Ac.AppApi.v3_0_2.Controllers.Interfaces.ISmartRevitAppWithResult
    {
        public Autodesk.Revit.UI.Result Execute(Autodesk.Revit.UI.ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            return Start(commandData.Application);
        }

        public bool IsCommandAvailable(Autodesk.Revit.UI.UIApplication applicationData, Autodesk.Revit.DB.CategorySet selectedCategories)
        {
            return true;
        }

        public Autodesk.Revit.UI.Result Start(Autodesk.Revit.UI.UIApplication UiApp)
        {
            var revitCore = new Core.Core()
            {
                uiApp = UiApp,
                action = "ProjectFamilyBrowser",
                actionParam = ""
            };

            revitCore.Start();

            return revitCore.Result;
        }
    }
}
