using System.Windows.Controls;

namespace NorvaNix.CommonControls.LoadFamilies
{
    /// <summary>
    /// Interaction logic for MultiSelectItemsControlListView.xaml
    /// </summary>
    public partial class MultiSelectItemsControlListView : UserControl
    {
        /// <summary>
        /// Builds the list view's content from its XAML markup.
        /// </summary>
        public MultiSelectItemsControlListView()
        {
            // Without this call the control shows none of its markup.
            InitializeComponent();
        }
    }
}
