using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NorvaNix.Revit.SmartBrowser.XMLDataClases;
using Xunit;

namespace NorvaNix.Tests
{
    [Collection("Package settings")]
    public class TreeGroupingSettingsTests
    {
        private static readonly string File = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "NorvaNix", "FamilyBrowser", "FamilyBrowserConfigurationSettings.xml");

        [Fact]
        public void MissingSettingsGiveTheDefaultsAndWriteThemBack()
        {
            System.IO.File.Delete(File);

            var fields = TreeViewFamiliesConfigurationManager.GetTreeViewFamiliesConfiguration().TreeConfigurationFields;

            Assert.Equal(new[] { "mlCategory", "mlFolder", "mlInsertType", "mlUnitSystem", "mlOmniClassTitle", "mlVersion" }, fields.Select(x => x.MlCode));
            Assert.Equal(new[] { "Category" }, fields.Where(x => x.FilterFieldSelected).Select(x => x.FilterFieldName));
            Assert.True(System.IO.File.Exists(File));
            Assert.Equal(fields.Select(x => x.FilterFieldName), TreeViewFamiliesConfigurationManager.GetTreeViewFamiliesConfiguration().TreeConfigurationFields.Select(x => x.FilterFieldName));
        }

        [Fact]
        public void AnEmptySavedListFallsBackToUnselectedDefaults()
        {
            TreeViewFamiliesConfigurationManager.SerializeList(new List<TreeViewConfigurationData>());

            var fields = TreeViewFamiliesConfigurationManager.GetFieldsAndCombineWithTypeParameterNames(null);

            Assert.Equal(6, fields.Count);
            Assert.DoesNotContain(fields, x => x.FilterFieldSelected);
        }

        [Fact]
        public void TypeParametersReplaceTheSavedOnesAndKeepTheirSelection()
        {
            var saved = TreeViewConfigurationData.ConvertToTreeViewConfiguration(new List<string> { "A", "B" });
            saved[1].FilterFieldSelected = true;
            saved.Insert(0, new TreeViewConfigurationData("Category", "mlCategory", true, "Category"));
            TreeViewFamiliesConfigurationManager.SerializeList(saved);

            var fields = TreeViewFamiliesConfigurationManager.GetFieldsAndCombineWithTypeParameterNames(new List<string> { "B", "C" });

            Assert.Equal(new[] { "mlCategory", "B", "mlFolder", "mlInsertType", "mlUnitSystem", "mlOmniClassTitle", "mlVersion", "C" }, fields.Select(x => x.MlCode));
            Assert.Equal(new[] { "mlCategory", "B" }, fields.Where(x => x.FilterFieldSelected).Select(x => x.MlCode));
        }
    }
}
