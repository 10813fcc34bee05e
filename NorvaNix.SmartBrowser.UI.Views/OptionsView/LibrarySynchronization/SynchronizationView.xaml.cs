/*
 * Code-behind for a user control defined in XAML that holds no state and runs no logic of its own.
 */
namespace NorvaNix.SmartBrowser.UI.Views.OptionsView.LibrarySynchronization
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for SynchronizationView.xaml
    /// </summary>
    public partial class SynchronizationView : UserControl
    {
        #region >>>>>>>>>>>>>>>>>>>>>> Constructors >>>>>>>>>>>>>>>>>>>>>>>>>>>>

        #region Ctor.
        public SynchronizationView()
        {
            // Builds the declared element tree and its bindings.
            this.InitializeComponent();
        }
        #endregion

        #endregion >>>>>>>>>>>>>>>>>>>>>> Constructors >>>>>>>>>>>>>>>>>>>>>>>>>

    }
}
