using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace NorvaNix.ElementExtentions
{
    /// <summary>
    /// Holds the Revit application and the kind of document the browser works on.
    /// </summary>
    public class DocumentContainer
    {
        public DocumentContainer(UIApplication uiApp, bool isFamilyDocument, bool isActiveDocument)
        {
            UiApp = uiApp;
            IsFamilyDocument = isFamilyDocument;
            IsActiveDocument = isActiveDocument;
        }

        public UIApplication UiApp { get; }
        public bool IsFamilyDocument { get; }
        public bool IsActiveDocument { get; }

        /// <summary>
        /// The document open in the application; null without an application or document.
        /// </summary>
        public Document Document => UiApp?.ActiveUIDocument?.Document;
    }
}
