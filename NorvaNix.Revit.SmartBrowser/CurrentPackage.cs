using System.IO;
using System.Xml.Serialization;
using Ac.AppApi.v3_0_2.Models.Packages;

namespace NorvaNix.Revit.SmartBrowser
{
    /// <summary>
    /// The package settings shipped beside the add-in (NorvaNix.Revit.SmartBrowser.package.xml):
    /// the package and this component, as released and as installed.
    /// </summary>
    public class PackageSettings
    {
        public string ComponentId { get; set; }
        public Package Package { get; set; }
        public InstalledPackage InstalledPackage { get; set; }
        public PackageComponent Component { get; set; }
        public InstalledComponent InstalledComponent { get; set; }

        internal static readonly PackageSettings Current = Read();

        private static PackageSettings Read()
        {
            var file = Path.ChangeExtension(typeof(PackageSettings).Assembly.Location, ".package.xml");
            using (var stream = File.OpenRead(file))
            {
                return (PackageSettings)new XmlSerializer(typeof(PackageSettings)).Deserialize(stream);
            }
        }
    }

    public static class CurrentPackage
    {
        public static Package Package => PackageSettings.Current.Package;
        public static InstalledPackage InstalledPackage => PackageSettings.Current.InstalledPackage;
    }

    public static class CurrentComponent
    {
        public static PackageComponent Component => PackageSettings.Current.Component;
        public static InstalledComponent InstalledComponent => PackageSettings.Current.InstalledComponent;

        /// <summary>
        /// The main button shows the update badge when an update is waiting.
        /// </summary>
        public static void SetBitmapForMainButton(NorvaNix.Revit.MenuBuilder.DropDownButton button, bool needsUpdate)
        {
            button.LargeImage = needsUpdate ? Properties.Resources.SmartBrowserUpdate32 : Properties.Resources.SmartBrowser32;
        }
    }

    public static class CurrentComponentId
    {
        public static string Id => PackageSettings.Current.ComponentId;
    }
}
