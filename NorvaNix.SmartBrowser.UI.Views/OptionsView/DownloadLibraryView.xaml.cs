using System.Windows.Controls;

namespace NorvaNix.SmartBrowser.UI.Views.OptionsView;

/// <summary>
/// Interaction logic for DownloadLibraryView.xaml
/// </summary>
public partial class DownloadLibraryView : UserControl
{
	public DownloadLibraryView()
	{
		InitializeComponent();
	}
}
