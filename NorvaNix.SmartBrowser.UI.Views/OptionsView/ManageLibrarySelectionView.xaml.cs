/*
 * Code-behind for a user control that only loads its XAML-defined content when constructed.
 */
namespace NorvaNix.SmartBrowser.UI.Views.OptionsView
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for ManageLibrarySelectionView.xaml
    /// </summary>
    public partial class ManageLibrarySelectionView : UserControl
    {
        public ManageLibrarySelectionView()
        {
            this.InitializeComponent();
        }
    }
}
