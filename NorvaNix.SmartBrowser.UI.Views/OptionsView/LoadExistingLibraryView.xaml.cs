/*
 * Code-behind for a user control whose content and bindings are all declared in XAML.
 */
namespace NorvaNix.SmartBrowser.UI.Views.OptionsView
{
    using System.Windows.Controls;


    public partial class LoadExistingLibraryView : UserControl
    {
        #region >>>>>>>>>>>>>>>>>>>>>> Constructors >>>>>>>>>>>>>>>>>>>>>>>>>

        #region Ctor
        public LoadExistingLibraryView()
        {
            // Builds the element tree from the markup.
            this.InitializeComponent();
        }

        #endregion

        #endregion >>>>>>>>>>>>>>>>>>>>>> Constructors >>>>>>>>>>>>>>>>>>>>>>>>>
    }
}
