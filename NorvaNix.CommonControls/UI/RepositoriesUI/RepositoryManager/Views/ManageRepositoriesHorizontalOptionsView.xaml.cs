using System.Windows.Controls;

namespace NorvaNix.CommonControls.UI.RepositoriesUI.RepositoryManager.Views
{
    /// <summary>
    /// Strip above the mapping grid for the mapping repositories.
    /// </summary>
    public partial class ManageRepositoriesHorizontalOptionsView : UserControl
    {
        public ManageRepositoriesHorizontalOptionsView()
        {
            InitializeComponent();
        }
    }
}
