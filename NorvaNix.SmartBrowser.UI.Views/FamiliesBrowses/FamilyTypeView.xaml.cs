/*
 * WPF user control; its constructor only builds the content declared in XAML.
 */
using System.Windows.Controls;

namespace NorvaNix.SmartBrowser.UI.Views.FamiliesBrowses
{
    public partial class FamilyTypeView : UserControl
    {
        public FamilyTypeView()
        {
            InitializeComponent();
        }
    }
}
