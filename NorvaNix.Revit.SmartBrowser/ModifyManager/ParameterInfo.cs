using System.Collections.Generic;
using System.Linq;
using NorvaNix.SmartBrowser.Models.FamilyLibrary;

namespace NorvaNix.Revit.SmartBrowser.ModifyManager
{
    /// <summary>
    /// A parameter column of the browser's grid.
    /// </summary>
    public class ParameterInfo
    {
        public string Name { get; set; }
    }

    public static class ParameterInfoUtils
    {
        public static List<ParameterInfo> ConvertParameterDataToParameterInfo(this List<ParameterData> parameters)
        {
            return parameters.Select(x => new ParameterInfo { Name = x.ParameterName }).ToList();
        }
    }
}
