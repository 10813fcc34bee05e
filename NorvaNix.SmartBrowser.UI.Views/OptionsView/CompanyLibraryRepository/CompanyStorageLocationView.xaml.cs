/*
 * Code-behind for a user control whose layout and bindings live wholly in its XAML; the
 * constructor only loads that markup.
 */
namespace NorvaNix.SmartBrowser.UI.Views.OptionsView.CompanyLibraryRepository
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for CompanyStorageLocationView.xaml
    /// </summary>
    public partial class CompanyStorageLocationView : UserControl
    {
        public CompanyStorageLocationView()
        {
            this.InitializeComponent();
        }
    }
}
