using System.Collections.Generic;
using System.Data;
using System.Linq;
using Autodesk.Revit.DB;
using NorvaNix.SmartBrowser.Models.FamilyLibrary;

namespace NorvaNix.Revit.SmartBrowser.ModifyManager
{
    /// <summary>
    /// Builds the table of the browser's grid from a family catalog.
    /// </summary>
    public static class DataManager
    {
        /// <summary>
        /// The columns every table has, before the parameter columns.
        /// </summary>
        public static readonly List<string> FixedColumns = new List<string>
        {
            SBGlobalConstants.ColumnName_AGACurrentFamilyTypeInfo, SBGlobalConstants.ColumnName_FullPath, SBGlobalConstants.ColumnName_Path,
            SBGlobalConstants.ColumnName_Category, SBGlobalConstants.ColumnName_FamilyName, SBGlobalConstants.ColumnName_TypeName,
            SBGlobalConstants.ColumnName_InsertType, SBGlobalConstants.ColumnName_UnitSystem, SBGlobalConstants.ColumnName_PngPath,
            SBGlobalConstants.ColumnName_DwfxPath, SBGlobalConstants.ColumnName_RearrangeParams
        };

        public static DataTable BuildDataTableWithoutWorker(Families families, Dictionary<string, List<ParameterData>> parameterNames, Document document,
            Dictionary<string, Dictionary<string, List<ParameterData>>> familyTypesParameters)
        {
            return BuildDataTable(families, parameterNames, document, familyTypesParameters);
        }

        /// <summary>
        /// One row per family type: its FamilyTypeInfo (whose parameters are the type's own list,
        /// so edits reach the catalog), its family's file, folder, category, insert type, unit
        /// system and preview files (the DWFx file sits beside the family as its PNG does), the
        /// rearrange flag, then one column per parameter name. A parameter the type lacks stays
        /// empty (DBNull); one without a value shows the value it has in familyTypesParameters
        /// (family path → type name → parameters with values), when there is one.
        /// </summary>
        public static DataTable BuildDataTable(Families families, Dictionary<string, List<ParameterData>> parameterNames, Document document,
            Dictionary<string, Dictionary<string, List<ParameterData>>> familyTypesParameters)
        {
            var table = new DataTable();
            foreach (var name in FixedColumns)
            {
                table.Columns.Add(name, name == SBGlobalConstants.ColumnName_AGACurrentFamilyTypeInfo ? typeof(FamilyTypeInfo)
                    : name == SBGlobalConstants.ColumnName_RearrangeParams ? typeof(bool) : typeof(string));
            }
            var parameterColumns = parameterNames.Keys.Where(x => !table.Columns.Contains(x)).ToList();
            parameterColumns.ForEach(x => table.Columns.Add(x));
            foreach (var family in families.Family)
            {
                foreach (var type in family.Types ?? new List<oType>())
                {
                    var info = new FamilyTypeInfo(family.Path, family.FamilyName, false, type.Name, false, type.Parameters, false) { CategoryName = family.Category };
                    var row = table.NewRow();
                    row.ItemArray = new object[] { info, family.Path, family.ParentFolderName, family.Category, family.FamilyName, type.Name, family.HostType,
                        family.UnitType, family.PNGPath, family.Path + ".dwfx", family.ParametersOrdered };
                    foreach (var name in parameterColumns.Where(x => info[x] != null))
                    {
                        var value = info[name].ParameterValue;
                        if (string.IsNullOrEmpty(value) && familyTypesParameters != null && familyTypesParameters.TryGetValue(family.Path ?? "", out var types)
                            && types.TryGetValue(type.Name ?? "", out var parameters))
                        {
                            value = parameters.Find(x => x.ParameterName == name)?.ParameterValue ?? value;
                        }
                        row[name] = value ?? "";
                    }
                    table.Rows.Add(row);
                }
            }
            return table;
        }
    }
}
