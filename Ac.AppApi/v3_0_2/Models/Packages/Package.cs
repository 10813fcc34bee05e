using System.Collections.Generic;

namespace Ac.AppApi.v3_0_2.Models.Packages
{
    /// <summary>
    /// A released package: its identity and version, its components and its parameters.
    /// </summary>
    public class Package
    {
        public PackageDefinition Definition { get; set; } = new PackageDefinition();
        public string DisplayName { get; set; }
        public int VersionMinor { get; set; }
        public int VersionBuild { get; set; }
        public List<PackageComponent> Components { get; set; } = new List<PackageComponent>();
        public ParameterCollection Parameters { get; set; } = new ParameterCollection();
    }

    public class PackageDefinition
    {
        public string Id { get; set; }
        public int VersionMajor { get; set; }
    }

    /// <summary>
    /// One component (add-in) of a package.
    /// </summary>
    public class PackageComponent
    {
        public ComponentDefinition Definition { get; set; } = new ComponentDefinition();
        public string DisplayName { get; set; }
        public ParameterCollection Parameters { get; set; } = new ParameterCollection();
    }

    public class ComponentDefinition
    {
        public string Id { get; set; }
    }

    /// <summary>
    /// The package as installed on this machine.
    /// </summary>
    public class InstalledPackage
    {
        /// <summary>
        /// Two-letter code of the installed language, e.g. "en".
        /// </summary>
        public string Language { get; set; }
    }

    /// <summary>
    /// The component as installed on this machine.
    /// </summary>
    public class InstalledComponent
    {
        public InstalledPackage Package { get; set; } = new InstalledPackage();
        /// <summary>
        /// Folder of the family library installed with the component.
        /// </summary>
        public string LibraryLocation { get; set; }
    }
}
