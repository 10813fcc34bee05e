/*
 * Window code-behind that binds a full options view model, notifies it once after loading, and
 * closes with the view model's dialog result when it raises Close, unsubscribing on every close
 * path.
 */
using System;
using System.Windows;
using NorvaNix.SmartBrowser.UI.ViewModels.OptionsViewModel;
using NorvaNix.Wpf.Extensions.Base;

namespace NorvaNix.SmartBrowser.UI.Views.OptionsView;

public partial class FullOptionsMainView
{
	public FullOptionsMainView(FullOptionsMainViewModel viewModel)
	{
		InitializeComponent();

		// With a null view model, no DataContext or Close handler is set, so later handlers skip
		// their view model work.
		if (viewModel is not null)
		{
			DataContext = viewModel;
			viewModel.Close += CloseView;
		}
		Loaded += OptionsMainView_Loaded;
		Closed += OptionsMainView_Closed;
	}

	private void OptionsMainView_Loaded(object sender, RoutedEventArgs e)
	{
		// Switching to manual sizing after loading means later content changes no longer resize
		// the window.
		SizeToContent = SizeToContent.Manual;
		(DataContext as ViewModelBase)?.ViewLoaded();
		Loaded -= OptionsMainView_Loaded;
	}

	private void CloseView(bool b)
	{
		DialogResult = b;
		if (DataContext is ViewModelBase viewModel)
		{
			viewModel.Close -= CloseView;
		}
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
