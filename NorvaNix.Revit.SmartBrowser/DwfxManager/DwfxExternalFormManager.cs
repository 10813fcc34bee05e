using DwfxViewer;

namespace NorvaNix.Revit.SmartBrowser.DwfxManager
{
    /// <summary>
    /// Opens the 3D preview of a family in the DWFx viewer's window.
    /// </summary>
    public static class DwfxExternalFormManager
    {
        public static void ShowDwfxViewForm(string dwfxPath)
        {
            new DwfxViewerForm(dwfxPath).Show();
        }
    }
}
