using System.Drawing;

namespace NorvaNix.Revit.SmartBrowser.Properties
{
    /// <summary>
    /// The add-in's resources: its application data folders and file names, and blank placeholder
    /// images where the art is missing.
    /// </summary>
    internal static class Resources
    {
        internal static string ApplicationData_ProductH91 => "NorvaNix";
        internal static string ApplicationData_SubProductH91 => "SmartBrowser";
        internal static string ApplicationData_ProductBRARINO => "NorvaNix";
        internal static string ApplicationData_SubProductBRARINO => "FamilyBrowser";
        internal static string Configutation_File => "FamilyBrowserConfigurationSettings.xml";
        internal static string SmartBrowser_LogFile => "SmartBrowser.log";
        internal static string SmartBrowser_FamiliesFile => "FamilyParameters.xml";

        /// <summary>
        /// No key is shipped: nothing calls the Crypt classes.
        /// </summary>
        internal static string Crypto => "";

        internal static Bitmap icon_16x16_help => new Bitmap(16, 16);
        internal static Bitmap icon_16x16_about1 => new Bitmap(16, 16);
        internal static Bitmap RecommendedUpdate => new Bitmap(16, 16);
        internal static Bitmap information => new Bitmap(16, 16);
        internal static Bitmap SmartBrowser32 => new Bitmap(32, 32);
        internal static Bitmap SmartBrowserUpdate32 => new Bitmap(32, 32);
        internal static Bitmap _Blank128 => new Bitmap(128, 128);
    }
}
