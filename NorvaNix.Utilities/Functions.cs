using System;

namespace NorvaNix.Utilities
{
    public static class Functions
    {
        /// <summary>
        /// The date and time as text that can name a file, e.g. 2024-05-31_14-05 (with seconds
        /// 2024-05-31_14-05-09).
        /// </summary>
        public static string GetTimestampWithHoursAndMinutesS(DateTime time, bool withSeconds)
        {
            return time.ToString(withSeconds ? TimestampFormatWithSeconds : "yyyy-MM-dd_HH-mm");
        }

        public const string TimestampFormatWithSeconds = "yyyy-MM-dd_HH-mm-ss";
    }
}
