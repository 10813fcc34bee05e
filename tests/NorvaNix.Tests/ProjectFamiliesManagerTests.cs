using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using NorvaNix.Revit.SmartBrowser.Provider.Families.FamilyManager;
using NorvaNix.SmartBrowser.Models.FamilyLibrary;
using Xunit;

namespace NorvaNix.Tests
{
    /// <summary>
    /// The project holds Door (types 900 and 1000) and Window (type 600) loaded from project/. The
    /// library's files in library/ differ: Door 900 is 950 wide, Window has a new type 800 and its
    /// instance parameter Sill is 300 instead of 200; Chair is only in the library.
    /// </summary>
    public class ProjectFamiliesManagerTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly Document _project = new Document();
        private readonly ProjectFamiliesManager _manager;

        public ProjectFamiliesManagerTests()
        {
            WriteDoor("project", 900);
            WriteWindow("project", 200, "600");
            WriteDoor("library", 950);
            WriteWindow("library", 300, "600", "800");
            WriteFamily("library", "Chair", "Furniture", @"<FamilyParameter name=""Seat"" type=""spec:length"" storage=""Double"" />",
                @"<FamilyType name=""Default""><Value name=""Seat"" value=""" + Feet(450) + @""" /></FamilyType>");
            _project.LoadFamily(FamilyPath("project", "Door"), out _);
            _project.LoadFamily(FamilyPath("project", "Window"), out _);
            _manager = new ProjectFamiliesManager(new UIApplication(new Autodesk.Revit.ApplicationServices.Application()) { ActiveUIDocument = new UIDocument(_project) });
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        [Theory]
        [InlineData(false, false, "Door")]
        [InlineData(true, false, "Door Window")]
        [InlineData(false, true, "Door Window")]
        [InlineData(true, true, "Door Window")]
        public void TheSearchReturnsTheFamiliesThatDifferAndMarksWhatDiffersAsTheOptionsAsk(bool checkInstanceParameters, bool checkForNewTypes, string expected)
        {
            var catalog = Catalog(950);

            var found = _manager.SearchForSameFamiliesForRealoadInProject(catalog, checkInstanceParameters, checkForNewTypes);

            Assert.Equal(expected.Split(' '), found.Select(f => f.FamilyName));
            Assert.All(found, f => Assert.Contains(f, catalog.Family));
            Assert.Equal(ComparisionResult.TypeParameter, Result(catalog, "Door", "900", "Width"));
            Assert.Null(Result(catalog, "Door", "1000", "Width"));
            Assert.Null(Result(catalog, "Door", "900", "Mark"));
            Assert.Null(Result(catalog, "Window", "600", "Height"));
            Assert.Equal(checkInstanceParameters ? ComparisionResult.InstanceParameter : (ComparisionResult?)null, Result(catalog, "Window", "600", "Sill"));
            Assert.Equal(checkForNewTypes ? ComparisionResult.NewType : (ComparisionResult?)null, Result(catalog, "Window", "800", "Height"));
            Assert.Equal(checkForNewTypes && checkInstanceParameters ? ComparisionResult.NewType : (ComparisionResult?)null, Result(catalog, "Window", "800", "Sill"));
            Assert.Null(Result(catalog, "Chair", "Default", "Seat"));
        }

        [Theory]
        [InlineData("Depth", ComparisionResult.NewParameter)]
        [InlineData("Width", ComparisionResult.ChangedInstanceType)]
        [InlineData("Width", ComparisionResult.ChangedParameterType)]
        [InlineData("Width", ComparisionResult.ChangedBuiltInParameterType)]
        [InlineData("Code", ComparisionResult.SharedParameter)]
        public void EachKindOfDifferenceMarksJustThatParameter(string parameterName, ComparisionResult kind)
        {
            var catalog = Catalog(900);
            catalog.Family.RemoveAt(1);
            var parameters = catalog.Family[0].Types[1].Parameters;
            if (kind == ComparisionResult.NewParameter)
            {
                parameters.Add(new ParameterData(parameterName, "10", false, true));
            }
            var parameter = parameters.Single(p => p.ParameterName == parameterName);
            switch (kind)
            {
                case ComparisionResult.ChangedInstanceType: parameter.IsInstance = true; break;
                case ComparisionResult.ChangedParameterType: parameter.IsString = false; break;
                case ComparisionResult.ChangedBuiltInParameterType: parameter.BuiltInParam = (long)BuiltInParameter.OMNICLASS_DESCRIPTION; break;
                case ComparisionResult.SharedParameter: parameter.ParameterValue = "B"; break;
            }

            var found = _manager.SearchForSameFamiliesForRealoadInProject(catalog, true, true);

            Assert.Equal(new[] { "Door" }, found.Select(f => f.FamilyName));
            Assert.Equal(kind, parameter.comparisionResult);
            Assert.All(found[0].Types.SelectMany(t => t.Parameters).Where(p => p != parameter), p => Assert.Null(p.comparisionResult));
        }

        [Theory]
        [InlineData(true, false, 2)]
        [InlineData(false, false, 2)]
        [InlineData(true, true, 3)]
        public void ReloadCountsTheFamiliesLoadedAndTheProjectTakesTheLibrarysValues(bool overwriteParameterValues, bool loadNewFamilies, int loaded)
        {
            var paths = new List<string> { LibraryPath("Door"), LibraryPath("Window"), LibraryPath("Chair"), LibraryPath("Missing") };
            int counter = 0;

            _manager.ReloadFamilies(paths, loadNewFamilies, false, overwriteParameterValues, ref counter);

            Assert.Equal(loaded, counter);
            Assert.Equal(overwriteParameterValues ? "950" : "900", Value("Door", "900", "Width"));
            Assert.Equal("1000", Value("Door", "1000", "Width"));
            Assert.Equal("800", Value("Window", "800", "Height"));
            Assert.Equal(loadNewFamilies, new FilteredElementCollector(_project).OfClass(typeof(Family)).Any(f => f.Name == "Chair"));
            // Afterwards only the values kept from the project still differ from the library.
            Assert.Equal(overwriteParameterValues ? new string[0] : new[] { "Door" },
                _manager.SearchForSameFamiliesForRealoadInProject(Catalog(950), true, true).Select(f => f.FamilyName));
        }

        /// <summary>
        /// The library's catalog as the catalog writer records the library files, with Door 900's
        /// width given.
        /// </summary>
        private Families Catalog(int door900Width)
        {
            oType DoorType(string name, int width) => new oType { Name = name, Parameters = new List<ParameterData>
            {
                new ParameterData("Width", width.ToString(), false, true),
                new ParameterData("Mark", "D1", true, false),
                new ParameterData("Code", "A", false, false)
            } };
            oType WindowType(string name) => new oType { Name = name, Parameters = new List<ParameterData>
            {
                new ParameterData("Height", name, false, true),
                new ParameterData("Sill", "300", true, true)
            } };
            return new Families { Family = new List<oFamily>
            {
                new oFamily { FamilyName = "Door", Path = LibraryPath("Door"), Types = new List<oType> { DoorType("900", door900Width), DoorType("1000", 1000) } },
                new oFamily { FamilyName = "Window", Path = LibraryPath("Window"), Types = new List<oType> { WindowType("600"), WindowType("800") } },
                new oFamily { FamilyName = "Chair", Path = LibraryPath("Chair"), Types = new List<oType>
                {
                    new oType { Name = "Default", Parameters = new List<ParameterData> { new ParameterData("Seat", "450", false, true) } }
                } }
            } };
        }

        private static ComparisionResult? Result(Families catalog, string family, string type, string parameter)
        {
            return catalog.Family.Single(f => f.FamilyName == family).Types.Single(t => t.Name == type).Parameters.Single(p => p.ParameterName == parameter).comparisionResult;
        }

        private string Value(string family, string type, string parameter)
        {
            return new FilteredElementCollector(_project).OfClass(typeof(FamilySymbol)).Cast<FamilySymbol>()
                .Single(s => s.Family.Name == family && s.Name == type).LookupParameter(parameter).AsValueString();
        }

        private string LibraryPath(string family)
        {
            return FamilyPath("library", family);
        }

        private string FamilyPath(string folder, string family)
        {
            return Path.Combine(_folder, folder, family + ".rfa");
        }

        private void WriteDoor(string folder, int width900)
        {
            string type(string name, int width) => @"<FamilyType name=""" + name + @"""><Value name=""Width"" value=""" + Feet(width) + @""" /><Value name=""Mark"" value=""D1"" /><Value name=""Code"" value=""A"" /></FamilyType>";
            WriteFamily(folder, "Door", "Doors",
                @"<FamilyParameter name=""Width"" type=""spec:length"" storage=""Double"" instance=""false"" />
                  <FamilyParameter name=""Mark"" type=""spec:text"" storage=""String"" instance=""true"" />
                  <FamilyParameter name=""Code"" type=""spec:text"" storage=""String"" instance=""false"" guid=""6f1c1a52-3d2e-4b7a-9c1e-2a7d5b9e0c11"" />",
                type("900", width900) + type("1000", 1000));
        }

        private void WriteWindow(string folder, int sill, params string[] types)
        {
            WriteFamily(folder, "Window", "Windows",
                @"<FamilyParameter name=""Height"" type=""spec:length"" storage=""Double"" instance=""false"" />
                  <FamilyParameter name=""Sill"" type=""spec:length"" storage=""Double"" instance=""true"" />",
                string.Concat(types.Select(t => @"<FamilyType name=""" + t + @"""><Value name=""Height"" value=""" + Feet(int.Parse(t)) + @""" /><Value name=""Sill"" value=""" + Feet(sill) + @""" /></FamilyType>")));
        }

        private void WriteFamily(string folder, string name, string category, string parameters, string types)
        {
            Directory.CreateDirectory(Path.Combine(_folder, folder));
            File.WriteAllText(FamilyPath(folder, name), @"<Document kind=""Family"" version=""2024"" category=""" + category + @""">" + parameters + types + "</Document>");
        }

        private static string Feet(int millimetres)
        {
            return (millimetres / 304.8).ToString("R", CultureInfo.InvariantCulture);
        }
    }
}
