/*
 * Closes the drag-and-drop listing window through its view model by calling CloseWindow with true,
 * whereas CancelCommand passes false.
 */
using NorvaNix.Revit.SmartBrowser.ModifyManager.RearrangeParameters.ViewModels;

namespace NorvaNix.Revit.SmartBrowser.ModifyManager.RearrangeParameters.Commands
{
    public class ApplyCommand : CommandBase
    {
        private DragDropListingViewModel _listViewItemListingViewModel;

        public ApplyCommand(DragDropListingViewModel listViewItemListingViewModel) => _listViewItemListingViewModel = listViewItemListingViewModel;

        public override void Execute(object parameter)
        {
            // The command parameter is ignored, so the true argument is the only thing this
            // command contributes.
            _listViewItemListingViewModel.CloseWindow(true);
        }
    }
}
