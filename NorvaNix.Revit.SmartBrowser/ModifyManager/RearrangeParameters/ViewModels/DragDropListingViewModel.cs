using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace NorvaNix.Revit.SmartBrowser.ModifyManager.RearrangeParameters.ViewModels
{
    /// <summary>
    /// The rearrange-parameters dialog: a family's parameters in order, moved up, down or dragged
    /// onto another one. Apply closes it keeping the new order, Cancel closes it without.
    /// </summary>
    public class DragDropListingViewModel
    {
        public DragDropListingViewModel(IEnumerable<string> parameterNames)
        {
            FamilyParameters = new ObservableCollection<MyFamilyParameter>(parameterNames.Select(x => new MyFamilyParameter(x)));
        }

        public ObservableCollection<MyFamilyParameter> FamilyParameters { get; }

        /// <summary>
        /// The dragged item and the one it was dropped on; drag and drop sets both.
        /// </summary>
        public MyFamilyParameter InsertedListViewItemViewModel { get; set; }

        public MyFamilyParameter TargetListViewItemViewModel { get; set; }

        /// <summary>
        /// True when the dialog was closed to apply the order of FamilyParameters.
        /// </summary>
        public bool Applied { get; private set; }

        /// <summary>
        /// Raised when the dialog is to close.
        /// </summary>
        public event EventHandler CloseRequested;

        public void CloseWindow(bool apply)
        {
            Applied = apply;
            CloseRequested?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The inserted item takes the target's place: for A, B, C, (B, C) gives A, C, B and
        /// (A, B) gives B, A, C.
        /// </summary>
        public void InsertListViewItem(MyFamilyParameter inserted, MyFamilyParameter target)
        {
            var index = FamilyParameters.IndexOf(target);
            FamilyParameters.Remove(inserted);
            FamilyParameters.Insert(index, inserted);
        }
    }
}
