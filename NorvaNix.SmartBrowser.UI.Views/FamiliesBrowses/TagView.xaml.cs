/*
 * WPF user control whose visual content comes wholly from its XAML.
 */
using System.Windows.Controls;
namespace NorvaNix.SmartBrowser.UI.Views.FamiliesBrowses
{
    public partial class TagView : UserControl
    {
        public TagView()
        {
            InitializeComponent();
        }
    }
}
