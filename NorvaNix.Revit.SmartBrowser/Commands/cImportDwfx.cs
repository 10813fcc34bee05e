/*
 * Runs the "cImportDwfx" action through a new Core.Core, with an empty action parameter, and
 * returns that Core's Result. Execute passes straight to Start, and the command is always
 * available in every context.
 */
namespace NorvaNix.Revit.SmartBrowser.Commands
{
    [Autodesk.Revit.Attributes.Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
    [Autodesk.Revit.Attributes.Regeneration(Autodesk.Revit.Attributes.RegenerationOption.Manual)]
	public class cImportDwfx : Autodesk.Revit.UI.IExternalCommand, Autodesk.Revit.UI.IExternalCommandAvailability, Ac.AppApi.v3_0_2.Controllers.Interfaces.ISmartRevitAppWithResult
	{
        public Autodesk.Revit.UI.Result Execute(Autodesk.Revit.UI.ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
		{
            return Start(commandData.Application);
		}

        public bool IsCommandAvailable(Autodesk.Revit.UI.UIApplication applicationData, Autodesk.Revit.DB.CategorySet selectedCategories)
        {
            // Always true, so the command is enabled with or without an open document.
            return true;
		}

        public Autodesk.Revit.UI.Result Start(Autodesk.Revit.UI.UIApplication UiApp)
        {
            var revitCore = new Core.Core()
            {
                uiApp = UiApp,
                action = "cImportDwfx",
                actionParam = ""
            };

            revitCore.Start();

            // The Core instance is local, so each run starts from fresh state.
            return revitCore.Result;
        }
	}
}
