/*
 * WPF user control with no logic beyond loading its XAML layout.
 */
using System.Windows.Controls;

namespace NorvaNix.SmartBrowser.UI.Views.FamiliesBrowses
{
    public partial class FamilyControlView : UserControl
    {
        public FamilyControlView()
        {
            InitializeComponent();
        }
    }
}
