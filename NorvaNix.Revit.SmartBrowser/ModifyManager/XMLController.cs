/*
 * Manages timestamp-named XML backups of a job's family data inside a WinForms control. It lists
 * the backups in a combo box, loads the selected one into the attached browser, writes new backups
 * (Save As) or replacement backups (Save), deletes backups and rewrites a stored description.
 * Every save serializes the browser's families and the current XmlInformation into the job
 * directory, naming the file from the current timestamp. The returned SaveResultInformation then
 * updates _fileNamePath, the combo items, the form caption, and the per-backup parameter and
 * grouping files and folders kept in static fields of SBGlobalConstants and SB_CommonControlers.
 * _isLoaded blocks reloads during programmatic selection, and a timer keeps both save buttons off
 * until the timestamp moves past the selected backup's name.
 */
using NorvaNix.CommonControls;
using NorvaNix.DataAnalytics.GoogleAnalytics;
using NorvaNix.ProgressBar;
using NorvaNix.Revit.Extentions.Utilities;
using NorvaNix.Revit.MenuBuilder;
using NorvaNix.Revit.SmartBrowser.CgTraderWeb;
using NorvaNix.Revit.SmartBrowser.ModifyManager;
using NorvaNix.Revit.SmartBrowser.ParameterUtils;
using NorvaNix.Revit.SmartBrowser.XMLDataClases;
using NorvaNix.SmartBrowser.Models.FamilyLibrary;
using NorvaNix.SmartBrowser.Mui;
using NorvaNix.Utilities;
using NorvaNix.Utilities.AppDomainUtils;
using NorvaNix.Wpf.Extensions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;

namespace NorvaNix.Revit.SmartBrowser.ModifyManager
{
    /// <summary>
    /// Designer-built UserControl; BidBrowser must be assigned before any selection or save, and
    /// the config controller is only set by the four-argument constructor.
    /// </summary>
    public class XMLController : UserControl
    {
        /// <summary>
        /// Created by StartTimer and disposed either on the next StartTimer call or by the tick
        /// that sees a new timestamp.
        /// </summary>
        private Timer _timer;

        private string _readingData = SmartBrowserMui.GetString("globalCaptionProceedingData", "");
        private string _savingData = SmartBrowserMui.GetString("messageSavingData");
        /// <summary>
        /// Timestamp text that _timer_Tick compares against the current timestamp; while the two
        /// are equal, the save buttons stay disabled.
        /// </summary>
        private string _compare = string.Empty;

        #region Properties
        /// <summary>
        /// Bundles the inputs of one save run; currentFileDate holds the name of the backup being
        /// replaced and stays empty for Save As.
        /// </summary>
        public class TableAndFamilies
        {
            /// <summary>
            /// Read only by InvokeSaveAsFunction, which copies each row's ordered-parameters flag
            /// onto the matching family before writing.
            /// </summary>
            public DataTable dt;
            public List<oFamily> families;
            public XmlInformation xmlInformation;
            public bool saveWithChanges;
            public string currentFileDate = string.Empty;

            public TableAndFamilies() { }
            public TableAndFamilies(DataTable dt, List<oFamily> families, XmlInformation xmlInformation, bool saveWithChanges)
            {
                this.dt = dt;
                this.families = families;
                this.xmlInformation = xmlInformation;
                this.saveWithChanges = saveWithChanges;
            }
        }
        #endregion

        #region Properties
        private ConfigController _configController;
        private SB_BidBrowser2 _bidBrowser;
        private XmlInformation _xmlInformation;

        /// <summary>
        /// Maps each combo display name (a backup file name without extension, or the localized
        /// "original" caption) to its full path; keys are expected to match comboBoxSaved.Items one
        /// for one.
        /// </summary>
        private Dictionary<string, string> _fileNamePath;
        /// <summary>
        /// Folder that backups are read from and written to; SaveFamiliesBackUpFile creates it if
        /// it is missing.
        /// </summary>
        private string _jobDirectory = SBGlobalConstants.InitialDirectory;
        /// <summary>
        /// When false, comboBoxSaved_SelectedIndexChanged ignores selection changes, so code can
        /// set SelectedItem without reloading the browser.
        /// </summary>
        private bool _isLoaded = true;

        /// <summary>
        /// Path registered for the "original" entry the first time FillComboBoxWithSavedBackUps
        /// adds that entry.
        /// </summary>
        private string _originalFilePath = string.Empty;

        /// <summary>
        /// Raised after a selected backup that contains families has been loaded into the browser.
        /// </summary>
        public EventHandler AfterSelectBackUp;
        /// <summary>
        /// Raised by both Save and SaveAs before the browser's table and families are captured.
        /// </summary>
        public EventHandler BeforeSaveAs;
        /// <summary>
        /// Raised at the end of InvokeSaveFunction and InvokeSaveAsFunction, whether or not the
        /// file was written.
        /// </summary>
        public EventHandler AfterSaveAs;
        /// <summary>
        /// Set to true by SaveAs; nothing in this control resets it.
        /// </summary>
        public bool SavingAs = false;
        #endregion

        #region Constructors
        /// <summary>
        /// Starts with all buttons and the combo disabled, so the host must enable them;
        /// localization runs after InitializeComponent because it needs the child controls to
        /// exist.
        /// </summary>
        public XMLController()
        {
            InitializeComponent();
            ButtonSaveAs.Enabled = false;
            ButtonSave.Enabled = false;
            ComboBoxSaved.Enabled = false;
            ButtonDelete.Enabled = false;
            ButtonShowEdit.Enabled = false;
            Ac.Mui.Localization.SetControlsText(this);
        }

        public XMLController(TableLayoutPanel place, int row, int column, ConfigController configController) : this()
        {
            // TableLayoutPanel.Controls.Add takes the column before the row, which is why the
            // arguments appear in the opposite order to the parameters.
            place.Controls.Add(this, column, row);
            _configController = configController;
        }
        #endregion

        #region Test
        /// <summary>
        /// Loads the chosen backup when the user picks it; runs only while _isLoaded is true and an
        /// item with non-empty text is selected.
        /// </summary>
        private void comboBoxSaved_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_isLoaded && comboBoxSaved.SelectedItem != null && !string.IsNullOrEmpty(comboBoxSaved.SelectedItem.ToString()))
            {

                try
                {
                    _bidBrowser.steps = 0;
                    // The indexer throws KeyNotFoundException for a name that is missing from
                    // _fileNamePath; the catch below reports it in a message box.
                    Families familiesLib = FamiliesUtils.OpenFamiliesLibraryFromPath(_fileNamePath[comboBoxSaved.SelectedItem.ToString()], true);
                    if (familiesLib != null)
                    {
                        FamiliesUtils.OrderFamiliesByFolderParentName(familiesLib);
                    }
                    // Defaults for the original entry: config folders sit directly under TopFolder
                    // and the file names use the job name, e.g. JobName "Job1" gives Prefix__sp +
                    // "Job1.xml".
                    SBGlobalConstants.Folder_CurrentMultiConfig = FormModifyFamilies.TopFolder + "\\" + SBGlobalConstants.Folder_MultiConfig;
                    SBGlobalConstants.Folder_CurrentSortFilter = FormModifyFamilies.TopFolder + "\\" + SBGlobalConstants.Folder_SortFilter;
                    SB_CommonControlers.selectedParametersFileName = SBGlobalConstants.Prefix__sp + FormModifyFamilies.JobName + ".xml";
                    SB_CommonControlers.groupingFileName = SBGlobalConstants.Prefix__sg + FormModifyFamilies.JobName + ".xml";
                    // For a backup entry, the folders nest under a subfolder named after the
                    // backup, and the parameter and grouping file names use the backup name in
                    // place of the job name.
                    if (!comboBoxSaved.SelectedItem.ToString().Equals(SmartBrowserMui.GetString("comboBoxItemOriginal")))
                    {
                        SBGlobalConstants.Folder_CurrentMultiConfig = FormModifyFamilies.TopFolder + "\\" + comboBoxSaved.SelectedItem.ToString() + "\\" + SBGlobalConstants.Folder_MultiConfig;
                        SBGlobalConstants.Folder_CurrentSortFilter = FormModifyFamilies.TopFolder + "\\" + comboBoxSaved.SelectedItem.ToString() + "\\" + SBGlobalConstants.Folder_SortFilter;
                        SB_CommonControlers.selectedParametersFileName = SBGlobalConstants.Prefix__sp + comboBoxSaved.SelectedItem.ToString() + ".xml";
                        SB_CommonControlers.groupingFileName = SBGlobalConstants.Prefix__sg + comboBoxSaved.SelectedItem.ToString() + ".xml";
                    }


                    // The static paths above are already switched; the browser is only cleared and
                    // refilled when the library actually holds families.
                    if (familiesLib != null && familiesLib.Family != null && familiesLib.Family.Count > 0)
                    {
                        _bidBrowser._treeRows.Clear();
                        _bidBrowser.treeView.Nodes.Clear();
                        _bidBrowser.dataGridView.DataSource = null;
                        // XmlInformation is assigned before RefillData, so the browser refills
                        // against the loaded backup's metadata.
                        XmlInformation = familiesLib.XmlInformation;
                        _bidBrowser.RefillData(familiesLib.Family);
                        if (AfterSelectBackUp != null)
                        {
                            AfterSelectBackUp.Invoke(sender, e);
                        }

                    }
                    // Cleared so that StartTimer captures the newly selected name.
                    _compare = string.Empty;
                    if (_timer != null && _timer.Enabled)
                    {
                        _timer.Enabled = false;
                    }
                    StartTimer();
                }
                catch (Exception ee)
                {
                    // Any failure, including a missing map key or a load error, is shown as an
                    // information message; static paths changed before the failure keep their new
                    // values.
                    MessageBox.Show(ee.Message, CurrentComponent.Component.DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        private void buttonSaveAs_Click(object sender, EventArgs e)
        {
            // SaveAs runs only when XmlInformationDataFill returns true; the fill call receives
            // _xmlInformation by reference and may replace it.
            if (FamilyReader.XmlInformationDataFill(ref _xmlInformation, false, SmartBrowserMui.GetString("FormJobStoringInformation")))
            {
                SaveAs();
            }
        }

        /// <summary>
        /// Requires a selected item. A backup is replaced in place through Save; the original entry
        /// is never overwritten and instead goes through the fill step and SaveAs.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            if (!comboBoxSaved.SelectedItem.ToString().Equals(SmartBrowserMui.GetString("comboBoxItemOriginal")))
            {
                Save();
            }
            else if (FamilyReader.XmlInformationDataFill(ref _xmlInformation, false, ""))
            {
                SaveAs();
            }

            // The analytics event is sent on every click, including when the fill step returns
            // false.
            Ga4Helper.SendSuccessEventToGa("ModifyFamiliesFormSaveClick", "None");
        }
        #endregion

        #region Methods
        /// <summary>
        /// Selects an entry without loading it by clearing _isLoaded around the assignment; any
        /// exception from the assignment is swallowed.
        /// </summary>
        public void SetSelected(string fileNameWithoutExt)
        {
            _isLoaded = false;
            try
            {
                comboBoxSaved.SelectedItem = fileNameWithoutExt;
            }
            catch
            {
            }

            _isLoaded = true;
        }

        /// <summary>
        /// Adds the original entry once, then merges backups found in the job directory, adds every
        /// map key missing from the combo, and selects the original entry without triggering a
        /// load.
        /// </summary>
        internal void FillComboBoxWithSavedBackUps()
        {
            if (!comboBoxSaved.Items.Contains(SmartBrowserMui.GetString("comboBoxItemOriginal")))
            {
                comboBoxSaved.Items.Add(SmartBrowserMui.GetString("comboBoxItemOriginal"));
                if (_fileNamePath == null)
                {
                    _fileNamePath = new Dictionary<string, string>();
                }
                if (!_fileNamePath.ContainsKey(SmartBrowserMui.GetString("comboBoxItemOriginal")))
                {
                    // Captured only when the entry is first added, so later changes to
                    // OriginalFilePath do not update this mapping.
                    _fileNamePath.Add(SmartBrowserMui.GetString("comboBoxItemOriginal"), _originalFilePath);
                }
            }
            GetExistingFolderAndFiles();
            if (_fileNamePath != null)
            {
                foreach (KeyValuePair<string, string> pair in _fileNamePath)
                {
                    if (!comboBoxSaved.Items.Contains(pair.Key))
                    {
                        comboBoxSaved.Items.Add(pair.Key);
                    }
                }
            }

            // Restores the previous value rather than forcing true, so a caller that had already
            // cleared _isLoaded keeps it cleared.
            bool temp = _isLoaded;
            _isLoaded = false;
            ComboBoxSaved.SelectedItem = SmartBrowserMui.GetString("comboBoxItemOriginal");
            _isLoaded = temp;
        }

        /// <summary>
        /// Adds one map entry per backup file, keyed by file name without extension; a null or
        /// empty list leaves the map as it was, possibly null.
        /// </summary>
        public void GetExistingFolderAndFiles()
        {
            List<string> backUpFiles = SavedJobsData.GetAllBackUpFiles(_jobDirectory);
            if (backUpFiles != null && backUpFiles.Count > 0)
            {
                if (_fileNamePath == null)
                {
                    _fileNamePath = new Dictionary<string, string>();
                }

                foreach (string lastBackUpFilePath in backUpFiles)
                {
                    // Dictionary.Add throws ArgumentException for a key already present, so none
                    // of the listed names may already be in the map.
                    _fileNamePath.Add(Path.GetFileNameWithoutExtension(lastBackUpFilePath), lastBackUpFilePath);
                }
            }
        }

        /// <summary>
        /// Result of one written backup. fileName is the timestamp name without ".xml",
        /// initialFolder is the job directory, and previousFileName is the replaced backup's name,
        /// empty for a new one.
        /// </summary>
        public class SaveResultInformation
        {
            public string folder;
            public string initialFolder;
            public string filePath;
            public string fileName;
            public Families savedFamilies;
            public string previousFileName;
            public bool saveWithChanges;

            public SaveResultInformation()
            {
            }
            public SaveResultInformation(string folder, string initialFolder, string filePath, string fileName, Families savedFamilies, bool saveWithChanges)
            {
                this.folder = folder;
                this.initialFolder = initialFolder;
                this.filePath = filePath;
                this.fileName = fileName;
                this.savedFamilies = savedFamilies;
                this.saveWithChanges = saveWithChanges;
            }
        }

        /// <summary>
        /// Replace path: writes a new timestamped file, then drops the previous backup's map entry,
        /// combo item and XML file, and moves its config files and folder to the new name.
        /// </summary>
        void InvokeSaveFunction(TableAndFamilies data)
        {
            Progress.Show(SmartBrowserMui.GetString("globalCaptionProceedingData"), true);
            Progress.ProgressMargue();

            Families families = new Families();
            families.Family = data.families;

            Thread.Sleep(1);
            SaveResultInformation savedFamilies = SaveFamiliesBackUpFile(data.xmlInformation, families, data.saveWithChanges, data.currentFileDate);
            if (savedFamilies != null)
            {
                if (_fileNamePath == null)
                {
                    _fileNamePath = new Dictionary<string, string>();
                }

                // When the timestamp equals an existing key, the file is still written to that
                // path, but the map, combo list, config files and caption are left unchanged.
                if (!_fileNamePath.ContainsKey(savedFamilies.fileName))
                {
                    // Cleared so the selection change below does not reload the browser or reset
                    // the static file names.
                    _isLoaded = false;
                    _fileNamePath.Add(savedFamilies.fileName, savedFamilies.filePath);
                    // Dictionary.Remove returns false instead of throwing when the key is absent.
                    _fileNamePath.Remove(savedFamilies.previousFileName);
                    comboBoxSaved.Items.Remove(savedFamilies.previousFileName);
                    comboBoxSaved.Items.Add(savedFamilies.fileName);
                    comboBoxSaved.SelectedItem = savedFamilies.fileName;

                    // The previous XML lives in initialFolder, the job directory, under the
                    // replaced backup's name plus ".xml".
                    if (InputOutputUtilities.FileExists(Path.Combine(savedFamilies.initialFolder, savedFamilies.previousFileName + ".xml")))
                    {
                        InputOutputUtilities.DeleteFile(Path.Combine(savedFamilies.initialFolder, savedFamilies.previousFileName + ".xml"));
                    }

                    // Must run while SB_CommonControlers still holds the previous backup's file
                    // names, because the rename reads them as the old names; the guarded selection
                    // above leaves them untouched.
                    RenameConfigurationControllerFolder(savedFamilies.fileName, savedFamilies.initialFolder, savedFamilies.previousFileName);
                    if (FindForm() is FormModifyFamilies form)
                    {
                        // Caption takes the form "<localized title> - <JobName>.xml/<new backup
                        // name>".
                        form.Text = this.Text = SmartBrowserMui.GetString("FormModifyFamilies") + " - " + FormModifyFamilies.JobName + ".xml/" + comboBoxSaved.SelectedItem.ToString();
                    }
                    _isLoaded = true;
                }
            }

            // Raised even when the write failed and savedFamilies is null.
            AfterSaveAs?.Invoke(null, null);
            if (Progress.IsShown)
            {
                Progress.Hide();
            }
        }

        /// <summary>
        /// Moves the previous backup's parameter and grouping files and its folder to the new name,
        /// and points the static folder paths and the sort-filter subfolder at it. Every error is
        /// swallowed.
        /// </summary>
        private void RenameConfigurationControllerFolder(string fileName, string initialFolder, string previousFileName)
        {
            try
            {

                // The old names are read from the static fields before they are overwritten two
                // lines below.
                string oldFile = ApplicationData.GetFileName(SB_CommonControlers.selectedParametersFileName, ApplicationData.FileExistsAction.DoNothing);
                string oldFile2 = ApplicationData.GetFileName(SB_CommonControlers.groupingFileName, ApplicationData.FileExistsAction.DoNothing);


                SB_CommonControlers.selectedParametersFileName = SBGlobalConstants.Prefix__sp + fileName + ".xml";
                SB_CommonControlers.groupingFileName = SBGlobalConstants.Prefix__sg + fileName + ".xml";

                string newFile = ApplicationData.GetFileName(SB_CommonControlers.selectedParametersFileName, ApplicationData.FileExistsAction.DoNothing);
                string newFile2 = ApplicationData.GetFileName(SB_CommonControlers.groupingFileName, ApplicationData.FileExistsAction.DoNothing);
                // Both moves share one try block, so if the first File.Move throws (for example,
                // because the destination exists), the second is skipped as well.
                try
                {
                    if (InputOutputUtilities.FileExists(oldFile))
                    {
                        File.Move(oldFile, newFile);
                    }
                    if (InputOutputUtilities.FileExists(oldFile2))
                    {
                        File.Move(oldFile2, newFile2);
                    }
                }
                catch { }

                SBGlobalConstants.Folder_CurrentMultiConfig = FormModifyFamilies.TopFolder + "\\" + fileName + "\\" + SBGlobalConstants.Folder_MultiConfig;
                SBGlobalConstants.Folder_CurrentSortFilter = FormModifyFamilies.TopFolder + "\\" + fileName + "\\" + SBGlobalConstants.Folder_SortFilter;
                _configController.SortFilterController.AppSubFolder = SBGlobalConstants.Folder_CurrentSortFilter;

                // The folder moved here sits under initialFolder, while the static paths above are
                // built from FormModifyFamilies.TopFolder.
                string previousfolderName = Path.Combine(initialFolder, previousFileName);

                if (Directory.Exists(previousfolderName))
                {
                    try
                    {
                        string newfolderName = Path.Combine(initialFolder, fileName);

                        Directory.Move(previousfolderName, newfolderName);
                    }
                    catch { }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Save As path: copies ordered-parameter flags from the table onto the families, writes a
        /// new timestamped file, registers it, copies the current configuration into it, then
        /// restarts the timer.
        /// </summary>
        void InvokeSaveAsFunction(TableAndFamilies data)
        {

            Progress.Show(SmartBrowserMui.GetString("globalCaptionProceedingData"), true);
            Progress.ProgressMargue();

            Families families = new Families();

            int colPInd = -1;
            int colPathInd = -1;
            // Finds the ordered-parameters column and the full-path column, stopping as soon as
            // both are found; if either is missing, the copy is skipped.
            for (int c = 0; c < data.dt.Columns.Count; c++)
            {
                if (data.dt.Columns[c].ColumnName == SBGlobalConstants.ColumnName_RearrangeParams)
                {
                    colPInd = c;
                }
                if (data.dt.Columns[c].ColumnName == SBGlobalConstants.ColumnName_FullPath)
                {
                    colPathInd = c;
                }
                if (colPathInd != -1 && colPInd != -1)
                {
                    break;
                }
            }
            if (colPInd != -1 && colPathInd != -1)
            {
                for (int r = 0; r < data.dt.Rows.Count; r++)
                {
                    // Each row needs a non-null bool in that column and a path that matches some
                    // family; otherwise the cast or the FirstOrDefault result throws here, outside
                    // any try.
                    bool po = (bool)data.dt.Rows[r].ItemArray[colPInd];
                    data.families.FirstOrDefault(x => Equals(x.Path, data.dt.Rows[r].ItemArray[colPathInd])).ParametersOrdered = po;
                }
            }

            families.Family = data.families;

            Thread.Sleep(1);
            // Binds to the overload with saveWithChanges and no current name, so previousFileName
            // comes back empty and nothing is replaced.
            SaveResultInformation savedFamilies = SaveFamiliesBackUpFile(data.xmlInformation, families, data.saveWithChanges);
            if (savedFamilies != null)
            {
                if (_fileNamePath == null)
                {
                    _fileNamePath = new Dictionary<string, string>();
                }

                if (!_fileNamePath.ContainsKey(savedFamilies.fileName))
                {
                    // Without saveWithChanges, the selection is made while _isLoaded is false, so
                    // the browser keeps its in-memory data.
                    if (!savedFamilies.saveWithChanges)
                    {
                        _isLoaded = false;
                    }
                    _fileNamePath.Add(savedFamilies.fileName, savedFamilies.filePath);
                    ComboBoxSaved.Items.Add(savedFamilies.fileName);
                    if (!savedFamilies.saveWithChanges)
                    {
                        ComboBoxSaved.SelectedItem = savedFamilies.fileName;
                    }
                    // Copies the current multi-config folder and parameter and grouping files over
                    // to the new backup's name.
                    SaveConfigControllerSelectedFilters(savedFamilies.fileName, savedFamilies.initialFolder);
                    if (FindForm() is FormModifyFamilies form)
                    {
                        form.Text = this.Text = SmartBrowserMui.GetString("FormModifyFamilies") + " - " + FormModifyFamilies.JobName + ".xml/" + savedFamilies.fileName;
                    }



                    // Requires _xmlInformation to be non-null.
                    TextBoxShortDescription.Text = _xmlInformation.ShortDescription;
                    if (!savedFamilies.saveWithChanges)
                    {
                        _isLoaded = true;
                    }
                    // With saveWithChanges, the selection is made last with _isLoaded unchanged;
                    // if it is true, the handler reloads the just-written file into the browser
                    // and restarts the timer.
                    if (savedFamilies.saveWithChanges)
                    {
                        ComboBoxSaved.SelectedItem = savedFamilies.fileName;
                    }
                }
            }

            AfterSaveAs?.Invoke(null, null);

            // When the form's static Saving flag is set, it is cleared and the hosting form is
            // closed once the save finishes.
            if (FormModifyFamilies.Saving)
            {
                FormModifyFamilies.Saving = false;
                if (FindForm() is FormModifyFamilies form)
                {
                    form.Close();
                }
            }

            if (Progress.IsShown)
            {
                Progress.Hide();
            }
            // Keeps Save and Save As disabled until the timestamp no longer equals the new
            // backup's name.
            StartTimer();
        }

        /// <summary>
        /// Captures the selected item's name as the timestamp to wait out. Each call disposes the
        /// running timer and creates a new one.
        /// </summary>
        private void StartTimer()
        {
            if (ComboBoxSaved.SelectedItem != null)
            {
                _compare = ComboBoxSaved.SelectedItem.ToString();
            }
            _timer?.Dispose();
            _timer = new Timer();
            _timer.Tick += _timer_Tick;
            _timer.Enabled = true;
        }

        /// <summary>
        /// Fires at the WinForms Timer default interval of 100 ms. Once the current timestamp
        /// differs from _compare, the timer stops and disposes itself and the buttons are
        /// re-enabled; until then, the buttons stay disabled.
        /// </summary>
        private void _timer_Tick(object sender, EventArgs e)
        {
            // Backup names come from the same timestamp function, so this keeps a second save from
            // producing a name equal to the one just made.
            if (!Functions.GetTimestampWithHoursAndMinutesS(DateTime.Now, true).Equals(_compare))
            {
                _timer.Enabled = false;
                _timer.Dispose();
                DisableControl(false);
            }
            else
            {
                DisableControl(true);
            }
        }

        /// <summary>
        /// For each of the first count families, copies each type's current parameters from the
        /// table row whose type name, family name and full path all match, then appends the family
        /// to familiesBackUp.Family.
        /// </summary>
        private static void RefillFamiliesWithNewData(BackgroundWorker worker, TableAndFamilies data, Families familiesBackUp, double count)
        {
            for (int i = 0; i < count; i++)
            {
                // count is a double so the division isn't integer division; with count 4, i = 0
                // reports 25 and i = 3 reports 100.
                int p = (int)(((i + 1) / count) * 100);
                worker.ReportProgress(p);
                oFamily item = data.families[i];
                try
                {
                    // Null families, and families without types, are still appended below, just
                    // without any parameter update.
                    if (item != null && item.Types != null && item.Types.Count > 0)
                    {
                        foreach (oType type in item.Types)
                        {
                            for (int r = 0; r < data.dt.Rows.Count; r++)
                            {
                                if (data.dt.Rows[r][SBGlobalConstants.ColumnName_TypeName].Equals(type.Name) &&
                                    data.dt.Rows[r][SBGlobalConstants.ColumnName_FamilyName].Equals(item.FamilyName) &&
                                    data.dt.Rows[r][SBGlobalConstants.ColumnName_FullPath].Equals(item.Path))
                                {
                                    try
                                    {
                                        // A row whose cell does not hold a FamilyTypeInfo is
                                        // skipped by the empty catch.
                                        FamilyTypeInfo cParam = (FamilyTypeInfo)data.dt.Rows[r][SBGlobalConstants.ColumnName_AGACurrentFamilyTypeInfo];
                                        type.Parameters = cParam.typeParamsCurrent;
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }
                    }
                }
                catch
                {
                }

                // Requires familiesBackUp.Family to be non-null; count must not exceed
                // data.families.Count.
                familiesBackUp.Family.Add(item);

                Thread.Sleep(1);
            }
        }

        /// <summary>
        /// Copies the current configuration to a new backup name: the multi-config folder, the
        /// selected-parameters file (temporary file first, else the current one) and the grouping
        /// file. It then saves the selected named configuration when needed and deletes the
        /// temporary file.
        /// </summary>
        private void SaveConfigControllerSelectedFilters(string newFileName, string folder, bool saveConfigurations = false)
        {
            if (_configController != null)
            {
                if (!string.IsNullOrEmpty(newFileName))
                {

                    // The source folder is resolved before the static path is repointed on the
                    // next line.
                    string multiConfigFolder = ApplicationData.GetFileName(SBGlobalConstants.Folder_CurrentMultiConfig, ApplicationData.FileExistsAction.DoNothing);

                    SBGlobalConstants.Folder_CurrentMultiConfig = FormModifyFamilies.TopFolder + "\\" + newFileName + "\\" + SBGlobalConstants.Folder_MultiConfig;
                    SBGlobalConstants.Folder_CurrentSortFilter = FormModifyFamilies.TopFolder + "\\" + newFileName + "\\" + SBGlobalConstants.Folder_SortFilter;
                    _configController.SortFilterController.AppSubFolder = SBGlobalConstants.Folder_CurrentSortFilter;
                    if (Directory.Exists(multiConfigFolder))
                    {
                        string newmultiConfigFolder = ApplicationData.GetFileName(SBGlobalConstants.Folder_CurrentMultiConfig, ApplicationData.FileExistsAction.DoNothing);
                        InputOutputUtilities.CopyDirectoryAndSubDirectories(multiConfigFolder, newmultiConfigFolder, true);
                    }

                    // All three sources are resolved before the file names are switched to the new
                    // backup below.
                    string oldFile = ApplicationData.GetFileName(SBGlobalConstants.File_SelectedParametersTMP, ApplicationData.FileExistsAction.DoNothing);
                    string oldFileOriginal = ApplicationData.GetFileName(SB_CommonControlers.selectedParametersFileName, ApplicationData.FileExistsAction.DoNothing);
                    string oldFileOriginal2 = ApplicationData.GetFileName(SB_CommonControlers.groupingFileName, ApplicationData.FileExistsAction.DoNothing);

                    SB_CommonControlers.selectedParametersFileName = SBGlobalConstants.Prefix__sp + newFileName + ".xml";
                    SB_CommonControlers.groupingFileName = SBGlobalConstants.Prefix__sg + newFileName + ".xml";

                    string newFile = ApplicationData.GetFileName(SB_CommonControlers.selectedParametersFileName, ApplicationData.FileExistsAction.DoNothing);
                    string newFile2 = ApplicationData.GetFileName(SB_CommonControlers.groupingFileName, ApplicationData.FileExistsAction.DoNothing);
                    // File.Copy is called without overwrite, so an existing destination throws and
                    // the catch skips every later step in this block, including the configuration
                    // save.
                    try
                    {
                        if (InputOutputUtilities.FileExists(oldFile))
                        {
                            File.Copy(oldFile, newFile);
                        }
                        else if (InputOutputUtilities.FileExists(oldFileOriginal))
                        {
                            File.Copy(oldFileOriginal, newFile);
                        }
                        if (InputOutputUtilities.FileExists(oldFileOriginal2))
                        {
                            File.Copy(oldFileOriginal2, newFile2);

                            // When the configuration combo shows the "please select" caption, the
                            // stored configuration name is deleted after the grouping file is
                            // copied.
                            if (_configController.ComboBoxSavedConfiguration.SelectedItem != null && _configController.ComboBoxSavedConfiguration.Text.Equals(SmartBrowserMui.GetString("globalCaptionPleaseSelectConfiguration")))
                            {
                                _configController.DeleteConfigurationName();
                            }
                        }

                        // The non-short-circuit | evaluates both operands; the saved configuration
                        // is written when a temporary parameters file exists or when the caller
                        // asks for it.
                        if (InputOutputUtilities.FileExists(oldFile) | saveConfigurations)
                        {
                            if (_configController != null)
                            {
                                try
                                {
                                    DataRowView dataRowView = _configController.ComboBoxSavedConfiguration.SelectedItem as DataRowView;
                                    if (dataRowView != null)
                                    {
                                        string name = dataRowView[_configController.ComboBoxSavedConfiguration.DisplayMember].ToString();
                                        // SaveClick runs only for a real named configuration,
                                        // never for the placeholder caption.
                                        if (!_configController.ComboBoxSavedConfiguration.Text.Equals(SmartBrowserMui.GetString("globalCaptionPleaseSelectConfiguration")))
                                        {
                                            _configController.SaveClick();
                                        }
                                    }
                                }
                                catch { }
                            }
                        }
                    }
                    catch { }
                    // The temporary parameters file is removed whether or not the copies
                    // succeeded.
                    if (InputOutputUtilities.FileExists(oldFile))
                    {
                        InputOutputUtilities.DeleteFile(oldFile);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the families with the given XmlInformation to "&lt;timestamp&gt;.xml" in the job
        /// directory and returns its details; a serialization error is shown and yields null.
        /// </summary>
        private SaveResultInformation SaveFamiliesBackUpFile(XmlInformation xmlInformation, Families familiesBackUp, bool saveWithChanges, string currentFileDate = "")
        {
            // Assigned on the passed object itself, so the caller's Families instance carries this
            // XmlInformation afterwards.
            familiesBackUp.XmlInformation = xmlInformation;

            string fileNameWithExt = Functions.GetTimestampWithHoursAndMinutesS(DateTime.Now, true) + ".xml";
            string filePath = Path.Combine(_jobDirectory, fileNameWithExt);

            if (!Directory.Exists(_jobDirectory))
            {
                Directory.CreateDirectory(_jobDirectory);
            }
            try
            {
                ApplicationData.SerializeXmlWithPath(familiesBackUp, filePath);
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message, CurrentComponent.Component.DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return null;
            }

            return new SaveResultInformation()
            {
                fileName = fileNameWithExt.Replace(".xml", ""),
                filePath = filePath,
                folder = FormModifyFamilies.OpendFileNameWithoutExtension,
                initialFolder = _jobDirectory,
                savedFamilies = familiesBackUp,
                previousFileName = currentFileDate,
                saveWithChanges = saveWithChanges
            };
        }
        /// <summary>
        /// Same write as the overload above, but saveWithChanges stays at its default false;
        /// QuickSaveAs and QuickSave bind to this one.
        /// </summary>
        private SaveResultInformation SaveFamiliesBackUpFile(XmlInformation xmlInformation, Families familiesBackUp, string currentFileDate = "")
        {
            familiesBackUp.XmlInformation = xmlInformation;

            string fileNameWithExt = Functions.GetTimestampWithHoursAndMinutesS(DateTime.Now, true) + ".xml";
            string filePath = Path.Combine(_jobDirectory, fileNameWithExt);

            if (!Directory.Exists(_jobDirectory))
            {
                Directory.CreateDirectory(_jobDirectory);
            }
            try
            {
                ApplicationData.SerializeXmlWithPath(familiesBackUp, filePath);
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message, CurrentComponent.Component.DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return null;
            }

            return new SaveResultInformation()
            {
                fileName = fileNameWithExt.Replace(".xml", ""),
                filePath = filePath,
                folder = FormModifyFamilies.OpendFileNameWithoutExtension,
                initialFolder = _jobDirectory,
                savedFamilies = familiesBackUp,
                previousFileName = currentFileDate
            };
        }

        #endregion

        #region Properties

        /// <summary>
        /// Replacing the map does not touch comboBoxSaved.Items, so the caller keeps the two in
        /// step.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Dictionary<string, string> FileNamePath
        {
            get { return _fileNamePath; }
            set { _fileNamePath = value; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public XmlInformation XmlInformation
        {
            get { return _xmlInformation; }
            set { _xmlInformation = value; }
        }

        public ConfigController ConfigController
        {
            get { return _configController; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SB_BidBrowser2 BidBrowser
        {
            get { return _bidBrowser; }
            set { _bidBrowser = value; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Button ButtonSaveAs
        {
            get { return buttonSaveAs; }
            set { buttonSaveAs = value; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Button ButtonDelete
        {
            get { return buttonDelete; }
            set { buttonDelete = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Button ButtonShowEdit
        {
            get { return buttonShowEdit; }
            set { buttonShowEdit = value; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Button ButtonSave
        {
            get { return buttonSave; }
            set { buttonSave = value; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TextBox TextBoxShortDescription
        {
            get { return textBoxShortDescription; }
            set { textBoxShortDescription = value; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ComboBox ComboBoxSaved
        {
            get { return comboBoxSaved; }
            set { comboBoxSaved = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string OriginalFilePath
        {
            get { return _originalFilePath; }
            set { _originalFilePath = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string JobDirectory
        {
            get { return _jobDirectory; }
            set { _jobDirectory = value; }
        }
        #endregion

        /// <summary>
        /// Requires a browser with a data table and families; otherwise nothing happens and no
        /// event is raised. With saveWithChanges, the tree's expansion state is stored on the
        /// browser before the data is captured.
        /// </summary>
        public void SaveAs(bool saveWithChanges = false)
        {
            if (_bidBrowser != null && _bidBrowser._dataTable != null && _bidBrowser.UserFamilies != null)
            {
                BeforeSaveAs?.Invoke(null, null);
                if (saveWithChanges)
                {
                    BidBrowser.TreeStates = TreeViewUtilities.SaveTreeState(BidBrowser.treeView);
                }
                SavingAs = true;
                TableAndFamilies data = new TableAndFamilies(_bidBrowser._dataTable, _bidBrowser.UserFamilies.Family, _xmlInformation, saveWithChanges);
                InvokeSaveAsFunction(data);
            }
        }

        /// <summary>
        /// Save As without progress display, events, parameter-order copy or timer. Passing
        /// saveConfigurations forces the named-configuration save. Requires _bidBrowser and its
        /// UserFamilies to be non-null.
        /// </summary>
        public void QuickSaveAs()
        {
            SaveResultInformation savedFamilies = SaveFamiliesBackUpFile(_xmlInformation, _bidBrowser.UserFamilies);
            if (savedFamilies != null)
            {
                if (_fileNamePath == null)
                {
                    _fileNamePath = new Dictionary<string, string>();
                }

                if (!_fileNamePath.ContainsKey(savedFamilies.fileName))
                {
                    _isLoaded = false;
                    _fileNamePath.Add(savedFamilies.fileName, savedFamilies.filePath);
                    ComboBoxSaved.Items.Add(savedFamilies.fileName);

                    SaveConfigControllerSelectedFilters(savedFamilies.fileName, savedFamilies.initialFolder, saveConfigurations: true);

                    if (FindForm() is FormModifyFamilies form)
                    {
                        form.Text = this.Text = SmartBrowserMui.GetString("FormModifyFamilies") + " - " + FormModifyFamilies.JobName + ".xml/" + savedFamilies.fileName;
                    }

                    TextBoxShortDescription.Text = _xmlInformation.ShortDescription;
                    ComboBoxSaved.SelectedItem = savedFamilies.fileName;

                    _isLoaded = true;

                }
            }

            if (FormModifyFamilies.Saving)
            {
                FormModifyFamilies.Saving = false;
                if (FindForm() is FormModifyFamilies form)
                {
                    form.Close();
                }
            }
        }

        /// <summary>
        /// Replace-in-place without progress, events or timer for a selected backup; the original
        /// entry falls through to QuickSaveAs. Requires a selected item.
        /// </summary>
        public void QuickSave()
        {
            if (!comboBoxSaved.SelectedItem.ToString().Equals(SmartBrowserMui.GetString("comboBoxItemOriginal")))
            {
                SaveResultInformation savedFamilies = SaveFamiliesBackUpFile(_xmlInformation, _bidBrowser.UserFamilies, comboBoxSaved.SelectedItem.ToString());
                if (savedFamilies != null)
                {
                    if (_fileNamePath == null)
                    {
                        _fileNamePath = new Dictionary<string, string>();
                    }

                    if (!_fileNamePath.ContainsKey(savedFamilies.fileName))
                    {
                        _isLoaded = false;

                        _fileNamePath.Add(savedFamilies.fileName, savedFamilies.filePath);
                        _fileNamePath.Remove(savedFamilies.previousFileName);
                        comboBoxSaved.Items.Remove(savedFamilies.previousFileName);
                        comboBoxSaved.Items.Add(savedFamilies.fileName);
                        comboBoxSaved.SelectedItem = savedFamilies.fileName;

                        if (InputOutputUtilities.FileExists(Path.Combine(savedFamilies.initialFolder, savedFamilies.previousFileName + ".xml")))
                        {
                            InputOutputUtilities.DeleteFile(Path.Combine(savedFamilies.initialFolder, savedFamilies.previousFileName + ".xml"));
                        }

                        RenameConfigurationControllerFolder(savedFamilies.fileName, savedFamilies.initialFolder, savedFamilies.previousFileName);

                        if (FindForm() is FormModifyFamilies form)
                        {
                            form.Text = this.Text = SmartBrowserMui.GetString("FormModifyFamilies") + " - " + FormModifyFamilies.JobName + ".xml/" + comboBoxSaved.SelectedItem.ToString();
                        }

                        _isLoaded = true;
                    }
                }

                // The replace branch ends here so the QuickSaveAs fallback runs only for the
                // original entry.
                return;
            }

            QuickSaveAs();
        }

        /// <summary>
        /// Replaces the selected backup: its name becomes currentFileDate, so InvokeSaveFunction
        /// deletes it and moves its config to the new timestamp name.
        /// </summary>
        public void Save(bool saveWithChanges = false)
        {
            if (_bidBrowser != null && _bidBrowser._dataTable != null && _bidBrowser.UserFamilies != null)
            {
                BeforeSaveAs?.Invoke(null, null);
                TableAndFamilies data = new TableAndFamilies(_bidBrowser._dataTable, _bidBrowser.UserFamilies.Family, _xmlInformation, saveWithChanges);
                data.currentFileDate = comboBoxSaved.SelectedItem.ToString();
                InvokeSaveFunction(data);
            }
        }

        /// <summary>
        /// true disables Save and Save As, false enables them; the other controls are not touched.
        /// </summary>
        public void DisableControl(bool status)
        {
            buttonSave.Enabled = !status;
            buttonSaveAs.Enabled = !status;
        }
        /// <summary>
        /// Deletes the selected backup's saved data; the original entry cannot be deleted.
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (comboBoxSaved.SelectedItem != null)
            {
                if(!comboBoxSaved.SelectedItem.ToString().Equals(SmartBrowserMui.GetString("comboBoxItemOriginal")))
                {
                    string filePath = _fileNamePath[comboBoxSaved.SelectedItem.ToString()];
                    try
                    {
                        SavedJobsData.DeleteAllByFileName(filePath);
                        // Selecting the original entry here loads it when _isLoaded is true.
                        comboBoxSaved.SelectedItem = SmartBrowserMui.GetString("comboBoxItemOriginal");
                    }
                    catch (Exception ee)
                    {
                        MessageBox.Show(ee.Message, CurrentComponent.Component.DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    // Only the combo item is removed; the _fileNamePath entry remains.
                    comboBoxSaved.Items.Remove(Path.GetFileNameWithoutExtension(filePath));
                }
            }
        }

        /// <summary>
        /// Rewrites the selected file in place with the edited description. For the original entry
        /// that path is _originalFilePath. An error is shown in a message.
        /// </summary>
        private void buttonShowEdit_Click(object sender, EventArgs e)
        {
            if (FamilyReader.XmlInformationDataFill(ref _xmlInformation, true, SmartBrowserMui.GetString("FormJobStoringInformation"), false, SmartBrowserMui.GetString("buttonSave")))
            {
                try
                {
                    _bidBrowser.UserFamilies.XmlInformation = _xmlInformation;
                    // The path comes from the map, so a missing key throws KeyNotFoundException,
                    // which the catch below reports.
                    ApplicationData.SerializeXmlWithPath(_bidBrowser.UserFamilies, _fileNamePath[comboBoxSaved.SelectedItem.ToString()]);
                    TextBoxShortDescription.Text = _xmlInformation.ShortDescription;
                }
                catch (Exception ee)
                {
                    MessageBox.Show(ee.Message, CurrentComponent.Component.DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Disposes the designer component container before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Row 0 holds the combo and the Save As, Save, Delete and Show/Edit buttons in columns 0
        /// to 4; row 1 spans all five columns with the short-description label and a disabled text
        /// box that only code fills.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanelControls = new System.Windows.Forms.TableLayoutPanel();
            this.buttonSave = new System.Windows.Forms.Button();
            this.comboBoxSaved = new System.Windows.Forms.ComboBox();
            this.buttonSaveAs = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonShowEdit = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labelShortDescription = new System.Windows.Forms.Label();
            this.textBoxShortDescription = new System.Windows.Forms.TextBox();
            this.groupBoxXMLController = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelControls.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBoxXMLController.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelControls
            // 
            this.tableLayoutPanelControls.AutoSize = true;
            this.tableLayoutPanelControls.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelControls.ColumnCount = 5;
            this.tableLayoutPanelControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelControls.Controls.Add(this.buttonSave, 2, 0);
            this.tableLayoutPanelControls.Controls.Add(this.comboBoxSaved, 0, 0);
            this.tableLayoutPanelControls.Controls.Add(this.buttonSaveAs, 1, 0);
            this.tableLayoutPanelControls.Controls.Add(this.buttonDelete, 3, 0);
            this.tableLayoutPanelControls.Controls.Add(this.buttonShowEdit, 4, 0);
            this.tableLayoutPanelControls.Controls.Add(this.tableLayoutPanel1, 0, 1);
            this.tableLayoutPanelControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelControls.Location = new System.Drawing.Point(3, 13);
            this.tableLayoutPanelControls.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelControls.Name = "tableLayoutPanelControls";
            this.tableLayoutPanelControls.RowCount = 2;
            this.tableLayoutPanelControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelControls.Size = new System.Drawing.Size(567, 61);
            this.tableLayoutPanelControls.TabIndex = 0;
            // 
            // buttonSave
            // 
            this.buttonSave.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonSave.AutoSize = true;
            this.buttonSave.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonSave.Location = new System.Drawing.Point(266, 3);
            this.buttonSave.MinimumSize = new System.Drawing.Size(80, 23);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(80, 23);
            this.buttonSave.TabIndex = 2;
            this.buttonSave.Text = "Save";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // comboBoxSaved
            // 
            this.comboBoxSaved.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSaved.FormattingEnabled = true;
            this.comboBoxSaved.Location = new System.Drawing.Point(3, 3);
            this.comboBoxSaved.Name = "comboBoxSaved";
            this.comboBoxSaved.Size = new System.Drawing.Size(171, 21);
            this.comboBoxSaved.TabIndex = 0;
            this.comboBoxSaved.SelectedIndexChanged += new System.EventHandler(this.comboBoxSaved_SelectedIndexChanged);
            // 
            // buttonSaveAs
            // 
            this.buttonSaveAs.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonSaveAs.AutoSize = true;
            this.buttonSaveAs.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonSaveAs.Location = new System.Drawing.Point(180, 3);
            this.buttonSaveAs.MinimumSize = new System.Drawing.Size(80, 23);
            this.buttonSaveAs.Name = "buttonSaveAs";
            this.buttonSaveAs.Size = new System.Drawing.Size(80, 23);
            this.buttonSaveAs.TabIndex = 1;
            this.buttonSaveAs.Text = "Save As";
            this.buttonSaveAs.UseVisualStyleBackColor = true;
            this.buttonSaveAs.Click += new System.EventHandler(this.buttonSaveAs_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonDelete.AutoSize = true;
            this.buttonDelete.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonDelete.Location = new System.Drawing.Point(352, 3);
            this.buttonDelete.MinimumSize = new System.Drawing.Size(80, 23);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(80, 23);
            this.buttonDelete.TabIndex = 3;
            this.buttonDelete.Text = "Delete";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonShowEdit
            // 
            this.buttonShowEdit.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonShowEdit.AutoSize = true;
            this.buttonShowEdit.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonShowEdit.Location = new System.Drawing.Point(438, 3);
            this.buttonShowEdit.MinimumSize = new System.Drawing.Size(80, 23);
            this.buttonShowEdit.Name = "buttonShowEdit";
            this.buttonShowEdit.Size = new System.Drawing.Size(123, 23);
            this.buttonShowEdit.TabIndex = 4;
            this.buttonShowEdit.Text = "Show/Edit Description";
            this.buttonShowEdit.UseVisualStyleBackColor = true;
            this.buttonShowEdit.Click += new System.EventHandler(this.buttonShowEdit_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanelControls.SetColumnSpan(this.tableLayoutPanel1, 5);
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.labelShortDescription, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.textBoxShortDescription, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 32);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(561, 26);
            this.tableLayoutPanel1.TabIndex = 5;
            // 
            // labelShortDescription
            // 
            this.labelShortDescription.AutoSize = true;
            this.labelShortDescription.Location = new System.Drawing.Point(3, 8);
            this.labelShortDescription.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.labelShortDescription.Name = "labelShortDescription";
            this.labelShortDescription.Size = new System.Drawing.Size(88, 13);
            this.labelShortDescription.TabIndex = 0;
            this.labelShortDescription.Text = "Short Description";
            // 
            // textBoxShortDescription
            // 
            this.textBoxShortDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxShortDescription.Enabled = false;
            this.textBoxShortDescription.Location = new System.Drawing.Point(97, 3);
            this.textBoxShortDescription.Name = "textBoxShortDescription";
            this.textBoxShortDescription.Size = new System.Drawing.Size(461, 20);
            this.textBoxShortDescription.TabIndex = 1;
            // 
            // groupBoxXMLController
            // 
            this.groupBoxXMLController.AutoSize = true;
            this.groupBoxXMLController.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxXMLController.Controls.Add(this.tableLayoutPanelControls);
            this.groupBoxXMLController.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxXMLController.Location = new System.Drawing.Point(0, 0);
            this.groupBoxXMLController.Name = "groupBoxXMLController";
            this.groupBoxXMLController.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.groupBoxXMLController.Size = new System.Drawing.Size(573, 77);
            this.groupBoxXMLController.TabIndex = 1;
            this.groupBoxXMLController.TabStop = false;
            this.groupBoxXMLController.Text = "XML Modification";
            // 
            // XMLController
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.groupBoxXMLController);
            this.Name = "XMLController";
            this.Size = new System.Drawing.Size(573, 77);
            this.tableLayoutPanelControls.ResumeLayout(false);
            this.tableLayoutPanelControls.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.groupBoxXMLController.ResumeLayout(false);
            this.groupBoxXMLController.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelControls;
        private System.Windows.Forms.Button buttonSave;
        /// <summary>
        /// Public as a field and also exposed through ComboBoxSaved; both refer to the same
        /// control.
        /// </summary>
        public System.Windows.Forms.ComboBox comboBoxSaved;
        private System.Windows.Forms.Button buttonSaveAs;
        private System.Windows.Forms.GroupBox groupBoxXMLController;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonShowEdit;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label labelShortDescription;
        private System.Windows.Forms.TextBox textBoxShortDescription;
    }
}
