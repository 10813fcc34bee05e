/*
 * Runs the "CreateSharedParameters" action through a new Core.Core, with an empty action
 * parameter, and returns that Core's Result. Execute and Start lead to the same call, and the
 * command is always reported as available.
 */
namespace NorvaNix.Revit.SmartBrowser.Commands
{
    [Autodesk.Revit.Attributes.Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
    [Autodesk.Revit.Attributes.Regeneration(Autodesk.Revit.Attributes.RegenerationOption.Manual)]
    public class CommandCreateSharedParameters : Autodesk.Revit.UI.IExternalCommand, Autodesk.Revit.UI.IExternalCommandAvailability, Ac.AppApi.v3_0_2.Controllers.Interfaces.ISmartRevitAppWithResult
    {
        public Autodesk.Revit.UI.Result Execute(Autodesk.Revit.UI.ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
        {

            return Start(commandData.Application);
        }

        public bool IsCommandAvailable(Autodesk.Revit.UI.UIApplication applicationData, Autodesk.Revit.DB.CategorySet selectedCategories)
        {
            // The command stays enabled in every context, even with no document open or nothing
            // selected.
            return true;
        }

        public Autodesk.Revit.UI.Result Start(Autodesk.Revit.UI.UIApplication UiApp)
        {
            var revitCore = new Core.Core()
            {
                uiApp = UiApp,
                action = "CreateSharedParameters",
                actionParam = ""
            };

            revitCore.Start();

            // Result is read only after Start returns, so it holds whatever the Core action set.
            return revitCore.Result;
        }
    }
}
