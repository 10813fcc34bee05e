using System.Windows.Controls;

namespace NorvaNix.SmartBrowser.UI.Views.OptionsView;

/// <summary>
/// Interaction logic for LibraryAccessControlView.xaml
/// </summary>
public partial class LibraryAccessControlView : UserControl
{
	public LibraryAccessControlView()
	{
		InitializeComponent();
	}
}
