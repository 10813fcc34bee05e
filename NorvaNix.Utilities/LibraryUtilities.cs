using System.IO;

namespace NorvaNix.Utilities
{
    public static class LibraryUtilities
    {
        /// <summary>
        /// The folder of the library installed with the add-in: the location given, taken relative
        /// to the add-in's folder, or that folder itself when none is given.
        /// </summary>
        public static string GetInstalledLibraryLocation(string libraryLocation)
        {
            return Path.Combine(Path.GetDirectoryName(typeof(LibraryUtilities).Assembly.Location), libraryLocation ?? "");
        }
    }
}
