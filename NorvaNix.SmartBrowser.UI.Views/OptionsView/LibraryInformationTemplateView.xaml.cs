using System.Windows.Controls;

namespace NorvaNix.SmartBrowser.UI.Views.OptionsView;

/// <summary>
/// Interaction logic for LibraryInformationTemplateView.xaml
/// </summary>
public partial class LibraryInformationTemplateView : UserControl
{
	public LibraryInformationTemplateView()
	{
		InitializeComponent();
	}
}
