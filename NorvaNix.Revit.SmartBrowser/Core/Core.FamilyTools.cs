using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using NorvaNix.SmartBrowser.Mui;
using NorvaNix.Utilities.AppDomainUtils;
using NorvaNix.Utilities.InputOutput;

namespace NorvaNix.Revit.SmartBrowser.Core
{
    // The batch and family tools (shared parameters, DWFx import, units, upgrades, purge) and the
    // helpers the actions share.
    public partial class Core
    {
        private Result CreateSharedParameters()
        {
            var document = ActiveDocument(true);
            if (document == null)
            {
                return Result.Cancelled;
            }
            var familyManager = document.FamilyManager;
            var table = new DataTable();
            table.PrimaryKey = new[] { table.Columns.Add(SBGlobalConstants.ColumnName_ParametrName) };
            table.PrimaryKey[0].Caption = SBGlobalConstants.ParameterName;
            table.Columns.Add(SBGlobalConstants.txtSelected, typeof(bool));
            foreach (FamilyParameter parameter in familyManager.Parameters)
            {
                if (!parameter.IsShared && parameter.Definition.BuiltInParameter == BuiltInParameter.INVALID)
                {
                    table.Rows.Add(parameter.Definition.Name, false);
                }
            }
            if (table.Rows.Count == 0)
            {
                return Report(SmartBrowserMui.GetString("messageNoFamilyParameters", "The family has no parameters that are not shared."), Result.Cancelled);
            }
            var rows = SelectRows(SmartBrowserMui.GetString("commandCreateSharedParameters"), table, SBGlobalConstants.File_SelectedParametersSharedParameterCreationDataFile);
            if (rows == null)
            {
                return Result.Cancelled;
            }

            // The definitions go to the temporary file; the user's shared parameter file is set back after.
            var application = document.Application;
            var userFile = application.SharedParametersFilename;
            application.SharedParametersFilename = ApplicationData.GetFilePath(SBGlobalConstants.File_temporarySharedParametersFile);
            if (!File.Exists(application.SharedParametersFilename))
            {
                File.WriteAllText(application.SharedParametersFilename, "");
            }
            var groups = application.OpenSharedParameterFile().Groups;
            var group = groups.get_Item(document.OwnerFamily.FamilyCategory.Name) ?? groups.Create(document.OwnerFamily.FamilyCategory.Name);
            Change(document, SmartBrowserMui.GetString("commandCreateSharedParameters"), () =>
            {
                foreach (var row in rows)
                {
                    var parameter = familyManager.get_Parameter((string)row[0]);
                    var definition = group.Definitions.get_Item(parameter.Definition.Name) ?? group.Definitions.Create(new ExternalDefinitionCreationOptions(parameter.Definition.Name, parameter.Definition.GetDataType()));
                    // Revit refuses a shared parameter named as a family parameter: the old one steps aside first.
                    familyManager.RenameParameter(parameter, parameter.Definition.Name + SBGlobalConstants.Prefix__sp);
                    familyManager.ReplaceParameter(parameter, (ExternalDefinition)definition, parameter.Definition.GetGroupTypeId(), parameter.IsInstance);
                }
            });
            var sharedFile = application.SharedParametersFilename;
            application.SharedParametersFilename = userFile;
            return Report(string.Format(SmartBrowserMui.GetString("messageSharedParametersCreated", "{0} parameters are now shared parameters, written to {1}."), rows.Count, sharedFile), Result.Succeeded);
        }

        private Result ImportDwfx()
        {
            var document = ActiveDocument(null);
            var files = document == null ? null : AskFiles("DWFx (*.dwfx)|*.dwfx", false);
            if (files == null)
            {
                return Result.Cancelled;
            }
            Change(document, "Import DWFx", () => document.Import(files[0], new DWFImportOptions(), null, out _));
            return Report(string.Format(SmartBrowserMui.GetString("messageDwfxImported", "{0} was imported into {1}."), Path.GetFileName(files[0]), document.Title), Result.Succeeded);
        }

        private Result TransferUnits()
        {
            var document = ActiveDocument(null);
            var files = document == null ? null : AskFiles("Family (*.rfa)|*.rfa", true);
            if (files == null)
            {
                return Result.Cancelled;
            }
            foreach (var file in files)
            {
                var family = document.Application.OpenDocumentFile(file);
                Change(family, SmartBrowserMui.GetString("CommandTransferUnits"), () => family.SetUnits(document.GetUnits()));
                family.Close(true);
            }
            return Report(string.Format(SmartBrowserMui.GetString("messageUnitsTransferred", "{0} families got the units of {1} and were saved."), files.Length, document.Title), Result.Succeeded);
        }

        /// <summary>
        /// Opens each file of the extension in the folder the user picks that another Revit version
        /// saved, and saves it in this one.
        /// </summary>
        private Result UpgradeFiles(string extension)
        {
            var folder = AskFolder();
            if (folder == null)
            {
                return Result.Cancelled;
            }
            var files = Directory.GetFiles(folder, "*" + extension);
            if (files.Length == 0)
            {
                return Report(string.Format(SmartBrowserMui.GetString("messageNoFilesInFolder", "The folder {0} has no {1} files."), folder, extension), Result.Cancelled);
            }
            var application = uiApp.Application;
            var upgraded = files.Where(f => BasicFileInfo.Extract(f).Format != application.VersionNumber).ToList();
            foreach (var file in upgraded)
            {
                var opened = application.OpenDocumentFile(file);
                opened.SaveAs(file, new SaveAsOptions { OverwriteExistingFile = true });
                opened.Close(false);
            }
            return Report(string.Format(SmartBrowserMui.GetString("messageFilesUpgraded", "{0} of the {1} files were saved in Revit {2}."), upgraded.Count, files.Length, application.VersionNumber), Result.Succeeded);
        }

        private Result PurgeFamily()
        {
            var document = ActiveDocument(true);
            if (document == null)
            {
                return Result.Cancelled;
            }
            var unused = document.GetUnusedElements(new HashSet<ElementId>());
            Change(document, SmartBrowserMui.GetString("commandPurgeFamily"), () => document.Delete(unused));
            return Report(string.Format(SmartBrowserMui.GetString("messageElementsPurged", "{0} unused elements were deleted from {1}."), unused.Count, document.Title), Result.Succeeded);
        }

        /// <summary>
        /// The active document when it is a family document (true), a project (false) or either
        /// (null); otherwise null, once the user has been told what to open.
        /// </summary>
        private Document ActiveDocument(bool? familyDocument)
        {
            var document = uiApp.ActiveUIDocument?.Document;
            if (document != null && (familyDocument == null || document.IsFamilyDocument == familyDocument))
            {
                return document;
            }
            Report(familyDocument == true ? SmartBrowserMui.GetString("messageOpenFamilyDocument", "Open a family document first.")
                : familyDocument == false ? SmartBrowserMui.GetString("messageOpenProject", "Open a project first.")
                : SmartBrowserMui.GetString("messageOpenDocument", "Open a document first."), Result.Cancelled);
            return null;
        }

        /// <summary>
        /// Makes the change to the document in a transaction of that name.
        /// </summary>
        private static void Change(Document document, string name, Action change)
        {
            using (var transaction = new Transaction(document))
            {
                transaction.Start(name);
                change();
                transaction.Commit();
            }
        }

        /// <summary>
        /// The folder the user picks; null when cancelled.
        /// </summary>
        private static string AskFolder()
        {
            using (var dialog = new FolderBrowserDialog())
            {
                return dialog.ShowDialog() == DialogResult.OK ? dialog.SelectedPath : null;
            }
        }

        /// <summary>
        /// The files the user picks; null when cancelled.
        /// </summary>
        private static string[] AskFiles(string filter, bool multiselect)
        {
            using (var dialog = new OpenFileDialog { Filter = filter, Multiselect = multiselect })
            {
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileNames : null;
            }
        }

        /// <summary>
        /// Ticks the rows whose keys the selection file keeps; without the file the table's ticks stay.
        /// </summary>
        private static void ApplySelection(DataTable table, string selectionFile)
        {
            if (XmlFile.Read(typeof(List<string>), ApplicationData.GetFilePath(selectionFile)) is List<string> keys)
            {
                foreach (DataRow row in table.Rows)
                {
                    row[SBGlobalConstants.txtSelected] = keys.Contains(RowKey(row));
                }
            }
        }

        /// <summary>
        /// Lets the user tick the rows, starting from the saved selection; OK keeps the new selection
        /// in the selection file and gives the ticked rows, Cancel gives null.
        /// </summary>
        private static List<DataRow> SelectRows(string caption, DataTable table, string selectionFile)
        {
            ApplySelection(table, selectionFile);
            using (var form = new FormSelectRows(caption, table))
            {
                if (form.ShowDialog() != DialogResult.OK)
                {
                    return null;
                }
            }
            var rows = table.Rows.Cast<DataRow>().Where(r => (bool)r[SBGlobalConstants.txtSelected]).ToList();
            rows.Select(RowKey).ToList().SerializeXmlWithPath(ApplicationData.GetFilePath(selectionFile));
            return rows;
        }

        private static string RowKey(DataRow row)
        {
            return string.Join("\\", row.Table.PrimaryKey.Select(c => row[c]));
        }
    }
}
