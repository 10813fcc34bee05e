using NorvaNix.Repository.Repositories.Interfaces;
using NorvaNix.SmartBrowser.Models.BrowserSettings;
using NorvaNix.SmartBrowser.Models.FamilyLibrary;
using NorvaNix.SmartBrowser.Models.Interfaces;
using NorvaNix.Utilities.InputOutput;

namespace NorvaNix.Repository.Repositories
{
    /// <summary>
    /// The catalog kept in the library's storage location, a file path or a URL.
    /// </summary>
    public class FamiliesXmlLibraryRepository : IFamiliesXmlLibraryRepository
    {
        private readonly LibraryLocation _libraryLocation;

        public FamiliesXmlLibraryRepository(LibraryLocation libraryLocation)
        {
            _libraryLocation = libraryLocation;
        }

        public IFamiliesLibrary Load()
        {
            return XmlFile.Read(typeof(Families), _libraryLocation.StorageLocation) as Families;
        }
    }
}
