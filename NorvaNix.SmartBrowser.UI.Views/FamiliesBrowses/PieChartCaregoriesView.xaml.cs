/*
 * Code-behind for the pie chart categories view; it only loads the XAML-defined content and has no
 * logic of its own.
 */
using System.Windows.Controls;
using NorvaNix.SmartBrowser.Common.Charts;
using NorvaNix.SmartBrowser.UI.ViewModels.Browser;

namespace NorvaNix.SmartBrowser.UI.Views.FamiliesBrowses
{
    /// <summary>
    /// Логика взаимодействия для PieChartCaregoriesView.xaml
    /// </summary>
    public partial class PieChartCaregoriesView
    {
        public PieChartCaregoriesView()
        {
            InitializeComponent();
        }
    }
}
