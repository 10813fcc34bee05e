namespace NorvaNix.SmartBrowser.UI.Views.OptionsView.CloudLibraryRepository
{
    using NorvaNix.SmartBrowser.UI.ViewModels.OptionsViewModel;

    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for CloudLibraryRepositoryView.xaml
    /// </summary>
    public partial class CloudLibraryRepositoryView : UserControl
    {
        #region >>>>>>>>>>>>>>>>>>>>>> Constructors >>>>>>>>>>>>>>>>>>>>>>>>>>>>

        #region Ctor.
        public CloudLibraryRepositoryView()
        {
            // InitializeComponent builds the element tree declared in the XAML; content and
            // bindings are all declared in markup.
            // Creates comboBoxLibraryCloudName; until this runs, that public field stays null.
            this.InitializeComponent();
        }
        #endregion

        #endregion >>>>>>>>>>>>>>>>>>>>>> Constructors >>>>>>>>>>>>>>>>>>>>>>>>>

    }
}
