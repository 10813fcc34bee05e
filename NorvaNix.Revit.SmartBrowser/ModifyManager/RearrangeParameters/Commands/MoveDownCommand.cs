/*
 * Walks FamilyParameters in order, finds the first selected item that has a successor, and passes
 * that item and its successor to InsertListViewItem. Only one item is handled per call.
 */
using NorvaNix.Revit.SmartBrowser.ModifyManager.RearrangeParameters.ViewModels;

namespace NorvaNix.Revit.SmartBrowser.ModifyManager.RearrangeParameters.Commands
{
    public class MoveDownCommand : CommandBase
    {
        private DragDropListingViewModel _listViewItemListingViewModel;

        public MoveDownCommand(DragDropListingViewModel listViewItemListingViewModel) => _listViewItemListingViewModel = listViewItemListingViewModel;


        public override void Execute(object parameter)
        {
            MyFamilyParameter prevListViewItemViewModel = null;

            // The first item is skipped because prev is still null. Example: with A, B, C and B
            // selected, the check succeeds at C, giving InsertListViewItem(B, C). If only C is
            // selected, nothing happens.
            foreach (MyFamilyParameter listViewItemViewModel in _listViewItemListingViewModel.FamilyParameters)
            {
                if (prevListViewItemViewModel is not null)
                {
                    if (prevListViewItemViewModel.IsSelected)
                    {
                        _listViewItemListingViewModel.InsertListViewItem(prevListViewItemViewModel, listViewItemViewModel);

                        // The loop stops after the first call, so any later selected items are
                        // left where they are.
                        break;
                    }
                }

                prevListViewItemViewModel = listViewItemViewModel;
            }
        }
    }
}
