namespace NorvaNix.Revit.SmartBrowser.Commands
{
    /// <summary>
    /// Deletes the unused elements of the active family document. The work is done by Core under the action "PurgeFamily".
    /// </summary>
    [Autodesk.Revit.Attributes.Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
    [Autodesk.Revit.Attributes.Regeneration(Autodesk.Revit.Attributes.RegenerationOption.Manual)]
    public class CommandPurgeFamily : Autodesk.Revit.UI.IExternalCommand, Autodesk.Revit.UI.IExternalCommandAvailability, Ac.AppApi.v3_0_2.Controllers.Interfaces.ISmartRevitAppWithResult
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
                action = "PurgeFamily",
                actionParam = ""
            };

            revitCore.Start();

            return revitCore.Result;
        }
    }
}
