using System.Collections.Generic;
using System.Xml.Serialization;

namespace NorvaNix.SmartBrowser.Models.FamilyLibrary
{
    /// <summary>
    /// One type of a family with the values of all the family's parameters for it.
    /// </summary>
    public class oType
    {
        public string Name { get; set; }
        public List<ParameterData> Parameters { get; set; }

        /// <summary>
        /// The family the type belongs to; set when the family's Types are read.
        /// </summary>
        [XmlIgnore]
        public oFamily Family { get; set; }
    }
}
