using System.Diagnostics;
using System.Globalization;

namespace NorvaNix.Utilities.AppDomainUtils
{
    /// <summary>
    /// What the running add-in component told InitAppDomain: its language, its product and
    /// sub-product (the application data folder) and its help page.
    /// </summary>
    public static class ConfigAppDomain
    {
        private static string Language = "", HelpUrl = "";
        internal static string Product = "", SubProduct = "";

        public static void InitAppDomain(string language, string product, string subProduct, string helpUrl)
        {
            Language = language;
            Product = product;
            SubProduct = subProduct;
            HelpUrl = helpUrl;
        }

        /// <summary>
        /// The language given to InitAppDomain, else the two-letter code of the user's interface
        /// language, else the fallback.
        /// </summary>
        public static string GetDesiredLanguage(string fallback)
        {
            if (!string.IsNullOrEmpty(Language))
            {
                return Language;
            }
            var language = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
            return string.IsNullOrEmpty(language) || language == CultureInfo.InvariantCulture.TwoLetterISOLanguageName ? fallback : language;
        }

        /// <summary>
        /// The component's name (its sub-product).
        /// </summary>
        public static string GetComponentName()
        {
            return SubProduct;
        }

        /// <summary>
        /// The name shown to the user in captions and transaction names.
        /// </summary>
        public static string GetComponentDisplayName()
        {
            return SubProduct;
        }

        /// <summary>
        /// Opens the help page in the browser.
        /// </summary>
        public static void ShowHelp()
        {
            if (!string.IsNullOrEmpty(HelpUrl))
            {
                Process.Start(HelpUrl);
            }
        }
    }
}
