using System.Windows.Controls;

namespace NorvaNix.SmartBrowser.UI.Views.OptionsView.CloudLibraryRepository
{
    /// <summary>
    /// Interaction logic for CloudLibraryRepositoryView.xaml
    /// </summary>
    public partial class CloudLibraryRepositoryView : UserControl
    {
        public CloudLibraryRepositoryView()
        {
            // Creates comboBoxLibraryCloudName; until this runs, that public field stays null.
            InitializeComponent();
        }
    }
}
