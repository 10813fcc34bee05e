/*
 * Lets the user pick a family library, compares its families with those loaded in the active Revit
 * project, lists the differences in the embedded browser grid, and reloads the chosen family files
 * into the project. The constructor builds the left-hand control column, the color legend and the
 * library combo box. Load restores the window bounds and checkbox states from static fields. Start
 * Check runs InitializeData: it loads the library through a repository from the injected factory,
 * narrows the families with ProjectFamiliesManager, builds a DataTable and hands it to bidBrowser.
 * OK reloads the existing file paths of the selected rows, or of all rows when none are selected.
 * FormClosing writes the checkbox states and bounds back to static storage, so the next instance
 * in the same process starts from them.
 */
using Autodesk.Revit.UI;

using Ac.Mui;

using NorvaNix.Common;
using NorvaNix.ElementExtentions;
using NorvaNix.Repository.Data.Factory.Interfaces;
using NorvaNix.Repository.Repositories.Interfaces;
using NorvaNix.Revit.Extentions;
using NorvaNix.Revit.Extentions.Common.Controls;
using NorvaNix.Revit.Extentions.Utilities;
using NorvaNix.Revit.SmartBrowser.DwfxManager;
using NorvaNix.Revit.SmartBrowser.ModifyManager;
using NorvaNix.Revit.SmartBrowser.Provider.Families.FamilyManager;
using NorvaNix.Revit.SmartBrowser.Provider.UI.ProductManager.Update;
using NorvaNix.Revit.SmartBrowser.Properties;
using NorvaNix.Revit.SmartBrowser.XMLDataClases;

using NorvaNix.SmartBrowser.Common;
using NorvaNix.SmartBrowser.Models.BrowserSettings;
using NorvaNix.SmartBrowser.Models.FamilyLibrary;
using NorvaNix.SmartBrowser.Models.Interfaces;
using NorvaNix.SmartBrowser.Mui;

using NorvaNix.Utilities;
using NorvaNix.Utilities.AppDomainUtils;
using NorvaNix.Utilities.WebUtils;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using DataGridView = System.Windows.Forms.DataGridView;

namespace NorvaNix.Revit.SmartBrowser.ProjectManager
{
    /// <summary>
    /// Implements IF1Help through OpenHelp, which opens the component's help whatever the sender or
    /// event arguments.
    /// </summary>
    public class FormReloadFamilies : Form, IF1Help
    {
        /// <summary>
        /// Static, so it outlives any single form and is shared by every instance in the process.
        /// Keyed by component name and created lazily by PersistanceFormReloadFaniliesDic.
        /// </summary>
        private static Dictionary<string, PersistanceFormReloadFamilies> _persistanceFormReloadFamiliesDic;

        /// <summary>
        /// Entry found for the current component by GetPersistanceSessionValues. It stays null when
        /// nothing has been stored for that component yet.
        /// </summary>
        private PersistanceFormReloadFamilies _persistanceFormReloadFamilies;

        /// <summary>
        /// True after loading form
        /// </summary>
        private bool _isLoaded;

        /// <summary>
        /// These seven controls are not created by InitializeComponent but by
        /// CreateComboboxForAvailableLibraryPaths. They are null until the constructor has called
        /// it, so any code that touches them must run after that call.
        /// </summary>
        private GroupBox groupBoxAvailableLibraries;
        private ComboBox comboBoxAvailableLibraries;
        private TableLayoutPanel tableLayoutPanelController;
        private TableLayoutPanel tableLayoutPanelConfigurationControls;
        private Button buttonStartCheck;
        private CheckBox checkBoxCheckInstanceParameters;
        private CheckBox checkBoxCheckForNewTypes;

        /// <summary>
        /// Hidden from designer serialization. InitializeData first replaces it with an empty
        /// Families, then with the repository result narrowed to the families that differ from the
        /// project.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Families UserFamilies { get; set; }

        /// <summary>
        /// Maps each parameter name to the ParameterData entries found for it. FamiliesUtils fills
        /// it by ref during a check, and it is replaced with a new dictionary at the start of every
        /// check.
        /// </summary>
        private Dictionary<string, List<ParameterData>> _parameterNames = new Dictionary<string, List<ParameterData>>();

        /// <summary>
        /// Wraps the same field that InitializeData reassigns, so a caller that kept the old
        /// dictionary reference does not see the data from a later check.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Dictionary<string, List<ParameterData>> ParameterNames
        {
            get { return _parameterNames; }
            set { _parameterNames = value; }
        }

        /// <summary>
        /// Built in the constructor from the UI application. buttonOk_Click rebuilds it if it is
        /// null, and both the comparison and the reload go through it.
        /// </summary>
        ProjectFamiliesManager _familiesManager;
        UIApplication _uiApp;
        private BrowserLibrariesConfiguration _librariesConfig;
        private IFamiliesXmlLibraryRepositoryFactory _familiesXmlLibraryRepositoryFactory;

        /// <summary>
        /// Set on each check from the chosen library's StorageLocation. It supplies the name part
        /// of the controller's grouping and parameter identifiers, and the path shown in the
        /// not-found message.
        /// </summary>
        public string XMLFilePath = string.Empty;

        /// <summary>
        /// Recreated on every successful check and passed to bidBrowser.InitForBrowser, which
        /// receives the default parameter list set on it.
        /// </summary>
        private SB_CommonControlers _controler;

        /// <summary>
        /// Normal and hover backgrounds for the start button, drawn once in ColorStartCheckButton
        /// and released in Dispose.
        /// </summary>
        private Bitmap _bmpGreen;
        private Bitmap _bmpGreenHover;

        /// <summary>
        /// Library currently in use. It is set by GetCurrentUserXmlPathAndConfiguration at
        /// construction, by the combo box after the form is shown, and again from the combo box
        /// selection at the start of every check.
        /// </summary>
        private LibraryLocation _libraryLocation;

        /// <summary>
        /// While this static flag is true, FormClosing cancels every attempt to close the form.
        /// </summary>
        public static bool Saving;
        /// <summary>
        /// Last window bounds, saved when the form closes and applied by SetPosition on the next
        /// Load. A stored X of 0 counts as nothing saved.
        /// </summary>
        private static int locationX;
        private static int locationY;
        private static int formHeight;
        private static int formWidth;

        private System.ComponentModel.IContainer components = null;
        public TableLayoutPanel tableLayoutPanelMain;
        private TableLayoutPanel tableLayoutPanelSuper;
        private TableLayoutPanel tableLayoutPanelOKCancel;
        private TableLayoutPanel tableLayoutPanelColorValues;
        private Label labelCount;
        private Button buttonClose;
        private Button buttonOk;
        private CheckBox checkBoxOverWriteParameterValues;
        private StatusStrip statusStripInformation;
        private ToolStripDropDownButton toolStripDropDownButton1;
        private ToolStripStatusLabel toolStripStatusLabelMessage;
        private ToolStripStatusLabel toolStripStatusLabelInformation;
        private FlowLayoutPanel flowLayoutPanelStandardColors;
        private FlowLayoutPanel flowLayoutPanelChangeColors;
        private FlowLayoutPanel flowLayoutPanelNewColors;
        private PictureBox pictureBoxFamilyImage;
        /// <summary>
        /// Browser control that owns the grid, the tree view, the button strip and the context menu
        /// that this form reconfigures and fills.
        /// </summary>
        public SB_Reload_BidBrowser2 bidBrowser;

        /// <summary>
        /// Creates the shared dictionary on first access, so callers never get null. The same
        /// dictionary is returned to every instance afterwards.
        /// </summary>
        public static Dictionary<string, PersistanceFormReloadFamilies> PersistanceFormReloadFaniliesDic
        {
            get
            {
                if (_persistanceFormReloadFamiliesDic == null)
                {
                    _persistanceFormReloadFamiliesDic = new Dictionary<string, PersistanceFormReloadFamilies>();
                }
                return _persistanceFormReloadFamiliesDic;
            }
        }
        /// <summary>
        /// Copies the three stored checkbox flags for this component onto the checkboxes. When no
        /// entry exists, the defaults set at creation stay: instance parameters checked, new types
        /// and overwrite unchecked. Load calls it after CreateComboboxForAvailableLibraryPaths has
        /// created two of the checkboxes, and any exception is swallowed so restoring settings
        /// cannot stop the form from loading.
        /// </summary>
        public void GetPersistanceSessionValues()
        {
            try
            {
                // The component name is the dictionary key, so each component returned by
                // ConfigAppDomain keeps its own settings.
                string addInName = ConfigAppDomain.GetComponentName();

                if (PersistanceFormReloadFaniliesDic.ContainsKey(addInName))
                {
                    _persistanceFormReloadFamilies = PersistanceFormReloadFaniliesDic[addInName];
                }
                // Also covers a key that is present but stores null, in which case the checkbox
                // defaults stay.
                if (_persistanceFormReloadFamilies != null)
                {
                    this.checkBoxCheckInstanceParameters.Checked = _persistanceFormReloadFamilies.checkInstanceParameters;
                    this.checkBoxCheckForNewTypes.Checked = _persistanceFormReloadFamilies.checkForNewTypes;
                    this.checkBoxOverWriteParameterValues.Checked = _persistanceFormReloadFamilies.overwriteParameterValues;
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Called from FormClosing. It updates the stored entry in place, or adds one built from
        /// the current checkbox states. Exceptions are swallowed so that closing is never blocked.
        /// </summary>
        public void SetPersistanceSessionValues()
        {
            try
            {
                string addInName = ConfigAppDomain.GetComponentName();
                if (PersistanceFormReloadFaniliesDic.ContainsKey(addInName))
                {
                    // A key holding null is given a fresh object first, so the three assignments
                    // below cannot hit a null entry.
                    if (PersistanceFormReloadFaniliesDic[addInName] == null)
                    {
                        PersistanceFormReloadFaniliesDic[addInName] = new PersistanceFormReloadFamilies();
                    }
                    PersistanceFormReloadFaniliesDic[addInName].checkInstanceParameters = this.checkBoxCheckInstanceParameters.Checked;
                    PersistanceFormReloadFaniliesDic[addInName].checkForNewTypes = this.checkBoxCheckForNewTypes.Checked;
                    PersistanceFormReloadFaniliesDic[addInName].overwriteParameterValues = this.checkBoxOverWriteParameterValues.Checked;
                }
                else
                {
                    // Constructor argument order is instance parameters, new types, overwrite
                    // values, the same order the values are read back in
                    // GetPersistanceSessionValues.
                    PersistanceFormReloadFaniliesDic.Add(addInName, new PersistanceFormReloadFamilies(this.checkBoxCheckInstanceParameters.Checked, this.checkBoxCheckForNewTypes.Checked, this.checkBoxOverWriteParameterValues.Checked));
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// The order of calls matters. InitializeComponent creates bidBrowser and
        /// tableLayoutPanelMain, which CreateComboboxForAvailableLibraryPaths needs.
        /// ColorStartCheckButton needs the button made there. GetCurrentUserXmlPathAndConfiguration
        /// fills the combo box while _isLoaded is still false, so the selection events that binding
        /// raises do not replace the chosen library.
        /// </summary>
        public FormReloadFamilies(UIApplication uiApp, BrowserLibrariesConfiguration librariesConfig, IFamiliesXmlLibraryRepositoryFactory familiesXmlLibraryRepositoryFactory)
        {
            InitializeComponent();

            _librariesConfig = librariesConfig;
            _familiesXmlLibraryRepositoryFactory = familiesXmlLibraryRepositoryFactory;

            CreateComboboxForAvailableLibraryPaths();


            // Status text reported by the browser control goes to this form's information label.
            bidBrowser.MessageLabel = toolStripStatusLabelInformation;

            bidBrowser.DocH = new DocumentContainer(uiApp, false, true);
            // The count label is recomputed whenever the grid's DataSource is replaced, including
            // when InitializeData sets it to null.
            bidBrowser.dataGridView.DataSourceChanged += new System.EventHandler(dataGridView_DataSourceChanged);
            // Excel import is hidden here; export stays available and is enabled in
            // IntializeFormGenericButtons.
            bidBrowser.buttonImportFromExcel.Visible = false;

            // Eigene Kontrollen mit Sprachressourcen versehen
            Localization.SetControlsText(this);

            // Must be assigned before ProjectFamiliesManager is built below, because the manager
            // is created from it.
            _uiApp = uiApp;
            FillColorExplanations();

            // Blank placeholder shown until a selected row points to an existing PNG file.
            pictureBoxFamilyImage.Image = Resources._Blank128;

            // Initialize now-available generic buttons
            IntializeFormGenericButtons();

            // Get the current user database file name
            GetCurrentUserXmlPathAndConfiguration();

            _familiesManager = new ProjectFamiliesManager(_uiApp);

            // Runs after CreateComboboxForAvailableLibraryPaths, because it reads
            // buttonStartCheck's size to size its bitmaps.
            ColorStartCheckButton();

            // Replaces the designer's English texts with localized strings after
            // Localization.SetControlsText has run.
            this.checkBoxOverWriteParameterValues.Text = SmartBrowserMui.GetString("checkBoxOverWriteParameterValues");
            this.toolStripStatusLabelMessage.Text = SmartBrowserMui.GetString("labelMessage");

            // For package languages "ru" and "de" the form is widened by 200 pixels. Any other
            // language keeps the designer width. A size saved from an earlier session is applied
            // later by SetPosition and replaces this width.
            if (CurrentComponent.InstalledComponent.Package.Language == "ru"
                 || CurrentComponent.InstalledComponent.Package.Language == "de")
            {
                this.Width = this.Width + 200;
            }

        }

        /// <summary>
        /// Gives the start button a flat style with white text and two vertical green gradients:
        /// 0,180,0 to 0,80,0 for normal and the lighter 0,200,0 to 0,100,0 for hover. The hover and
        /// leave handlers swap between them. If anything fails, the button keeps its default look.
        /// </summary>
        private void ColorStartCheckButton()
        {
            try
            {
                buttonStartCheck.FlatStyle = FlatStyle.Flat;
                buttonStartCheck.ForeColor = Color.White;


                // The bitmap takes the button's size at this moment, 80 by 23 as set when the
                // button was created, not any size it gets later from layout.
                _bmpGreen = new Bitmap(buttonStartCheck.Width, buttonStartCheck.Height);

                using (Graphics graphics = Graphics.FromImage(_bmpGreen))
                {
                    Rectangle rect = new Rectangle(0, 0, _bmpGreen.Width, _bmpGreen.Height);
                    using (System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(rect, Color.FromArgb(0, 180, 0), Color.FromArgb(0, 80, 0), System.Drawing.Drawing2D.LinearGradientMode.Vertical))
                    {
                        graphics.FillRectangle(brush, rect);
                    }
                }

                _bmpGreenHover = new Bitmap(buttonStartCheck.Width, buttonStartCheck.Height);

                using (Graphics graphics = Graphics.FromImage(_bmpGreenHover))
                {
                    Rectangle rect = new Rectangle(0, 0, _bmpGreenHover.Width, _bmpGreenHover.Height);
                    using (System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(rect, Color.FromArgb(0, 200, 0), Color.FromArgb(0, 100, 0), System.Drawing.Drawing2D.LinearGradientMode.Vertical))
                    {
                        graphics.FillRectangle(brush, rect);
                    }
                }

                this.buttonStartCheck.BackgroundImage = _bmpGreen;



                // MouseHover fires only after the pointer rests on the button, so the lighter
                // image appears after a short pause rather than as soon as the pointer enters.
                // MouseLeave restores the normal image.
                this.buttonStartCheck.MouseHover += new System.EventHandler(this.buttonStartCheck_MouseHover);
                this.buttonStartCheck.MouseLeave += new System.EventHandler(this.buttonStartCheck_MouseLeave);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Puts back the normal gradient when the pointer leaves the button.
        /// </summary>
        private void buttonStartCheck_MouseLeave(object sender, System.EventArgs e)
        {
            try
            {
                this.buttonStartCheck.BackgroundImage = _bmpGreen;
            }
            catch
            {

            }
        }

        /// <summary>
        /// Shows the lighter gradient while the pointer rests on the button.
        /// </summary>
        private void buttonStartCheck_MouseHover(object sender, System.EventArgs e)
        {
            try
            {
                this.buttonStartCheck.BackgroundImage = _bmpGreenHover;
            }
            catch
            {

            }
        }

        /// <summary>
        /// called AFTER the dataGridView.DataSource has changed
        /// </summary>
        private void dataGridView_DataSourceChanged(object sender, System.EventArgs e)
        {

            // Counts grid rows and distinct FullPath values whose file exists. The label format
            // receives the file count first and the row count second. For example, 5 rows sharing
            // 3 paths, of which 2 exist on disk, gives the arguments "2" and "5".
            try
            {
                int nOfFamilies = 0;
                int nOfFiles = 0;

                if (bidBrowser.dataGridView.Rows != null)
                {
                    nOfFamilies = bidBrowser.dataGridView.Rows.Count;
                }


                // Inner guard: a null FullPath cell throws inside the lambda. The file count then
                // stays 0 while the row count is still shown.
                try
                {
                    if (bidBrowser.dataGridView.Rows != null && bidBrowser.dataGridView.Columns.Contains(SBGlobalConstants.ColumnName_FullPath))
                    {
                        // The query is lazy. Each Count() below enumerates it again and repeats
                        // the file-existence checks. Distinct compares the cell values with object
                        // equality, which for strings means their text.
                        var validPaths = bidBrowser.GetAllRows()
                        .Where(r => NorvaNix.Utilities.InputOutputUtilities.FileExists(r.Cells[SBGlobalConstants.ColumnName_FullPath].Value.ToString()))
                        .Select(r => r.Cells[SBGlobalConstants.ColumnName_FullPath].Value)
                        .Distinct();
                        if (validPaths != null && validPaths.Count() > 0)
                        {
                            nOfFiles = validPaths.Count();
                        }
                    }
                }
                catch
                {

                }



                this.labelCount.Text = string.Format(SmartBrowserMui.GetString("labelCount"), nOfFiles.ToString(), nOfFamilies.ToString());
            }
            catch
            {
                // Any other failure shows both counts as 0.
                this.labelCount.Text = string.Format(SmartBrowserMui.GetString("labelCount"), "0", "0");
            }

            return;
        }

        #region cbox library path
        /// <summary>
        /// Builds the left control column in code: a group box holding the library combo box, the
        /// two check options and the start button. The column goes into tableLayoutPanelMain at
        /// column 0, row 0, spanning two rows. If tableLayoutPanelMain does not exist yet, no
        /// control is created and the fields stay null.
        /// </summary>
        public void CreateComboboxForAvailableLibraryPaths()
        {

            if (tableLayoutPanelMain is not null)
            {


                tableLayoutPanelController = new TableLayoutPanel();
                tableLayoutPanelConfigurationControls = new TableLayoutPanel();
                comboBoxAvailableLibraries = new ComboBox();
                groupBoxAvailableLibraries = new GroupBox();

                buttonStartCheck = new Button();
                checkBoxCheckInstanceParameters = new CheckBox();
                checkBoxCheckForNewTypes = new CheckBox();

                // 
                // tableLayoutPanelController
                // 
                tableLayoutPanelController.AutoSize = true;
                tableLayoutPanelController.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                tableLayoutPanelController.Dock = DockStyle.Fill;
                tableLayoutPanelController.Padding = new Padding(0);
                tableLayoutPanelController.Margin = new Padding(0, 0, 0, 4);
                tableLayoutPanelController.Controls.Add(groupBoxAvailableLibraries, 0, 0);
                tableLayoutPanelController.Controls.Add(checkBoxCheckInstanceParameters, 0, 1);
                tableLayoutPanelController.Controls.Add(checkBoxCheckForNewTypes, 0, 2);
                tableLayoutPanelController.Controls.Add(buttonStartCheck, 0, 3);
                tableLayoutPanelController.ColumnCount = 1;
                tableLayoutPanelController.ColumnStyles.Add(new ColumnStyle());
                tableLayoutPanelController.Location = new Point(3, 3);
                tableLayoutPanelController.Name = "tableLayoutPanelController";
                tableLayoutPanelController.RowCount = 3;
                tableLayoutPanelController.RowStyles.Add(new RowStyle());
                tableLayoutPanelController.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
                tableLayoutPanelController.RowStyles.Add(new RowStyle());
                tableLayoutPanelController.Size = new Size(172, 200);
                tableLayoutPanelController.TabIndex = 2;

                this.checkBoxCheckInstanceParameters.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                this.checkBoxCheckInstanceParameters.AutoSize = true;
                this.checkBoxCheckInstanceParameters.Location = new System.Drawing.Point(336, 83);
                this.checkBoxCheckInstanceParameters.Name = "checkBoxCheckInstanceParameters";
                this.checkBoxCheckInstanceParameters.Size = new System.Drawing.Size(157, 14);
                this.checkBoxCheckInstanceParameters.TabIndex = 4;
                this.checkBoxCheckInstanceParameters.Text = "Check Instance Parameters";
                this.checkBoxCheckInstanceParameters.UseVisualStyleBackColor = true;
                // Creation defaults. GetPersistanceSessionValues may overwrite both at Load from
                // stored session values.
                this.checkBoxCheckInstanceParameters.Checked = true;

                this.checkBoxCheckForNewTypes.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                this.checkBoxCheckForNewTypes.AutoSize = true;
                this.checkBoxCheckForNewTypes.Location = new System.Drawing.Point(366, 83);
                this.checkBoxCheckForNewTypes.Name = "checkBoxCheckForNewTypes";
                this.checkBoxCheckForNewTypes.Size = new System.Drawing.Size(157, 14);
                this.checkBoxCheckForNewTypes.TabIndex = 5;
                this.checkBoxCheckForNewTypes.Text = "Check for new types";
                this.checkBoxCheckForNewTypes.UseVisualStyleBackColor = true;
                this.checkBoxCheckForNewTypes.Checked = false;

                // 
                // buttonStartCheck
                // 
                buttonStartCheck.Anchor = AnchorStyles.None;
                buttonStartCheck.AutoSize = true;
                buttonStartCheck.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                buttonStartCheck.Location = new Point(89, 3);
                buttonStartCheck.MinimumSize = new Size(80, 23);
                buttonStartCheck.Name = "buttonStartCheck";
                buttonStartCheck.Size = new Size(80, 23);
                buttonStartCheck.TabIndex = 1;
                // The localized caption is set here because these controls are created after
                // Localization.SetControlsText could reach them.
                buttonStartCheck.Text = SmartBrowserMui.GetString("buttonStartCheck");
                buttonStartCheck.UseVisualStyleBackColor = true;
                // Clicking runs the full check in InitializeData.
                buttonStartCheck.Click += new EventHandler(this.buttonStartCheck_Click);

                // 
                // tableLayoutPanelConfigurationControls
                // 
                tableLayoutPanelConfigurationControls.Anchor = AnchorStyles.Left;
                tableLayoutPanelConfigurationControls.AutoSize = true;
                tableLayoutPanelConfigurationControls.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
                tableLayoutPanelConfigurationControls.Padding = new Padding(0);
                tableLayoutPanelConfigurationControls.Margin = new Padding(0);
                tableLayoutPanelConfigurationControls.ColumnCount = 1;
                tableLayoutPanelConfigurationControls.ColumnStyles.Add(new ColumnStyle());
                tableLayoutPanelConfigurationControls.Controls.Add(comboBoxAvailableLibraries, 0, 0);
                tableLayoutPanelConfigurationControls.Location = new Point(3, 3);
                tableLayoutPanelConfigurationControls.Name = "tableLayoutPanelConfigurationControls";
                tableLayoutPanelConfigurationControls.RowCount = 1;
                tableLayoutPanelConfigurationControls.RowStyles.Add(new RowStyle());
                tableLayoutPanelConfigurationControls.Size = new Size(172, 29);
                tableLayoutPanelConfigurationControls.TabIndex = 2;
                tableLayoutPanelConfigurationControls.Dock = DockStyle.Fill;

                // 
                // groupBoxAvailableLibraries
                // 
                groupBoxAvailableLibraries.AutoSize = true;
                groupBoxAvailableLibraries.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
                groupBoxAvailableLibraries.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                groupBoxAvailableLibraries.Controls.Add(tableLayoutPanelConfigurationControls);
                groupBoxAvailableLibraries.Dock = DockStyle.Fill;
                groupBoxAvailableLibraries.Location = new Point(0, 0);
                groupBoxAvailableLibraries.Name = "groupBoxAvailableLibraries";
                groupBoxAvailableLibraries.Padding = new Padding(3, 0, 3, 3);
                groupBoxAvailableLibraries.Size = new Size(311, 45);
                groupBoxAvailableLibraries.TabIndex = 1;
                groupBoxAvailableLibraries.TabStop = false;
                groupBoxAvailableLibraries.Text = SmartBrowserMui.GetString("groupBoxAvailableLibraries");

                // 
                // comboBoxAvailableLibraries
                // 
                comboBoxAvailableLibraries.Dock = DockStyle.Fill;
                comboBoxAvailableLibraries.FormattingEnabled = true;
                comboBoxAvailableLibraries.Location = new Point(3, 4);
                comboBoxAvailableLibraries.Name = "comboBoxAvailableLibraries";
                comboBoxAvailableLibraries.Size = new Size(171, 23);
                comboBoxAvailableLibraries.TabIndex = 0;
                comboBoxAvailableLibraries.Anchor = AnchorStyles.Left;
                // DropDownList allows only the bound library entries to be chosen; no free text
                // can be typed.
                comboBoxAvailableLibraries.DropDownStyle = ComboBoxStyle.DropDownList;
                // The handler ignores changes until the form has been shown; see
                // comboBoxAvailableLibraries_SelectedIndexChanged.
                comboBoxAvailableLibraries.SelectedIndexChanged += new System.EventHandler(this.comboBoxAvailableLibraries_SelectedIndexChanged);
                comboBoxAvailableLibraries.Enabled = true;



                // Column 0 spans rows 0 and 1, to the left of the color legend at (1,0) and the
                // count label at (1,1). The family image sits in column 2.
                this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelController, 0, 0);
                this.tableLayoutPanelMain.SetRowSpan(this.tableLayoutPanelController, 2);

            }
        }

        /// <summary>
        /// Runs the check and then sends the analytics event, also when the check finds nothing. If
        /// InitializeData throws, no event is sent and the exception leaves the handler.
        /// </summary>
        private void buttonStartCheck_Click(object sender, System.EventArgs e)

        {
            InitializeData();
            DataAnalytics.GoogleAnalytics.Ga4Helper.SendSuccessEventToGa("UpdateFamiliesInProjectStartCheckClick");
        }
        /// <summary>
        /// Resets the browser and parameter data, loads the selected library, keeps only the
        /// families the project comparison returns, and fills the grid. Each exit path leaves a
        /// status message: file not found, no family, no differing families, or done.
        /// </summary>
        private void InitializeData()
        {

            this.UserFamilies = new Families();

            // If the combo box holds no LibraryLocation, the right side is null. A non-null
            // current library then differs by ID and is replaced with null, which leads to the
            // not-found branch. When the IDs match, the existing object is kept.
            if (_libraryLocation?.ID != (comboBoxAvailableLibraries.SelectedItem as LibraryLocation)?.ID)
            {
                _libraryLocation = comboBoxAvailableLibraries.SelectedItem as LibraryLocation;
            }
            // Null when no library is chosen. string.Format then shows an empty path in the
            // not-found message.
            XMLFilePath = _libraryLocation?.StorageLocation;

            bidBrowser.UserFamilies = new Families();
            // Clearing the DataSource raises DataSourceChanged, so the count label is recomputed
            // for the empty grid before loading starts.
            bidBrowser.dataGridView.DataSource = null;
            bidBrowser.treeView.Nodes.Clear();
            _parameterNames = new Dictionary<string, System.Collections.Generic.List<ParameterData>>();
            // With no library, the title ends in " - " followed by nothing.
            this.Text = SmartBrowserMui.GetString("FormReloadFamilies") + " - " + _libraryLocation?.StorageName;

            if (_libraryLocation is not null)
            {
                this.toolStripStatusLabelInformation.Text = SmartBrowserMui.GetString("messageReadingData");
                this.statusStripInformation.Refresh();
                // Refresh paints the reading message at once, then the UI thread pauses 100 ms
                // before the load blocks it.
                Thread.Sleep(100);
                // A repository is built for each check from the current library. The `as` cast
                // turns a result that is not Families into null, which is reported as no family.
                var fr = _familiesXmlLibraryRepositoryFactory.Construct(_libraryLocation);
                UserFamilies = fr.Load() as Families;
                if (UserFamilies is not null && UserFamilies.Family is not null && UserFamilies.Family.Count > 0)
                {
                    _parameterNames = new Dictionary<string, List<ParameterData>>();
                    // Replaces the loaded list with the families the project comparison returns,
                    // using the two check options. An empty or null result leads to the
                    // no-differences message.
                    UserFamilies.Family = _familiesManager.SearchForSameFamiliesForRealoadInProject(this.UserFamilies, this.checkBoxCheckInstanceParameters.Checked,this.checkBoxCheckForNewTypes.Checked);
                    if (UserFamilies is not null && UserFamilies.Family is not null && UserFamilies.Family.Count > 0)
                    {
                        // Fills _parameterNames by ref from the narrowed families.
                        FamiliesUtils.GetAllParameterNamesWithAllParameterDataForThem(UserFamilies, ref _parameterNames, false);

                        // Both identifiers combine a prefix constant with the library file name
                        // without extension. For a StorageLocation of C:\Lib\Doors.xml, each
                        // prefix is followed by "Doors".
                        _controler = new SB_CommonControlers(
                            SBGlobalConstants.Prefix__sg + Path.GetFileNameWithoutExtension(XMLFilePath),
                            SBGlobalConstants.Prefix__sp + Path.GetFileNameWithoutExtension(XMLFilePath));

                        ApplicationData.GetFileName(SB_CommonControlers.groupingFileName, true);
                        ApplicationData.GetFileName(SB_CommonControlers.selectedParametersFileName, true);

                        if (_parameterNames is not null && ParameterNames.Count > 0)
                        {
                            // The controller's default parameter list is one entry per parameter
                            // name that carries a comparison result; see GetDefaultParameters.
                            _controler.FormDefaultParameters = GetDefaultParameters();
                        }

                        var typesParameters = FamiliesUtils.GetFamilyTypesParameterInfoForModify(UserFamilies);

                        // Reads ActiveUIDocument, so a document must be active in Revit when the
                        // check runs.
                        DataTable dt = DataManager.BuildDataTable(UserFamilies, ParameterNames, _uiApp.ActiveUIDocument.Document, typesParameters);

                        this.toolStripStatusLabelInformation.Text = SmartBrowserMui.GetString("messageAssigningData");
                        this.statusStripInformation.Refresh();

                        bidBrowser.UserFamilies = UserFamilies;
                        bidBrowser.InitForBrowser(_uiApp, dt, _controler);


                        // OK and the parameter-selection button are enabled only when the browser
                        // ends up with a data source. A later check that finds nothing does not
                        // disable them again.
                        if (this.bidBrowser.dataGridView.DataSource != null)
                        {
                            this.buttonOk.Enabled = true;
                            this.bidBrowser.GenericButton.Enabled = true;
                        }

                        this.toolStripStatusLabelInformation.Text = SmartBrowserMui.GetString("messageDone");
                        this.statusStripInformation.Refresh();

                    }
                    else
                    {
                        this.toolStripStatusLabelInformation.Text = SmartBrowserMui.GetString("messageNoDifferentFamiliesWereFound");
                        this.statusStripInformation.Refresh();
                    }
                }
                else
                {
                    this.toolStripStatusLabelInformation.Text = SmartBrowserMui.GetString("messageNoFamily");
                    this.statusStripInformation.Refresh();
                }
            }
            else
            {
                this.toolStripStatusLabelInformation.Text = string.Format(SmartBrowserMui.GetString("messageFileNotFound"), XMLFilePath);
                this.statusStripInformation.Refresh();
            }
        }

        /// <summary>
        /// Before Shown, the combo box's data binding and initial selection would overwrite the
        /// library chosen in GetCurrentUserXmlPathAndConfiguration, so the handler ignores them.
        /// Afterwards, a selection that is not a LibraryLocation leaves the previous library in
        /// place. InitializeData reads the selection again anyway.
        /// </summary>
        private void comboBoxAvailableLibraries_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (_isLoaded)
            {
                if (comboBoxAvailableLibraries.SelectedItem is LibraryLocation)
                {
                    _libraryLocation = comboBoxAvailableLibraries.SelectedItem as LibraryLocation;
                }

            }
        }

        #endregion

        /// <summary>
        /// Restores the window bounds first, then the checkbox states saved for this component.
        /// </summary>
        private void FormReloadFamilies_Load(object sender, System.EventArgs e)
        {
            SetPosition();
            GetPersistanceSessionValues();


        }

        /// <summary>
        /// From here on, combo box changes update _libraryLocation.
        /// </summary>
        private void FormReloadFamilies_Shown(object sender, EventArgs e)
        {
            _isLoaded = true;
        }

        /// <summary>
        /// Reload works on the selected rows, or on all rows when none are selected. Only distinct
        /// FullPath values that exist as a local file or as a reachable URL are kept. The message
        /// shows the reloaded count against the distinct path count; for example, 4 rows sharing 3
        /// paths, of which 2 reload, gives "2" and "3". Any exception, such as a null FullPath
        /// cell, shows an error box and sends the failure event.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            try
            {
                List<DataGridViewRow> selectedRows = null;
                if (bidBrowser.dataGridView.SelectedRows != null && bidBrowser.dataGridView.SelectedRows.Count > 0)
                {
                    selectedRows = bidBrowser.GetDataGridViewSelectedRows();
                }
                else
                {
                    selectedRows = bidBrowser.GetAllRows();
                }
                if (selectedRows != null && selectedRows.Count > 0)
                {
                    List<string> validPaths = new List<string>();
                    List<object> pathes = selectedRows
                        .Where(r => NorvaNix.Utilities.InputOutputUtilities.FileExists(r.Cells[SBGlobalConstants.ColumnName_FullPath].Value.ToString()) || NorvaNix.Utilities.WebUtils.URLUtils.FileExists(r.Cells[SBGlobalConstants.ColumnName_FullPath].Value.ToString()))
                        .Select(r => r.Cells[SBGlobalConstants.ColumnName_FullPath].Value)
                        .Distinct().ToList();

                    if (pathes != null && pathes.Count() > 0)
                    {

                        // Cast<string> throws if a path cell holds something other than a string.
                        // The catch below then reports the error.
                        validPaths = pathes.Cast<string>().ToList();

                        if (_familiesManager == null)
                        {
                            _familiesManager = new ProjectFamiliesManager(_uiApp);
                        }

                        int counter = 0;
                        // counter is passed by ref and holds the number of reloaded families when
                        // the call returns. The overwrite flag comes from the checkbox next to the
                        // OK button.
                        _familiesManager.ReloadFamilies(validPaths, false, false, this.checkBoxOverWriteParameterValues.Checked, ref counter);

                        MessageBox.Show(string.Format(SmartBrowserMui.GetString("messageReloadedFamiliesCount"), counter.ToString(), pathes.Count().ToString())
                            , CurrentComponent.Component.DisplayName
                            , MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.toolStripStatusLabelInformation.Text = "";
                        this.statusStripInformation.Refresh();

                    }
                }
                // Sent after every run that does not throw, even when no valid path was found.
                DataAnalytics.GoogleAnalytics.Ga4Helper.SendSuccessEventToGa("UpdateFamiliesInProjectRelaodFamiliesClick");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, CurrentComponent.Component.DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                DataAnalytics.GoogleAnalytics.Ga4Helper.SendFailedEventToGa("UpdateFamiliesInProjectRelaodFamiliesClick");
            }
        }


        /// <summary>
        /// Close still raises FormClosing, which saves the settings and bounds and can cancel the
        /// close while Saving is true.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Closes any open DWFX viewer first, even if the new path turns out to be missing. Then it
        /// opens the viewer for the DwfxPath of the row owning the first selected cell, if that
        /// file exists.
        /// </summary>
        private void GenericButton1_ShowDWFX_Click(object sender, EventArgs e)
        {
            if (bidBrowser.dataGridView.SelectedCells != null && bidBrowser.dataGridView.SelectedCells.Count > 0)
            {
                DwfxViewerUtils.DWFViewerFormShutDown();
                string dwfxPath = bidBrowser.dataGridView.SelectedCells[0].OwningRow.
                    Cells[SBGlobalConstants.ColumnName_DwfxPath].Value.ToString();

                if ((!string.IsNullOrEmpty(dwfxPath))
                    && NorvaNix.Utilities.InputOutputUtilities.FileExists(dwfxPath))
                {
                    DwfxExternalFormManager.ShowDwfxViewForm(dwfxPath);
                }
            }
        }
        /// <summary>
        /// Preview stays disabled unless every selected row has the same familyName in its
        /// FamilyTypeInfo cell and the row of the first selected cell has an existing DWFX file. A
        /// cell that is not FamilyTypeInfo also disables it. The family image is refreshed on every
        /// selection change.
        /// </summary>
        private void dataGridView_SelectionChanged(object sender, EventArgs e)
        {
            this.bidBrowser.GenericButton1.Enabled = false;
            List<DataGridViewRow> selectedRows = bidBrowser.GetSelectedRows();
            if (selectedRows.Count > 0)
            {
                try
                {
                    string currentFamilyName = string.Empty;
                    currentFamilyName = ((FamilyTypeInfo)selectedRows[0].Cells[SBGlobalConstants.ColumnName_AGACurrentFamilyTypeInfo].Value).familyName;

                    bool sameFamilyselected = true;
                    int index = 0;
                    // The loop stops at the first mismatch. For rows A, A, B, index 2 fails and
                    // the flag ends false.
                    while (sameFamilyselected == true && index < selectedRows.Count)
                    {
                        if (currentFamilyName.Equals(((FamilyTypeInfo)selectedRows[index].Cells[SBGlobalConstants.ColumnName_AGACurrentFamilyTypeInfo].Value).familyName))
                        {
                            sameFamilyselected = true;
                        }
                        else
                        {
                            sameFamilyselected = false;
                        }
                        index++;
                    }
                    if (sameFamilyselected == true)
                    {
                        string dwfxPath = bidBrowser.dataGridView.SelectedCells[0].OwningRow.Cells[SBGlobalConstants.ColumnName_DwfxPath].Value.ToString();
                        if (!string.IsNullOrEmpty(dwfxPath) && NorvaNix.Utilities.InputOutputUtilities.FileExists(dwfxPath))
                        {
                            this.bidBrowser.GenericButton1.Enabled = sameFamilyselected;
                        }
                    }
                }
                catch
                {
                    this.bidBrowser.GenericButton1.Enabled = false;
                }
            }

            SetFamilyImage();


        }

        /// <summary>
        /// Initialize the 'generic' buttons that are displayed on the form.
        /// </summary>
        private void IntializeFormGenericButtons()
        {

            // Repurposes the browser's shared buttons. Export is enabled. GenericButton, labelled
            // select parameters, stays disabled until a check produces data. GenericButton1,
            // labelled 3D preview, stays disabled until the selection handler allows it. The
            // draw-table button is relabelled edit family.
            this.bidBrowser.buttonExport2Excel.Visible = true;
            this.bidBrowser.buttonExport2Excel.Enabled = true;

            this.bidBrowser.GenericButton.Visible = true;
            this.bidBrowser.GenericButton.Enabled = false;
            this.bidBrowser.GenericButton.Text = SmartBrowserMui.GetString("buttonSelectParameters");

            this.bidBrowser.GenericButton1.Visible = true;
            this.bidBrowser.GenericButton1.Enabled = false;
            this.bidBrowser.GenericButton1.Text = SmartBrowserMui.GetString("buttonPreview3d");
            // Attached once, because the constructor is the only caller of this method.
            this.bidBrowser.GenericButton1.Click += new EventHandler(this.GenericButton1_ShowDWFX_Click);

            this.bidBrowser.buttonDrawTable.Visible = true;
            this.bidBrowser.buttonDrawTable.Enabled = true;
            this.bidBrowser.buttonDrawTable.Text = SmartBrowserMui.GetString("buttonEditFamily");

            try
            {
                // Removing and re-adding both buttons at columns 2 and 1 swaps their places. Any
                // failure is swallowed and the original order stays.
                this.bidBrowser.tableLayoutPanelButtons.Controls.Remove(this.bidBrowser.buttonDrawTable);
                this.bidBrowser.tableLayoutPanelButtons.Controls.Remove(this.bidBrowser.btGeneric);
                this.bidBrowser.tableLayoutPanelButtons.Controls.Add(this.bidBrowser.buttonDrawTable, 2, 0);//Change place
                this.bidBrowser.tableLayoutPanelButtons.Controls.Add(this.bidBrowser.btGeneric, 1, 0);
            }
            catch { }


            this.buttonOk.Text = SmartBrowserMui.GetString("buttonReload");
            this.buttonClose.Text = SmartBrowserMui.GetString("buttonClose");

            // The label shows 0 and 0 until the first grid data arrives.
            this.labelCount.Text = string.Format(SmartBrowserMui.GetString("labelCount"), "0", "0");

            try
            {
                // Removes the change-value entry from the grid's context menu. Its failure is
                // ignored.
                this.bidBrowser.cmGrid.Items.Remove(bidBrowser.menuItemChangeValue);
            }
            catch
            {

            }
            try
            {
                // Also removes the first separator at the index the helper returns. If the index
                // is invalid, RemoveAt throws and the menu stays as it is.
                int index = GuiControlUtils.GetFirstMenuSeparatorIndex(this.bidBrowser.cmGrid.Items);
                this.bidBrowser.cmGrid.Items.RemoveAt(index);
            }
            catch
            {

            }

        }

        #region Methods
        /// <summary>
        /// Determine the library location to use (the active one, else the first reachable one) and fill the combobox.
        /// </summary>
        private void GetCurrentUserXmlPathAndConfiguration()
        {
            // Uses the active library when its StorageLocation is an existing file or a valid URL.
            // Otherwise it takes the first available library that passes the same test, or null
            // when none does.
            if (InputOutputUtilities.FileExists(_librariesConfig.ActiveLibrary()?.StorageLocation) || URLUtils.IsValidURL(_librariesConfig.ActiveLibrary()?.StorageLocation))
            {
                _libraryLocation = _librariesConfig.ActiveLibrary();
            }
            else
            {
                _libraryLocation = _librariesConfig.AvailableLibraries.Find(x => InputOutputUtilities.FileExists(x?.StorageLocation) || URLUtils.IsValidURL(x?.StorageLocation));
            }

            FillComboboxWithAvailableLibraries();

        }



        /// <summary>
        /// Fill the combobox with the available library locations.
        /// </summary>
        private void FillComboboxWithAvailableLibraries()
        {
            if (!CollectionUtils.IsNullOrEmptyIList(_librariesConfig.AvailableLibraries))
            {

                // Only the first 50 libraries are bound. A library found above that lies beyond
                // this range fails the Contains check below, so the combo box keeps the selection
                // made by the binding.
                System.Windows.Data.ListCollectionView lv = new System.Windows.Data.ListCollectionView(_librariesConfig.AvailableLibraries.Take(50).ToList());

                // Binding the list raises SelectedIndexChanged, which is ignored here because
                // _isLoaded is still false.
                this.comboBoxAvailableLibraries.DataSource = new BindingSource(lv, null);

                GuiControlUtils.SetDropDownWidthByLongestText(ref this.comboBoxAvailableLibraries);

                // Contains compares with LibraryLocation equality. A library that is not among the
                // bound items leaves the binding's selection unchanged.
                if (this._libraryLocation is not null
                    && this.comboBoxAvailableLibraries.Items is not null
                    && this.comboBoxAvailableLibraries.Items.Count > 0
                    && this.comboBoxAvailableLibraries.Items.Contains(this._libraryLocation))
                {
                    this.comboBoxAvailableLibraries.SelectedItem = this._libraryLocation;
                }
            }
        }
        #endregion

        #region Misc
        /// <summary>
        /// Insert the parameter colors and the explanations into the color legend panels.
        /// </summary>
        private void FillColorExplanations()
        {

            // Builds eleven legend entries, each pairing a theme color with a localized label:
            // four standard parameter kinds, three new kinds and four changed kinds. Because of
            // the designer columns, they appear as standard, changed, then new from left to right.
            NorvaNix.Revit.Extentions.Common.Controls.ColorValue cvParameter = new NorvaNix.Revit.Extentions.Common.Controls.ColorValue(NorvaNix.Wpf.Controls.SharedResourcesExtensions.GetColor(NorvaNix.Wpf.Styles.ThemeResourceKey.SB_LabelNoParameter), SmartBrowserMui.GetString("labelNoParameter"), "");
            NorvaNix.Revit.Extentions.Common.Controls.ColorValue cvTypeParameter = new NorvaNix.Revit.Extentions.Common.Controls.ColorValue(NorvaNix.Wpf.Controls.SharedResourcesExtensions.GetColor(NorvaNix.Wpf.Styles.ThemeResourceKey.SB_LabelTypeParameter), SmartBrowserMui.GetString("labelTypeParameter"), "");
            NorvaNix.Revit.Extentions.Common.Controls.ColorValue cvInstanceParameter = new NorvaNix.Revit.Extentions.Common.Controls.ColorValue(NorvaNix.Wpf.Controls.SharedResourcesExtensions.GetColor(NorvaNix.Wpf.Styles.ThemeResourceKey.SB_LabelInstanceParameter), SmartBrowserMui.GetString("labelInstanceParameter"), "");
            NorvaNix.Revit.Extentions.Common.Controls.ColorValue cvShared = new NorvaNix.Revit.Extentions.Common.Controls.ColorValue(NorvaNix.Wpf.Controls.SharedResourcesExtensions.GetColor(NorvaNix.Wpf.Styles.ThemeResourceKey.SB_LabelSharedParameter), SmartBrowserMui.GetString("labelSharedParameter"), "");

            NorvaNix.Revit.Extentions.Common.Controls.ColorValue cvNewParameter = new NorvaNix.Revit.Extentions.Common.Controls.ColorValue(NorvaNix.Wpf.Controls.SharedResourcesExtensions.GetColor(NorvaNix.Wpf.Styles.ThemeResourceKey.SB_LabelNewParameter), SmartBrowserMui.GetString("labelNewParameter"), "");
            NorvaNix.Revit.Extentions.Common.Controls.ColorValue cvNewSharedParameter = new NorvaNix.Revit.Extentions.Common.Controls.ColorValue(NorvaNix.Wpf.Controls.SharedResourcesExtensions.GetColor(NorvaNix.Wpf.Styles.ThemeResourceKey.SB_LabelNewSharedParameter), SmartBrowserMui.GetString("labelNewSharedParameter"), "");
            NorvaNix.Revit.Extentions.Common.Controls.ColorValue cvNewType = new NorvaNix.Revit.Extentions.Common.Controls.ColorValue(NorvaNix.Wpf.Controls.SharedResourcesExtensions.GetColor(NorvaNix.Wpf.Styles.ThemeResourceKey.SB_LabelNewType), SmartBrowserMui.GetString("labelNewType"), "");

            NorvaNix.Revit.Extentions.Common.Controls.ColorValue cvChangedInstanceType = new NorvaNix.Revit.Extentions.Common.Controls.ColorValue(NorvaNix.Wpf.Controls.SharedResourcesExtensions.GetColor(NorvaNix.Wpf.Styles.ThemeResourceKey.SB_LabelChangedInstanceType), SmartBrowserMui.GetString("labelChangedInstanceType"), "");
            NorvaNix.Revit.Extentions.Common.Controls.ColorValue cvChangedParameterGroup = new NorvaNix.Revit.Extentions.Common.Controls.ColorValue(NorvaNix.Wpf.Controls.SharedResourcesExtensions.GetColor(NorvaNix.Wpf.Styles.ThemeResourceKey.SB_LabelChangedParameterGroup), SmartBrowserMui.GetString("labelChangedParameterGroup"), "");
            NorvaNix.Revit.Extentions.Common.Controls.ColorValue cvChangedParameterType = new NorvaNix.Revit.Extentions.Common.Controls.ColorValue(NorvaNix.Wpf.Controls.SharedResourcesExtensions.GetColor(NorvaNix.Wpf.Styles.ThemeResourceKey.SB_LabelChangedParameterType), SmartBrowserMui.GetString("labelChangedParameterType"), "");
            NorvaNix.Revit.Extentions.Common.Controls.ColorValue cvChangedBuiltInParameterType = new NorvaNix.Revit.Extentions.Common.Controls.ColorValue(NorvaNix.Wpf.Controls.SharedResourcesExtensions.GetColor(NorvaNix.Wpf.Styles.ThemeResourceKey.SB_LabelChangedBuiltInParameterType), SmartBrowserMui.GetString("labelChangedBuiltInParameterType"), "");

            this.flowLayoutPanelStandardColors.Controls.Add(cvParameter);
            this.flowLayoutPanelStandardColors.Controls.Add(cvTypeParameter);
            this.flowLayoutPanelStandardColors.Controls.Add(cvInstanceParameter);
            this.flowLayoutPanelStandardColors.Controls.Add(cvShared);

            this.flowLayoutPanelNewColors.Controls.Add(cvNewParameter);
            this.flowLayoutPanelNewColors.Controls.Add(cvNewSharedParameter);
            this.flowLayoutPanelNewColors.Controls.Add(cvNewType);

            this.flowLayoutPanelChangeColors.Controls.Add(cvChangedInstanceType);
            this.flowLayoutPanelChangeColors.Controls.Add(cvChangedParameterGroup);
            this.flowLayoutPanelChangeColors.Controls.Add(cvChangedParameterType);
            this.flowLayoutPanelChangeColors.Controls.Add(cvChangedBuiltInParameterType);

            // The grid's selection handler is subscribed only here, so the preview button and the
            // family image depend on this method having run.
            bidBrowser.dataGridView.SelectionChanged += new System.EventHandler(dataGridView_SelectionChanged);

        }

        /// <summary>
        /// Shows the PNG of the row owning the first selected cell. When that file is missing, the
        /// previous image stays. With no selection, or on any exception, the blank placeholder is
        /// restored.
        /// </summary>
        private void SetFamilyImage()
        {
            try
            {
                if (bidBrowser.dataGridView.SelectedCells != null && bidBrowser.dataGridView.SelectedCells.Count > 0)
                {
                    string pngPath = bidBrowser.dataGridView.SelectedCells[0].OwningRow.
                        Cells[SBGlobalConstants.ColumnName_PngPath].Value.ToString();

                    if ((!string.IsNullOrEmpty(pngPath))
                        && NorvaNix.Utilities.InputOutputUtilities.FileExists(pngPath))
                    {
                        // ImageLocation makes the PictureBox load the image from the given path.
                        this.pictureBoxFamilyImage.ImageLocation = pngPath;
                    }
                }
                else
                {
                    this.pictureBoxFamilyImage.ImageLocation = "";
                    this.pictureBoxFamilyImage.Image = Resources._Blank128;
                }
            }
            catch
            {
                this.pictureBoxFamilyImage.ImageLocation = "";
                this.pictureBoxFamilyImage.Image = Resources._Blank128;
            }
        }

        /// <summary>
        /// Collect each parameter name once from the parameters that carry a comparison result
        /// </summary>
        private List<ParameterInfo> GetDefaultParameters()
        {
            // Walks families, then types, then parameters, and keeps the first parameter with each
            // name that has a comparison result. For example, Height without a result in type 1
            // but with one in type 2 is taken from type 2, and a second Width with a result is
            // skipped. The name set uses the default case-sensitive string comparison, and a
            // failing parameter entry is skipped.
            List<ParameterData> defaultParameters = new List<ParameterData>();
            HashSet<string> usedNames = new HashSet<string>();

            if (UserFamilies is not null
                && UserFamilies.Family != null && UserFamilies.Family.Count > 0)
            {

                foreach (oFamily tmpFamily in UserFamilies.Family)
                {
                    if (tmpFamily != null && tmpFamily.Types != null && tmpFamily.Types.Count > 0)
                    {
                        foreach (oType tmpType in tmpFamily.Types)
                        {
                            if (tmpType != null && tmpType.Parameters != null && tmpType.Parameters.Count > 0)
                            {
                                foreach (ParameterData pd in tmpType.Parameters)
                                {
                                    try
                                    {
                                        if (!usedNames.Contains(pd.ParameterName) && pd.comparisionResult is not null)
                                        {

                                            usedNames.Add(pd.ParameterName);
                                            defaultParameters.Add(pd);
                                        }
                                    }
                                    catch
                                    {

                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Converts the collected entries into the ParameterInfo list that the controller
            // expects.
            return defaultParameters.ConvertParameterDataToParameterInfo();
        }

        #endregion

        #region Persistence

        /// <summary>
        /// The checkbox states are saved before the cancel check, and the viewer shutdown and
        /// bounds recording also happen when Saving cancels the close. The static bounds are what
        /// the next instance's SetPosition uses.
        /// </summary>
        private void FormReloadFamilies_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.SetPersistanceSessionValues();
            if (Saving)
            {
                e.Cancel = true;
            }
            NorvaNix.SmartBrowser.Common.DwfxViewerUtils.DWFViewerFormShutDown();

            locationX = Location.X;
            locationY = Location.Y;
            formHeight = Height;
            formWidth = Width;
        }

        /// <summary>
        /// A saved X of 0 counts as nothing saved: the form goes to (100,100) and keeps its own
        /// size. The saved size is applied only together with a saved position, and it replaces the
        /// width set in the constructor.
        /// </summary>
        private void SetPosition()
        {
            if (locationX != 0)
            {
                this.Location = new System.Drawing.Point(locationX, locationY);
                this.Size = new Size(formWidth, formHeight);
            }
            else
            {
                this.Location = new System.Drawing.Point(100, 100);
            }
        }
        #endregion

        /// <summary>
        /// Part of IF1Help. Opens the component help; the sender and event arguments are not used.
        /// </summary>
        public void OpenHelp(object sender, HelpEventArgs hlpevent)
        {
            ConfigAppDomain.ShowHelp();
        }

        /// <summary>
        /// The gradient bitmaps are released only after base.Dispose has disposed the child
        /// controls, so the start button no longer shows them when they are freed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            if (disposing)
            {
                _bmpGreen?.Dispose();
                _bmpGreenHover?.Dispose();
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout. A super panel stacks the main table above the status strip. The main
        /// table has three columns: column 0 is filled later by
        /// CreateComboboxForAvailableLibraryPaths, column 1 holds the legend and the count label,
        /// and column 2 holds the image. The browser takes row 2 across all three columns. The OK,
        /// Close and overwrite controls are inserted into the browser's button table at column 4.
        /// StartPosition is Manual, so the position set by SetPosition is kept.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanelColorValues = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanelStandardColors = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanelChangeColors = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanelNewColors = new System.Windows.Forms.FlowLayoutPanel();
            this.checkBoxOverWriteParameterValues = new System.Windows.Forms.CheckBox();
            this.labelCount = new System.Windows.Forms.Label();
            this.pictureBoxFamilyImage = new System.Windows.Forms.PictureBox();
            this.bidBrowser = new SB_Reload_BidBrowser2();
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelSuper = new System.Windows.Forms.TableLayoutPanel();
            this.statusStripInformation = new System.Windows.Forms.StatusStrip();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripStatusLabelMessage = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelInformation = new System.Windows.Forms.ToolStripStatusLabel();
            this.tableLayoutPanelOKCancel = new System.Windows.Forms.TableLayoutPanel();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.tableLayoutPanelSuper.SuspendLayout();
            this.statusStripInformation.SuspendLayout();
            this.tableLayoutPanelOKCancel.SuspendLayout();
            this.tableLayoutPanelColorValues.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.AutoSize = true;
            this.tableLayoutPanelMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelMain.ColumnCount = 3;
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMain.Controls.Add(this.bidBrowser, 0, 2);
            this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelColorValues, 1, 0);
            this.tableLayoutPanelMain.Controls.Add(this.pictureBoxFamilyImage, 2, 0);
            this.tableLayoutPanelMain.Controls.Add(this.labelCount, 1, 1);
            this.tableLayoutPanelMain.Location = new System.Drawing.Point(11, 11);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 3;
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.Size = new System.Drawing.Size(897, 574);
            this.tableLayoutPanelMain.TabIndex = 0;
            // 
            // tableLayoutPanelColorValues
            // 
            this.tableLayoutPanelColorValues.AutoSize = true;
            this.tableLayoutPanelColorValues.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelColorValues.ColumnCount = 3;
            this.tableLayoutPanelColorValues.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelColorValues.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelColorValues.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelColorValues.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelColorValues.Controls.Add(this.flowLayoutPanelStandardColors, 0, 0);
            this.tableLayoutPanelColorValues.Controls.Add(this.flowLayoutPanelChangeColors, 1, 0);
            this.tableLayoutPanelColorValues.Controls.Add(this.flowLayoutPanelNewColors, 2, 0);
            this.tableLayoutPanelColorValues.Location = new System.Drawing.Point(91, 71);
            this.tableLayoutPanelColorValues.Name = "tableLayoutPanelColorValues";
            this.tableLayoutPanelColorValues.RowCount = 1;
            this.tableLayoutPanelColorValues.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelColorValues.Size = new System.Drawing.Size(500, 100);
            this.tableLayoutPanelColorValues.TabIndex = 0;
            // 
            // tableLayoutPanelSuper
            // 
            this.tableLayoutPanelSuper.AutoSize = true;
            this.tableLayoutPanelSuper.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelSuper.ColumnCount = 1;
            this.tableLayoutPanelSuper.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelSuper.Controls.Add(this.statusStripInformation, 0, 1);
            this.tableLayoutPanelSuper.Controls.Add(this.tableLayoutPanelMain, 0, 0);
            this.tableLayoutPanelSuper.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelSuper.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelSuper.Name = "tableLayoutPanelSuper";
            this.tableLayoutPanelSuper.Padding = new System.Windows.Forms.Padding(8, 8, 8, 2);
            this.tableLayoutPanelSuper.RowCount = 2;
            this.tableLayoutPanelSuper.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelSuper.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelSuper.Size = new System.Drawing.Size(919, 612);
            this.tableLayoutPanelSuper.TabIndex = 1;
            // 
            // labelCount
            // 
            this.labelCount.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelCount.AutoSize = true;
            this.labelCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCount.Location = new System.Drawing.Point(165, 83);
            this.labelCount.Name = "labelCount";
            this.labelCount.Size = new System.Drawing.Size(35, 13);
            this.labelCount.TabIndex = 3;
            this.labelCount.Text = "Number of families : 0   Number of types : 0";
            // 
            // pictureBoxFamilyImage
            // 
            this.pictureBoxFamilyImage.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.pictureBoxFamilyImage.Location = new System.Drawing.Point(369, 94);
            this.tableLayoutPanelColorValues.SetRowSpan(this.pictureBoxFamilyImage, 2);
            this.pictureBoxFamilyImage.Name = "pictureBoxFamilyImage";
            this.pictureBoxFamilyImage.Size = new System.Drawing.Size(128, 128);
            this.pictureBoxFamilyImage.TabIndex = 0;
            this.pictureBoxFamilyImage.TabStop = false;
            // 
            // flowLayoutPanelStandardColors
            // 
            this.flowLayoutPanelStandardColors.AutoSize = true;
            this.flowLayoutPanelStandardColors.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanelStandardColors.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanelStandardColors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelStandardColors.Location = new System.Drawing.Point(3, 3);
            this.flowLayoutPanelStandardColors.Name = "flowLayoutPanelStandardColors";
            this.flowLayoutPanelStandardColors.Size = new System.Drawing.Size(156, 333);
            this.flowLayoutPanelStandardColors.TabIndex = 0;
            // 
            // flowLayoutPanelChangeColors
            // 
            this.flowLayoutPanelChangeColors.AutoSize = true;
            this.flowLayoutPanelChangeColors.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanelChangeColors.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanelChangeColors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelChangeColors.Location = new System.Drawing.Point(165, 3);
            this.flowLayoutPanelChangeColors.Name = "flowLayoutPanelChangeColors";
            this.flowLayoutPanelChangeColors.Size = new System.Drawing.Size(156, 333);
            this.flowLayoutPanelChangeColors.TabIndex = 0;
            // 
            // flowLayoutPanelNewColors
            // 
            this.flowLayoutPanelNewColors.AutoSize = true;
            this.flowLayoutPanelNewColors.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanelNewColors.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanelNewColors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelNewColors.Location = new System.Drawing.Point(336, 3);
            this.flowLayoutPanelNewColors.Name = "flowLayoutPanelNewColors";
            this.flowLayoutPanelNewColors.Size = new System.Drawing.Size(156, 333);
            this.flowLayoutPanelNewColors.TabIndex = 0;
            // 
            // statusStripInformation
            // 
            this.statusStripInformation.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDropDownButton1,
            this.toolStripStatusLabelMessage,
            this.toolStripStatusLabelInformation});
            this.statusStripInformation.Location = new System.Drawing.Point(8, 588);
            this.statusStripInformation.Name = "statusStripInformation";
            this.statusStripInformation.Size = new System.Drawing.Size(903, 22);
            this.statusStripInformation.SizingGrip = false;
            this.statusStripInformation.TabIndex = 22;
            this.statusStripInformation.Text = "statusStrip1";
            this.statusStripInformation.Visible = true;
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripDropDownButton1.Image = Resources.information;
            this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Size = new System.Drawing.Size(29, 20);
            this.toolStripDropDownButton1.Text = "toolStripDropDownButton1";
            // 
            // toolStripStatusLabelMessage
            // 
            this.toolStripStatusLabelMessage.Name = "toolStripStatusLabelMessage";
            this.toolStripStatusLabelMessage.Size = new System.Drawing.Size(59, 17);
            this.toolStripStatusLabelMessage.Text = "Message: ";
            // 
            // toolStripStatusLabelInformation
            // 
            this.toolStripStatusLabelInformation.Name = "toolStripStatusLabelInformation";
            this.toolStripStatusLabelInformation.Size = new System.Drawing.Size(0, 17);
            // 
            // tableLayoutPanelOKCancel
            // 
            this.tableLayoutPanelOKCancel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.tableLayoutPanelOKCancel.AutoSize = true;
            this.tableLayoutPanelOKCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelOKCancel.ColumnCount = 3;
            this.tableLayoutPanelOKCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelOKCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelOKCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelOKCancel.Controls.Add(this.buttonClose, 2, 0);
            this.tableLayoutPanelOKCancel.Controls.Add(this.buttonOk, 1, 0);
            this.tableLayoutPanelOKCancel.Controls.Add(this.checkBoxOverWriteParameterValues, 0, 0);
            this.tableLayoutPanelOKCancel.Location = new System.Drawing.Point(735, 554);
            this.tableLayoutPanelOKCancel.Name = "tableLayoutPanelOKCancel";
            this.tableLayoutPanelOKCancel.RowCount = 1;
            this.tableLayoutPanelOKCancel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelOKCancel.Size = new System.Drawing.Size(172, 29);
            this.tableLayoutPanelOKCancel.TabIndex = 2;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonClose.AutoSize = true;
            this.buttonClose.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonClose.Location = new System.Drawing.Point(89, 3);
            this.buttonClose.MinimumSize = new System.Drawing.Size(80, 23);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(80, 23);
            this.buttonClose.TabIndex = 1;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonOk.AutoSize = true;
            this.buttonOk.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonOk.Location = new System.Drawing.Point(3, 3);
            this.buttonOk.MinimumSize = new System.Drawing.Size(80, 23);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(80, 23);
            this.buttonOk.TabIndex = 0;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // checkBoxOverWriteParameterValues
            // 
            this.checkBoxOverWriteParameterValues.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.checkBoxOverWriteParameterValues.AutoSize = true;
            this.checkBoxOverWriteParameterValues.Location = new System.Drawing.Point(336, 83);
            this.checkBoxOverWriteParameterValues.Name = "checkBoxOverWriteParameterValues";
            this.checkBoxOverWriteParameterValues.Size = new System.Drawing.Size(157, 14);
            this.checkBoxOverWriteParameterValues.TabIndex = 4;
            this.checkBoxOverWriteParameterValues.Text = "Overwrite parameter values";
            this.checkBoxOverWriteParameterValues.UseVisualStyleBackColor = true;
            this.checkBoxOverWriteParameterValues.Checked = false;
            // 
            // bidBrowser
            // 
            this.bidBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bidBrowser.Location = new System.Drawing.Point(9, 9);
            this.tableLayoutPanelMain.SetColumnSpan(this.bidBrowser, 3);
            this.bidBrowser.tableLayoutPanelButtons.Controls.Add(this.tableLayoutPanelOKCancel, 4, 0);
            this.bidBrowser.Margin = new System.Windows.Forms.Padding(0);
            this.bidBrowser.Name = "bidBrowser";
            this.bidBrowser.Size = new System.Drawing.Size(10, 10);
            this.bidBrowser.TabIndex = 0;
            // 
            // FormReloadFamilies
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(973, 612);
            this.Location = new System.Drawing.Point(100, 100);
            this.MinimumSize = new System.Drawing.Size(950, 400);
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Controls.Add(this.tableLayoutPanelSuper);
            this.Name = "FormReloadFamilies";
            this.ShowIcon = false;
            this.Text = "Update families from library";
            this.Load += new System.EventHandler(this.FormReloadFamilies_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormReloadFamilies_FormClosing);
            this.Shown += new System.EventHandler(this.FormReloadFamilies_Shown);
            this.tableLayoutPanelSuper.ResumeLayout(false);
            this.tableLayoutPanelSuper.PerformLayout();
            this.tableLayoutPanelColorValues.ResumeLayout(false);
            this.tableLayoutPanelColorValues.PerformLayout();
            this.statusStripInformation.ResumeLayout(false);
            this.statusStripInformation.PerformLayout();
            this.tableLayoutPanelOKCancel.ResumeLayout(false);
            this.tableLayoutPanelOKCancel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
