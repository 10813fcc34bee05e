/*
 * WPF user control with no code of its own; the constructor only loads the layout declared in
 * XAML.
 */
using System.Windows.Controls;

namespace NorvaNix.SmartBrowser.UI.Views.FamiliesBrowses
{
    /// <summary>
    /// Interaction logic for TopFamiliesBySizeView.xaml
    /// </summary>
    public partial class TopFamiliesBySizeView : UserControl
    {
        public TopFamiliesBySizeView()
        {
            InitializeComponent();
        }
    }
}
