using Autodesk.Revit.UI.Events;

namespace NorvaNix.Revit.SmartBrowser.FailuresHandling
{
    /// <summary>
    /// Answers the dialogs Revit shows while a batch of families is read.
    /// </summary>
    public static class DialogWindowsManager
    {
        /// <summary>
        /// Closes the dialog as with its OK button (IDOK, 1), so the batch goes on without the user.
        /// </summary>
        public static void Application_DialogBoxShowing(object sender, DialogBoxShowingEventArgs e)
        {
            e.OverrideResult(1);
        }
    }
}
