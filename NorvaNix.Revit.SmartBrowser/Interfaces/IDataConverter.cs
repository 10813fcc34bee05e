/*
 * Declares one method that builds a DataTable from a WinForms DataGridView.
 */
using System.Data;
using System.Windows.Forms;

namespace NorvaNix.Revit.SmartBrowser.Interfaces
{
    public interface IDataConverter
    {
        DataTable GetData(DataGridView dataGridView);
    }
}
