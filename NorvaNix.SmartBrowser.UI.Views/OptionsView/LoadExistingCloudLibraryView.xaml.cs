/*
 * Code-behind for a user control defined in XAML; construction only loads the markup.
 */
namespace NorvaNix.SmartBrowser.UI.Views.OptionsView
{
    using System.Windows.Controls;

    public partial class LoadExistingCloudLibraryView : UserControl
    {
        #region >>>>>>>>>>>>>>>>>>>>>> Constructors >>>>>>>>>>>>>>>>>>>>>>>>>

        #region Ctor
        public LoadExistingCloudLibraryView()
        {
            // Named elements and bindings exist only after this call.
            this.InitializeComponent();
        }

        #endregion

        #endregion >>>>>>>>>>>>>>>>>>>>>> Constructors >>>>>>>>>>>>>>>>>>>>>>>>>

    }
}
