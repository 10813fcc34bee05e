using System.Collections.Generic;
using System.Linq;
using NorvaNix.Utilities.AppDomainUtils;

namespace NorvaNix.Revit.SmartBrowser.ModifyManager
{
    /// <summary>
    /// The settings files of the browser's grid, in the application data folder: the parameter
    /// columns the user selected, and the grouping (the name of the grid configuration in use).
    /// </summary>
    public class SB_CommonControlers
    {
        public static string selectedParametersFileName = string.Empty;
        public static string groupingFileName = string.Empty;

        /// <summary>
        /// The names are given without ".xml".
        /// </summary>
        public SB_CommonControlers(string groupingName, string selectedParametersName, List<ParameterInfo> formDefaultParameters = null)
        {
            groupingFileName = groupingName + ".xml";
            selectedParametersFileName = selectedParametersName + ".xml";
            FormDefaultParameters = formDefaultParameters;
        }

        /// <summary>
        /// The parameter columns shown while the user has selected none.
        /// </summary>
        public List<ParameterInfo> FormDefaultParameters { get; set; }

        /// <summary>
        /// The parameter columns to show: the user's selection, else the default ones; null (all
        /// of them) when there are neither.
        /// </summary>
        public List<string> GetSelectedParameters()
        {
            return ApplicationData.DeserializeXml(typeof(List<string>), selectedParametersFileName) as List<string>
                ?? (FormDefaultParameters?.Count > 0 ? FormDefaultParameters.Select(x => x.Name).ToList() : null);
        }

        public void SaveSelectedParameters(List<string> parameterNames)
        {
            ApplicationData.SerializeXml(parameterNames, selectedParametersFileName);
        }
    }
}
