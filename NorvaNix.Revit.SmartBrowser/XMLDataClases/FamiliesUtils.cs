using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.Serialization;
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

        /// <summary>
        /// Adds each parameter name of the catalog with every ParameterData that carries it; with
        /// sortByName the names are then put in alphabetical order.
        /// </summary>
        public static void GetAllParameterNamesWithAllParameterDataForThem(Families families, ref Dictionary<string, List<ParameterData>> parameterNames, bool sortByName)
        {
            foreach (var parameter in families.Family.Where(x => x.Types != null).SelectMany(x => x.Types).Where(x => x.Parameters != null).SelectMany(x => x.Parameters))
            {
                if (!parameterNames.TryGetValue(parameter.ParameterName, out var list))
                {
                    parameterNames.Add(parameter.ParameterName, list = new List<ParameterData>());
                }
                list.Add(parameter);
            }
            if (sortByName)
            {
                parameterNames = parameterNames.OrderBy(x => x.Key).ToDictionary(x => x.Key, x => x.Value);
            }
        }

        /// <summary>
        /// Family path → type name → the type's parameters that have a value.
        /// </summary>
        public static Dictionary<string, Dictionary<string, List<ParameterData>>> GetFamilyTypesParameterInfoForModify(this Families families)
        {
            var result = new Dictionary<string, Dictionary<string, List<ParameterData>>>();
            foreach (var family in families.Family.Where(x => x.Path != null && x.Types != null))
            {
                result[family.Path] = family.Types.Where(x => x.Name != null).GroupBy(x => x.Name).ToDictionary(x => x.Key,
                    x => x.First().Parameters?.Where(p => !string.IsNullOrEmpty(p.ParameterValue)).ToList() ?? new List<ParameterData>());
            }
            return result;
        }

        /// <summary>
        /// Sorts the families by their folder, then by name.
        /// </summary>
        public static void OrderFamiliesByFolderParentName(Families families)
        {
            families.Family = families.Family.OrderBy(x => x.ParentFolderName).ThenBy(x => x.FamilyName).ToList();
        }

        /// <summary>
        /// Only the information of the catalog file; null when the file has none or cannot be read.
        /// </summary>
        public static XmlInformation GetXMLInformationFromXMLByLinque(string path)
        {
            try
            {
                var element = XDocument.Load(path).Root?.Element(nameof(Families.XmlInformation));
                return element == null ? null : (XmlInformation)new XmlSerializer(typeof(XmlInformation)).Deserialize(element.CreateReader());
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
