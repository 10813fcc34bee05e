/*
 * Dialog window driven by its ViewModelBase data context: the model is notified once on load, and
 * its CanClose decides whether each close attempt proceeds or is cancelled.
 */
using System.ComponentModel;
using System.Windows;
using NorvaNix.Wpf.Extensions.Base;
using NorvaNix.Wpf.Preload;

namespace NorvaNix.BimTreeCore.UI.Grouping;

public partial class SimpleSelectItemsMainWindow : Window
{
    public SimpleSelectItemsMainWindow()
    {
        Preloader.Load();

        Closing += ViewClosing;
        Loaded += MainView_Loaded;
        InitializeComponent();
    }

    private void MainView_Loaded(object sender, RoutedEventArgs e)
    {
        ((ViewModelBase)DataContext).ViewLoaded();
        // Unsubscribing keeps ViewLoaded to a single call if Loaded is raised again.
        Loaded -= MainView_Loaded;
    }

    private void ViewClosing(object sender, CancelEventArgs e)
    {
        var model = (ViewModelBase)DataContext;
        if (model.CanClose())
        {
            model.Close -= CloseView;
            model.CloseView();
        }
        else
        {
            e.Cancel = true;
        }
    }

    public void CloseView(bool b)
    {
        // DialogResult can be set only on a window shown with ShowDialog; the Close call below
        // still passes through ViewClosing.
        DialogResult = b;
        ((ViewModelBase)DataContext).Close -= CloseView;
        Close();
    }
}
