using System.Collections.Generic;
using NorvaNix.SmartBrowser.Models.Interfaces;

namespace NorvaNix.SmartBrowser.Models.FamilyLibrary
{
    /// <summary>
    /// The family catalog of a library: every family with its types and parameters, and the
    /// information about the catalog file. It is stored as XML (XmlSerializer).
    /// </summary>
    public class Families : IFamiliesLibrary
    {
        /// <summary>
        /// Starts empty, so families can be added at once.
        /// </summary>
        public List<oFamily> Family { get; set; } = new List<oFamily>();

        public XmlInformation XmlInformation { get; set; }
    }
}
