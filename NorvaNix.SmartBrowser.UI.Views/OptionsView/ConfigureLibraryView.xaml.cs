using System.Windows.Controls;

namespace NorvaNix.SmartBrowser.UI.Views.OptionsView;

/// <summary>
/// Interaction logic for ConfigureLibraryView.xaml
/// </summary>
public partial class ConfigureLibraryView : UserControl
{
	public ConfigureLibraryView()
	{
		InitializeComponent();
	}
}
