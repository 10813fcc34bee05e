/*
 * Hosts a Revit window for browsing and editing the families of a library file. The grid lives in
 * bidBrowser, and this form wires its buttons, selection handling, colour legend, preview image
 * and save-on-close logic around it. The constructor gets the UI application, library elements and
 * data converter from the sender by reflection and collects the parameter names.
 * InitializeConfiguration builds the configuration controller and then the XML controller, which
 * depends on it. After the form is shown, a short timer defers IntializeData, which builds the
 * data table and hands it to the grid. Static fields keep the last window placement and the Saving
 * flag across all instances.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using Ac.Mui;
using NorvaNix.DataAnalytics.GoogleAnalytics;
using NorvaNix.ElementExtentions;
using NorvaNix.ProgressBar;
using NorvaNix.Revit.Extentions.Common.Controls;
using NorvaNix.Revit.Extentions.Utilities;
using NorvaNix.SmartBrowser.Common;
using NorvaNix.SmartBrowser.Models.FamilyLibrary;
using NorvaNix.Revit.SmartBrowser.CommonFunctions;
using NorvaNix.Revit.SmartBrowser.DwfxManager;
using NorvaNix.Revit.SmartBrowser.XMLDataClases;
using NorvaNix.Revit.SmartBrowser.Interfaces;
using NorvaNix.Utilities.AppDomainUtils;
using NorvaNix.Utilities;
using NorvaNix.Wpf.Styles;
using NorvaNix.Wpf.Controls;
using NorvaNix.SmartBrowser.Mui;
using NorvaNix.Revit.SmartBrowser.ParameterUtils;
using NorvaNix.Revit.SmartBrowser.Properties;

namespace NorvaNix.Revit.SmartBrowser.ModifyManager
{
    public class FormModifyFamilies : Form, IF1Help
    {
        private Timer _timer;
        private UIApplication _uiApp;
        /// <summary>
        /// This field is static, so every instance shares it. The constructor overwrites it with
        /// the opened file name, and that value forms the Prefix__sg and Prefix__sp keys given to
        /// _controler.
        /// </summary>
        public static string OpendFileNameWithoutExtension =
            Properties.Resources.SmartBrowser_FamiliesFile.Replace(".xml", "");

        /// <summary>
        /// This is static and is copied into the XML controller when that controller is created, so
        /// it must be set before InitializeConfiguration runs.
        /// </summary>
        public static string JobDirectory = string.Empty;
        public static string JobName = string.Empty;
        public static string TopFolder = string.Empty;
        /// <summary>
        /// This flag is shared by all instances. While it is true, FormModifyFamilies_FormClosing
        /// cancels every close request, including one made through the OK button.
        /// </summary>
        public static bool Saving = false;
        /// <summary>
        /// This is the path of the library file being edited. IntializeData reopens it to copy
        /// existing parameter values, and AfterSelectBackUp shows its file name in the title. Both
        /// controllers copy it when they are created, so set it through OriginalFilePath before
        /// InitializeConfiguration.
        /// </summary>
        private string _originalFilePath = string.Empty;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IDataConverter dataConverter { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Families UserFamilies { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public XmlInformation XmlInformation { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public XMLController XmlController
        {
            get { return _xmlController; }
            set { _xmlController = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Dictionary<string, List<ParameterData>> ParameterNames
        {
            get { return _parameterNames; }
            set { _parameterNames = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string OriginalFilePath
        {
            get { return _originalFilePath; }
            set { _originalFilePath = value; }
        }

        private readonly string _readingData = SmartBrowserMui.GetString("messageReadingData");

        //ParameterNames is used for fill combobox with the possible parameters
        private Dictionary<string, List<ParameterData>> _parameterNames = new Dictionary<string, List<ParameterData>>();

        /// <summary>
        /// The tick interval is in milliseconds. With _initialTics at 2, the data load starts on
        /// the second tick, about 200 ms after the form is shown.
        /// </summary>
        private int _interval = 100;
        private int _initialTics = 2;

        /// <summary>
        /// it is important that it is initialized to _initialTics, otherwise the form is not resized correctly after starting the form for the first time
        /// </summary>
        private int _ticks = 2;
        /// <summary>
        /// This is built in the constructor from the opened file name and handed to bidBrowser in
        /// IntializeData. Its FormDefaultParameters is filled only when parameter names were found.
        /// </summary>
        private SB_CommonControlers _controler;
        private ConfigController _configController;
        private XMLController _xmlController;
        private List<string> _defaultVisibleColumns = new List<string>
        {
            SBGlobalConstants.ColumnName_Path, SBGlobalConstants.ColumnName_Category,
            SBGlobalConstants.ColumnName_FamilyName, SBGlobalConstants.ColumnName_InsertType,
            SBGlobalConstants.ColumnName_UnitSystem, SBGlobalConstants.ColumnName_OmniClassTitle
        };
        public static Dictionary<string, Dictionary<string, List<ParameterData>>> FamilyTypesAndParameters;

        #region Forms Position

        /// <summary>
        /// These are static, so the placement of the last closed window carries over to the next
        /// instance. FormClosing writes them and SetPosition reads them, and a locationX of 0 means
        /// nothing has been stored yet.
        /// </summary>
        private static int locationX;
        private static int locationY;
        private static int formHeight;
        private static int formWidth;

        #endregion Forms Position

        #region Designer Fields

        private IContainer components;
        public TableLayoutPanel tableLayoutPanelMain;
        private TableLayoutPanel tableLayoutPanelSuper;
        private TableLayoutPanel tableLayoutPanelOKCancel;
        private TableLayoutPanel tableLayoutPanelColorValues;
        private Button buttonClose;
        private Button buttonOk;
        private Label labelNumberOfElements;
        private FlowLayoutPanel flowLayoutPanelColorValuesStandard;
        private FlowLayoutPanel flowLayoutPanelColorValuesModified;
        private PictureBox pictureBoxFamilyImage;
        public SB_BidBrowser2 bidBrowser;

        #endregion Designer Fields

        #region Constructor

        public FormModifyFamilies(object sender, string openedFileName, Families userFamilies)
        {
            // The sender is either the UIApplication itself or an object exposing a UiApp
            // property, which is read by reflection. IntializeData needs _uiApp set, because it
            // reads the active document from it.
            _uiApp = sender as UIApplication;
            if (_uiApp == null && sender.GetType().GetProperty("UiApp") != null)
            {
                _uiApp = (UIApplication)sender.GetType().GetProperty("UiApp").GetValue(sender, null);
            }

            if (!(sender is IDataConverter) && sender.GetType().GetProperty("DataConverter") != null)
            {
                _ = (IDataConverter)sender.GetType().GetProperty("DataConverter").GetValue(sender, null);
            }

            UserFamilies = userFamilies;
            OpendFileNameWithoutExtension = openedFileName;
            // Parameter names are gathered before the controls exist because GetDefaultParameters,
            // called below, reads _parameterNames.
            FamiliesUtils.GetAllParameterNamesWithAllParameterDataForThem(UserFamilies, ref _parameterNames, true);
            InitializeComponent();

            // The handler is subscribed before the grid gets any data, so the count label follows
            // every later change.
            bidBrowser.RowCountChanged += bidBrowser_RowCountChanged;

            bidBrowser.TreeViewRootName = SBGlobalConstants.treeRootFamilies;
            Localization.SetControlsText(this);
            // Both keys combine a fixed prefix with the opened file name. Forms opened on
            // different files therefore get different keys.
            _controler = new SB_CommonControlers(SBGlobalConstants.Prefix__sg + OpendFileNameWithoutExtension,
                SBGlobalConstants.Prefix__sp + OpendFileNameWithoutExtension, null);
            // Defaults are set only when at least one parameter name was found. Otherwise
            // FormDefaultParameters is left as the controller built it.
            if (_parameterNames != null && _parameterNames.Count > 0)
            {
                _controler.FormDefaultParameters = GetDefaultParameters();
            }
            //make certain that initially these two buttons are disabled
            buttonOk.Enabled = false;
            // OK stays hidden. IntializeData enables it only once the grid has a data source.
            buttonOk.Visible = false;
            bidBrowser.buttonExport2Excel.Visible = true;
            bidBrowser.buttonExport2Excel.Enabled = true;
            bidBrowser.GenericButton.Visible = true;
            // Select Parameters and Preview 3D both start disabled. IntializeData enables the
            // first when the grid has data, and dataGridView_SelectionChanged enables the second
            // when the selection allows a preview.
            bidBrowser.GenericButton.Enabled = false;
            bidBrowser.GenericButton.Text = SmartBrowserMui.GetString("buttonSelectParameters");
            bidBrowser.GenericButton1.Visible = true;
            bidBrowser.GenericButton1.Enabled = false;
            bidBrowser.GenericButton1.Text = SmartBrowserMui.GetString("buttonPreview3d");
            bidBrowser.GenericButton1.Click += GenericButton1_Click;
            bidBrowser.buttonDrawTable.Visible = true;
            bidBrowser.buttonDrawTable.Enabled = true;
            bidBrowser.buttonDrawTable.Text = SmartBrowserMui.GetString("buttonEditFamily");
            // This swaps the Edit Family button and btGeneric into columns 2 and 1 of the button
            // row. Any layout error is swallowed, so the form still opens with the default order.
            try
            {
                bidBrowser.tableLayoutPanelButtons.Controls.Remove(bidBrowser.buttonDrawTable);
                bidBrowser.tableLayoutPanelButtons.Controls.Remove(bidBrowser.btGeneric);
                bidBrowser.tableLayoutPanelButtons.Controls.Add(bidBrowser.buttonDrawTable, 2, 0);
                bidBrowser.tableLayoutPanelButtons.Controls.Add(bidBrowser.btGeneric, 1, 0);
            }
            catch
            {
            }
            buttonOk.Text = SmartBrowserMui.GetString("buttonOk");
            buttonClose.Text = SmartBrowserMui.GetString("buttonClose");

            // FillColorExplanations also hooks the grid's selection, mouse and content-click
            // events. It must therefore run after InitializeComponent has created bidBrowser.
            FillColorExplanations();
            pictureBoxFamilyImage.Image = Resources._Blank128;
            // LibraryElements and DataConverter are copied to the grid only when the sender
            // exposes them. A missing property leaves the grid's fields as they were.
            if (sender.GetType().GetProperty("LibraryElements") != null)
            {
                bidBrowser._libraryElements =
                    (ILibraryElements)sender.GetType().GetProperty("LibraryElements").GetValue(sender, null);
            }

            if (sender.GetType().GetProperty("DataConverter") != null)
            {
                bidBrowser._dataConverter = (IDataConverter)sender.GetType().GetProperty("DataConverter")
                    .GetValue(sender, null);
            }
        }

        /// <summary>
        /// The grid passes the new row count as the sender. A value that is not a boxed int is
        /// caught, and the label keeps its previous text.
        /// </summary>
        private void bidBrowser_RowCountChanged(object rowCount, EventArgs e)
        {
            try
            {
                labelNumberOfElements.Text = SmartBrowserMui.GetString("labelNumberOfElements") + " " +
                                             ((int)rowCount).ToString();
            }
            catch
            {
            }
        }

        /// <summary>
        /// This walks the parameter lists in dictionary order but inspects only the first
        /// ParameterData of each list. That entry is added when its BuiltInParam is one of the four
        /// listed ids; any other value, including -1, moves on to the next list. Collection stops
        /// once four are gathered. For example, lists whose first entries are -1010103, -1 and
        /// -1010108 yield two parameters. The result is converted to ParameterInfo for the
        /// controller's defaults.
        /// </summary>
        private List<ParameterInfo> GetDefaultParameters()
        {
            var specialParameters = new List<ParameterData>();
            foreach (var parameterDataList in _parameterNames)
            {
                if (parameterDataList.Value != null)
                {
                    foreach (var parameterData in parameterDataList.Value)
                    {
                        if (parameterData.BuiltInParam == -1 ||
                            parameterData.BuiltInParam != -1001205 &&
                            parameterData.BuiltInParam != -1010103 &&
                            parameterData.BuiltInParam != -1010108 &&
                            parameterData.BuiltInParam != -1010105)
                        {
                            break;
                        }

                        specialParameters.Add(parameterData);
                        break;
                    }
                }
                if (specialParameters.Count == 4)
                {
                    break;
                }
            }

            return specialParameters.ConvertParameterDataToParameterInfo();
        }

        /// <summary>
        /// This builds a legend of twelve colour swatches from theme colours and localized labels.
        /// Six go into the standard panel and six into the modified panel, which flows top-down.
        /// </summary>
        private void FillColorExplanations()
        {
            var modified = new ColorValue(SharedResourcesExtensions.GetColor(ThemeResourceKey.OliveGreen), SmartBrowserMui.GetString("labelUsedInGrouping", "Used in SB Grouping"), "");
            var noParam = new ColorValue(SharedResourcesExtensions.GetColor(ThemeResourceKey.LightGrayWhiteLate), SmartBrowserMui.GetString("labelNoParameter"), "");
            var deleted = new ColorValue(SharedResourcesExtensions.GetColor(ThemeResourceKey.Red2), SmartBrowserMui.GetString("labelDeletedParameter"), "");
            var type = new ColorValue(SharedResourcesExtensions.GetColor(ThemeResourceKey.YellowLight), SmartBrowserMui.GetString("labelTypeParameter"), "");
            var family = new ColorValue(SharedResourcesExtensions.GetColor(ThemeResourceKey.CyanBlueGreenLight), SmartBrowserMui.GetString("labelFamilyParameter"), "");
            var instance = new ColorValue(SharedResourcesExtensions.GetColor(ThemeResourceKey.GrayGreen), SmartBrowserMui.GetString("labelInstanceParameter"), "");
            var shared = new ColorValue(SharedResourcesExtensions.GetColor(ThemeResourceKey.PurpleLight), SmartBrowserMui.GetString("labelSharedParameter"), "");
            var newT = new ColorValue(SharedResourcesExtensions.GetColor(ThemeResourceKey.CyanBlueLight), SmartBrowserMui.GetString("labelNewParameter"), "");
            var newS = new ColorValue(SharedResourcesExtensions.GetColor(ThemeResourceKey.CreamYellow), SmartBrowserMui.GetString("labelNewSharedParameter"), "");
            var modifiedT = new ColorValue(SharedResourcesExtensions.GetColor(ThemeResourceKey.Orange), SmartBrowserMui.GetString("labelModifiedParameter"), "");
            var formula = new ColorValue(SharedResourcesExtensions.GetColor(ThemeResourceKey.GreenLight), SmartBrowserMui.GetString("labelDefinedByFormula"), "");
            var isItModified = new ColorValue(SharedResourcesExtensions.GetColor(ThemeResourceKey.PeachOrange), SmartBrowserMui.GetString("labelChangedValue"), "");

            flowLayoutPanelColorValuesStandard.Controls.Add(modified);
            flowLayoutPanelColorValuesStandard.Controls.Add(noParam);
            flowLayoutPanelColorValuesStandard.Controls.Add(deleted);
            flowLayoutPanelColorValuesStandard.Controls.Add(type);
            flowLayoutPanelColorValuesStandard.Controls.Add(instance);
            flowLayoutPanelColorValuesStandard.Controls.Add(shared);

            flowLayoutPanelColorValuesModified.Controls.Add(family);
            flowLayoutPanelColorValuesModified.Controls.Add(formula);
            flowLayoutPanelColorValuesModified.Controls.Add(newT);
            flowLayoutPanelColorValuesModified.Controls.Add(newS);
            flowLayoutPanelColorValuesModified.Controls.Add(modifiedT);
            flowLayoutPanelColorValuesModified.Controls.Add(isItModified);
            //**** EVENT HANDLERS AND VALIDATION FOR DATAGRIDVIEW
            bidBrowser.dataGridView.SelectionChanged += dataGridView_SelectionChanged;
            //***follows for validating TextBox Cells in DataGridView
            //the 2 events have the code to detect when the system is setting the value of a locked cell
            //and return to the previous textbox cell value
            bidBrowser.dataGridView.MouseDown += dataGridView_MouseDown;
            // Double clicks on cell content go to the same handler as single clicks.
            bidBrowser.dataGridView.CellContentClick += dataGridViewCellContentClick;
            bidBrowser.dataGridView.CellContentDoubleClick += dataGridViewCellContentClick;

            bidBrowser.dataGridView.MouseUp += dataGridView_MouseUp;
        }

        /// <summary>
        /// This keeps the RearrangeParams checkbox in step across rows that share a FullPath. The
        /// new state is the negation of the clicked cell's value, and it is written to every other
        /// matching row. For example, if rows 1 and 3 share a path, clicking an unchecked box on
        /// row 1 sets row 3 to true. Header clicks (index -1) are ignored. EndEdit commits the edit
        /// for clicks in any column.
        /// </summary>
        private void dataGridViewCellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == -1 || e.RowIndex == -1)
            {
                return;
            }
            var dataGridView = sender as DataGridView;
            var column = dataGridView.Columns[e.ColumnIndex];
            if (column != null && string.Equals(column.Name, SBGlobalConstants.ColumnName_RearrangeParams))
            {
                var row = dataGridView.Rows[e.RowIndex];
                var cell = row.Cells[e.ColumnIndex] as DataGridViewCheckBoxCell;
                // A checkbox drawn with Flat style returns here, before anything is marked dirty
                // or committed.
                if (cell.FlatStyle == FlatStyle.Flat)
                {
                    return;
                }
                dataGridView.NotifyCurrentCellDirty(true);
                var newStateIsChecked = !(bool)cell.Value;
                var path = row.Cells[SBGlobalConstants.ColumnName_FullPath].Value.ToString();
                foreach (DataGridViewRow rowToBeChanged in dataGridView.Rows)
                {
                    if (rowToBeChanged != row)
                    {
                        var rowPath = rowToBeChanged.Cells[SBGlobalConstants.ColumnName_FullPath].Value;
                        // Equals is called on the clicked row's path, so a row whose FullPath
                        // value is null never matches.
                        if (path.Equals(rowPath))
                        {
                            rowToBeChanged.Cells[SBGlobalConstants.ColumnName_RearrangeParams].Value = newStateIsChecked;
                        }
                    }
                }
            }
            dataGridView.EndEdit();
        }

        /// <summary>
        /// This re-attaches CellValidating when a mouse button is released. Together with
        /// dataGridView_MouseDown, it suspends validation only while a button is held.
        /// </summary>
        private void dataGridView_MouseUp(object sender, MouseEventArgs e)
        {
            //enable the event handler when the left button is released
            try
            {
                bidBrowser.dataGridView.CellValidating += bidBrowser.dataGridView_CellValidating;
            }
            catch
            {
            }
        }

        private void dataGridView_MouseDown(object sender, MouseEventArgs e)
        {
            //don't fire the event handler when the LeftButton is pressed
            //as the CLR will set the cell value prior to reaching the CellValueChanged event
            try
            {
                // Removing a handler that is not attached does nothing, so repeated presses do not
                // throw here.
                bidBrowser.dataGridView.CellValidating -= bidBrowser.dataGridView_CellValidating;
            }
            catch
            {
            }
        }

        /// <summary>
        /// This opens the 3D preview for the row of the first selected cell. Any open viewer is
        /// shut down first. Nothing opens when that row's DwfxPath is empty or names a file that
        /// does not exist.
        /// </summary>
        private void GenericButton1_Click(object sender, EventArgs e)
        {
            // take the first cell of the selected ones
            if (bidBrowser.dataGridView.SelectedCells != null && bidBrowser.dataGridView.SelectedCells.Count > 0)
            {
                DwfxViewerUtils.DWFViewerFormShutDown();
                var path = bidBrowser.dataGridView.SelectedCells[0].OwningRow.Cells[SBGlobalConstants.ColumnName_DwfxPath].Value
                    .ToString();
                if (!string.IsNullOrEmpty(path))
                {
                    if (path.FileExists())
                    {
                        DwfxExternalFormManager.ShowDwfxViewForm(path);
                    }
                }
            }
        }

        /// <summary>
        /// Preview 3D is enabled only when every selected row carries the same family name in its
        /// FamilyTypeInfo and the first selected cell's row points to an existing dwfx file. For
        /// rows from families A, A and B, the loop stops at the third row and the button stays off.
        /// A failed cast or null value during the check leaves it disabled. The family image is
        /// refreshed on every selection change, whatever the outcome.
        /// </summary>
        private void dataGridView_SelectionChanged(object sender, EventArgs e)
        {
            bidBrowser.GenericButton1.Enabled = false;
            var selectedRows = bidBrowser.GetSelectedRows();
            if (selectedRows.Count > 0)
            {
                try
                {
                    var familyName = ((FamilyTypeInfo)selectedRows[0].Cells[SBGlobalConstants.ColumnName_AGACurrentFamilyTypeInfo]
                        .Value).familyName;
                    var i = 0;
                    var allSameFamilyNames = true;
                    // The loop starts at index 0, so the first row is compared with itself. It
                    // ends early at the first mismatch.
                    while (allSameFamilyNames && i < selectedRows.Count)
                    {
                        allSameFamilyNames = familyName.Equals(((FamilyTypeInfo)selectedRows[i]
                            .Cells[SBGlobalConstants.ColumnName_AGACurrentFamilyTypeInfo].Value).familyName);
                        i++;
                    }
                    if (allSameFamilyNames)
                    {
                        var path = bidBrowser.dataGridView.SelectedCells[0].OwningRow.Cells[SBGlobalConstants.ColumnName_DwfxPath]
                            .Value.ToString();
                        if (!string.IsNullOrEmpty(path))
                        {
                            if (path.FileExists())
                            {
                                bidBrowser.GenericButton1.Enabled = allSameFamilyNames;
                            }
                        }
                    }
                }
                catch
                {
                    bidBrowser.GenericButton1.Enabled = false;
                }
            }

            SetFamilyImage();
        }

        /// <summary>
        /// This shows the png named in the first selected cell's row by loading it from its path.
        /// With no selection, or on any error, it falls back to the blank image. A row whose png
        /// path is empty or missing leaves the current picture unchanged.
        /// </summary>
        private void SetFamilyImage()
        {
            try
            {
                if (bidBrowser.dataGridView.SelectedCells != null && bidBrowser.dataGridView.SelectedCells.Count > 0)
                {
                    var path = bidBrowser.dataGridView.SelectedCells[0].OwningRow.Cells[SBGlobalConstants.ColumnName_PngPath].Value
                        .ToString();
                    if (!string.IsNullOrEmpty(path))
                    {
                        if (path.FileExists())
                        {
                            pictureBoxFamilyImage.ImageLocation = path;
                        }
                    }
                }
                else
                {
                    pictureBoxFamilyImage.ImageLocation = "";
                    pictureBoxFamilyImage.Image = Resources._Blank128;
                }
            }
            catch
            {
                pictureBoxFamilyImage.ImageLocation = "";
                pictureBoxFamilyImage.Image = Resources._Blank128;
            }
        }

        /// <summary>
        /// Position is restored on Load, before the form is first drawn. The designer sets
        /// StartPosition to Manual, so the Location set here is honoured.
        /// </summary>
        private void FormModifyFamilies_Load(object sender, EventArgs e)
        {
            SetPosition();
        }

        /// <summary>
        /// The data load does not run here. It runs through a timer started once the form is
        /// visible; see _timer_Tick.
        /// </summary>
        private void FormModifyFamilies_Shown(object sender, EventArgs e)
        {
            StartTimer();
        }

        #endregion Constructor

        #region Timer

        /// <summary>
        /// Each call creates a new timer and resets _ticks to _initialTics, so every start waits
        /// the full count before loading.
        /// </summary>
        private void StartTimer()
        {
            _timer = new Timer();
            _ticks = _initialTics;
            _timer.Interval = _interval;
            _timer.Tick += _timer_Tick;
            _timer.Enabled = true;
        }

        /// <summary>
        /// resizes the datagridview so that vertical scrollbar appear (if needed) and inserts the data into it
        /// the datatable which the datagridview accepts as DataSource is created when pressing regenerateSource button 
        /// </summary>
        private void _timer_Tick(object sender, EventArgs e)
        {
            // The count runs down from _initialTics. With 2, the first tick only decrements to 1.
            // The second tick reaches 0, loads the data if UserFamilies is set, then stops and
            // disposes the timer so it never fires again.
            _ticks--;
            if (_ticks == 0)
            {
                if (UserFamilies != null)
                {
                    IntializeData();
                }
                _timer.Enabled = false;
                _timer.Dispose();
            }
        }

        #endregion Timer

        /// <summary>
        /// This only closes the form; no save runs here.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The user is asked to save only when bidBrowser.steps is non-zero. Yes fills in the XML
        /// information through a dialog and saves only when that dialog returns true. No closes
        /// without saving, and Cancel returns with the form still open. Each choice is reported to
        /// Google Analytics. An exception reports a failed close, and the form still closes.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            Saving = false;
            try
            {
                Ga4Helper.SendSuccessEventToGa("ModifyFamiliesFormCloseClick", "None");
                //***check if unsaved changes exist
                if (bidBrowser.steps != 0)
                {
                    DialogResult msg = MessageBox.Show(SmartBrowserMui.GetString("messageSaveChanges"), CurrentComponent.Component.DisplayName,
                        MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (msg == DialogResult.Yes)
                    {
                        // The controller's current information is passed by ref, so the dialog's
                        // edits can be written back to the controller.
                        var xmlInfo = _xmlController.XmlInformation;
                        if (FamilyReader.XmlInformationDataFill(ref xmlInfo, false, SmartBrowserMui.GetString("FormJobStoringInformation"), false, "", false, false))
                        {
                            // SaveAs saves the controller's information, so it takes the edited one.
                            // Saving makes SaveAs close the form once it has saved; it is static and
                            // shared by all instances.
                            _xmlController.XmlInformation = xmlInfo;
                            Saving = true;
                            _xmlController.SaveAs(false);
                        }

                        Ga4Helper.SendSuccessEventToGa("ModifyFamiliesFormCloseYesClick", "None");
                    }
                    else if (msg == DialogResult.Cancel)
                    {
                        Ga4Helper.SendSuccessEventToGa("ModifyFamiliesFormCloseCancelClick", "None");
                        return;
                    }
                    else if (msg == DialogResult.No)
                    {
                        Ga4Helper.SendSuccessEventToGa("ModifyFamiliesFormCloseNoClick", "None");
                        //just close
                    }
                }
            }
            catch
            {
                Ga4Helper.SendFailedEventToGa("ModifyFamiliesFormCloseClick", "None");
            }

            // A save that failed or did not run leaves Saving set, which would cancel this and
            // every later close.
            Saving = false;
            Close();
        }

        /// <summary>
        /// This loads the grid. It shows a marquee progress window and reopens the library at
        /// _originalFilePath to pick up existing type parameter values. It then builds the
        /// DataTable from UserFamilies, ParameterNames and the active Revit document. If the file
        /// cannot be opened, a null map is passed and the table is built without those values. The
        /// table and _controler reach bidBrowser before the configuration controller is invoked. OK
        /// and Select Parameters are enabled only if the grid then has a DataSource.
        /// </summary>
        internal void IntializeData()
        {
            Progress.Show(SmartBrowserMui.GetString("globalCaptionProceedingData"), true, false);
            Progress.ProgressMargue();
            //**** we open the file in order to copy parameters that have values
            var currentFamiliesInfo = FamiliesUtils.OpenFamiliesLibraryFromPath(_originalFilePath, false);
            Dictionary<string, Dictionary<string, List<ParameterData>>>
                familyTypesAndParams = null;
            if (currentFamiliesInfo != null)
            {
                familyTypesAndParams = currentFamiliesInfo.GetFamilyTypesParameterInfoForModify();
            }
            //**** END of copy parameters that have values
            var data = DataManager.BuildDataTableWithoutWorker(UserFamilies, ParameterNames, _uiApp.ActiveUIDocument.Document,
                familyTypesAndParams);
            bidBrowser.UserFamilies = UserFamilies;
            bidBrowser._controler = _controler;
            bidBrowser.DocH = new DocumentContainer(_uiApp, false, true);
            bidBrowser._dataTable = data;
            // This step is skipped when InitializeConfiguration has not run and no configuration
            // controller exists.
            if (_configController != null)
            {
                _configController.InvokeConfiguration(true);
            }
            EnableConfigurationButtons();
            if (bidBrowser.dataGridView.DataSource != null)
            {
                buttonOk.Enabled = true;
                bidBrowser.GenericButton.Enabled = true;
            }
            if (Progress.IsShown)
            {
                Progress.Hide();
            }
        }

        /// <summary>
        /// This unlocks the configuration and XML controls after data has loaded. Each controller
        /// is skipped when null, and the short description is filled only when XmlInformation is
        /// set.
        /// </summary>
        private void EnableConfigurationButtons()
        {
            if (_configController != null)
            {
                _configController.ButtonSaveAs.Enabled = true;
                _configController.ComboBoxSavedConfiguration.Enabled = true;
            }
            if (_xmlController != null)
            {
                _xmlController.ButtonSave.Enabled = true;
                _xmlController.ButtonSaveAs.Enabled = true;
                _xmlController.ComboBoxSaved.Enabled = true;
                _xmlController.ButtonDelete.Enabled = true;
                _xmlController.ButtonShowEdit.Enabled = true;
                if (XmlInformation != null)
                {
                    _xmlController.TextBoxShortDescription.Text = XmlInformation.ShortDescription;
                }
            }
        }

        #region XML Related

        /// <summary>
        /// The order is required. CreateXMLController places its controls in the configuration
        /// controller's panel and passes that controller on, so _configController must be built
        /// first.
        /// </summary>
        public void InitializeConfiguration()
        {
            CreateConfigurationController();
            CreateXMLController();
        }

        private void CreateXMLController()
        {
            _xmlController = new XMLController(_configController.TableLayoutPanelController, 1, 0, _configController);
            _xmlController.JobDirectory = JobDirectory;
            _xmlController.OriginalFilePath = _originalFilePath;
            _xmlController.FillComboBoxWithSavedBackUps();
            _xmlController.BidBrowser = bidBrowser;
            _xmlController.XmlInformation = XmlInformation;
            // The form subscribes to backup selection and to both save phases, so the title and
            // control states follow the controller.
            _xmlController.AfterSelectBackUp += AfterSelectBackUp;
            bidBrowser.XmlController = _xmlController;
            _xmlController.BeforeSaveAs += BeforeSaveAs;
            _xmlController.AfterSaveAs += AfterSaveAs;
        }

        /// <summary>
        /// This locks the whole form for the duration of a save; AfterSaveAs unlocks it.
        /// </summary>
        private void BeforeSaveAs(object sender, EventArgs e)
        {
            this.DisableControl(true);
        }

        /// <summary>
        /// This re-enables the form but keeps the short description box disabled after the save.
        /// </summary>
        private void AfterSaveAs(object sender, EventArgs e)
        {
            this.DisableControl(false);
            _xmlController.TextBoxShortDescription.Enabled = false;
        }

        /// <summary>
        /// This updates the title from the chosen backup. The title is the localized form name,
        /// then " - ", then the file name after the last backslash of _originalFilePath; unless the
        /// Original item is chosen, it adds "/" and the backup name. For a path ending in lib.xml
        /// and backup b1, the title ends with " - lib.xml/b1". Errors, such as a missing selected
        /// item, are swallowed and leave the title unchanged.
        /// </summary>
        private void AfterSelectBackUp(object sender, EventArgs e)
        {
            try
            {
                if (sender is ComboBox comboBox)
                {
                    if (!comboBox.SelectedItem.ToString().Equals(SmartBrowserMui.GetString("comboBoxItemOriginal")))
                    {
                        this.Text = SmartBrowserMui.GetString("FormModifyFamilies") + " - " + _originalFilePath.Split('\\').Last() + "/" + comboBox.SelectedItem.ToString();
                    }
                    else
                    {
                        this.Text = SmartBrowserMui.GetString("FormModifyFamilies") + " - " + _originalFilePath.Split('\\').Last();
                    }

                    if (_xmlController != null)
                    {
                        _xmlController.TextBoxShortDescription.Text = _xmlController.XmlInformation.ShortDescription;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// This creates the configuration controller around bidBrowser with its own sort and filter
        /// controller and registers it with the grid. It lays the controller out at 0,0 of
        /// tableLayoutPanelMain, the cell the designer layout leaves empty.
        /// </summary>
        private void CreateConfigurationController()
        {
            _configController = new ConfigController(bidBrowser);
            _configController.GroupBoxHeaderText = SmartBrowserMui.GetString("groupBoxConfigurations");
            _configController.OriginalFilePath = _originalFilePath;
            _configController.SortFilterController = new SB_SortFilterContr(SBGlobalConstants.Folder_CurrentSortFilter);
            bidBrowser.ConfigurationController = _configController;
            _configController.InsertIntoGroupBox = true;
            _configController.Initialize(tableLayoutPanelMain, 0, 0);
        }

        #endregion XML Related

        /// <summary>
        /// The close is cancelled while Saving is set. Even a cancelled close still shuts the dwfx
        /// viewer and stores the position and size, so the saved placement is updated either way.
        /// </summary>
        private void FormModifyFamilies_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (Saving)
            {
                e.Cancel = true;
            }

            DwfxViewerUtils.DWFViewerFormShutDown();
            locationX = Location.X;
            locationY = Location.Y;
            formHeight = Height;
            formWidth = Width;
        }

        #region Form Set Position

        /// <summary>
        /// This restores the last closed placement, or puts the form at 100,100 with its designer
        /// size when none is stored. A form last closed exactly at X 0 is also treated as having
        /// none.
        /// </summary>
        private void SetPosition()
        {
            if (locationX != 0)
            {
                Location = new Point(locationX, locationY);
                Size = new Size(formWidth, formHeight);
            }
            else
            {
                Location = new Point(100, 100);
            }
        }

        #endregion Form Set Position

        #region Revit Help

        /// <summary>
        /// F1 help opens the application's help through ConfigAppDomain, whatever the sender or
        /// help event.
        /// </summary>
        public void OpenHelp(object sender, HelpEventArgs hlpevent)
        {
            ConfigAppDomain.ShowHelp();
        }

        #endregion Revit Help

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This builds the layout. tableLayoutPanelSuper stacks tableLayoutPanelMain, which takes
        /// all spare height, above the OK/Close bar. In tableLayoutPanelMain, the legend and the
        /// 128 px family image share the top row, and bidBrowser fills the second row across all
        /// three columns. The bar holds the row count label, a stretching empty column, then OK and
        /// Close.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanelColorValues = new TableLayoutPanel();
            this.flowLayoutPanelColorValuesStandard = new FlowLayoutPanel();
            this.flowLayoutPanelColorValuesModified = new FlowLayoutPanel();
            this.pictureBoxFamilyImage = new PictureBox();
            this.bidBrowser = new SB_BidBrowser2();
            this.tableLayoutPanelMain = new TableLayoutPanel();
            this.tableLayoutPanelSuper = new TableLayoutPanel();
            this.tableLayoutPanelOKCancel = new TableLayoutPanel();
            this.labelNumberOfElements = new Label();
            this.buttonClose = new Button();
            this.buttonOk = new Button();
            this.tableLayoutPanelSuper.SuspendLayout();
            this.tableLayoutPanelOKCancel.SuspendLayout();
            this.SuspendLayout();
            //
            // tableLayoutPanelMain
            //
            this.tableLayoutPanelMain.AutoSize = true;
            this.tableLayoutPanelMain.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelMain.ColumnCount = 3;
            this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelMain.Dock = DockStyle.Fill;
            this.tableLayoutPanelMain.Controls.Add(this.bidBrowser, 0, 1);
            this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelColorValues, 1, 0);
            this.tableLayoutPanelMain.Controls.Add(this.pictureBoxFamilyImage, 2, 0);
            this.tableLayoutPanelMain.Location = new Point(11, 11);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 2;
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelMain.Size = new Size(897, 574);
            this.tableLayoutPanelMain.Margin = new Padding(3, 3, 3, 0);
            this.tableLayoutPanelMain.Padding = new Padding(3, 3, 3, 0);
            this.tableLayoutPanelMain.TabIndex = 0;
            //
            // tableLayoutPanelColorValues
            //
            this.tableLayoutPanelColorValues.AutoSize = true;
            this.tableLayoutPanelColorValues.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelColorValues.ColumnCount = 2;
            this.tableLayoutPanelColorValues.Dock = DockStyle.Fill;
            this.tableLayoutPanelColorValues.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelColorValues.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelColorValues.Controls.Add(this.flowLayoutPanelColorValuesStandard, 0, 0);
            this.tableLayoutPanelColorValues.Controls.Add(this.flowLayoutPanelColorValuesModified, 1, 0);
            this.tableLayoutPanelColorValues.Location = new Point(91, 71);
            this.tableLayoutPanelColorValues.Name = "tableLayoutPanelColorValues";
            this.tableLayoutPanelColorValues.RowCount = 1;
            this.tableLayoutPanelColorValues.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelColorValues.Size = new Size(500, 100);
            this.tableLayoutPanelColorValues.TabIndex = 0;
            //
            // tableLayoutPanelSuper
            //
            this.tableLayoutPanelSuper.AutoSize = true;
            this.tableLayoutPanelSuper.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelSuper.ColumnCount = 1;
            this.tableLayoutPanelSuper.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelSuper.Controls.Add(this.tableLayoutPanelMain, 0, 0);
            this.tableLayoutPanelSuper.Controls.Add(this.tableLayoutPanelOKCancel, 0, 1);
            this.tableLayoutPanelSuper.Dock = DockStyle.Fill;
            this.tableLayoutPanelSuper.Location = new Point(0, 0);
            this.tableLayoutPanelSuper.Name = "tableLayoutPanelSuper";
            this.tableLayoutPanelSuper.Padding = new Padding(8, 8, 8, 2);
            this.tableLayoutPanelSuper.RowCount = 2;
            this.tableLayoutPanelSuper.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelSuper.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelSuper.Size = new Size(919, 612);
            this.tableLayoutPanelSuper.TabIndex = 1;
            //
            // pictureBoxFamilyImage
            //
            this.pictureBoxFamilyImage.Anchor = AnchorStyles.Right;
            this.pictureBoxFamilyImage.Location = new Point(369, 94);
            this.pictureBoxFamilyImage.Name = "pictureBoxFamilyImage";
            this.pictureBoxFamilyImage.Size = new Size(128, 128);
            this.pictureBoxFamilyImage.TabIndex = 0;
            this.pictureBoxFamilyImage.TabStop = false;
            //
            // flowLayoutPanelColorValuesStandard
            //
            this.flowLayoutPanelColorValuesStandard.AutoSize = true;
            this.flowLayoutPanelColorValuesStandard.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanelColorValuesStandard.Dock = DockStyle.Fill;
            this.flowLayoutPanelColorValuesStandard.Location = new Point(217, 3);
            this.flowLayoutPanelColorValuesStandard.Name = "flowLayoutPanelColorValues";
            this.flowLayoutPanelColorValuesStandard.Size = new Size(209, 333);
            this.flowLayoutPanelColorValuesStandard.TabIndex = 0;
            //
            // flowLayoutPanelColorValuesModified
            //
            this.flowLayoutPanelColorValuesModified.AutoSize = true;
            this.flowLayoutPanelColorValuesModified.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanelColorValuesModified.FlowDirection = FlowDirection.TopDown;
            this.flowLayoutPanelColorValuesModified.Dock = DockStyle.Fill;
            this.flowLayoutPanelColorValuesModified.Location = new Point(165, 3);
            this.flowLayoutPanelColorValuesModified.Name = "flowLayoutPanelColorValuesModified";
            this.flowLayoutPanelColorValuesModified.Size = new Size(209, 333);
            this.flowLayoutPanelColorValuesModified.TabIndex = 0;
            //
            // tableLayoutPanelOKCancel
            //
            this.tableLayoutPanelOKCancel.AutoSize = true;
            this.tableLayoutPanelOKCancel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelOKCancel.ColumnCount = 4;
            this.tableLayoutPanelOKCancel.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelOKCancel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelOKCancel.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelOKCancel.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelOKCancel.Controls.Add(this.labelNumberOfElements, 0, 0);
            this.tableLayoutPanelOKCancel.Controls.Add(this.buttonClose, 3, 0);
            this.tableLayoutPanelOKCancel.Controls.Add(this.buttonOk, 2, 0);
            this.tableLayoutPanelOKCancel.Dock = DockStyle.Fill;
            this.tableLayoutPanelOKCancel.Location = new Point(735, 554);
            this.tableLayoutPanelOKCancel.Name = "tableLayoutPanelOKCancel";
            this.tableLayoutPanelOKCancel.RowCount = 1;
            this.tableLayoutPanelOKCancel.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelOKCancel.Size = new Size(172, 29);
            this.tableLayoutPanelOKCancel.Margin = new Padding(3, 0, 3, 0);
            this.tableLayoutPanelOKCancel.Padding = new Padding(3, 0, 3, 0);
            this.tableLayoutPanelOKCancel.TabIndex = 2;
            //
            // labelNumberOfElements
            //
            this.labelNumberOfElements.Anchor = AnchorStyles.Left;
            this.labelNumberOfElements.AutoSize = true;
            this.labelNumberOfElements.Location = new Point(3, 8);
            this.labelNumberOfElements.Name = "labelNumberOfElements";
            this.labelNumberOfElements.Size = new Size(40, 13);
            this.labelNumberOfElements.TabIndex = 0;
            this.labelNumberOfElements.Text = "Number of Elements: 0";
            this.labelNumberOfElements.TextAlign = ContentAlignment.MiddleLeft;
            //
            // buttonClose
            //
            this.buttonClose.Anchor = AnchorStyles.None;
            this.buttonClose.AutoSize = true;
            this.buttonClose.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.buttonClose.Location = new Point(89, 3);
            this.buttonClose.MinimumSize = new Size(80, 23);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(80, 23);
            this.buttonClose.TabIndex = 1;
            this.buttonClose.Text = "Close";
            this.buttonClose.Margin = new Padding(3, 0, 3, 3);
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new EventHandler(this.buttonClose_Click);
            //
            // buttonOk
            //
            this.buttonOk.Anchor = AnchorStyles.None;
            this.buttonOk.AutoSize = true;
            this.buttonOk.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.buttonOk.Location = new Point(3, 3);
            this.buttonOk.MinimumSize = new Size(80, 23);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(80, 23);
            this.buttonOk.TabIndex = 0;
            this.buttonOk.Text = "OK";
            this.buttonOk.Margin = new Padding(3, 0, 3, 3);
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            //
            // bidBrowser
            //
            this.bidBrowser.Dock = DockStyle.Fill;
            this.bidBrowser.Location = new Point(9, 9);
            this.tableLayoutPanelMain.SetColumnSpan(this.bidBrowser, 3);
            this.bidBrowser.Margin = new Padding(0);
            this.bidBrowser.Name = "bidBrowser";
            this.bidBrowser.Size = new Size(10, 10);
            this.bidBrowser.TabIndex = 0;
            //
            // FormModifyFamilies
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1070, 612);
            this.Location = new Point(100, 100);
            this.MinimumSize = new Size(950, 400);
            this.StartPosition = FormStartPosition.Manual;
            this.Controls.Add(this.tableLayoutPanelSuper);
            this.Name = "FormModifyFamilies";
            this.ShowIcon = false;
            this.Text = "Modify Families";
            this.Load += new EventHandler(this.FormModifyFamilies_Load);
            this.FormClosing += new FormClosingEventHandler(this.FormModifyFamilies_FormClosing);
            this.Shown += new EventHandler(this.FormModifyFamilies_Shown);
            this.tableLayoutPanelSuper.ResumeLayout(false);
            this.tableLayoutPanelSuper.PerformLayout();
            this.tableLayoutPanelOKCancel.ResumeLayout(false);
            this.tableLayoutPanelOKCancel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Designer
    }
}
