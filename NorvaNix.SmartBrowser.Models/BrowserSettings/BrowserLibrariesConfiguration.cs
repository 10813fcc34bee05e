using System.Collections.Generic;

namespace NorvaNix.SmartBrowser.Models.BrowserSettings
{
    /// <summary>
    /// The libraries the browser knows and which of them is active. It is kept as an XML
    /// settings file in the application data folder.
    /// </summary>
    public class BrowserLibrariesConfiguration
    {
        public List<LibraryLocation> AvailableLibraries { get; set; } = new List<LibraryLocation>();

        public string ActiveLibraryID { get; set; }

        /// <summary>
        /// The available library whose ID is ActiveLibraryID, or null.
        /// </summary>
        public LibraryLocation ActiveLibrary()
        {
            return AvailableLibraries?.Find(x => x?.ID == ActiveLibraryID);
        }
    }
}
