/*
 * Closes the drag-and-drop listing window through its view model by calling CloseWindow with
 * false, whereas ApplyCommand passes true.
 */
using NorvaNix.Revit.SmartBrowser.ModifyManager.RearrangeParameters.ViewModels;

namespace NorvaNix.Revit.SmartBrowser.ModifyManager.RearrangeParameters.Commands
{
    public class CancelCommand : CommandBase
    {
        private DragDropListingViewModel _listViewItemListingViewModel;

        public CancelCommand(DragDropListingViewModel listViewItemListingViewModel) => _listViewItemListingViewModel = listViewItemListingViewModel;

        public override void Execute(object parameter)
        {
            // The command parameter is ignored, so the false argument is the only thing this
            // command contributes.
            _listViewItemListingViewModel.CloseWindow(false);
        }
    }
}
