using System.IO;
using System.Windows;

using NorvaNix.SmartBrowser.Models.BrowserSettings;
using NorvaNix.Wpf.Extensions.Base;

namespace NorvaNix.SmartBrowser.UI.ViewModels.OptionsViewModel
{
    /// <summary>
    /// View model of the browser options: the library tree and the states of the library buttons.
    /// </summary>
    public class OptionsMainViewModel : ViewModelBase
    {
        public OptionsMainViewModel(BrowserLibrariesConfiguration configuration)
        {
            Configuration = configuration;
            LibraryTreeVm = new LibraryTreeViewModel(this);
        }

        #region Libraries

        public BrowserLibrariesConfiguration Configuration { get; }

        public LibraryTreeViewModel LibraryTreeVm { get; }

        /// <summary>
        /// The configuration's active library; setting it also changes IsCloud.
        /// </summary>
        public LibraryLocation ActiveLibraryLocation
        {
            get => Configuration.ActiveLibrary();
            set
            {
                Configuration.ActiveLibraryID = value?.ID;
                OnPropertyChanged();
                OnPropertyChanged(nameof(IsCloud));
            }
        }

        public bool IsCloud => ActiveLibraryLocation?.StorageType == LibraryStorageType.Cloud;

        bool _isLoggedIn;
        /// <summary>
        /// Whether a cloud session is open.
        /// </summary>
        public bool IsLoggedIn { get => _isLoggedIn; set => SetProperty(ref _isLoggedIn, value); }

        /// <summary>
        /// A cloud library can be managed once logged in; a local or network one when its catalog
        /// file can be written.
        /// </summary>
        public bool CanManageLibrary()
        {
            var library = ActiveLibraryLocation;
            if (library == null)
            {
                return false;
            }

            if (library.StorageType == LibraryStorageType.Cloud)
            {
                return IsLoggedIn;
            }

            return File.Exists(library.StorageLocation) && !new FileInfo(library.StorageLocation).IsReadOnly;
        }

        #endregion

        #region Button states

        bool _enableOptionButton;
        public bool EnableOptionButton { get => _enableOptionButton; set => SetProperty(ref _enableOptionButton, value); }

        bool _enableInformationButton;
        public bool EnableInformationButton { get => _enableInformationButton; set => SetProperty(ref _enableInformationButton, value); }

        bool _ifNullEnableOptionButton;
        /// <summary>
        /// True while a library, not a storage node, is selected.
        /// </summary>
        public bool IfNullEnableOptionButton { get => _ifNullEnableOptionButton; set => SetProperty(ref _ifNullEnableOptionButton, value); }

        bool _enableOptionButtonIfNotCloud;
        public bool EnableOptionButtonIfNotCloud { get => _enableOptionButtonIfNotCloud; set => SetProperty(ref _enableOptionButtonIfNotCloud, value); }

        bool _enabledQuickUpdateButton;
        public bool EnabledQuickUpdateButton { get => _enabledQuickUpdateButton; set => SetProperty(ref _enabledQuickUpdateButton, value); }

        bool _enabledManageButton;
        public bool EnabledManageButton { get => _enabledManageButton; set => SetProperty(ref _enabledManageButton, value); }

        Visibility _removeLocalFromListVisibility = Visibility.Visible;
        public Visibility RemoveLocalFromListVisibility { get => _removeLocalFromListVisibility; set => SetProperty(ref _removeLocalFromListVisibility, value); }

        Visibility _removeShareCloudVisibility = Visibility.Collapsed;
        public Visibility RemoveShareCloudVisibility { get => _removeShareCloudVisibility; set => SetProperty(ref _removeShareCloudVisibility, value); }

        #endregion
    }
}
