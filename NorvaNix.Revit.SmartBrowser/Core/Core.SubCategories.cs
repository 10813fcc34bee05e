using System.Data;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using NorvaNix.SmartBrowser.Mui;

namespace NorvaNix.Revit.SmartBrowser.Core
{
    // The sub-categories that the sub-categories data file lists: which of them are wanted, and
    // making them in a family.
    public partial class Core
    {
        private Result SubCategoriesDataLoadConfiguration()
        {
            var table = SubCategoriesTable();
            if (table == null)
            {
                return Report(string.Format(SmartBrowserMui.GetString("messageFileNotFound", "File not found: {0}"), SubCategoriesFile()), Result.Failed);
            }
            var rows = SelectRows(SmartBrowserMui.GetString("commandSubCategoriesDataLoadConfiguration"), table, SBGlobalConstants.File_DataLoadConfigurationFile);
            return rows == null ? Result.Cancelled
                : Report(string.Format(SmartBrowserMui.GetString("messageSubCategoriesSelected", "{0} of the {1} sub-categories are selected."), rows.Count, table.Rows.Count), Result.Succeeded);
        }

        /// <summary>
        /// Makes the selected sub-categories of the family's category that it does not have yet, with
        /// their line weights (the cut one when cuttable), line colour and material.
        /// </summary>
        private Result CreateSubCategory()
        {
            var document = ActiveDocument(true);
            if (document == null)
            {
                return Result.Cancelled;
            }
            var table = SubCategoriesTable();
            if (table == null)
            {
                return Report(string.Format(SmartBrowserMui.GetString("messageFileNotFound", "File not found: {0}"), SubCategoriesFile()), Result.Failed);
            }
            ApplySelection(table, SBGlobalConstants.File_DataLoadConfigurationFile);
            var category = document.OwnerFamily.FamilyCategory;
            var rows = table.Rows.Cast<DataRow>().Where(r => (bool)r[SBGlobalConstants.txtSelected] && (string)r[SBGlobalConstants.txtCategoryName] == category.Name
                && !category.SubCategories.Contains((string)r[SBGlobalConstants.txtSubCategoryName])).ToList();
            if (rows.Count == 0)
            {
                return Report(string.Format(SmartBrowserMui.GetString("messageNoSubCategoriesToCreate", "No selected sub-category of {0} is left to create."), category.Name), Result.Cancelled);
            }
            Change(document, SmartBrowserMui.GetString("commandCreateSubCategory"), () =>
            {
                foreach (var row in rows)
                {
                    var subcategory = document.Settings.Categories.NewSubcategory(category, (string)row[SBGlobalConstants.txtSubCategoryName]);
                    subcategory.SetLineWeight(int.Parse((string)row[SBGlobalConstants.txtLineWeight]), GraphicsStyleType.Projection);
                    if (bool.Parse((string)row[SBGlobalConstants.txtIsCuttable]))
                    {
                        subcategory.SetLineWeight(int.Parse((string)row[SBGlobalConstants.txtLineWeightForCut]), GraphicsStyleType.Cut);
                    }
                    var rgb = ((string)row[SBGlobalConstants.txtLineColor]).Split(',').Select(byte.Parse).ToArray();
                    subcategory.LineColor = new Color(rgb[0], rgb[1], rgb[2]);
                    var material = (string)row[SBGlobalConstants.txtMaterial];
                    if (material.Length > 0)
                    {
                        subcategory.Material = new FilteredElementCollector(document).OfClass(typeof(Material)).Cast<Material>().FirstOrDefault(m => m.Name == material)
                            ?? (Material)document.GetElement(Material.Create(document, material));
                    }
                }
            });
            return Report(string.Format(SmartBrowserMui.GetString("messageSubCategoriesCreated", "{0} sub-categories of {1} were created: {2}."), rows.Count, category.Name,
                string.Join(", ", rows.Select(r => r[SBGlobalConstants.txtSubCategoryName]))), Result.Succeeded);
        }

        /// <summary>
        /// The sub-categories data file of the installed library, in the language of the machine's
        /// region where there is one.
        /// </summary>
        private static string SubCategoriesFile()
        {
            return Path.Combine(SBGlobalConstants.libraryPath, SBGlobalConstants.GetSubcategoriesFileNameByRegionalSettings(SBGlobalConstants.libraryPath));
        }

        /// <summary>
        /// The rows of the sub-categories data file (tab-separated, a header row of column names),
        /// keyed by category and sub-category; null when the file is missing.
        /// </summary>
        private static DataTable SubCategoriesTable()
        {
            if (!File.Exists(SubCategoriesFile()))
            {
                return null;
            }
            var lines = File.ReadAllLines(SubCategoriesFile()).Where(l => l.Trim().Length > 0).ToList();
            var table = new DataTable();
            foreach (var name in lines[0].Split('\t'))
            {
                table.Columns.Add(name, name == SBGlobalConstants.txtSelected ? typeof(bool) : typeof(string));
            }
            lines.Skip(1).ToList().ForEach(l => table.Rows.Add(l.Split('\t')));
            table.PrimaryKey = new[] { table.Columns[SBGlobalConstants.txtCategoryName], table.Columns[SBGlobalConstants.txtSubCategoryName] };
            return table;
        }
    }
}
