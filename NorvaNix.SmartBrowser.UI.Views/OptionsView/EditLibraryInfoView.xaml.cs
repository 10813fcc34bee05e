using System.Windows.Controls;

namespace NorvaNix.SmartBrowser.UI.Views.OptionsView;

/// <summary>
/// Interaction logic for EditLibraryInfoView.xaml
/// </summary>
public partial class EditLibraryInfoView : UserControl
{
	public EditLibraryInfoView()
	{
		InitializeComponent();
	}
}
