using System.Collections.Generic;
using System.Linq;

using NorvaNix.SmartBrowser.Models.BrowserSettings;

namespace NorvaNix.SmartBrowser.UI.ViewModels.OptionsViewModel
{
    /// <summary>
    /// View model of the library tree: the available libraries grouped by storage type.
    /// </summary>
    public class LibraryTreeViewModel
    {
        public LibraryTreeViewModel(OptionsMainViewModel optionsMainVm)
        {
            OptionsMainVm = optionsMainVm;
            StorageLocations = optionsMainVm.Configuration.AvailableLibraries
                .GroupBy(library => library.StorageType)
                .Select(group => new StorageLoacationViewModel(group.Key, group.ToList()))
                .ToList();
        }

        public OptionsMainViewModel OptionsMainVm { get; }

        public List<StorageLoacationViewModel> StorageLocations { get; }

        /// <summary>
        /// Makes the library the active one.
        /// </summary>
        public void SetActiveLibraryLocation(LibraryLocation library)
        {
            OptionsMainVm.ActiveLibraryLocation = library;
        }
    }
}
