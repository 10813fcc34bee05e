/*
 * Completes a drop by passing the dragged item and the target item, both already stored on the
 * shared view model, to InsertListViewItem.
 */
using NorvaNix.Revit.SmartBrowser.ModifyManager.RearrangeParameters.ViewModels;

namespace NorvaNix.Revit.SmartBrowser.ModifyManager.RearrangeParameters.Commands
{
    public class ListViewItemInsertedCommand : CommandBase
    {
        private readonly DragDropListingViewModel _viewModel;

        public ListViewItemInsertedCommand(DragDropListingViewModel viewModel) => _viewModel = viewModel;

        public override void Execute(object parameter)
        {
            // The command parameter is ignored, so both view-model properties must be set before
            // Execute runs.
            _viewModel.InsertListViewItem(_viewModel.InsertedListViewItemViewModel, _viewModel.TargetListViewItemViewModel);
        }
    }
}
