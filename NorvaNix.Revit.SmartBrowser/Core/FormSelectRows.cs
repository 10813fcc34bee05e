using System.Data;
using System.Windows.Forms;
using NorvaNix.SmartBrowser.Mui;

namespace NorvaNix.Revit.SmartBrowser.Core
{
    /// <summary>
    /// A plain dialog listing the rows of a table, each with its Selected box; only the box can be
    /// changed, and the column headers are the columns' captions, in the user's language.
    /// </summary>
    internal class FormSelectRows : Form
    {
        internal FormSelectRows(string caption, DataTable table)
        {
            Text = caption;
            Width = 800;
            Height = 450;
            StartPosition = FormStartPosition.CenterScreen;
            var grid = new DataGridView { Dock = DockStyle.Fill, AutoGenerateColumns = false, AllowUserToAddRows = false, AllowUserToDeleteRows = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells };
            foreach (DataColumn column in table.Columns)
            {
                var selected = column.ColumnName == SBGlobalConstants.txtSelected;
                grid.Columns.Add(new DataGridViewColumn(selected ? new DataGridViewCheckBoxCell() : new DataGridViewTextBoxCell())
                {
                    Name = column.ColumnName, DataPropertyName = column.ColumnName, HeaderText = SBGlobalConstants.GetColumnName(column.Caption), ReadOnly = !selected
                });
            }
            grid.DataSource = table;
            // A ticked box reaches the table at once, not only when the cell is left.
            grid.CurrentCellDirtyStateChanged += (s, e) => grid.CommitEdit(DataGridViewDataErrorContexts.Commit);

            var ok = new Button { Text = SmartBrowserMui.GetString("buttonOk", "OK"), DialogResult = DialogResult.OK, Dock = DockStyle.Right };
            var cancel = new Button { Text = SmartBrowserMui.GetString("buttonCancel", "Cancel"), DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
            var buttons = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            buttons.Controls.AddRange(new Control[] { ok, cancel });
            Controls.AddRange(new Control[] { grid, buttons });
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }
}
