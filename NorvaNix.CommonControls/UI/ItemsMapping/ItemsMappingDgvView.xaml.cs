/*
 * Code-behind for a user control whose only job is to load its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace NorvaNix.CommonControls.UI.ItemsMapping
{
    /// <summary>
    /// Interaction logic for ItemsMappingDgvView.xaml
    /// </summary>
    public partial class ItemsMappingDgvView : UserControl
    {
        public ItemsMappingDgvView()
        {
            InitializeComponent();
        }
    }
}
