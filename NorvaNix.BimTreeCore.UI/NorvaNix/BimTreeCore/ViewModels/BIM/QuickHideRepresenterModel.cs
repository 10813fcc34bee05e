using System.Windows;
using NorvaNix.Wpf.Extensions.Base;

namespace NorvaNix.BimTreeCore.ViewModels.BIM
{
    /// <summary>
    /// View model of the quick-hide pane.
    /// </summary>
    public class QuickHideRepresenterModel : ViewModelBaseWithUIValidation
    {
        /// <summary>
        /// The view that hosts the pane and tells this model when it has loaded. While it is null,
        /// the pane tells the model itself, as soon as it is given the model.
        /// </summary>
        public FrameworkElement ParentView { get; set; }
    }
}
