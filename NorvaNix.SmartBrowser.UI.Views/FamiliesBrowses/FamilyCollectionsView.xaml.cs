/*
 * WPF user control whose layout lives entirely in its paired XAML markup.
 */
using System.Windows.Controls;

namespace NorvaNix.SmartBrowser.UI.Views.FamiliesBrowses
{
    public partial class FamilyCollectionsView : UserControl
    {
        public FamilyCollectionsView()
        {
            InitializeComponent();
        }
    }
}
