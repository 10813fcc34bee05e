using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

namespace Ac.Mui
{
    /// <summary>
    /// Looks strings up in the string tables (.resources) embedded in the assemblies: first in the
    /// assembly named, then in every assembly loaded. A key found in none gives the default.
    /// </summary>
    public static class Localization
    {
        private static readonly Dictionary<Assembly, List<ResourceManager>> _tables = new Dictionary<Assembly, List<ResourceManager>>();

        /// <summary>
        /// Two-letter code of the interface language.
        /// </summary>
        public static string Language { get; set; } = "en";

        public static string GetString(string key)
        {
            return GetString(key, key);
        }

        public static string GetString(string key, string defaultValue)
        {
            return Find(null, key, null) ?? defaultValue;
        }

        public static string GetString(Assembly assembly, string key, string defaultValue, CultureInfo culture, bool appendColon, bool toUpper)
        {
            var text = Find(assembly, key, culture) ?? defaultValue;
            if (toUpper)
            {
                text = text?.ToUpper();
            }
            return appendColon ? text + ":" : text;
        }

        /// <summary>
        /// The text of the key, with the arguments put into its {0}, {1}… places.
        /// </summary>
        public static string GetString(Assembly assembly, string key, object[] arguments, CultureInfo culture, string defaultValue, bool appendColon, bool toUpper)
        {
            var text = GetString(assembly, key, defaultValue ?? key, culture, appendColon, toUpper);
            return arguments == null ? text : string.Format(text, arguments);
        }

        /// <summary>
        /// Sets the Text of the control and of every control inside it whose Name is a key.
        /// </summary>
        public static void SetControlsText(Control container)
        {
            var text = Find(container.GetType().Assembly, container.Name, null);
            if (text != null)
            {
                container.Text = text;
            }
            foreach (Control control in container.Controls)
            {
                SetControlsText(control);
            }
        }

        private static string Find(Assembly assembly, string key, CultureInfo culture)
        {
            if (string.IsNullOrEmpty(key))
            {
                return null;
            }
            culture ??= LanguageCulture();
            foreach (var table in new[] { assembly }.Concat(AppDomain.CurrentDomain.GetAssemblies()).SelectMany(Tables))
            {
                try
                {
                    var text = table.GetString(key, culture);
                    if (text != null)
                    {
                        return text;
                    }
                }
                catch (InvalidOperationException)
                {
                    // The key names a resource that is not a string.
                }
                catch (MissingManifestResourceException)
                {
                }
            }
            return null;
        }

        private static CultureInfo LanguageCulture()
        {
            try
            {
                return CultureInfo.GetCultureInfo(Language);
            }
            catch (ArgumentException)
            {
                return CultureInfo.InvariantCulture;
            }
        }

        private static List<ResourceManager> Tables(Assembly assembly)
        {
            if (assembly == null || assembly.IsDynamic)
            {
                return new List<ResourceManager>();
            }
            lock (_tables)
            {
                if (!_tables.TryGetValue(assembly, out var tables))
                {
                    tables = assembly.GetManifestResourceNames()
                        .Where(n => n.EndsWith(".resources") && !n.EndsWith(".g.resources"))
                        .Select(n => new ResourceManager(n.Substring(0, n.Length - ".resources".Length), assembly))
                        .ToList();
                    _tables[assembly] = tables;
                }
                return tables;
            }
        }
    }
}
