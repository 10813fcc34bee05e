namespace NorvaNix.Wpf.Styles
{
    /// <summary>
    /// Created by NorvaNix.Wpf.Preload.Preloader only so that this library is loaded.
    /// </summary>
    public class WpfStylesPreload
    {
    }
}
