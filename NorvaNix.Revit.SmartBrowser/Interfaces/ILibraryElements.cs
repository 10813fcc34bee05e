/*
 * Declares settable members for the document container, message dialogs and progress reporting,
 * plus one asynchronous operation that takes a sort-mark parameter, family-type info and a grid.
 */
using System.Threading.Tasks;
using NorvaNix.CommonControls.UI.DialogService;
using NorvaNix.CommonControls.UI.Progress;
using NorvaNix.ElementExtentions;
using NorvaNix.Revit.SmartBrowser.ModifyManager;
using NorvaNix.SmartBrowser.Models.FamilyLibrary;

namespace NorvaNix.Revit.SmartBrowser.Interfaces
{
    public interface ILibraryElements
    {
        DocumentContainer DocH { get; set; }
        IMessageDialogService MessageDialogService { get; set; }
        IProgressReportService ProgressDialogService { get; set; }
        /// <summary>
        /// Returns a Task with no result value, so callers await it for completion only.
        /// </summary>
        Task RenumberLibraryElements(ParameterData sortMarkParameter, NorvaNix.Revit.SmartBrowser.ModifyManager.FamilyTypeInfo familyTypeInfo, System.Windows.Forms.DataGridView dataGridView);
    }
}
