using System.Windows.Controls;

namespace NorvaNix.SmartBrowser.UI.Views.OptionsView;

/// <summary>
/// Interaction logic for CreateLibraryView.xaml
/// </summary>
public partial class CreateLibraryView : UserControl
{
	public CreateLibraryView()
	{
		InitializeComponent();
	}
}
