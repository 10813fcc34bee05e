using System.Collections.Generic;
using System.Linq;

namespace NorvaNix.Revit.SmartBrowser.XMLDataClases
{
    /// <summary>
    /// One field the families tree can be grouped by: a built-in field (category, folder…) or a
    /// type parameter.
    /// </summary>
    public class TreeViewConfigurationData
    {
        public TreeViewConfigurationData()
        {
        }

        /// <summary>
        /// filterFieldName is the caption shown; defaultName stands in for it when the caption is
        /// empty.
        /// </summary>
        public TreeViewConfigurationData(string filterFieldName, string mlCode, bool filterFieldSelected, string defaultName)
        {
            FilterFieldName = string.IsNullOrEmpty(filterFieldName) ? defaultName : filterFieldName;
            MlCode = mlCode;
            FilterFieldSelected = filterFieldSelected;
        }

        public string FilterFieldName { get; set; }
        public string MlCode { get; set; }
        public bool FilterFieldSelected { get; set; }
        public bool IsTypeParameter { get; set; }

        /// <summary>
        /// Unselected type-parameter fields; the parameter name is both caption and MlCode.
        /// </summary>
        public static List<TreeViewConfigurationData> ConvertToTreeViewConfiguration(List<string> typeParameterNames)
        {
            return typeParameterNames.Select(name => new TreeViewConfigurationData(name, name, false, name) { IsTypeParameter = true }).ToList();
        }
    }
}
