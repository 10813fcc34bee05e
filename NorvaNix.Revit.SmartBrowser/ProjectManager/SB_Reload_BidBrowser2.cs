using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using NorvaNix.ElementExtentions;
using NorvaNix.Revit.SmartBrowser.ModifyManager;
using NorvaNix.Wpf.Controls;
using NorvaNix.Wpf.Styles;

namespace NorvaNix.Revit.SmartBrowser.ProjectManager
{
    /// <summary>
    /// The family browser of FormReloadFamilies: the library's families that differ from the
    /// project, each parameter that differs in the legend's colour of its comparison result.
    /// </summary>
    public class SB_Reload_BidBrowser2 : SB_BidBrowser2
    {
        public SB_Reload_BidBrowser2()
        {
            // Runs after the browser's own colouring, so the comparison colours are the ones shown.
            dataGridView.CellFormatting += dataGridView_CellFormattingComparision;
        }

        /// <summary>
        /// The status label of the form the browser sits in.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ToolStripStatusLabel MessageLabel { get; set; }

        /// <summary>
        /// Shows the table in the grid, with the controller's parameter columns, and builds the tree.
        /// </summary>
        public void InitForBrowser(UIApplication uiApp, DataTable dataTable, SB_CommonControlers controler)
        {
            DocH = new DocumentContainer(uiApp, false, true);
            TreeViewRootName = SBGlobalConstants.treeRootFamilies;
            _controler = controler;
            _dataTable = dataTable;
        }

        public List<DataGridViewRow> GetAllRows()
        {
            return dataGridView.Rows.Cast<DataGridViewRow>().ToList();
        }

        public List<DataGridViewRow> GetDataGridViewSelectedRows()
        {
            return dataGridView.SelectedRows.Cast<DataGridViewRow>().ToList();
        }

        /// <summary>
        /// A parameter the type lacks, and one that differs from the project, take the legend's
        /// colour; the others stay plain.
        /// </summary>
        private void dataGridView_CellFormattingComparision(object sender, DataGridViewCellFormattingEventArgs e)
        {
            var columnName = dataGridView.Columns[e.ColumnIndex].Name;
            if (e.RowIndex >= 0 && !DataManager.FixedColumns.Contains(columnName))
            {
                var parameter = ParameterOf(e.RowIndex, columnName);
                e.CellStyle.BackColor = parameter == null ? SharedResourcesExtensions.GetColor(ThemeResourceKey.SB_LabelNoParameter)
                    : parameter.comparisionResult == null ? dataGridView.DefaultCellStyle.BackColor
                    : SharedResourcesExtensions.GetColor((ThemeResourceKey)Enum.Parse(typeof(ThemeResourceKey), "SB_Label" + parameter.comparisionResult));
            }
        }
    }
}
