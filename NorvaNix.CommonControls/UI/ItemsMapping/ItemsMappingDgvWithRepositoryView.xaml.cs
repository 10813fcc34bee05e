/*
 * Hosts a window that, once loaded, can place itself at the mouse position and then tells its
 * view-model it is ready. Closing goes through CloseView, which sets the dialog result, or through
 * the Closed event, and both paths detach CloseView from the view-model's Close event.
 */
using System;
using System.Windows;
using NorvaNix.Common;
using NorvaNix.CommonControls.UI.RepositoriesUI.RepositoryManager.Views;
using NorvaNix.Wpf.Extensions.Base;
using NorvaNix.Wpf.Preload;
using static NorvaNix.Common.UI.WindowStateSettingsHelper;
using NorvaNix.Common.UI;

namespace NorvaNix.CommonControls.UI.ItemsMapping;

/// <summary>
/// Interaction logic for ItemsMappingDgvWithRepositoryView.xaml
/// </summary>
public partial class ItemsMappingDgvWithRepositoryView : Window
{
    /// <summary>
    /// Set once in the constructor and read only when the window loads.
    /// </summary>
    private bool _setlocationByMouse;

    public ItemsMappingDgvWithRepositoryView(bool setlocationByMouse)
    {
        Preloader.Load();
        InitializeComponent();
        _setlocationByMouse = setlocationByMouse;
        Loaded += new RoutedEventHandler(OptionsMainView_Loaded);
        Closed += OptionsMainView_Closed;
    }

    private void OptionsMainView_Loaded(object sender, RoutedEventArgs e)
    {
        if (_setlocationByMouse)
        {
            WindowStateSettingsHelper.SetFormLocationByMouse(this);
        }

        (DataContext as ViewModelBase)?.ViewLoaded();
    }

    public void CloseView(bool b)
    {
        try
        {
            // Sets the value ShowDialog returns, and any exception thrown in this block is
            // swallowed.
            this.DialogResult = b;

            if (DataContext is ViewModelBase vm)
            {
                vm.Close -= CloseView;
            }

            // This method has already detached the view-model handler, so the Closed handler is
            // removed.
            this.Closed -= OptionsMainView_Closed;
            Close();
        }
        catch
        {
        }

    }

    private void OptionsMainView_Closed(object? sender, EventArgs e)
    {
        if (DataContext is ViewModelBase vm)
        {
            vm.Close -= CloseView;
        }
    }
}
