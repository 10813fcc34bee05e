/*
 * Code-behind whose only logic is loading its XAML-defined layout.
 */
using System.Windows.Controls;

namespace NorvaNix.SmartBrowser.UI.Views.OptionsView;

public partial class AddRemoveFoldersView : UserControl
{
	public AddRemoveFoldersView()
	{
		InitializeComponent();
	}
}
