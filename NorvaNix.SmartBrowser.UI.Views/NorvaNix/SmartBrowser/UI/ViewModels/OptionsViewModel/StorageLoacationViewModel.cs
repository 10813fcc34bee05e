using System.Collections.Generic;
using NorvaNix.SmartBrowser.Models.BrowserSettings;

namespace NorvaNix.SmartBrowser.UI.ViewModels.OptionsViewModel
{
    /// <summary>
    /// Node of the library tree for one kind of storage; its children are the libraries kept
    /// there.
    /// </summary>
    public class StorageLoacationViewModel
    {
        public StorageLoacationViewModel(LibraryStorageType storageType, List<LibraryLocation> libraries)
        {
            StorageType = storageType;
            Libraries = libraries;
        }

        public LibraryStorageType StorageType { get; }

        public List<LibraryLocation> Libraries { get; }
    }
}
