/*
 * Code-behind for a user control whose layout and bindings are declared in XAML, with no logic of
 * its own.
 */
namespace NorvaNix.SmartBrowser.UI.Views.OptionsView.LibraryTypeSelection
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for LibraryTypeSelectionView.xaml
    /// </summary>
    public partial class LibraryTypeSelectionView : UserControl
    {
        #region >>>>>>>>>>>>>>>>>>>>>> Constructors >>>>>>>>>>>>>>>>>>>>>>>>>>>>

        #region Ctor.
        public LibraryTypeSelectionView()
        {
            // Loads the markup that defines the control.
            this.InitializeComponent();
        }
        #endregion

        #endregion >>>>>>>>>>>>>>>>>>>>>> Constructors >>>>>>>>>>>>>>>>>>>>>>>>>
    }
}
