using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NorvaNix.SmartBrowser.Mui;
using NorvaNix.Utilities;
using NorvaNix.Utilities.AppDomainUtils;
using NorvaNix.Utilities.InputOutput;

namespace NorvaNix.Revit.SmartBrowser.ModifyManager
{
    /// <summary>
    /// The grid's saved configurations: each is the list of parameter columns shown, kept under a
    /// name in the configuration folder (SBGlobalConstants.Folder_CurrentMultiConfig). The one in
    /// use is remembered in the grouping file (SB_CommonControlers.groupingFileName), so the grid
    /// opens with it again.
    /// </summary>
    public class ConfigController : UserControl
    {
        private const string NameColumn = "Name";
        private readonly SB_BidBrowser2 _browser;

        /// <summary>
        /// True while the list is filled or selected by code, so no configuration is applied.
        /// </summary>
        private bool _filling;

        public ConfigController(SB_BidBrowser2 browser)
        {
            _browser = browser;
            InitializeComponent();
            Ac.Mui.Localization.SetControlsText(this);
        }

        #region Properties

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string GroupBoxHeaderText
        {
            get { return groupBoxConfigurations.Text; }
            set { groupBoxConfigurations.Text = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string OriginalFilePath { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SB_SortFilterContr SortFilterController { get; set; }

        /// <summary>
        /// True puts the controls into the group box captioned GroupBoxHeaderText.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool InsertIntoGroupBox { get; set; }

        public TableLayoutPanel TableLayoutPanelController => tableLayoutPanelController;
        public Button ButtonSaveAs => buttonSaveAs;
        public ComboBox ComboBoxSavedConfiguration => comboBoxSavedConfiguration;

        private static string Folder => ApplicationData.GetFileName(SBGlobalConstants.Folder_CurrentMultiConfig, ApplicationData.FileExistsAction.DoNothing);

        /// <summary>
        /// The selected configuration; null while none is.
        /// </summary>
        private string SelectedName => comboBoxSavedConfiguration.SelectedIndex > 0 ? (comboBoxSavedConfiguration.SelectedItem as DataRowView)?[NameColumn].ToString() : null;

        #endregion Properties

        /// <summary>
        /// Puts the controller into that cell of the panel.
        /// </summary>
        public void Initialize(TableLayoutPanel place, int column, int row)
        {
            if (InsertIntoGroupBox)
            {
                groupBoxConfigurations.Controls.Add(tableLayoutPanelController);
            }
            else
            {
                Controls.Remove(groupBoxConfigurations);
                Controls.Add(tableLayoutPanelController);
            }
            place.Controls.Add(this, column, row);
        }

        /// <summary>
        /// Selects and applies the configuration in use; with fillList the list is read again first.
        /// </summary>
        public void InvokeConfiguration(bool fillList)
        {
            if (fillList)
            {
                FillList();
            }
            var name = ApplicationData.DeserializeXml(typeof(string), SB_CommonControlers.groupingFileName) as string;
            _filling = true;
            comboBoxSavedConfiguration.SelectedIndex = Math.Max(0, comboBoxSavedConfiguration.FindStringExact(name ?? ""));
            _filling = false;
            ApplySelected();
        }

        /// <summary>
        /// No configuration is in use any more.
        /// </summary>
        public void DeleteConfigurationName()
        {
            InputOutputUtilities.DeleteFile(ApplicationData.GetFileName(SB_CommonControlers.groupingFileName, ApplicationData.FileExistsAction.DoNothing));
        }

        /// <summary>
        /// Saves the columns shown under the selected configuration.
        /// </summary>
        public void SaveClick()
        {
            if (SelectedName != null)
            {
                Save(SelectedName);
            }
        }

        private void Save(string name)
        {
            Directory.CreateDirectory(Folder);
            XmlFile.Write(_browser.VisibleParameterColumns, Path.Combine(Folder, name + ".xml"));
        }

        /// <summary>
        /// The first entry asks for a configuration; the saved ones follow by name.
        /// </summary>
        private void FillList()
        {
            var table = new DataTable();
            table.Columns.Add(NameColumn);
            table.Rows.Add(SmartBrowserMui.GetString("globalCaptionPleaseSelectConfiguration"));
            if (Directory.Exists(Folder))
            {
                Directory.GetFiles(Folder, "*.xml").OrderBy(x => x).ToList().ForEach(x => table.Rows.Add(Path.GetFileNameWithoutExtension(x)));
            }
            _filling = true;
            comboBoxSavedConfiguration.DisplayMember = NameColumn;
            comboBoxSavedConfiguration.DataSource = table;
            _filling = false;
        }

        private void ApplySelected()
        {
            if (SelectedName != null)
            {
                if (XmlFile.Read(typeof(List<string>), Path.Combine(Folder, SelectedName + ".xml")) is List<string> columns)
                {
                    _browser.ShowParameterColumns(columns);
                }
                ApplicationData.SerializeXml(SelectedName, SB_CommonControlers.groupingFileName);
            }
        }

        private void comboBoxSavedConfiguration_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_filling)
            {
                ApplySelected();
            }
        }

        /// <summary>
        /// Saves the columns shown under the name typed in the list, which then selects it.
        /// </summary>
        private void buttonSaveAs_Click(object sender, EventArgs e)
        {
            var name = comboBoxSavedConfiguration.Text.Trim();
            if (name.Length > 0 && name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0 && name != SmartBrowserMui.GetString("globalCaptionPleaseSelectConfiguration"))
            {
                Save(name);
                FillList();
                comboBoxSavedConfiguration.SelectedIndex = comboBoxSavedConfiguration.FindStringExact(name);
            }
        }

        #region Designer

        private GroupBox groupBoxConfigurations;
        private TableLayoutPanel tableLayoutPanelController;
        private FlowLayoutPanel flowLayoutPanelConfigurations;
        private ComboBox comboBoxSavedConfiguration;
        private Button buttonSaveAs;

        private void InitializeComponent()
        {
            this.groupBoxConfigurations = new GroupBox();
            this.tableLayoutPanelController = new TableLayoutPanel();
            this.flowLayoutPanelConfigurations = new FlowLayoutPanel();
            this.comboBoxSavedConfiguration = new ComboBox();
            this.buttonSaveAs = new Button();
            this.SuspendLayout();
            //
            // comboBoxSavedConfiguration
            //
            this.comboBoxSavedConfiguration.Enabled = false;
            this.comboBoxSavedConfiguration.Name = "comboBoxSavedConfiguration";
            this.comboBoxSavedConfiguration.Width = 220;
            this.comboBoxSavedConfiguration.SelectedIndexChanged += new EventHandler(this.comboBoxSavedConfiguration_SelectedIndexChanged);
            //
            // buttonSaveAs
            //
            this.buttonSaveAs.AutoSize = true;
            this.buttonSaveAs.Enabled = false;
            this.buttonSaveAs.Name = "buttonSaveAs";
            this.buttonSaveAs.Text = "Save As";
            this.buttonSaveAs.Click += new EventHandler(this.buttonSaveAs_Click);
            //
            // flowLayoutPanelConfigurations
            //
            this.flowLayoutPanelConfigurations.AutoSize = true;
            this.flowLayoutPanelConfigurations.Controls.Add(this.comboBoxSavedConfiguration);
            this.flowLayoutPanelConfigurations.Controls.Add(this.buttonSaveAs);
            this.flowLayoutPanelConfigurations.Name = "flowLayoutPanelConfigurations";
            //
            // tableLayoutPanelController: the configurations, then the row for an XMLController
            //
            this.tableLayoutPanelController.AutoSize = true;
            this.tableLayoutPanelController.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelController.ColumnCount = 1;
            this.tableLayoutPanelController.Controls.Add(this.flowLayoutPanelConfigurations, 0, 0);
            this.tableLayoutPanelController.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanelController.Name = "tableLayoutPanelController";
            this.tableLayoutPanelController.RowCount = 2;
            this.tableLayoutPanelController.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelController.RowStyles.Add(new RowStyle(SizeType.Absolute, 90F));
            //
            // groupBoxConfigurations
            //
            this.groupBoxConfigurations.AutoSize = true;
            this.groupBoxConfigurations.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.groupBoxConfigurations.Name = "groupBoxConfigurations";
            //
            // ConfigController
            //
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.groupBoxConfigurations);
            this.Name = "ConfigController";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Designer
    }
}
