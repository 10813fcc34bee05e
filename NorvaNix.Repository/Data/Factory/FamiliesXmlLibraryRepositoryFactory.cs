using NorvaNix.Repository.Data.Factory.Interfaces;
using NorvaNix.Repository.Repositories;
using NorvaNix.Repository.Repositories.Interfaces;
using NorvaNix.SmartBrowser.Models.BrowserSettings;

namespace NorvaNix.Repository.Data.Factory
{
    public class FamiliesXmlLibraryRepositoryFactory : IFamiliesXmlLibraryRepositoryFactory
    {
        public IFamiliesXmlLibraryRepository Construct(LibraryLocation libraryLocation)
        {
            return new FamiliesXmlLibraryRepository(libraryLocation);
        }
    }
}
