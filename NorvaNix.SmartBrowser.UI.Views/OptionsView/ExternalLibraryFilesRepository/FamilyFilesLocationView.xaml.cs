/*
 * Code-behind for a user control defined entirely in XAML, carrying no logic or state of its own.
 */
namespace NorvaNix.SmartBrowser.UI.Views.OptionsView.ExternalLibraryFilesRepository
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for FamilyFilesLocationView.xaml
    /// </summary>
    public partial class FamilyFilesLocationView : UserControl
    {
        #region >>>>>>>>>>>>>>>>>>>>>> Constructors >>>>>>>>>>>>>>>>>>>>>>>>>

        #region Ctor
        public FamilyFilesLocationView()
        {
            // Loads the markup; named elements stay null until this call returns.
            this.InitializeComponent();
        }

        #endregion

        #endregion >>>>>>>>>>>>>>>>>>>>>> Constructors >>>>>>>>>>>>>>>>>>>>>>>>>

    }
}
