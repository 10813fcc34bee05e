/*
 * Code-behind for a user control whose content comes entirely from XAML, with construction as its
 * only code.
 */
namespace NorvaNix.SmartBrowser.UI.Views.OptionsView
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for LibrarySelectionView.xaml
    /// </summary>
    public partial class LibrarySelectionView : UserControl
    {
        #region >>>>>>>>>>>>>>>>>>>>>> Constructors >>>>>>>>>>>>>>>>>>>>>>>>>>>>

        #region Ctor.
        public LibrarySelectionView()
        {
            // Loads the markup and builds the element tree.
            this.InitializeComponent();
        }
        #endregion

        #endregion >>>>>>>>>>>>>>>>>>>>>> Constructors >>>>>>>>>>>>>>>>>>>>>>>>>

    }
}
