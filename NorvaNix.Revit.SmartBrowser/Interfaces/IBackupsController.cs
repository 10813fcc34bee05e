/*
 * Declares three string-returning operations: one takes a root path, filter and log, and two take
 * a collection of root paths.
 */
using System.Collections.ObjectModel;

namespace NorvaNix.Revit.SmartBrowser.Interfaces
{
    public interface IBackupsController
    {
        string DeleteBacupFiles(string rootPath, string filter, string log);
        string GetBackupsNumber(ObservableCollection<string> rootPath);
        string GetBackupsInMB(ObservableCollection<string> rootPath);
    }
}
