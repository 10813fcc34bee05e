using NorvaNix.Repository.Repositories.Interfaces;
using NorvaNix.SmartBrowser.Models.BrowserSettings;

namespace NorvaNix.Repository.Data.Factory.Interfaces
{
    public interface IFamiliesXmlLibraryRepositoryFactory
    {
        IFamiliesXmlLibraryRepository Construct(LibraryLocation libraryLocation);
    }
}
