/*
 * Manages the list of fields that group the families tree, each pairing a localized caption with
 * an ml code, a selected flag and a field name. The saved list is read from and written to an XML
 * file in application data; when it cannot be read, a default list of six built-in fields with
 * only Category selected is created and written back. GetFieldsAndCombineWithTypeParameterNames
 * merges the saved list with the built-in fields and with the current type parameter names, and
 * the SerializeList overloads store an edited list through Persist.
 */
using System.Collections.Generic;

using NorvaNix.Utilities.AppDomainUtils;
using System.Windows.Forms;

using NorvaNix.Revit.SmartBrowser.Models;
using NorvaNix.Revit.Services.Operations.InOutApi;
using NorvaNix.SmartBrowser.Mui;
using NorvaNix.Utilities;
using NorvaNix.Revit.SmartBrowser.Properties;
using System.Linq;
using System;
using NorvaNix.Utilities.InputOutput;

using NorvaNix.Revit.SmartBrowser.Wpf.TreeViewModels.TreeViewFamiliesConfiguration.TreeViewFamiliesConfigurationSettingsPage;

using NorvaNix.Revit.SmartBrowser.TreeViewModels.TreeViewFamiliesConfiguration.TreeViewFamiliesConfigurationSettingsPage;
using Autodesk.Revit.DB;

namespace NorvaNix.Revit.SmartBrowser.XMLDataClases
{
    public class TreeViewFamiliesConfigurationManager
    {
        #region public Methods

        /// <summary>
        /// Gets the global caption for ml code.
        /// </summary>
        /// <param name="mlCode">The ml code.</param>
        /// <returns>caption name how it is saved in library folders</returns>
        public static string GetGlobalCaptionForMlCode(string mlCode)
        {
            // mlCode must not be null; codes other than the six built-in ones come back unchanged,
            // e.g. mlVersion gives globalCaptionVersion while Width gives Width.
            string globalName = mlCode;
            if (mlCode.Equals("mlCategory"))
                globalName = "globalCaptionCategory";
            else if (mlCode.Equals("mlFolder"))
                globalName = "globalCaptionFolder";
            else if (mlCode.Equals("mlInsertType"))
                globalName = "globalCaptionInsertType";
            else if (mlCode.Equals("mlUnitSystem"))
                globalName = "globalCaptionUnitSystem";
            else if (mlCode.Equals("mlOmniClassTitle"))
                globalName = "globalCaptionOmniClassTitle";
            else if (mlCode.Equals("mlVersion"))
                globalName = "globalCaptionVersion";

            return globalName;
        }

        public static TreeConfigurationSettings GetTreeViewFamiliesConfiguration()
        {
            TreeConfigurationSettings treeConfigurationSettings = new TreeConfigurationSettings();

            // Any exception while reading, or a result that is not a TreeConfigurationSettings and
            // so becomes null through the as cast, falls through to the defaults below.
            try
            {
                treeConfigurationSettings = ApplicationData.DeserializeXml(treeConfigurationSettings.GetType(), Resources.Configutation_File,
                                                                                                                       Resources.ApplicationData_ProductBRARINO,
                                                                                                                        Resources.ApplicationData_SubProductBRARINO) as TreeConfigurationSettings;
            }
            catch
            {
                treeConfigurationSettings = null;
            }

            if (treeConfigurationSettings == null)
            {
                treeConfigurationSettings = InitDefaultConfiguration();
            }

            return treeConfigurationSettings;
        }

        /// <summary>
        /// Builds the six built-in fields in a fixed order with only Category selected, then tries
        /// to save them so the next read finds a file; captions are localized at the time of the
        /// call.
        /// </summary>
        public static TreeConfigurationSettings InitDefaultConfiguration()
        {
            TreeConfigurationSettings treeConfigurationSettings = new TreeConfigurationSettings();
            treeConfigurationSettings.TreeConfigurationFields = new List<TreeViewConfigurationData>();

            TreeViewConfigurationData treeViewCategory = new TreeViewConfigurationData(SmartBrowserMui.GetString("globalCaptionCategory", ""), "mlCategory", true, "Category");
            TreeViewConfigurationData treeViewFolder = new TreeViewConfigurationData(SmartBrowserMui.GetString("globalCaptionFolder", ""), "mlFolder", false, "Folder");
            TreeViewConfigurationData treeViewInsertType = new TreeViewConfigurationData(SmartBrowserMui.GetString("globalCaptionInsertType", ""), "mlInsertType", false, "Host Type");
            TreeViewConfigurationData treeViewUnitSystem = new TreeViewConfigurationData(SmartBrowserMui.GetString("globalCaptionUnitSystem", ""), "mlUnitSystem", false, "Unit System");
            TreeViewConfigurationData treeViewOmniClassTitle = new TreeViewConfigurationData(SmartBrowserMui.GetString("globalCaptionOmniClassTitle", ""), "mlOmniClassTitle", false, "OmniClass Title");
            TreeViewConfigurationData treeViewVersion = new TreeViewConfigurationData(SmartBrowserMui.GetString("globalCaptionVersion", ""), "mlVersion", false, "Version");

            treeConfigurationSettings.TreeConfigurationFields.Add(treeViewCategory);
            treeConfigurationSettings.TreeConfigurationFields.Add(treeViewFolder);
            treeConfigurationSettings.TreeConfigurationFields.Add(treeViewInsertType);
            treeConfigurationSettings.TreeConfigurationFields.Add(treeViewUnitSystem);
            treeConfigurationSettings.TreeConfigurationFields.Add(treeViewOmniClassTitle);
            treeConfigurationSettings.TreeConfigurationFields.Add(treeViewVersion);

            // A failed save is ignored here and the defaults are still returned, unlike Persist,
            // which reports the error.
            try
            {
                ApplicationData.SerializeXml(treeConfigurationSettings, Resources.Configutation_File, Resources.ApplicationData_ProductBRARINO,
                                                                             Resources.ApplicationData_SubProductBRARINO);
            }
            catch
            {
            }

            return treeConfigurationSettings;
        }

        /// <summary>
        /// Steps run in this order: load the saved fields, add each built-in field whose ml code is
        /// missing, then reconcile type-parameter fields against the given names.
        /// </summary>
        internal static List<TreeViewConfigurationData> GetFieldsAndCombineWithTypeParameterNames(List<string> oTypesParameters)
        {
            List<TreeViewConfigurationData> cofigurationFields = TreeViewFamiliesConfigurationManager.GetTreeViewFamiliesConfiguration().TreeConfigurationFields;

            if (CollectionUtils.IsNullOrEmptyIList(cofigurationFields))
            {
                cofigurationFields = TreeViewFamiliesConfigurationManager.InitDefaultConfiguration().TreeConfigurationFields;
                // Defaults arrive with Category selected, so every selection is cleared here; this
                // call also writes the default list to the configuration file.
                cofigurationFields.ForEach(x => x.FilterFieldSelected = false);
            }

            // Missing built-ins are appended, so existing fields keep the user's order and newly
            // added ones go to the end.
            foreach (TreeViewConfigurationData field in TreeViewFamiliesConfigurationManager.GetDefaultFields())
            {
                if (!cofigurationFields.Any(x => x.MlCode == field.MlCode))
                {
                    cofigurationFields.Add(field);
                }
            }

            // With no names given, saved type-parameter fields are left as they are.
            if (!CollectionUtils.IsNullOrEmptyIList(oTypesParameters))
            {
                List<TreeViewConfigurationData> parameters = TreeViewConfigurationData.ConvertToTreeViewConfiguration(oTypesParameters);

                // First removes saved type-parameter fields whose name is not among the current
                // parameters, then removes current parameters already saved, so each name appears
                // once and keeps its saved position and selection; e.g. saved Width and Depth with
                // current Width and Height leaves Width, drops Depth and appends Height.
                cofigurationFields.RemoveAll(x => x.IsTypeParameter == true && !parameters.Any(p => p.FilterFieldName == x.FilterFieldName));
                parameters.RemoveAll(p => cofigurationFields.Any(x => x.IsTypeParameter == true && p.FilterFieldName == x.FilterFieldName));

                if (!CollectionUtils.IsNullOrEmptyIList(parameters))
                {
                    cofigurationFields.AddRange(parameters);
                }
            }

            return cofigurationFields;
        }

        /// <summary>
        /// Same six fields in the same order as InitDefaultConfiguration, but all unselected and
        /// never written to disk; a new list is built on every call.
        /// </summary>
        public static List<TreeViewConfigurationData> GetDefaultFields()
        {
            List<TreeViewConfigurationData> cofigurationFields = new List<TreeViewConfigurationData>();

            cofigurationFields.Add(new TreeViewConfigurationData(SmartBrowserMui.GetString("globalCaptionCategory", ""), "mlCategory", false, "Category"));
            cofigurationFields.Add(new TreeViewConfigurationData(SmartBrowserMui.GetString("globalCaptionFolder", ""), "mlFolder", false, "Folder"));
            cofigurationFields.Add(new TreeViewConfigurationData(SmartBrowserMui.GetString("globalCaptionInsertType", ""), "mlInsertType", false, "Host Type"));
            cofigurationFields.Add(new TreeViewConfigurationData(SmartBrowserMui.GetString("globalCaptionUnitSystem", ""), "mlUnitSystem", false, "Unit System"));
            cofigurationFields.Add(new TreeViewConfigurationData(SmartBrowserMui.GetString("globalCaptionOmniClassTitle", ""), "mlOmniClassTitle", false, "OmniClass Title"));
            cofigurationFields.Add(new TreeViewConfigurationData(SmartBrowserMui.GetString("globalCaptionVersion", ""), "mlVersion", false, "Version"));

            return cofigurationFields;
        }


        /// <summary>
        /// Serializes the list.
        /// </summary>
        /// <param name="listViewFields">The list view fields.</param>
        public static void SerializeList(ListView listViewFields)
        {
            TreeConfigurationSettings treeConfigurationSettings = new TreeConfigurationSettings();
            treeConfigurationSettings.TreeConfigurationFields = new List<TreeViewConfigurationData>();

            for (int i = 0, ICount = listViewFields.Items.Count; i < ICount; i++)
            {
                // Each item's Tag must be a TreeViewConfigurationData or the cast throws; the
                // check box state is copied onto that same object, so the list items' tags change
                // too.
                TreeViewConfigurationData viewConfigurationData = (TreeViewConfigurationData)listViewFields.Items[i].Tag;
                viewConfigurationData.FilterFieldSelected = listViewFields.Items[i].Checked;
                treeConfigurationSettings.TreeConfigurationFields.Add(viewConfigurationData);
            }

            Persist(treeConfigurationSettings);
        }

        /// <summary>
        /// Serializes the list.
        /// </summary>
        /// <param name="listViewFields">The list view fields.</param>
        public static void SerializeList(List<TreeViewConfigurationData> listViewFields)
        {
            // The given list is stored as is, keeping its own selection flags.
            TreeConfigurationSettings treeConfigurationSettings = new TreeConfigurationSettings();
            treeConfigurationSettings.TreeConfigurationFields = listViewFields;

            Persist(treeConfigurationSettings);
        }

        /// <summary>
        /// Write failures are shown to the user in an error box rather than thrown to the caller.
        /// </summary>
        private static void Persist(TreeConfigurationSettings configuration)
        {
            try
            {
                ApplicationData.SerializeXml(configuration, Resources.Configutation_File, Resources.ApplicationData_ProductBRARINO,
                                                                             Resources.ApplicationData_SubProductBRARINO);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, ConfigAppDomain.GetComponentDisplayName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion
    }
}
