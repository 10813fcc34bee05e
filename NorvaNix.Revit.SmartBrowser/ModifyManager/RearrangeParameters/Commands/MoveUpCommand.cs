/*
 * Walks FamilyParameters in order, finds the first selected item that has a predecessor, and
 * passes that predecessor and the selected item to InsertListViewItem. Only one item is handled
 * per call.
 */
using NorvaNix.Revit.SmartBrowser.ModifyManager.RearrangeParameters.ViewModels;

namespace NorvaNix.Revit.SmartBrowser.ModifyManager.RearrangeParameters.Commands
{
    public class MoveUpCommand : CommandBase
    {
        private DragDropListingViewModel _listViewItemListingViewModel;

        public MoveUpCommand(DragDropListingViewModel listViewItemListingViewModel) => _listViewItemListingViewModel = listViewItemListingViewModel;


        public override void Execute(object parameter)
        {
            MyFamilyParameter prevListViewItemViewModel = null;

            // The first item can't qualify because prev is still null. Example: with A, B, C and C
            // selected, the check succeeds at C, giving InsertListViewItem(B, C). If only A is
            // selected, nothing happens.
            foreach (MyFamilyParameter listViewItemViewModel in _listViewItemListingViewModel.FamilyParameters)
            {
                if (prevListViewItemViewModel is not null)
                {
                    if (listViewItemViewModel.IsSelected)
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
