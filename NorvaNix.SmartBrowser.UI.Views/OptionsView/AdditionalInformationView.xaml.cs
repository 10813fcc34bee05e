/*
 * Code-behind for an information control that opens clicked hyperlinks outside the application.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace NorvaNix.SmartBrowser.UI.Views.OptionsView;

public partial class AdditionalInformationView : UserControl
{
	public AdditionalInformationView()
	{
		InitializeComponent();
	}

	private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
	{
		// With UseShellExecute, the operating system opens the address in its default handler, and
		// Handled stops any further navigation.
		System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(e.Uri.AbsoluteUri) { UseShellExecute = true });
		e.Handled = true;
	}
}
