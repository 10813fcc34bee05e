using System.Windows.Controls;

namespace NorvaNix.CommonControls.LoadFamilies
{
    /// <summary>
    /// Interaction logic for MultiSelectItemsWithButtonControl.xaml
    /// </summary>
    public partial class MultiSelectItemsWithButtonControl : UserControl
    {
        /// <summary>
        /// Builds the control's content from its XAML markup.
        /// </summary>
        public MultiSelectItemsWithButtonControl()
        {
            // Without this call the control shows none of its markup.
            InitializeComponent();
        }
    }
}
