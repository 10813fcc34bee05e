/*
 * Code-behind for a user control defined entirely in its XAML, adding no behaviour beyond loading
 * that markup.
 */
namespace NorvaNix.SmartBrowser.UI.Views.OptionsView
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for LibraryLoadSelectionView.xaml
    /// </summary>
    public partial class LibraryLoadSelectionView : UserControl
    {
        #region >>>>>>>>>>>>>>>>>>>>>> Constructors >>>>>>>>>>>>>>>>>>>>>>>>>>>>

        #region Ctor.
        public LibraryLoadSelectionView()
        {
            // Builds the element tree; its bindings resolve against the DataContext the control
            // inherits or is given.
            this.InitializeComponent();
        }
        #endregion

        #endregion >>>>>>>>>>>>>>>>>>>>>> Constructors >>>>>>>>>>>>>>>>>>>>>>>>>

    }
}
