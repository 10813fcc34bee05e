/*
 * Code-behind that loads the library information layout and defines a text-changed handler that
 * performs no action.
 */
using System.Windows.Controls;

namespace NorvaNix.SmartBrowser.UI.Views.OptionsView;

/// <summary>
/// Interaction logic for LibraryInformationView.xaml
/// </summary>
public partial class LibraryInformationView : UserControl
{
	public LibraryInformationView()
	{
		InitializeComponent();
	}

	private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
	{
	}
}
