namespace NorvaNix.SmartBrowser.Models.BrowserSettings
{
    /// <summary>
    /// Where a library's family catalog is kept.
    /// </summary>
    public enum LibraryStorageType
    {
        Local,
        Network,
        Cloud
    }

    /// <summary>
    /// One family library: its catalog file (a path or a URL) and the name it is shown by.
    /// </summary>
    public class LibraryLocation
    {
        public string ID { get; set; }
        public string StorageName { get; set; }
        /// <summary>
        /// Path or URL of the library's catalog XML.
        /// </summary>
        public string StorageLocation { get; set; }
        public LibraryStorageType StorageType { get; set; }

        public override string ToString()
        {
            return StorageName;
        }
    }
}
