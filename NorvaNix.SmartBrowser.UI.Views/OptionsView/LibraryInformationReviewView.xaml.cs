using System.Windows.Controls;

namespace NorvaNix.SmartBrowser.UI.Views.OptionsView;

/// <summary>
/// Interaction logic for LibraryInformationReviewView.xaml
/// </summary>
public partial class LibraryInformationReviewView : UserControl
{
	public LibraryInformationReviewView()
	{
		InitializeComponent();
	}
}
