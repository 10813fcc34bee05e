/*
 * Window that shows a company library repository view model and closes when that model raises its
 * close event. The constructor binds the model and subscribes to its events; on first load the
 * window fixes its size and asks the model to load its data. Closing through the model sets the
 * dialog result first, and either close path detaches the window from the model's close event.
 */
namespace NorvaNix.SmartBrowser.UI.Views.OptionsView
{
    using NorvaNix.SmartBrowser.UI.ViewModels.OptionsViewModel;
    using NorvaNix.Wpf.Extensions.Base;

    using System;
    using System.Windows;

    /// <summary>
    /// Interaction logic for SimpleBrowserOptionsMainView.xaml
    /// </summary>
    public partial class SimpleBrowserOptionsMainView : Window
    {
        #region >>>>>>>>>>>>>>>>>>>>>> Constructors >>>>>>>>>>>>>>>>>>>>>>>>>

        #region Ctor.
        public SimpleBrowserOptionsMainView(CompanyLibraryRepositoryViewModel viewModel)
        {
            this.InitializeComponent();
            this.DataContext = viewModel;
            // The view model closes the window by raising Close with the dialog result to report.
            viewModel.Close += this.CloseView;
            this.Loaded += this.OptionsMainView_Loaded;
            this.Closed += this.OptionsMainView_Closed;
        }
        #endregion

        #endregion >>>>>>>>>>>>>>>>>>>>>> Constructors >>>>>>>>>>>>>>>>>>>>>>>>>

        #region >>>>>>>>>>>>>>>>>>>>>>> EVENTS >>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>

        #region Start up

        /// <summary>
        /// Invoked when the window is loaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OptionsMainView_Loaded(object sender, RoutedEventArgs e)
        {
            // Stops automatic sizing after the first load, so later content changes do not resize
            // the window.
            this.SizeToContent = SizeToContent.Manual;
            (this.DataContext as ViewModelBase)?.ViewLoaded();/*Load The ViewModels*/
            // Detaching makes this a one-time step; ViewLoaded does not run again if the window is
            // loaded again.
            this.Loaded -= this.OptionsMainView_Loaded;
        }
        #endregion

        #region Close events

        private void CloseView(bool b)
        {
            // For a window shown with ShowDialog, this value is what the ShowDialog call returns
            // to its caller.
            this.DialogResult = b;
            if (this.DataContext is ViewModelBase viewModel)
            {
                viewModel.Close -= this.CloseView;
            }

            // The close event was already detached above, so the Closed handler would have nothing
            // left to do.
            this.Closed -= this.OptionsMainView_Closed;
            this.Close();
        }

        private void OptionsMainView_Closed(object sender, EventArgs e)
        {
            if(this.DataContext is ViewModelBase viewModel)
            {
                // Detaching when the window closes any other way stops the view model from keeping
                // a reference to the closed window and calling CloseView on it.
                viewModel.Close -= this.CloseView;
            }
        }

        #endregion

        #endregion >>>>>>>>>>>>>>>>>>>>>>> EVENTS >>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>
    }
}
