using System.Windows.Forms;

namespace NorvaNix.Revit.SmartBrowser.ModifyManager
{
    /// <summary>
    /// A form with its own help: whoever shows it hooks its HelpRequested (F1) to OpenHelp.
    /// </summary>
    public interface IF1Help
    {
        void OpenHelp(object sender, HelpEventArgs hlpevent);
    }
}
