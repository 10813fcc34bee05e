/*
 * Code-behind for a user control whose layout and data bindings are declared in XAML, with no
 * code-side logic.
 */
namespace NorvaNix.SmartBrowser.UI.Views.OptionsView.LibraryReaderRepository
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for FamilyCreationView.xaml
    /// </summary>
    public partial class FamilyCreationView : UserControl
    {
        #region >>>>>>>>>>>>>>>>>>>>>> Constructors >>>>>>>>>>>>>>>>>>>>>>>>>

        #region Ctor
        public FamilyCreationView()
        {
            // Loads and connects the XAML content; nothing else happens at construction.
            this.InitializeComponent();
        }

        #endregion

        #endregion >>>>>>>>>>>>>>>>>>>>>> Constructors >>>>>>>>>>>>>>>>>>>>>>>>>

    }
}
