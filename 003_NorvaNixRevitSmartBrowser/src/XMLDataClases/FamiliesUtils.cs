using System;
using System.Windows.Forms;
using NorvaNix.SmartBrowser.Models.FamilyLibrary;
using NorvaNix.Utilities.InputOutput;

namespace NorvaNix.Revit.SmartBrowser.XMLDataClases
{
    /// <summary>
    /// Reads and arranges family catalogs.
    /// </summary>
    public static class FamiliesUtils
    {
        /// <summary>
        /// The catalog stored in the file; null when it is missing or unreadable. With showError the
        /// reason is shown to the user.
        /// </summary>
        public static Families OpenFamiliesLibraryFromPath(string path, bool showError = false)
        {
            try
            {
                return XmlFile.Read(typeof(Families), path) as Families;
            }
            catch (Exception ex)
            {
                if (showError)
                {
                    MessageBox.Show(ex.Message, CurrentComponent.Component.DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return null;
            }
        }
    }
}
