/*
 * Static Load builds a discarded instance whose constructor calls Preloader.Load.
 */
using NorvaNix.Wpf.Preload;

namespace NorvaNix.SmartBrowser.Wpf.Styles
{
    public class SmartBrowserWpfStylesHack
    {
        public SmartBrowserWpfStylesHack()
        {
            Preloader.Load();
        }

        public static void Load()
        {
            // The instance is discarded; only the constructor's call matters.
            new SmartBrowserWpfStylesHack();
        }
    }
}
