using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using NorvaNix.Revit.SmartBrowser;
using NorvaNix.Revit.SmartBrowser.Commands;
using NorvaNix.SmartBrowser.Models.BrowserSettings;
using NorvaNix.Utilities.AppDomainUtils;
using Xunit;
using Application = Autodesk.Revit.ApplicationServices.Application;

namespace NorvaNix.Tests
{
    /// <summary>
    /// The family and batch commands, run through Execute on documents made here, their dialogs
    /// answered as a user would.
    /// </summary>
    [Collection("Package settings")]
    public class CommandsTests
    {
        private readonly string _folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        private static readonly string SelectionFile = Path.Combine(SBGlobalConstants.InitialDirectory, SBGlobalConstants.File_DataLoadConfigurationFile);

        /// <summary>
        /// Runs the command on the document (none when null), closing each message box it shows and
        /// handing its other dialogs to the answer; gives the result and the messages.
        /// </summary>
        private static (Result Result, List<string> Messages) Run(IExternalCommand command, Document document, Action<Form> answer = null, Application application = null)
        {
            var uiApp = new UIApplication(application ?? document?.Application ?? new Application());
            uiApp.ActiveUIDocument = document == null ? null : new UIDocument(document);
            var messages = new List<string>();
            var result = Result.Failed;
            Dialogs.Answer(() => { var message = ""; result = command.Execute(new ExternalCommandData { Application = uiApp }, ref message, new ElementSet()); }, form =>
            {
                if (Dialogs.MessageText(form) is string text)
                {
                    messages.Add(text);
                    Dialogs.Press(form, "OK");
                }
                else
                {
                    answer(form);
                }
            });
            return (result, messages);
        }

        // Mono's folder dialog has only its tree: down from the mounted drive that holds the folder.
        private static void PickFolder(Form form, string path)
        {
            var tree = Dialogs.Controls(form).OfType<TreeView>().Single();
            var computer = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "My Computer");
            computer.Expand();
            var node = computer.Nodes.Cast<TreeNode>().Where(n => path.StartsWith(n.Tag.ToString())).OrderBy(n => n.Tag.ToString().Length).Last();
            foreach (var name in path.Substring(node.Tag.ToString().Length).Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                node.Expand();
                node = node.Nodes.Cast<TreeNode>().Single(n => n.Text == name);
            }
            tree.SelectedNode = node;
            Dialogs.Press(form, "OK");
        }

        private static Document Family(string category, Application application = null)
        {
            var family = (application ?? new Application()).NewFamilyDocument(null);
            family.OwnerFamily.FamilyCategory = family.Settings.Categories.get_Item(category);
            return family;
        }

        private static Dictionary<string, Category> SubCategories(Document family)
        {
            return family.OwnerFamily.FamilyCategory.SubCategories.Cast<Category>().ToDictionary(c => c.Name);
        }

        [Fact]
        public void CreateSubCategoryMakesTheSelectedRowsOfTheFamilyCategory()
        {
            File.Delete(SelectionFile);
            var family = Family("Doors");
            var panel = family.Settings.Categories.NewSubcategory(family.OwnerFamily.FamilyCategory, "Panel");

            var (result, messages) = Run(new CommandCreateSubCategory(), family);

            Assert.Equal(Result.Succeeded, result);
            Assert.Equal("3 sub-categories of Doors were created: Frame/Mullion, Glass, Threshold.", messages.Single());
            var made = SubCategories(family);
            Assert.Equal(new[] { "Panel", "Frame/Mullion", "Glass", "Threshold" }, made.Keys);
            Assert.Same(panel, made["Panel"]);
            Assert.Equal(1, made["Panel"].GetLineWeight(GraphicsStyleType.Cut));
            var frame = made["Frame/Mullion"];
            Assert.Equal((1, 3, "Door - Frame"), (frame.GetLineWeight(GraphicsStyleType.Projection), frame.GetLineWeight(GraphicsStyleType.Cut), frame.Material.Name));
            Assert.Equal((0, 128, 255, "Glass"), (made["Glass"].LineColor.Red, made["Glass"].LineColor.Green, made["Glass"].LineColor.Blue, made["Glass"].Material.Name));
            Assert.Same(frame.Material, made["Threshold"].Material);
        }

        [Fact]
        public void TheDataLoadConfigurationChoosesTheSubCategoriesToCreate()
        {
            File.Delete(SelectionFile);
            List<string> headers = null;
            try
            {
                var (result, messages) = Run(new CommandSubCategoriesDataLoadConfiguration(), null, form =>
                {
                    var grid = Dialogs.Controls(form).OfType<DataGridView>().Single();
                    headers = grid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText).ToList();
                    foreach (var row in grid.Rows.Cast<DataGridViewRow>().Where(r => (string)r.Cells["CategoryName"].Value == "Doors"))
                    {
                        row.Cells["Selected"].Value = (string)row.Cells["SubCategoryName"].Value != "Glass";
                    }
                    Dialogs.Press(form, "OK");
                });

                Assert.Equal(Result.Succeeded, result);
                Assert.Equal(new[] { "Category Name", "Subcategory Name", "Line Weight", "Line Weight for Cut", "Is Cuttable", "Line Color", "Material", "Selected" }, headers);
                Assert.Equal("11 of the 15 sub-categories are selected.", messages.Single());

                var family = Family("Doors");
                Assert.Equal(Result.Succeeded, Run(new CommandCreateSubCategory(), family).Result);
                Assert.Equal(new[] { "Frame/Mullion", "Panel", "Hardware", "Threshold" }, SubCategories(family).Keys);
                Assert.Equal(Result.Cancelled, Run(new CommandCreateSubCategory(), family).Result);
            }
            finally
            {
                File.Delete(SelectionFile);
            }
        }

        [Fact]
        public void CreateSharedParametersReplacesTheSelectedFamilyParameters()
        {
            var sharedFile = Path.Combine(SBGlobalConstants.InitialDirectory, SBGlobalConstants.File_temporarySharedParametersFile);
            File.Delete(sharedFile);
            File.Delete(Path.Combine(SBGlobalConstants.InitialDirectory, SBGlobalConstants.File_SelectedParametersSharedParameterCreationDataFile));
            var family = Family("Doors");
            var manager = family.FamilyManager;
            var width = manager.AddParameter("Width", GroupTypeId.Geometry, SpecTypeId.Length, false);
            manager.AddParameter("Mark", GroupTypeId.IdentityData, SpecTypeId.String.Text, true);
            manager.AddParameter("Depth", GroupTypeId.Geometry, SpecTypeId.Length, false);
            manager.NewType("900");
            manager.Set(width, 900 / 304.8);
            List<string> listed = null;

            var (result, messages) = Run(new CommandCreateSharedParameters(), family, form =>
            {
                var grid = Dialogs.Controls(form).OfType<DataGridView>().Single();
                listed = grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value).ToList();
                grid.Rows.Cast<DataGridViewRow>().Where(r => (string)r.Cells[0].Value != "Depth").ToList().ForEach(r => r.Cells[1].Value = true);
                Dialogs.Press(form, "OK");
            });

            Assert.Equal(Result.Succeeded, result);
            Assert.Equal(new[] { "Width", "Mark", "Depth" }, listed);
            Assert.Equal($"2 parameters are now shared parameters, written to {sharedFile}.", messages.Single());
            Assert.Equal(new[] { "Width", "Mark" }, manager.Parameters.Cast<FamilyParameter>().Where(p => p.IsShared).Select(p => p.Definition.Name));
            Assert.Equal(900, manager.CurrentType.AsDouble(manager.get_Parameter("Width")).Value * 304.8, 6);
            Assert.True(manager.get_Parameter("Mark").IsInstance);
            Assert.Equal("", family.Application.SharedParametersFilename);
            var definitions = new Application { SharedParametersFilename = sharedFile }.OpenSharedParameterFile().Groups.get_Item("Doors").Definitions.Cast<ExternalDefinition>().ToList();
            Assert.Equal(manager.Parameters.Cast<FamilyParameter>().Where(p => p.IsShared).Select(p => (p.Definition.Name, p.GUID)), definitions.Select(d => (d.Name, d.GUID)));

            // The next family starts from the kept selection and gets the same shared parameter.
            var next = Family("Doors");
            next.FamilyManager.AddParameter("Width", GroupTypeId.Geometry, SpecTypeId.Length, false);
            var ticked = false;
            Run(new CommandCreateSharedParameters(), next, form =>
            {
                ticked = (bool)Dialogs.Controls(form).OfType<DataGridView>().Single().Rows[0].Cells[1].Value;
                Dialogs.Press(form, "OK");
            });
            Assert.True(ticked);
            Assert.Equal(manager.get_Parameter("Width").GUID, next.FamilyManager.get_Parameter("Width").GUID);
        }

        [Fact]
        public void ImportDwfxPutsThePickedFileIntoTheDocument()
        {
            var dwfx = Path.Combine(_folder, "Plan.dwfx");
            File.WriteAllText(dwfx, "DWFx");
            var project = new Document();

            var (result, messages) = Run(new cImportDwfx(), project, form => Dialogs.PickFiles(form, dwfx));

            Assert.Equal(Result.Succeeded, result);
            Assert.Equal("Plan.dwfx was imported into Project1.", messages.Single());
            Assert.Equal("Plan.dwfx", new FilteredElementCollector(project).OfClass(typeof(ImportInstance)).Single().Name);
        }

        [Fact]
        public void TransferUnitsGivesThePickedFamiliesTheActiveDocumentsUnits()
        {
            var project = new Document();
            var units = new Units(UnitSystem.Imperial);
            units.SetFormatOptions(SpecTypeId.Length, new FormatOptions(UnitTypeId.Meters) { Accuracy = 0.001 });
            project.SetUnits(units);
            var files = new[] { "A.rfa", "B.rfa" }.Select(n => Path.Combine(_folder, n)).ToArray();
            foreach (var file in files)
            {
                Family("Doors").SaveAs(file);
            }

            var (result, messages) = Run(new CommandTransferUnits(), project, form => Dialogs.PickFiles(form, files));

            Assert.Equal(Result.Succeeded, result);
            Assert.Equal("2 families got the units of Project1 and were saved.", messages.Single());
            foreach (var file in files)
            {
                var saved = new Application().OpenDocumentFile(file);
                var length = saved.GetUnits().GetFormatOptions(SpecTypeId.Length);
                Assert.Equal((DisplayUnit.IMPERIAL, UnitTypeId.Meters, 0.001), (saved.DisplayUnitSystem, length.GetUnitTypeId(), length.Accuracy));
            }
        }

        [Theory]
        [InlineData(typeof(CommandUpgradeFamilies), ".rfa", ".rvt")]
        [InlineData(typeof(CommandUpgradeProjects), ".rvt", ".rfa")]
        public void UpgradesSaveTheFolderFilesOfOlderVersionsInTheRunningOne(Type command, string extension, string otherExtension)
        {
            void Save(string name, string version) => (name.EndsWith(".rfa") ? new Application(version).NewFamilyDocument(null) : new Application(version).NewProjectDocument(null)).SaveAs(Path.Combine(_folder, name));
            Save("Old" + extension, "2023");
            Save("Current" + extension, "2025");
            Save("Other" + otherExtension, "2023");

            var (result, messages) = Run((IExternalCommand)Activator.CreateInstance(command), null, form => PickFolder(form, _folder), new Application("2025"));

            Assert.Equal(Result.Succeeded, result);
            Assert.Equal("1 of the 2 files were saved in Revit 2025.", messages.Single());
            Assert.Equal(new[] { "2025", "2025", "2023" }, new[] { "Old" + extension, "Current" + extension, "Other" + otherExtension }.Select(n => BasicFileInfo.Extract(Path.Combine(_folder, n)).Format));
        }

        [Fact]
        public void PurgeFamilyDeletesTheUnusedElements()
        {
            var nested = Path.Combine(_folder, "Handle.rfa");
            Family("Generic Models").SaveAs(nested);
            var family = Family("Doors");
            var bySubCategory = (Material)family.GetElement(Material.Create(family, "Frame"));
            var byParameter = Material.Create(family, "Panel");
            Material.Create(family, "Unused");
            family.Settings.Categories.NewSubcategory(family.OwnerFamily.FamilyCategory, "Frame").Material = bySubCategory;
            var finish = family.FamilyManager.AddParameter("Finish", GroupTypeId.Materials, SpecTypeId.Reference.Material, false);
            family.FamilyManager.NewType("Type 1");
            family.FamilyManager.Set(finish, byParameter);
            family.LoadFamily(nested, out _);
            family.SaveAs(Path.Combine(_folder, "Door.rfa"));
            family = new Application().OpenDocumentFile(family.PathName);

            var (result, messages) = Run(new CommandPurgeFamily(), family);

            Assert.Equal(Result.Succeeded, result);
            Assert.Equal("2 unused elements were deleted from Door.", messages.Single());
            Assert.Equal(new[] { "Frame", "Panel" }, new FilteredElementCollector(family).OfClass(typeof(Material)).Select(m => m.Name));
            Assert.Same(family.OwnerFamily, new FilteredElementCollector(family).OfClass(typeof(Family)).Single());
            Assert.Empty(new FilteredElementCollector(family).OfClass(typeof(FamilySymbol)));
        }

        [Theory]
        [InlineData(typeof(CommandCreateSubCategory), "project", "Open a family document first.")]
        [InlineData(typeof(CommandCreateSharedParameters), null, "Open a family document first.")]
        [InlineData(typeof(CommandPurgeFamily), "project", "Open a family document first.")]
        [InlineData(typeof(cImportDwfx), null, "Open a document first.")]
        [InlineData(typeof(CommandTransferUnits), null, "Open a document first.")]
        [InlineData(typeof(CommandUpgradeFamilies), null, "has no .rfa files.")]
        public void AWrongInputEndsInAMessage(Type command, string document, string message)
        {
            var (result, messages) = Run((IExternalCommand)Activator.CreateInstance(command), document == null ? null : new Document(), form => PickFolder(form, _folder));

            Assert.Equal(Result.Cancelled, result);
            Assert.EndsWith(message, messages.Single());
        }

        [Theory]
        [InlineData(false, "Open a project first.")]
        [InlineData(true, "No family library is configured.")]
        public void UpdateFamiliesWithoutAProjectOrALibraryEndsInAMessage(bool project, string message)
        {
            ApplicationData.SerializeXml(new BrowserLibrariesConfiguration(), SBGlobalConstants.File_XMLDataLocationFile, "NorvaNix", "SmartBrowser");

            var (result, messages) = Run(new CommandUpdateFamiliesFromModifyForm(), project ? new Document() : Family("Doors"));

            Assert.Equal(Result.Cancelled, result);
            Assert.Equal(message, messages.Single());
        }
    }
}
