/*
 * Records a list view item's clone with its current index, default index and check flag, and a
 * comparer orders these records by default index ascending. A static helper replaces three
 * property group names with `Localization.GetString` results when the language is not "en", and
 * otherwise passes names through.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace NorvaNix.Revit.Extentions.Common.Controls;

public class ListViewFieldsOrderListClass(
    ListViewItem? clone,
    int currentIndex,
    int defaultIndex,
    bool check)
{

    public ListViewItem? clone = clone;
    public int currentIndex = currentIndex;
    public int defaultIndex = defaultIndex;
    public bool check = check;
}

public class ListViewFieldsTranslation
{
    public static string TranslateGroupField(string value)
    {
        // English returns every name as given, so the switch runs only for other languages.
        if (Ac.Mui.Localization.Language == "en")
            return value;

        switch (value)
        {
            case "Identity Data":
                return Ac.Mui.Localization.GetString("labelIdentityData", "Identity Data.");

            case "Other":
                return Ac.Mui.Localization.GetString("labelOther", "Other.");

            case "Graphics":
                return Ac.Mui.Localization.GetString("labelGraphics", "Graphics.");

            // Group names outside the three handled cases come back unchanged.
            default:
                return value;
        }
    }
}

public class ListViewItemSorterForDefaultIndexes : IComparer<ListViewFieldsOrderListClass>
{
    public int Compare(ListViewFieldsOrderListClass? index1, ListViewFieldsOrderListClass? index2)
    {
        // Ascending by default index: defaults 3 and 1 give a positive result, so the record with
        // 1 sorts first. A null argument throws despite the nullable signature.
        return index1!.defaultIndex.CompareTo(index2!.defaultIndex);
    }
}
