namespace NorvaNix.Wpf.Common
{
    /// <summary>
    /// Created by NorvaNix.Wpf.Preload.Preloader only so that this library is loaded.
    /// </summary>
    public class Preload
    {
    }
}
