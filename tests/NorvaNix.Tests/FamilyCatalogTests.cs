using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using NorvaNix.ProgressBar;
using NorvaNix.Revit.SmartBrowser;
using NorvaNix.Revit.SmartBrowser.Commands;
using NorvaNix.Revit.SmartBrowser.ParameterUtils;
using NorvaNix.SmartBrowser.Models.BrowserSettings;
using NorvaNix.SmartBrowser.Models.FamilyLibrary;
using NorvaNix.Utilities.AppDomainUtils;
using NorvaNix.Utilities.InputOutput;
using OpenMcdf;
using Xunit;

namespace NorvaNix.Tests
{
    [Collection("Package settings")]
    public class FamilyCatalogTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(), "Library");
        private readonly string _catalog;

        public FamilyCatalogTests()
        {
            _catalog = Path.Combine(_root, "..", "catalog.xml");
            Directory.CreateDirectory(Path.Combine(_root, "Doors"));
            Directory.CreateDirectory(Path.Combine(_root, "Furniture"));
            var libraries = new BrowserLibrariesConfiguration { ActiveLibraryID = "1" };
            libraries.AvailableLibraries.Add(new LibraryLocation { ID = "1", StorageName = "Test", StorageLocation = _catalog });
            ApplicationData.SerializeXml(libraries, SBGlobalConstants.File_XMLDataLocationFile, "NorvaNix", "SmartBrowser");
        }

        public void Dispose()
        {
            File.Delete(Path.Combine(ApplicationData.GetFolderPath("NorvaNix", "SmartBrowser"), SBGlobalConstants.File_XMLDataLocationFile));
            Directory.Delete(Path.Combine(_root, ".."), true);
        }

        private void Family(string file, string category, string content)
        {
            File.WriteAllText(Path.Combine(_root, file), $"<Document kind=\"Family\" version=\"2024\" category=\"{category}\">{content}</Document>");
        }

        /// <summary>
        /// Runs the command, picks the folder in its folder dialog and closes its final message,
        /// which it gives back.
        /// </summary>
        private (Result, string) Run()
        {
            var result = Result.Failed;
            string message = null;
            Dialogs.Answer(() =>
            {
                var text = "";
                result = new CommandCreateXMLDataFileForFamily().Execute(new ExternalCommandData { Application = new UIApplication(new Autodesk.Revit.ApplicationServices.Application()) }, ref text, new ElementSet());
            }, form =>
            {
                var tree = Dialogs.Controls(form).OfType<TreeView>().FirstOrDefault();
                if (tree != null)
                {
                    ((FolderBrowserDialog)tree.GetType().GetField("parentDialog", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tree)).SelectedPath = _root;
                    Dialogs.Press(form, "OK");
                }
                else if (Dialogs.MessageText(form) is string text)
                {
                    message = text;
                    Dialogs.Press(form, "OK");
                }
            });
            return (result, message);
        }

        private Families Catalog() => (Families)XmlFile.Read(typeof(Families), _catalog);

        private static string Value(oType type, string parameter) => type.Parameters.Single(p => p.ParameterName == parameter).ParameterValue;

        [Fact]
        public void TheCommandAddsTheFamiliesOfThePickedFolderToTheCatalog()
        {
            Family(@"Doors/Door.rfa", "Doors", "<Parameter name=\"Host\" builtIn=\"FAMILY_HOSTING_BEHAVIOR\" storage=\"Integer\" value=\"1\" />"
                + "<FamilyParameter name=\"Width\" type=\"spec:length\" storage=\"Double\" /><FamilyParameter name=\"Mark\" type=\"spec:text\" storage=\"String\" instance=\"true\" />"
                + "<FamilyType name=\"Default\"><Value name=\"Width\" value=\"2\" /><Value name=\"Mark\" value=\"D1\" /></FamilyType>");
            File.WriteAllText(Path.Combine(_root, "Doors", "Door.txt"), ",Width##LENGTH##MILLIMETERS\n800x2000,800\n900x2100,900\n");
            Family(@"Furniture/Chair.rfa", "Furniture", "<FamilyParameter name=\"Height\" type=\"spec:length\" storage=\"Double\" /><FamilyParameter name=\"ChartReaderConfiguration\" type=\"spec:text\" storage=\"String\" />"
                + "<FamilyType name=\"Standard\"><Value name=\"Height\" value=\"1.4763779527559056\" /><Value name=\"ChartReaderConfiguration\" value=\"1;2;3\" /></FamilyType>");
            // A family file from a real Revit: a compound file with a preview image, which the
            // stand-in cannot open.
            byte[] preview;
            using (var image = new Bitmap(4, 4))
            using (var stream = new MemoryStream())
            {
                image.Save(stream, ImageFormat.Png);
                preview = new byte[] { 1, 2, 3 }.Concat(stream.ToArray()).ToArray();
            }
            using (var storage = RootStorage.Create(Path.Combine(_root, "Real.rfa"), OpenMcdf.Version.V3, StorageModeFlags.None))
            using (var stream = storage.CreateStream("RevitPreview4.0"))
            {
                stream.Write(preview, 0, preview.Length);
            }

            var (result, message) = Run();

            Assert.Equal(Result.Succeeded, result);
            Assert.Equal("2/2 elements were added successfully.", message);
            var families = Catalog().Family;
            Assert.Equal(new[] { "Chair", "Door" }, families.Select(x => x.FamilyName).OrderBy(x => x));
            var door = families.Single(x => x.FamilyName == "Door");
            Assert.Equal(new[] { "Doors", "Doors", "Library\\Doors", "Wall based", "METRIC" }, new[] { door.Category, door.FolderName, door.ParentFolderName, door.HostType, door.UnitType });
            Assert.Equal(new[] { "800x2000", "900x2100" }, door.Types.Select(x => x.Name));
            Assert.Equal(new[] { "800", "900" }, door.Types.Select(x => Value(x, "Width")));
            Assert.Equal("D1", Value(door.Types[0], "Mark"));
            var chair = families.Single(x => x.FamilyName == "Chair");
            Assert.Equal(new[] { "Furniture", "Furniture", "Level based" }, new[] { chair.Category, chair.FolderName, chair.HostType });
            Assert.Equal("Standard", chair.Types.Single().Name);
            Assert.Equal("450", Value(chair.Types[0], "Height"));
            Assert.Equal("", Value(chair.Types[0], "ChartReaderConfiguration"));
            using (var thumbnail = new Bitmap(chair.PNGPath.Replace('\\', '/')))
            {
                Assert.Equal(new Size(128, 128), thumbnail.Size);
            }
            // The unreadable file is left out and logged; its preview was read all the same.
            Assert.Contains("Real.rfa", File.ReadAllText(SBGlobalConstants.logFile));
            using (var image = new Bitmap(Path.Combine(_root, "Real.rfa.png")))
            {
                Assert.Equal(new Size(4, 4), image.Size);
            }
        }

        [Fact]
        public void AFamilyAlreadyInTheCatalogIsNotAddedAgain()
        {
            Family(@"Furniture/Chair.rfa", "Furniture", "<FamilyParameter name=\"Height\" type=\"spec:length\" storage=\"Double\" /><FamilyType name=\"Standard\"><Value name=\"Height\" value=\"1\" /></FamilyType>");
            Assert.Equal("1/1 elements were added successfully.", Run().Item2);

            Family(@"Furniture/Lamp.rfa", "Lighting Fixtures", "<FamilyType name=\"Lamp\" />");
            var (result, message) = Run();

            Assert.Equal(Result.Succeeded, result);
            Assert.Equal("1/1 elements were added successfully.", message);
            Assert.Equal(new[] { "Chair", "Lamp" }, Catalog().Family.Select(x => x.FamilyName));
        }

        [Fact]
        public void WithExportDwfxTheFamilyIsAlsoExportedBesideItsFile()
        {
            Family(@"Furniture/Chair.rfa", "Furniture", "<Element class=\"View\" name=\"Front\" /><FamilyType name=\"Standard\" />");
            var files = new HashSet<string> { Path.Combine(_root, "Furniture", "Chair.rfa").Replace('/', '\\') };
            var app = new UIApplication(new Autodesk.Revit.ApplicationServices.Application());

            Dialogs.Answer(() => new ReadParameters { exportDwfx = true }.CollectDataParameters(files, "Library", _root, app, false),
                form => { if (form.GetType().Name == "MessageBoxForm") Dialogs.Press(form, "OK"); });

            Assert.Equal(new[] { "Chair", "Front" }, File.ReadAllLines(Path.Combine(_root, "Furniture", "Chair.rfa.dwfx")));
        }

        [Fact]
        public void CancellingLeavesNoTemplateCopyAndNoDialogHandler()
        {
            Family(@"Furniture/Chair.rfa", "Furniture", "<FamilyType name=\"Standard\" />");
            var files = new HashSet<string> { Path.Combine(_root, "Furniture", "Chair.rfa").Replace('/', '\\') };
            var app = new UIApplication(new Autodesk.Revit.ApplicationServices.Application());
            // The user presses Cancel as soon as the progress window offers it.
            Progress.Show("", false);
            Progress.Hide();
            var cancel = Dialogs.Controls((Form)typeof(Progress).GetField("_form", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).OfType<Button>().Single();
            EventHandler press = (s, e) => { if (cancel.Visible) cancel.PerformClick(); };
            cancel.VisibleChanged += press;

            new ReadParameters().CollectDataParameters(files, "Library", _root, app, false);

            cancel.VisibleChanged -= press;
            Assert.False(File.Exists(SBGlobalConstants.fullPathTemplateToCopy));
            Assert.Null(typeof(UIApplication).GetField("DialogBoxShowing", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(app));
        }
    }
}
