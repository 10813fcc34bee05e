/*
 * Loads the selected-family panel and reports a Google Analytics event when its parameters section
 * is expanded.
 */
using System.Windows;
using System.Windows.Controls;
using NorvaNix.DataAnalytics.GoogleAnalytics;

namespace NorvaNix.SmartBrowser.UI.Views.FamiliesBrowses;
public partial class SelectedFamilyView : UserControl
{
    public SelectedFamilyView()
    {
    InitializeComponent();
    }

    /// <summary>
    /// Each call sends a separate event.
    /// </summary>
    private void BrowserParametersExpanded(object sender, RoutedEventArgs e)
    {
        Ga4Helper.SendSuccessEventToGa("SmartBrowserParametersOpen", "None");
    }

}
