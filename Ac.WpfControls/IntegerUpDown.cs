using System.Windows.Controls;

namespace Ac.WpfControls
{
    /// <summary>
    /// Up/down box for whole numbers. The project only creates one, to load this library.
    /// </summary>
    public class IntegerUpDown : Control
    {
    }
}
