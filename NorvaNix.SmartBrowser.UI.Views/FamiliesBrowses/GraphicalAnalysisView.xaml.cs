/*
 * Window for a GraphicalAnalysisViewModel: it closes when the view model raises Close, is placed
 * near the mouse on first load, and unsubscribes from Close once closed.
 */
using System;
using System.Windows;
using NorvaNix.Common.UI;
using NorvaNix.SmartBrowser.UI.ViewModels.Browser;

namespace NorvaNix.SmartBrowser.UI.Views.FamiliesBrowses
{
    /// <summary>
    /// Логика взаимодействия для GraphicalAnalysisView.xaml
    /// </summary>
    public partial class GraphicalAnalysisView
    {
        public GraphicalAnalysisView(GraphicalAnalysisViewModel graphicalAnalysisVm)
        {
            InitializeComponent();
            if (graphicalAnalysisVm != null)
            {
                DataContext = graphicalAnalysisVm;
                graphicalAnalysisVm.Close += CloseView;
            }

            Loaded += ViewLoaded;
            Closed += ViewClosed;

            // Assigned after InitializeComponent, so these override any size set in XAML.
            Height = 550;
            Width = 700;
        }

        private void ViewLoaded(object sender, RoutedEventArgs e)
        {
            WindowStateSettingsHelper.SetFormLocationByMouse(this);
            // Unsubscribing here makes the mouse-based positioning run only on the first load.
            Loaded -= ViewLoaded;
        }

        private void CloseView(bool closed)
        {
            Close();
        }

        private void ViewClosed(object sender, EventArgs e)
        {
            // A null or mismatched DataContext, as when the constructor got null, throws here and
            // is swallowed.
            try
            {
                ((GraphicalAnalysisViewModel)DataContext).Close -= CloseView;
            }
            catch
            {
                // ignored
            }
        }
    }
}
