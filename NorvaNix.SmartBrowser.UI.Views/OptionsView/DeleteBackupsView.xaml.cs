using System.Windows.Controls;

namespace NorvaNix.SmartBrowser.UI.Views.OptionsView;

/// <summary>
/// Interaction logic for DeleteBackupsView.xaml
/// </summary>
public partial class DeleteBackupsView : UserControl
{
	public DeleteBackupsView()
	{
		InitializeComponent();
	}
}
