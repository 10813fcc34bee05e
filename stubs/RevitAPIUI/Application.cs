// Stand-in for the Revit API (RevitAPIUI.dll): the user interface application and its document,
// and what Revit hands to add-ins and commands.
using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Events;

namespace Autodesk.Revit.UI
{
    public enum Result
    {
        Succeeded,
        Failed,
        Cancelled
    }

    public class UIApplication
    {
        public UIApplication(Autodesk.Revit.ApplicationServices.Application application)
        {
            Application = application;
        }

        public Autodesk.Revit.ApplicationServices.Application Application { get; }

        /// <summary>
        /// The document open in the user interface; a host sets it when it opens a document.
        /// </summary>
        public UIDocument ActiveUIDocument { get; set; }

        /// <summary>
        /// Opens the file and makes it the active document.
        /// </summary>
        public UIDocument OpenAndActivateDocument(string fileName)
        {
            return ActiveUIDocument = new UIDocument(Application.OpenDocumentFile(fileName));
        }

        /// <summary>
        /// Raised before Revit shows a dialog box (the stand-in shows none).
        /// </summary>
        public event EventHandler<DialogBoxShowingEventArgs> DialogBoxShowing;
    }

    public class UIDocument
    {
        public UIDocument(Document document)
        {
            Document = document;
        }

        public Document Document { get; }
    }

    public class ExternalCommandData
    {
        public UIApplication Application { get; set; }
    }

    public interface IExternalCommand
    {
        Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements);
    }

    public interface IExternalCommandAvailability
    {
        bool IsCommandAvailable(UIApplication applicationData, CategorySet selectedCategories);
    }

    public interface IExternalApplication
    {
        Result OnStartup(UIControlledApplication application);
        Result OnShutdown(UIControlledApplication application);
    }
}

namespace Autodesk.Revit.UI.Events
{
    public class DialogBoxShowingEventArgs : EventArgs
    {
        /// <summary>
        /// Closes the dialog with that result. Stand-in: the host shows no dialogs.
        /// </summary>
        public bool OverrideResult(int resultCode)
        {
            return true;
        }
    }
}
