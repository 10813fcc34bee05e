namespace NorvaNix.Revit.SmartBrowser.ModifyManager
{
    /// <summary>
    /// Where the grid's sort and filter settings are kept: a folder relative to the application
    /// data folder, which follows the backup in use.
    /// </summary>
    public class SB_SortFilterContr
    {
        public SB_SortFilterContr(string appSubFolder)
        {
            AppSubFolder = appSubFolder;
        }

        public string AppSubFolder { get; set; }
    }
}
