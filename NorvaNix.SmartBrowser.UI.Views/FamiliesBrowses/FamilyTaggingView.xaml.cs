/*
 * Reports mouse hover over this control to its FamiliesTreeViewModel data context, calling
 * SetTagsStaysOpenValue with true on enter and false on leave, and writes each event to Trace.
 */
using System.Diagnostics;
using System.Windows.Controls;
using System.Windows.Input;
using NorvaNix.SmartBrowser.UI.ViewModels.Browser.BrowserTreeOrganizer;

namespace NorvaNix.SmartBrowser.UI.Views.FamiliesBrowses;
public partial class FamilyTaggingView : UserControl
{
    public FamilyTaggingView()
    {
    InitializeComponent();
    }

    /// <summary>
    /// The cast throws if DataContext is null or of another type.
    /// </summary>
    private void FamilyTaggingView_MouseLeave(object sender, MouseEventArgs e)
    {
        Trace.WriteLine("FamilyTaggingView_MouseLeave");
        ((FamiliesTreeViewModel)DataContext).SetTagsStaysOpenValue(false);

    }

    private void FamilyTaggingView_MouseEnter(object sender, MouseEventArgs e)
    {
        Trace.WriteLine("FamilyTaggingView_MouseEnter");
        ((FamiliesTreeViewModel)DataContext).SetTagsStaysOpenValue(true);
    }
}
