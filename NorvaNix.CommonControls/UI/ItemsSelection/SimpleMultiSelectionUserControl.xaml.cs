/*
 * WPF user control code-behind; construction only loads its markup-defined content.
 */
using System.Windows.Controls;

namespace NorvaNix.CommonControls.UI.ItemsSelection
{
    public partial class SimpleMultiSelectionUserControl : UserControl
    {
        public SimpleMultiSelectionUserControl()
        {
            InitializeComponent();
        }
    }
}
