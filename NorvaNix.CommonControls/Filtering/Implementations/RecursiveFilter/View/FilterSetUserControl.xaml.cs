using System.Windows.Controls;

namespace NorvaNix.CommonControls.Filtering.Implementations.RecursiveFilter.View
{
    public partial class FilterSetUserControl : UserControl
    {
        /// <summary>
        /// Builds the set view's content from its XAML markup.
        /// </summary>
        public FilterSetUserControl()
        {
            // Without this call the control shows none of its markup.
            InitializeComponent();
        }
    }
}
