using System.Windows.Controls;

namespace NorvaNix.SmartBrowser.UI.Views.OptionsView;

/// <summary>
/// Interaction logic for DeleteLibraryView.xaml
/// </summary>
public partial class DeleteLibraryView : UserControl
{
	public DeleteLibraryView()
	{
		InitializeComponent();
	}
}
