using System.Windows.Controls;

namespace NorvaNix.CommonControls.Filtering.Implementations.RecursiveFilter.View
{
    public partial class FilterSetUserControlFixedSize : UserControl
    {
        /// <summary>
        /// Builds the fixed-size set view from its XAML markup.
        /// </summary>
        public FilterSetUserControlFixedSize()
        {
            // Without this call the control shows none of its markup.
            InitializeComponent();
        }
    }
}
