using System.Collections.Generic;

namespace Ac.AppApi.v3_0_2.Models.Packages
{
    /// <summary>
    /// Named values (settings and switches) of a package or a component.
    /// </summary>
    public class ParameterCollection
    {
        public List<PackageParameter> Items { get; set; } = new List<PackageParameter>();

        /// <summary>
        /// The value of the parameter with that name, or null when there is none.
        /// </summary>
        public string GetValue(string name)
        {
            return Items.Find(x => x.Name == name)?.Value;
        }
    }

    public class PackageParameter
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
