using System.Collections.Generic;

namespace NorvaNix.SmartBrowser.Models.FamilyLibrary
{
    /// <summary>
    /// One family (.rfa file) of the catalog.
    /// </summary>
    public class oFamily
    {
        /// <summary>
        /// Full path of the .rfa file.
        /// </summary>
        public string Path { get; set; }
        public string FamilyName { get; set; }
        public string Category { get; set; }
        public string FolderName { get; set; }
        public string RootFolder { get; set; }
        public string ParentFolderName { get; set; }
        public string UnitType { get; set; }
        public string HostType { get; set; }
        /// <summary>
        /// Revit version the file was saved with, e.g. "2021".
        /// </summary>
        public string Version { get; set; }
        public string DateModified { get; set; }
        public string PNGPath { get; set; }

        /// <summary>
        /// True when the family's parameters are to be rearranged.
        /// </summary>
        public bool ParametersOrdered { get; set; }

        private List<oType> _types;
        /// <summary>
        /// Reading the list links each of its types back to this family (oType.Family is not
        /// stored in the XML).
        /// </summary>
        public List<oType> Types
        {
            get
            {
                _types?.ForEach(t => { if (t != null) t.Family = this; });
                return _types;
            }
            set => _types = value;
        }
    }
}
