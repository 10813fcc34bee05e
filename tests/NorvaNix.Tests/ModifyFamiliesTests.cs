using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using NorvaNix.Revit.SmartBrowser;
using NorvaNix.Revit.SmartBrowser.Commands;
using NorvaNix.Revit.SmartBrowser.ModifyManager;
using NorvaNix.Revit.SmartBrowser.XMLDataClases;
using NorvaNix.SmartBrowser.Models.BrowserSettings;
using NorvaNix.SmartBrowser.Models.FamilyLibrary;
using NorvaNix.Utilities;
using NorvaNix.Utilities.AppDomainUtils;
using Xunit;
using Application = Autodesk.Revit.ApplicationServices.Application;
using Timer = System.Windows.Forms.Timer;

namespace NorvaNix.Tests
{
    [Collection("Modify jobs")]
    public class ModifyFamiliesTests
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        private readonly string _catalogPath;
        private readonly UIApplication _uiApp = new UIApplication(new Application()) { ActiveUIDocument = new UIDocument(new Document()) };

        public ModifyFamiliesTests()
        {
            _catalogPath = Path.Combine(_folder, "catalog" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".xml");
            Directory.CreateDirectory(_folder);
            ConfigAppDomain.InitAppDomain("en", NorvaNix.Revit.SmartBrowser.Properties.Resources.ApplicationData_ProductH91,
                NorvaNix.Revit.SmartBrowser.Properties.Resources.ApplicationData_SubProductH91, "");
        }

        /// <summary>
        /// Door (two types, with a DWFx file) and Window (one type); with information or without.
        /// </summary>
        private void MakeCatalog(bool withInformation)
        {
            ParameterData P(string name, string value, bool instance = false) => new ParameterData(name, value, instance, false);
            oType T(string name, params ParameterData[] parameters) => new oType { Name = name, Parameters = parameters.ToList() };
            oFamily F(string name, string category, params oType[] types) => new oFamily { Path = Path.Combine(_folder, name + ".rfa"), FamilyName = name, Category = category, Types = types.ToList() };
            new Families
            {
                Family = { F("Door", "Doors", T("900", P("Width", "900"), P("Mark", "D1", true)), T("1000", P("Width", "1000"), P("Mark", "D2", true))), F("Window", "Windows", T("600", P("Height", "600"))) },
                XmlInformation = withInformation ? new XmlInformation { ShortDescription = "Sample" } : null
            }.SerializeXmlWithPath(_catalogPath);
            File.WriteAllText(Path.Combine(_folder, "Door.rfa.dwfx"), "");
            var libraries = new BrowserLibrariesConfiguration { ActiveLibraryID = "1" };
            libraries.AvailableLibraries.Add(new LibraryLocation { ID = "1", StorageName = "Sample", StorageLocation = _catalogPath });
            ApplicationData.SerializeXml(libraries, SBGlobalConstants.File_XMLDataLocationFile);
        }

        /// <summary>
        /// Runs the command; once FormModifyFamilies shows its data, work runs on it, then the form
        /// closes. Other forms go to answer.
        /// </summary>
        private static Result Run(Func<Result> command, Action<FormModifyFamilies> work, Action<Form> answer = null)
        {
            Exception error = null;
            var result = Result.Failed;
            Dialogs.Answer(() => result = command(), form =>
            {
                if (form is FormModifyFamilies modify)
                {
                    var timer = new Timer { Interval = 50 };
                    timer.Tick += (s, e) =>
                    {
                        if (modify.bidBrowser.dataGridView.DataSource != null)
                        {
                            timer.Dispose();
                            try
                            {
                                work(modify);
                            }
                            catch (Exception ex)
                            {
                                error = ex;
                            }
                            // A save on closing that failed would keep the form disabled and open.
                            FormModifyFamilies.Saving = false;
                            modify.Enabled = true;
                            modify.Close();
                        }
                    };
                    timer.Start();
                }
                else
                {
                    answer?.Invoke(form);
                }
            });
            if (error != null)
            {
                ExceptionDispatchInfo.Capture(error).Throw();
            }
            return result;
        }

        private static string Cell(FormModifyFamilies form, int row, string column) => form.bidBrowser.dataGridView.Rows[row].Cells[column].Value.ToString();

        /// <summary>
        /// Selects the rows as their headers would (under Mono only this raises SelectionChanged).
        /// </summary>
        private static void Select(FormModifyFamilies form, params int[] rows)
        {
            form.bidBrowser.dataGridView.ClearSelection();
            rows.ToList().ForEach(x => form.bidBrowser.dataGridView.Rows[x].Selected = true);
        }

        [Fact]
        public void TheActiveLibrarysCatalogOpensAsAJobThatCanBeOpenedAgain()
        {
            MakeCatalog(true);
            var label = "";
            var rows = new List<string>();
            var familyRows = 0;

            var result = Run(() => new CommandModifyFamilies().Start(_uiApp), form =>
            {
                var grid = form.bidBrowser.dataGridView;
                rows = grid.Rows.Cast<DataGridViewRow>().Select(x => x.Cells[SBGlobalConstants.ColumnName_FamilyName].Value + "/" + x.Cells[SBGlobalConstants.ColumnName_TypeName].Value).ToList();
                label = Dialogs.Controls(form).Single(x => x.Name == "labelNumberOfElements").Text;
                form.bidBrowser.treeView.SelectedNode = form.bidBrowser.treeView.Nodes[0].Nodes.Cast<TreeNode>().Single(x => x.Text == "Doors").Nodes[0];
                familyRows = grid.Rows.Count;
            });

            Assert.Equal(Result.Succeeded, result);
            Assert.Equal(new[] { "Door/900", "Door/1000", "Window/600" }, rows);
            Assert.EndsWith(" 3", label);
            Assert.Equal(2, familyRows);

            var job = Path.GetFileNameWithoutExtension(_catalogPath);
            var title = "";
            result = Run(() => new CommandOpenAndModifyFamilies().Start(_uiApp), form => title = form.Text + " " + form.bidBrowser.dataGridView.Rows.Count, form =>
            {
                if (!(form is FormSavedJobs))
                {
                    return;
                }
                var grid = Dialogs.Controls(form).OfType<DataGridView>().Single();
                grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(x => Equals(x.Cells[0].Value, job)).Cells[0];
                Dialogs.Press(form, "Open");
            });

            Assert.Equal(Result.Succeeded, result);
            Assert.EndsWith(" 3", title);
        }

        [Fact]
        public void SaveAsWritesABackupThatTheListOffersLoadsBackAndDeletes()
        {
            MakeCatalog(true);
            var jobDirectory = "";
            var backups = new List<string>();
            var values = new List<string>();
            var afterDelete = new List<string>();

            var result = Run(() => new CommandModifyFamilies().Start(_uiApp), form =>
            {
                var saved = form.XmlController.ComboBoxSaved;
                jobDirectory = FormModifyFamilies.JobDirectory;
                form.bidBrowser.dataGridView.Rows[0].Cells["Width"].Value = "950";
                Dialogs.Press(form.XmlController, "Save As");
                backups = SavedJobsData.GetAllBackUpFiles(jobDirectory);
                var backup = saved.SelectedItem.ToString();
                saved.SelectedItem = "Original";
                values.Add(Cell(form, 0, "Width"));
                saved.SelectedItem = backup;
                values.Add(Cell(form, 0, "Width") + " " + form.XmlController.TextBoxShortDescription.Text);
                Dialogs.Press(form.XmlController, "Delete");
                afterDelete = saved.Items.Cast<object>().Select(x => x.ToString()).ToList();
            }, form =>
            {
                if (form is FormXMLInformation information)
                {
                    information.TextBoxShortDescription.Text = "Wider door";
                    Dialogs.Press(form, "OK");
                }
            });

            Assert.Equal(Result.Succeeded, result);
            Assert.Single(backups);
            Assert.Equal(new[] { "900", "950 Wider door" }, values);
            Assert.Equal(new[] { "Original" }, afterDelete);
            Assert.Empty(SavedJobsData.GetAllBackUpFiles(jobDirectory));
        }

        [Fact]
        public void ClosingWithUnsavedEditsAsksAndSavesOnYes()
        {
            MakeCatalog(false);
            var jobDirectory = "";
            var answered = new List<string>();

            var result = Run(() => new CommandModifyFamilies().Start(_uiApp), form =>
            {
                jobDirectory = FormModifyFamilies.JobDirectory;
                form.bidBrowser.dataGridView.Rows[2].Cells["Height"].Value = "650";
                Dialogs.Press(form, "Close");
            }, form =>
            {
                answered.Add(form.GetType().Name);
                if (form is FormXMLInformation information)
                {
                    information.TextBoxShortDescription.Text = "Taller window";
                    Dialogs.Press(form, "OK");
                }
                else if (form.Text == CurrentComponent.Component.DisplayName)
                {
                    Dialogs.Press(form, "Yes");
                }
            });

            Assert.Equal(Result.Succeeded, result);
            Assert.Contains(nameof(FormXMLInformation), answered);
            var backup = FamiliesUtils.OpenFamiliesLibraryFromPath(SavedJobsData.GetAllBackUpFiles(jobDirectory).Single());
            Assert.Equal("650", backup.Family[1].Types[0].Parameters[0].ParameterValue);
            Assert.Equal("Taller window", backup.XmlInformation.ShortDescription);
        }

        [Fact]
        public void The3DPreviewIsOfferedOnlyForOneFamilyWithADwfxFile()
        {
            MakeCatalog(true);
            var enabled = new List<bool>();
            var viewer = "";

            Run(() => new CommandModifyFamilies().Start(_uiApp), form =>
            {
                foreach (var rows in new[] { new[] { 0, 1 }, new[] { 1, 2 }, new[] { 2 }, new[] { 0 } })
                {
                    Select(form, rows);
                    enabled.Add(form.bidBrowser.GenericButton1.Enabled);
                }
                form.bidBrowser.GenericButton1.PerformClick();
                viewer = ((DwfxViewer.DwfxViewerForm)System.Windows.Forms.Application.OpenForms[NorvaNix.SmartBrowser.Common.DwfxViewerUtils.ViewerFormName]).FilePath;
            });

            Assert.Equal(new[] { true, false, false, true }, enabled);
            Assert.Equal(Path.Combine(_folder, "Door.rfa.dwfx"), viewer);
            Assert.Null(System.Windows.Forms.Application.OpenForms[NorvaNix.SmartBrowser.Common.DwfxViewerUtils.ViewerFormName]);
        }

        [Fact]
        public void ExportToExcelWritesTheRowsTheGridShowsToTheFileNamed()
        {
            MakeCatalog(true);
            var file = Path.Combine(_folder, "export.xlsx");
            var dialogs = 0;
            var writtenOnCancel = true;

            Run(() => new CommandModifyFamilies().Start(_uiApp), form =>
            {
                form.bidBrowser.treeView.SelectedNode = form.bidBrowser.treeView.Nodes[0].Nodes.Cast<TreeNode>().Single(x => x.Text == "Doors");
                form.bidBrowser.buttonExport2Excel.PerformClick();
                writtenOnCancel = File.Exists(file);
                form.bidBrowser.buttonExport2Excel.PerformClick();
            }, form =>
            {
                if (form.Text == "Save As" && dialogs++ == 0)
                {
                    Dialogs.Press(form, "Cancel");
                }
                else if (form.Text == "Save As")
                {
                    Dialogs.PickFiles(form, file);
                }
            });

            Assert.False(writtenOnCancel);
            using (var workbook = new ClosedXML.Excel.XLWorkbook(file))
            {
                var rows = workbook.Worksheet(1).RangeUsed().Rows().Select(x => x.Cells().Select(c => c.GetString()).ToList()).ToList();
                var columns = new[] { SBGlobalConstants.ColumnName_FamilyName, SBGlobalConstants.ColumnName_TypeName, "Width" }.Select(x => rows[0].IndexOf(x)).ToList();
                Assert.Equal(new[] { "Door 900 900", "Door 1000 1000" }, rows.Skip(1).Select(x => string.Join(" ", columns.Select(c => x[c]))));
            }
        }

        [Fact]
        public void EditFamilyOpensTheSelectedRowsFamilyFileAsTheActiveDocument()
        {
            MakeCatalog(true);
            var door = Path.Combine(_folder, "Door.rfa");
            File.WriteAllText(door, "<Document kind=\"Family\" version=\"2024\" category=\"Doors\" />");
            var messages = new List<string>();
            var activeAfterMissing = "";

            Run(() => new CommandModifyFamilies().Start(_uiApp), form =>
            {
                Select(form, 2);
                form.bidBrowser.buttonDrawTable.PerformClick();
                activeAfterMissing = _uiApp.ActiveUIDocument.Document.PathName;
                Select(form, 1);
                form.bidBrowser.buttonDrawTable.PerformClick();
            }, form =>
            {
                if (Dialogs.MessageText(form) is string text)
                {
                    messages.Add(text);
                    Dialogs.Press(form, "OK");
                }
            });

            Assert.Equal(new[] { "File not found: " + Path.Combine(_folder, "Window.rfa") }, messages);
            Assert.NotEqual(door, activeAfterMissing);
            Assert.Equal(door, _uiApp.ActiveUIDocument.Document.PathName);
        }

        [Fact]
        public void AJobsHistoryShowsItsEntries()
        {
            var history = Path.Combine(_folder, SBGlobalConstants.Folder_History);
            Directory.CreateDirectory(history);
            var names = new[] { new DateTime(2024, 1, 2, 3, 4, 5), new DateTime(2024, 2, 3, 4, 5, 6) }.Select(x => Functions.GetTimestampWithHoursAndMinutesS(x, true)).ToList();
            names.ForEach(x => new Families { XmlInformation = new XmlInformation { ShortDescription = "Run " + x } }.SerializeXmlWithPath(Path.Combine(history, x + ".xml")));
            File.WriteAllText(Path.Combine(history, "notes.xml"), "<notes />");
            var job = new SavedJob("Job", Path.Combine(_folder, "catalog.xml"), _catalogPath);
            var shown = new List<string>();

            Dialogs.Answer(job.ShowHistory, form =>
            {
                var entries = Dialogs.Controls(form).OfType<ComboBox>().Single();
                foreach (var entry in entries.Items.Cast<string>().ToList())
                {
                    entries.SelectedItem = entry;
                    shown.Add(entry + ": " + ((FormXMLInformation)form).TextBoxShortDescription.Text);
                }
                form.Close();
            });

            Assert.Equal(names.Select(x => x + ": Run " + x), shown);
        }
    }

    [CollectionDefinition("Modify jobs", DisableParallelization = true)]
    public class ModifyJobsCollection
    {
    }
}
