using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ClosedXML.Excel;
using NorvaNix.ElementExtentions;
using NorvaNix.Revit.SmartBrowser.Interfaces;
using NorvaNix.Revit.SmartBrowser.XMLDataClases;
using NorvaNix.SmartBrowser.Models.FamilyLibrary;
using NorvaNix.SmartBrowser.Mui;
using NorvaNix.Utilities;
using NorvaNix.Wpf.Controls;
using NorvaNix.Wpf.Styles;

namespace NorvaNix.Revit.SmartBrowser.ModifyManager
{
    /// <summary>
    /// Browser of a family catalog: a tree of its families by category beside a grid with one row
    /// per family type. An edited parameter value goes straight into the catalog (UserFamilies),
    /// and each edit counts in steps.
    /// </summary>
    public class SB_BidBrowser2 : UserControl
    {
        private static readonly List<string> HiddenColumns = new List<string>
        {
            SBGlobalConstants.ColumnName_AGACurrentFamilyTypeInfo, SBGlobalConstants.ColumnName_FullPath,
            SBGlobalConstants.ColumnName_PngPath, SBGlobalConstants.ColumnName_DwfxPath
        };

        private DataTable _table;

        /// <summary>
        /// The parameters edited since the table was set, shown in the changed-value colour.
        /// </summary>
        private readonly HashSet<ParameterData> _changed = new HashSet<ParameterData>();

        public ILibraryElements _libraryElements;
        public IDataConverter _dataConverter;
        public SB_CommonControlers _controler;

        /// <summary>
        /// The edits not saved yet; 0 when there are none.
        /// </summary>
        public int steps;

        /// <summary>
        /// The row filter of each tree node.
        /// </summary>
        public Dictionary<TreeNode, string> _treeRows = new Dictionary<TreeNode, string>();

        /// <summary>
        /// Raised with the number of rows shown as the sender.
        /// </summary>
        public event EventHandler RowCountChanged;

        public SB_BidBrowser2()
        {
            InitializeComponent();
            Ac.Mui.Localization.SetControlsText(this);
            menuItemChangeValue.Text = SmartBrowserMui.GetString("menuItemChangeValue", "Change Value");
            menuItemSelectParameters.Text = SmartBrowserMui.GetString("buttonSelectParameters");
            dataGridView.CellValidating += dataGridView_CellValidating;
        }

        #region Properties

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Families UserFamilies { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DocumentContainer DocH { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public XMLController XmlController { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ConfigController ConfigurationController { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string TreeViewRootName { get; set; }

        /// <summary>
        /// The tree nodes to open when the tree is built again.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<string> TreeStates { get; set; }

        /// <summary>
        /// Setting it shows the table in the grid, with the selected parameter columns, and builds
        /// the tree.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataTable _dataTable
        {
            get { return _table; }
            set
            {
                _table = value;
                _changed.Clear();
                dataGridView.DataSource = value;
                if (value != null)
                {
                    ShowParameterColumns(_controler?.GetSelectedParameters());
                    FillTree();
                }
                RowCountChanged?.Invoke(dataGridView.Rows.Count, EventArgs.Empty);
            }
        }

        internal List<string> ParameterColumns => dataGridView.Columns.Cast<DataGridViewColumn>().Select(x => x.Name).Where(x => !DataManager.FixedColumns.Contains(x)).ToList();

        internal List<string> VisibleParameterColumns => ParameterColumns.Where(x => dataGridView.Columns[x].Visible).ToList();

        #endregion Properties

        /// <summary>
        /// Shows these families instead, which become UserFamilies.
        /// </summary>
        public void RefillData(List<oFamily> families)
        {
            UserFamilies = new Families { Family = families, XmlInformation = XmlController?.XmlInformation };
            var parameterNames = new Dictionary<string, List<ParameterData>>();
            FamiliesUtils.GetAllParameterNamesWithAllParameterDataForThem(UserFamilies, ref parameterNames, true);
            var original = FamiliesUtils.OpenFamiliesLibraryFromPath(XmlController?.OriginalFilePath)?.GetFamilyTypesParameterInfoForModify();
            _dataTable = DataManager.BuildDataTable(UserFamilies, parameterNames, DocH?.Document, original);
        }

        /// <summary>
        /// The rows of the selected cells, in grid order.
        /// </summary>
        public List<DataGridViewRow> GetSelectedRows()
        {
            return dataGridView.SelectedCells.Cast<DataGridViewCell>().Select(x => x.OwningRow).Distinct().OrderBy(x => x.Index).ToList();
        }

        /// <summary>
        /// The parameter columns shown are these (all of them for null); the family's file and
        /// preview columns stay hidden, and only the rearrange flag and the parameter values can be
        /// edited.
        /// </summary>
        internal void ShowParameterColumns(List<string> parameterNames)
        {
            foreach (DataGridViewColumn column in dataGridView.Columns)
            {
                var isFixed = DataManager.FixedColumns.Contains(column.Name);
                column.Visible = isFixed ? !HiddenColumns.Contains(column.Name) : parameterNames?.Contains(column.Name) ?? true;
                column.ReadOnly = isFixed && column.Name != SBGlobalConstants.ColumnName_RearrangeParams;
            }
        }

        /// <summary>
        /// The row's parameter of that column; null in other columns and where the type lacks it.
        /// </summary>
        protected ParameterData ParameterOf(int rowIndex, string columnName)
        {
            return DataManager.FixedColumns.Contains(columnName) ? null
                : (dataGridView.Rows[rowIndex].Cells[SBGlobalConstants.ColumnName_AGACurrentFamilyTypeInfo].Value as FamilyTypeInfo)?[columnName];
        }

        /// <summary>
        /// Root, categories, then families; selecting a node shows its rows only.
        /// </summary>
        private void FillTree()
        {
            treeView.Nodes.Clear();
            _treeRows.Clear();
            var root = AddNode(treeView.Nodes, TreeViewRootName, "");
            foreach (var category in _table.Rows.Cast<DataRow>().GroupBy(x => x[SBGlobalConstants.ColumnName_Category].ToString()).OrderBy(x => x.Key))
            {
                var node = AddNode(root.Nodes, category.Key, Filter(SBGlobalConstants.ColumnName_Category, category.Key));
                foreach (var family in category.GroupBy(x => x[SBGlobalConstants.ColumnName_FullPath].ToString()))
                {
                    AddNode(node.Nodes, family.First()[SBGlobalConstants.ColumnName_FamilyName].ToString(), Filter(SBGlobalConstants.ColumnName_FullPath, family.Key));
                }
            }
            root.Expand();
            if (TreeStates != null)
            {
                TreeViewUtilities.RestoreTreeState(treeView, TreeStates);
            }
        }

        private TreeNode AddNode(TreeNodeCollection nodes, string text, string rowFilter)
        {
            var node = nodes.Add(text);
            _treeRows.Add(node, rowFilter);
            return node;
        }

        private static string Filter(string column, string value)
        {
            return $"[{column}] = '{value.Replace("'", "''")}'";
        }

        /// <summary>
        /// A dialog with the content and OK; true when OK was pressed.
        /// </summary>
        private static bool AskUser(string caption, Control content)
        {
            using (var form = new Form { Text = caption, ClientSize = new Size(300, 320), StartPosition = FormStartPosition.CenterParent, ShowIcon = false, ShowInTaskbar = false, MinimizeBox = false })
            {
                var buttonOk = new Button { Name = "buttonOk", Text = SmartBrowserMui.GetString("buttonOk", "OK"), DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                form.Controls.Add(content);
                form.Controls.Add(buttonOk);
                form.AcceptButton = buttonOk;
                return form.ShowDialog() == DialogResult.OK;
            }
        }

        #region Events

        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (_table != null && _treeRows.TryGetValue(e.Node, out var rowFilter))
            {
                _table.DefaultView.RowFilter = rowFilter;
                RowCountChanged?.Invoke(dataGridView.Rows.Count, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The value goes into the type's parameter, the rearrange flag into every row's family.
        /// </summary>
        private void dataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            var cell = dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex];
            if (cell.OwningColumn.Name == SBGlobalConstants.ColumnName_RearrangeParams)
            {
                var path = dataGridView.Rows[e.RowIndex].Cells[SBGlobalConstants.ColumnName_FullPath].Value;
                UserFamilies?.Family.Where(x => Equals(x.Path, path)).ToList().ForEach(x => x.ParametersOrdered = Equals(cell.Value, true));
            }
            else if (ParameterOf(e.RowIndex, cell.OwningColumn.Name) is ParameterData parameter)
            {
                parameter.ParameterValue = cell.Value as string ?? "";
                _changed.Add(parameter);
            }
            steps++;
        }

        /// <summary>
        /// Parameter cells take the colour of the legend: no parameter, changed value, instance or
        /// type parameter.
        /// </summary>
        private void dataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            var columnName = dataGridView.Columns[e.ColumnIndex].Name;
            if (e.RowIndex < 0 || DataManager.FixedColumns.Contains(columnName))
            {
                return;
            }
            var parameter = ParameterOf(e.RowIndex, columnName);
            e.CellStyle.BackColor = SharedResourcesExtensions.GetColor(parameter == null ? ThemeResourceKey.LightGrayWhiteLate
                : _changed.Contains(parameter) ? ThemeResourceKey.PeachOrange
                : parameter.IsInstance ? ThemeResourceKey.GrayGreen : ThemeResourceKey.YellowLight);
        }

        /// <summary>
        /// A cell is locked where the type lacks the parameter: an edit there is undone.
        /// </summary>
        public void dataGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.RowIndex >= 0 && dataGridView.IsCurrentCellInEditMode && !DataManager.FixedColumns.Contains(dataGridView.Columns[e.ColumnIndex].Name)
                && ParameterOf(e.RowIndex, dataGridView.Columns[e.ColumnIndex].Name) == null)
            {
                dataGridView.CancelEdit();
            }
        }

        /// <summary>
        /// The user picks the parameter columns shown; the choice is kept for the catalog.
        /// </summary>
        private void SelectParameters_Click(object sender, EventArgs e)
        {
            var list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
            var visible = VisibleParameterColumns;
            ParameterColumns.ForEach(x => list.Items.Add(x, visible.Contains(x)));
            if (AskUser(SmartBrowserMui.GetString("buttonSelectParameters"), list))
            {
                var selected = list.CheckedItems.Cast<string>().ToList();
                _controler?.SaveSelectedParameters(selected);
                ShowParameterColumns(selected);
            }
        }

        /// <summary>
        /// The value typed goes into every selected cell of a parameter the type has.
        /// </summary>
        private void menuItemChangeValue_Click(object sender, EventArgs e)
        {
            var textBox = new TextBox { Dock = DockStyle.Top, Text = dataGridView.CurrentCell?.Value as string };
            if (AskUser(menuItemChangeValue.Text, textBox))
            {
                foreach (DataGridViewCell cell in dataGridView.SelectedCells)
                {
                    if (ParameterOf(cell.RowIndex, cell.OwningColumn.Name) != null)
                    {
                        cell.Value = textBox.Text;
                    }
                }
            }
        }

        /// <summary>
        /// The grid as shown (its visible columns and the rows of the tree's selection) goes to one
        /// worksheet of the .xlsx file the user names.
        /// </summary>
        private void buttonExport2Excel_Click(object sender, EventArgs e)
        {
            using (var dialog = new SaveFileDialog { Filter = "Excel (*.xlsx)|*.xlsx" })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                var columns = dataGridView.Columns.Cast<DataGridViewColumn>().Where(x => x.Visible).OrderBy(x => x.DisplayIndex).ToList();
                using (var workbook = new XLWorkbook())
                {
                    var sheet = workbook.Worksheets.Add(TreeViewRootName);
                    for (int i = 0; i < columns.Count; i++)
                    {
                        sheet.Cell(1, i + 1).SetValue(columns[i].HeaderText);
                        foreach (DataGridViewRow row in dataGridView.Rows)
                        {
                            sheet.Cell(row.Index + 2, i + 1).SetValue(row.Cells[columns[i].Index].Value?.ToString());
                        }
                    }
                    workbook.SaveAs(dialog.FileName);
                }
            }
        }

        /// <summary>
        /// Edit Family: the family file of the selected row opens in Revit as the active document.
        /// </summary>
        private void buttonDrawTable_Click(object sender, EventArgs e)
        {
            var path = GetSelectedRows().FirstOrDefault()?.Cells[SBGlobalConstants.ColumnName_FullPath].Value as string;
            if (path == null || !File.Exists(path))
            {
                MessageBox.Show(path == null ? SmartBrowserMui.GetString("messageSelectFamily", "Select a family first.") : string.Format(SmartBrowserMui.GetString("messageFileNotFound"), path),
                    CurrentComponent.Component.DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            DocH.UiApp.OpenAndActivateDocument(path);
        }

        #endregion Events

        #region Designer

        public TableLayoutPanel tableLayoutPanelButtons;
        public DataGridView dataGridView;
        public TreeView treeView;
        public Button buttonExport2Excel;
        public Button buttonImportFromExcel;
        public Button buttonDrawTable;
        public Button GenericButton;
        public Button GenericButton1;
        public FlowLayoutPanel btGeneric;
        public ContextMenuStrip cmGrid;
        public ToolStripMenuItem menuItemChangeValue;
        public ToolStripMenuItem menuItemSelectParameters;
        private SplitContainer splitContainer;
        private TableLayoutPanel tableLayoutPanelBrowser;

        private void InitializeComponent()
        {
            this.tableLayoutPanelBrowser = new TableLayoutPanel();
            this.splitContainer = new SplitContainer();
            this.treeView = new TreeView();
            this.dataGridView = new DataGridView();
            this.tableLayoutPanelButtons = new TableLayoutPanel();
            this.buttonExport2Excel = new Button();
            this.buttonImportFromExcel = new Button();
            this.buttonDrawTable = new Button();
            this.btGeneric = new FlowLayoutPanel();
            this.GenericButton = new Button();
            this.GenericButton1 = new Button();
            this.cmGrid = new ContextMenuStrip();
            this.menuItemChangeValue = new ToolStripMenuItem();
            this.menuItemSelectParameters = new ToolStripMenuItem();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.tableLayoutPanelButtons.SuspendLayout();
            this.tableLayoutPanelBrowser.SuspendLayout();
            this.SuspendLayout();
            //
            // treeView
            //
            this.treeView.Dock = DockStyle.Fill;
            this.treeView.HideSelection = false;
            this.treeView.Name = "treeView";
            this.treeView.AfterSelect += new TreeViewEventHandler(this.treeView_AfterSelect);
            //
            // dataGridView
            //
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.ContextMenuStrip = this.cmGrid;
            this.dataGridView.Dock = DockStyle.Fill;
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowHeadersWidth = 24;
            this.dataGridView.CellValueChanged += new DataGridViewCellEventHandler(this.dataGridView_CellValueChanged);
            this.dataGridView.CellFormatting += new DataGridViewCellFormattingEventHandler(this.dataGridView_CellFormatting);
            //
            // splitContainer
            //
            this.splitContainer.Dock = DockStyle.Fill;
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Panel1.Controls.Add(this.treeView);
            this.splitContainer.Panel2.Controls.Add(this.dataGridView);
            //
            // buttons
            //
            this.buttonExport2Excel.AutoSize = true;
            this.buttonExport2Excel.Name = "buttonExport2Excel";
            this.buttonExport2Excel.Text = "Export to Excel";
            this.buttonExport2Excel.Visible = false;
            this.buttonExport2Excel.Click += new EventHandler(this.buttonExport2Excel_Click);
            this.buttonImportFromExcel.AutoSize = true;
            this.buttonImportFromExcel.Name = "buttonImportFromExcel";
            this.buttonImportFromExcel.Text = "Import from Excel";
            this.buttonImportFromExcel.Visible = false;
            this.buttonDrawTable.AutoSize = true;
            this.buttonDrawTable.Name = "buttonDrawTable";
            this.buttonDrawTable.Visible = false;
            this.buttonDrawTable.Click += new EventHandler(this.buttonDrawTable_Click);
            this.GenericButton.AutoSize = true;
            this.GenericButton.Name = "GenericButton";
            this.GenericButton.Visible = false;
            this.GenericButton.Click += new EventHandler(this.SelectParameters_Click);
            this.GenericButton1.AutoSize = true;
            this.GenericButton1.Name = "GenericButton1";
            this.GenericButton1.Visible = false;
            this.btGeneric.AutoSize = true;
            this.btGeneric.Margin = new Padding(0);
            this.btGeneric.Name = "btGeneric";
            this.btGeneric.WrapContents = false;
            this.btGeneric.Controls.Add(this.GenericButton);
            this.btGeneric.Controls.Add(this.GenericButton1);
            //
            // tableLayoutPanelButtons
            //
            this.tableLayoutPanelButtons.AutoSize = true;
            this.tableLayoutPanelButtons.ColumnCount = 5;
            for (int i = 0; i < 4; i++)
            {
                this.tableLayoutPanelButtons.ColumnStyles.Add(new ColumnStyle());
            }
            this.tableLayoutPanelButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelButtons.Controls.Add(this.buttonExport2Excel, 0, 0);
            this.tableLayoutPanelButtons.Controls.Add(this.buttonDrawTable, 1, 0);
            this.tableLayoutPanelButtons.Controls.Add(this.btGeneric, 2, 0);
            this.tableLayoutPanelButtons.Controls.Add(this.buttonImportFromExcel, 3, 0);
            this.tableLayoutPanelButtons.Dock = DockStyle.Fill;
            this.tableLayoutPanelButtons.Name = "tableLayoutPanelButtons";
            this.tableLayoutPanelButtons.RowCount = 1;
            //
            // cmGrid
            //
            this.menuItemChangeValue.Name = "menuItemChangeValue";
            this.menuItemChangeValue.Click += new EventHandler(this.menuItemChangeValue_Click);
            this.menuItemSelectParameters.Name = "menuItemSelectParameters";
            this.menuItemSelectParameters.Click += new EventHandler(this.SelectParameters_Click);
            this.cmGrid.Items.AddRange(new ToolStripItem[] { this.menuItemChangeValue, new ToolStripSeparator(), this.menuItemSelectParameters });
            this.cmGrid.Name = "cmGrid";
            //
            // tableLayoutPanelBrowser
            //
            this.tableLayoutPanelBrowser.ColumnCount = 1;
            this.tableLayoutPanelBrowser.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelBrowser.Controls.Add(this.splitContainer, 0, 0);
            this.tableLayoutPanelBrowser.Controls.Add(this.tableLayoutPanelButtons, 0, 1);
            this.tableLayoutPanelBrowser.Dock = DockStyle.Fill;
            this.tableLayoutPanelBrowser.Name = "tableLayoutPanelBrowser";
            this.tableLayoutPanelBrowser.RowCount = 2;
            this.tableLayoutPanelBrowser.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelBrowser.RowStyles.Add(new RowStyle());
            //
            // SB_BidBrowser2
            //
            this.Controls.Add(this.tableLayoutPanelBrowser);
            this.Name = "SB_BidBrowser2";
            this.Size = new Size(800, 400);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.tableLayoutPanelButtons.ResumeLayout(false);
            this.tableLayoutPanelButtons.PerformLayout();
            this.tableLayoutPanelBrowser.ResumeLayout(false);
            this.tableLayoutPanelBrowser.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion Designer
    }
}
