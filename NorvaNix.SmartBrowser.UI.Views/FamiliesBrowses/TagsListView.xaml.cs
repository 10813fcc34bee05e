/*
 * WPF user control; all of its content is declared in XAML markup.
 */
using System.Windows.Controls;
namespace NorvaNix.SmartBrowser.UI.Views.FamiliesBrowses
{
    public partial class TagsListView : UserControl
    {
        public TagsListView()
        {
            InitializeComponent();
        }
    }
}
