using System.Windows.Controls;

namespace NorvaNix.CommonControls.Filtering.Implementations.RecursiveFilter.View
{
    public partial class FilterSetUserControlAutoSize : UserControl
    {
        /// <summary>
        /// Builds the auto-size set view from its XAML markup.
        /// </summary>
        public FilterSetUserControlAutoSize()
        {
            // Without this call the control shows none of its markup.
            InitializeComponent();
        }
    }
}
