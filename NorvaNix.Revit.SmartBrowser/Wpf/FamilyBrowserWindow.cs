using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using NorvaNix.SmartBrowser.Models.FamilyLibrary;
using NorvaNix.SmartBrowser.UI.ViewModels.Browser.BrowserTreeOrganizer;
using NorvaNix.SmartBrowser.UI.Views.FamiliesBrowses;

namespace NorvaNix.Revit.SmartBrowser.Wpf
{
    /// <summary>
    /// The family browser: the families views over a FamiliesTreeViewModel that holds the families
    /// shown. It is WPF, so Windows Forms paths must not name it.
    /// </summary>
    internal class FamilyBrowserWindow : Window
    {
        private FamilyBrowserWindow(string title, List<oFamily> families)
        {
            Title = title;
            Width = 900;
            Height = 600;
            DataContext = new FamiliesTreeViewModel { Families = families };
            var panel = new DockPanel();
            // The last view fills what the others leave.
            foreach (var (view, dock) in new (UIElement, Dock)[] { (new FamilyControlView(), Dock.Top), (new FamilyTaggingView(), Dock.Top), (new SelectedFamilyView(), Dock.Right), (new FamilyCollectionsView(), Dock.Left) })
            {
                DockPanel.SetDock(view, dock);
                panel.Children.Add(view);
            }
            Content = panel;
        }

        /// <summary>
        /// Shows the families until the user closes the browser.
        /// </summary>
        internal static void Browse(string title, List<oFamily> families)
        {
            new FamilyBrowserWindow(title, families).ShowDialog();
        }
    }
}
