/*
 * Window code-behind that binds an options view model, tells it once when the window has loaded,
 * and closes with a dialog result when the view model raises Close. The window's handler on that
 * event is removed both on this path and when the user closes the window another way.
 */
using System;
using System.Windows;
using NorvaNix.SmartBrowser.UI.ViewModels.OptionsViewModel;
using NorvaNix.Wpf.Extensions.Base;

namespace NorvaNix.SmartBrowser.UI.Views.OptionsView;

/// <summary>
/// Interaction logic for BrowserOptionsMainView.xaml
/// </summary>
public partial class BrowserOptionsMainView
{
	public BrowserOptionsMainView(OptionsMainViewModel viewModel)
	{
		InitializeComponent();

		DataContext = viewModel;
		viewModel.Close += CloseView;
		Loaded += OptionsMainView_Loaded;
		Closed += OptionsMainView_Closed;
	}

	private void OptionsMainView_Loaded(object sender, RoutedEventArgs e)
	{
		(DataContext as ViewModelBase)?.ViewLoaded();
		// Unsubscribing makes ViewLoaded run only on the first Loaded.
		Loaded -= OptionsMainView_Loaded;
	}

	private void CloseView(bool b)
	{
		DialogResult = b;
		if (DataContext is ViewModelBase viewModel)
		{
			viewModel.Close -= CloseView;
		}
		// Detached before Close() so the Closed handler does not run the same unsubscribe again.
		Closed -= OptionsMainView_Closed;
		Close();
	}

	private void OptionsMainView_Closed(object? sender, EventArgs e)
	{
		if (DataContext is ViewModelBase viewModel)
		{
			viewModel.Close -= CloseView;
		}//Needed when user closes window with 'x'
	}
}
