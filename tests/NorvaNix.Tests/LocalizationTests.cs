using System.Collections.Generic;
using System.Linq;
using NorvaNix.Revit.Extentions.Common.Controls;
using NorvaNix.SmartBrowser.Mui;
using Xunit;

namespace NorvaNix.Tests
{
    public class LocalizationTests
    {
        [Fact]
        public void MuiGivesTheTableTextTheDefaultOrTheFormattedText()
        {
            Assert.Equal("About", SmartBrowserMui.GetString("commandAbout", "x"));
            Assert.Equal("Fallback", SmartBrowserMui.GetString("noSuchKey", "Fallback"));
            Assert.Equal("Number of families: 2   Number of types: 5", SmartBrowserMui.GetString("labelCount", new object[] { 2, 5 }));
        }

        [Fact]
        public void GroupFieldsAreTranslatedOnlyOutsideEnglish()
        {
            try
            {
                Ac.Mui.Localization.Language = "en";
                Assert.Equal("Identity Data", ListViewFieldsTranslation.TranslateGroupField("Identity Data"));

                Ac.Mui.Localization.Language = "nl";
                Assert.Equal("Identity Data.", ListViewFieldsTranslation.TranslateGroupField("Identity Data"));
                Assert.Equal("Constraints", ListViewFieldsTranslation.TranslateGroupField("Constraints"));
            }
            finally
            {
                Ac.Mui.Localization.Language = "en";
            }
        }

        [Fact]
        public void FieldsSortByTheirDefaultIndex()
        {
            var fields = new List<ListViewFieldsOrderListClass> { new(null, 0, 2, true), new(null, 1, 0, false), new(null, 2, 1, true) };

            fields.Sort(new ListViewItemSorterForDefaultIndexes());

            Assert.Equal(new[] { 1, 2, 0 }, fields.Select(f => f.currentIndex));
        }
    }
}
