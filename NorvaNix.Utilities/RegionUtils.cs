using System.Globalization;

namespace NorvaNix.Utilities
{
    public static class RegionUtils
    {
        /// <summary>
        /// Two-letter language code of the current culture, e.g. "nl".
        /// </summary>
        public static string GetCurrentCultureInfoTwoLettersForLanguageSet()
        {
            return CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
        }
    }

    public static class RegionalUtilsHelper
    {
        /// <summary>
        /// Geographical id of the machine's current region, e.g. 176 for the Netherlands.
        /// </summary>
        public static int GetMachineCurrentLocationGeoID()
        {
            return RegionInfo.CurrentRegion.GeoId;
        }
    }
}
