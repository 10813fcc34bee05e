/*
 * Revit dockable pane page bound to a QuickHideRepresenterModel. SetModel assigns the model. The
 * model's ViewLoaded is invoked from SetModel when the model has no parent view, and from the
 * first Loaded event when a model is already the data context. SetupDockablePane sizes the page
 * and places it as a floating pane.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using NorvaNix.BimTreeCore.ViewModels.BIM;
using NorvaNix.Wpf.Extensions.Base;
using NorvaNix.Wpf.Preload;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace NorvaNix.BimTreeCore.UI.QuickHide.Views;

public partial class QuickHideMainView : Page, IDockablePaneProvider
{
    public QuickHideMainView()
    {
        Preloader.Load();
        Loaded += MainView_Loaded;
        InitializeComponent();
    }

    public void SetModel(QuickHideRepresenterModel bimModel)
    {
        DataContext = bimModel;
        if (bimModel.ParentView is null)
        {
            ((QuickHideRepresenterModel)DataContext).ViewLoaded();
        }
    }

    private void MainView_Loaded(object sender, RoutedEventArgs e)
    {
        // The type check skips ViewLoaded when Loaded is raised before SetModel has assigned a
        // model.
        if (DataContext is QuickHideRepresenterModel)
        {
            ((QuickHideRepresenterModel)DataContext).ViewLoaded();
        }
        Loaded -= MainView_Loaded;
    }

    private void ViewClosing(object sender, CancelEventArgs e)
    {
        var model = (ViewModelBaseWithUIValidation)DataContext;
        if (model.CanClose())
        {
            model.Close -= CloseView;
            model.CloseView();
            return;
        }

        e.Cancel = true;
    }

    private void CloseView(bool b)
    {
        ((QuickHideRepresenterModel)DataContext).Close -= CloseView;
    }

    public void SetupDockablePane(DockablePaneProviderData data)
    {
        data.FrameworkElement = this;
        data.FrameworkElement.Height = 500;
        data.FrameworkElement.Width = 500;
        data.InitialState.DockPosition = DockPosition.Floating;
        // Revit's Rectangle takes left, top, right and bottom, so the floating pane starts at
        // (100,100) and spans 600 by 420.
        var initRect = new Rectangle(100, 100, 700, 520);
        data.InitialState.SetFloatingRectangle(initRect);
        // The pane is not shown on startup.
        data.VisibleByDefault = false;
    }
}
