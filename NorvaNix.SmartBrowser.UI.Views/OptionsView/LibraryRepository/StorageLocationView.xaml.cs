/*
 * Code-behind for a user control built from XAML; its layout and bindings come from the markup
 * rather than from code.
 */
namespace NorvaNix.SmartBrowser.UI.Views.OptionsView.LibraryRepository
{
    using System.Windows.Controls;
    using NorvaNix.SmartBrowser.UI.ViewModels.OptionsViewModel;

    public partial class StorageLocationView : UserControl
    {
        #region >>>>>>>>>>>>>>>>>>>>>> Constructors >>>>>>>>>>>>>>>>>>>>>>>>>

        #region Ctor
        public StorageLocationView()
        {
            // Creates the elements declared in the XAML and hooks up any event handlers attached
            // in markup; before this call, named elements are null.
            this.InitializeComponent();
        }

        #endregion

        #endregion >>>>>>>>>>>>>>>>>>>>>> Constructors >>>>>>>>>>>>>>>>>>>>>>>>>

        #region >>>>>>>>>>>>>>>>>>>>>>> EVENTS >>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>> 

        #region Locations

        private void comboBoxLibraryStorageLocation_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }
        #endregion

        #endregion >>>>>>>>>>>>>>>>>>>>>>> EVENTS >>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>> 

    }
}
