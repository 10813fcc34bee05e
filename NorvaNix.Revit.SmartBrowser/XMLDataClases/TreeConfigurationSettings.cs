using System.Collections.Generic;
using System.Xml.Serialization;

namespace NorvaNix.Revit.SmartBrowser.XMLDataClases
{
    /// <summary>
    /// The root object of the saved tree configuration. The field list starts null until assigned.
    /// Because XmlElement is on a list, each entry is written as its own ConfigurationFields
    /// element with no wrapper.
    /// </summary>
    public class TreeConfigurationSettings
    {
        private List<TreeViewConfigurationData> treeConfigurationFields;

        /// <summary>
        /// Gets or sets the tree configuration fields.
        /// </summary>
        /// <value>The fields used to group the families tree.</value>
        [XmlElement(ElementName = "ConfigurationFields")]
        public List<TreeViewConfigurationData> TreeConfigurationFields
        {
            get { return this.treeConfigurationFields; }
            set { this.treeConfigurationFields = value; }
        }
    }
}
