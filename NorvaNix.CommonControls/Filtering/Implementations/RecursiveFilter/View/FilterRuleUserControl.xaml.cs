using System.Windows.Controls;

namespace NorvaNix.CommonControls.Filtering.Implementations.RecursiveFilter.View
{
    public partial class FilterRuleUserControl : UserControl
    {
        /// <summary>
        /// Builds the rule view's content from its XAML markup.
        /// </summary>
        public FilterRuleUserControl()
        {
            // Without this call the control shows none of its markup.
            InitializeComponent();
        }
    }
}
