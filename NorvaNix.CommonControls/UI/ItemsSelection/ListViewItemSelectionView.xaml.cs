namespace NorvaNix.CommonControls.UI.ItemsSelection;

/// <summary>
///     Логика взаимодействия для ListViewItemSelectionView.xaml
/// </summary>
public partial class ListViewItemSelectionView {
    public ListViewItemSelectionView() {
        // Loads the XAML, so the DoubleClickTrigger field stays null until this runs.
        InitializeComponent();
    }
}
