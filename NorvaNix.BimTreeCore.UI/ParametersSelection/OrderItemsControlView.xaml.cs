/*
 * User control whose behaviour and layout are defined entirely in XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace NorvaNix.BimTreeCore.UI.ParametersSelection;

public partial class OrderItemsControlView : UserControl
{
    public OrderItemsControlView()
    {
        InitializeComponent();
    }
}
