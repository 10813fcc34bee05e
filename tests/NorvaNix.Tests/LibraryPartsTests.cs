using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using Autodesk.Revit.DB;
using NorvaNix.BimCore.Services.ElementProviders;
using NorvaNix.ElementExtentions.StorageClasses;
using NorvaNix.GeometryAnalyzer.GeometryParsers.CutParsing.Cuts;
using NorvaNix.GeometryAnalyzer.Models;
using NorvaNix.Revit.ExcelReader.Utils;
using NorvaNix.Revit.ExcelReader.Utils.Interfaces;
using NorvaNix.Revit.Extentions.Calculate.Heating;
using NorvaNix.SmartBrowser.DAL.LibraryReaders.LibraryControllers;
using Xunit;

namespace NorvaNix.Tests
{
    public class LibraryPartsTests
    {
        [Fact]
        public void CategoriesAreEqualAndHashedByIdAlone()
        {
            var set = new HashSet<CategoryNameAndId> { new CategoryNameAndId("Doors", 5), new CategoryNameAndId("Deuren", 5), new CategoryNameAndId("Doors", 6) };

            Assert.Equal(2, set.Count);
            Assert.False(new CategoryNameAndId("Doors", 5).Equals(null));
        }

        [Fact]
        public void RadiatorSymbolInfoDescribesSymbolPowerAndLength()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                var symbol = new FamilySymbol(new Document(), "Radiator 600");

                Assert.Equal("symbolId=" + symbol.Id.Value + ";Power=1250.5;Length=0.6", new RadiatorSymbolInfo(symbol, 1250.5, 0.6).ToString());
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void ElementsProviderOfTypeGivesTheDocumentsElementsOfThatClass()
        {
            var doc = new Document();
            var import = new ImportInstance(doc, null);
            new FamilySymbol(doc, "Type A");

            Assert.Equal(new Element[] { import }, new ElementsProviderOfType(typeof(ImportInstance)).Provide(doc));
            Assert.Empty(new ElementsProviderOfType(typeof(ImportInstance)).Provide(new Document()));
        }

        [Fact]
        public void ArgumentIsReadThroughItsInterface()
        {
            IArgument<string> argument = new Argument<string>("Sheet1");

            Assert.Equal("Sheet1", argument.Value);
        }

        [Fact]
        public void EmptyPrecollectorAlwaysGivesItsOwnCutsList()
        {
            var precollector = new CutsPrecollectorEmpty();
            precollector.CollectPossibleCuts(null, new List<FaceInfo>()).Add(new CutInfo());

            Assert.Same(precollector.Cuts, precollector.CollectPossibleCuts(null, null));
            Assert.Single(precollector.Cuts);
        }

        [Fact]
        public void InsertedElementsAreDeletedByUniqueId()
        {
            var doc = new Document();
            var host = new FamilySymbol(doc, "Host");
            var first = new FamilySymbol(doc, "Inserted");
            var second = new FamilySymbol(doc, "Inserted too");
            var data = new InsertedElementData();
            data.AddItem(host, first);
            data.AddItem(host, second);
            data.Items = null;
            data.AddItem(host, first);
            data.AddItem(host, second);

            data.Delete(first);

            Assert.Same(second, data.Items.Single().InsertedElement);
        }
    }
}
