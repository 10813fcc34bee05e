using NorvaNix.SmartBrowser.Models.Interfaces;

namespace NorvaNix.Repository.Repositories.Interfaces
{
    /// <summary>
    /// The family catalog (XML) of one library.
    /// </summary>
    public interface IFamiliesXmlLibraryRepository
    {
        /// <summary>
        /// Reads the catalog; null when there is none.
        /// </summary>
        IFamiliesLibrary Load();
    }
}
