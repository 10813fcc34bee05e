/*
 * User control that runs the shared Preloader step before building its XAML content.
 */
using System.Windows;
using System.Windows.Controls;
using NorvaNix.Wpf.Preload;

namespace NorvaNix.BimTreeCore.UI.Grouping;

public partial class SimpleSelectItemsView : UserControl
{
    public SimpleSelectItemsView()
    {
        Preloader.Load();
        InitializeComponent();
    }
}
