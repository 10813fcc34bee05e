/*
 * Reacts to tree selection by setting flags on the options main view model that enable option
 * buttons and show remove actions. A library location becomes the active location and enables its
 * buttons, picking the local or cloud remove action by storage type; a storage location node
 * disables them. The quick update and manage buttons are then recomputed from those flags.
 */
namespace NorvaNix.SmartBrowser.UI.Views.OptionsView
{
    using NorvaNix.SmartBrowser.UI.ViewModels.OptionsViewModel;
    using NorvaNix.SmartBrowser.Models.BrowserSettings;
    using System.Windows;
    using System.Windows.Controls;

    public partial class LibraryTreeView : UserControl
    {
        #region >>>>>>>>>>>>>>>>>>>>>> Constructors >>>>>>>>>>>>>>>>>>>>>>>>>>>>

        #region Ctor.
        public LibraryTreeView()
        {
            this.InitializeComponent();
        }
        #endregion

        #endregion >>>>>>>>>>>>>>>>>>>>>> Constructors >>>>>>>>>>>>>>>>>>>>>>>>>

        #region EVENTS

        #region Selection Events
        /// <summary>
        /// Tree Item selection changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TreeViewSelectionChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // The cast yields null when the DataContext is any other type.
            LibraryTreeViewModel viewModel = this.DataContext as LibraryTreeViewModel;

            if (e.NewValue is LibraryLocation)
            {
                viewModel.SetActiveLibraryLocation((LibraryLocation)e.NewValue);

                // The option button follows the main view model's permission check, while the
                // information button and IfNullEnableOptionButton are turned on unconditionally.
                viewModel.OptionsMainVm.EnableOptionButton = viewModel.OptionsMainVm.CanManageLibrary();
                viewModel.OptionsMainVm.EnableInformationButton = true;                                                     /*No limitations*/
                viewModel.OptionsMainVm.IfNullEnableOptionButton = true;                                                    /*No limitations*/

                if (((LibraryLocation)e.NewValue).StorageType == LibraryStorageType.Cloud)/*if cloud type*/
                {
                    viewModel.OptionsMainVm.RemoveLocalFromListVisibility = Visibility.Collapsed;
                    viewModel.OptionsMainVm.RemoveShareCloudVisibility = Visibility.Visible;
                }
                else
                {
                    viewModel.OptionsMainVm.RemoveLocalFromListVisibility = Visibility.Visible;
                    viewModel.OptionsMainVm.RemoveShareCloudVisibility = Visibility.Collapsed;
                }
            }
            else if (e.NewValue is StorageLoacationViewModel)/*Localtion view model*/
            {
                // All four option flags are cleared here, so the quick update and manage buttons
                // computed below also end up disabled.
                viewModel.OptionsMainVm.EnableOptionButton = false;
                viewModel.OptionsMainVm.IfNullEnableOptionButton = false;
                viewModel.OptionsMainVm.EnableInformationButton = false;
                viewModel.OptionsMainVm.EnableOptionButtonIfNotCloud = false;
            }

            if (viewModel?.OptionsMainVm != null)
            {
                // True only when IfNullEnableOptionButton is set and the library is either not
                // cloud or the user is logged in; for example flag true, IsCloud true, IsLoggedIn
                // false gives false.
                viewModel.OptionsMainVm.EnabledQuickUpdateButton = viewModel.OptionsMainVm.IfNullEnableOptionButton
                                                                && ((!viewModel.OptionsMainVm.IsCloud) 
                                                                 || (viewModel.OptionsMainVm.IsCloud && viewModel.OptionsMainVm.IsLoggedIn));

                // Same rule as the quick update button, so the two stay in step.
                viewModel.OptionsMainVm.EnabledManageButton = viewModel.OptionsMainVm.IfNullEnableOptionButton
                                                                && ((!viewModel.OptionsMainVm.IsCloud)
                                                                 || (viewModel.OptionsMainVm.IsCloud && viewModel.OptionsMainVm.IsLoggedIn));

            }
        }

        #endregion

        #endregion
    }
}
