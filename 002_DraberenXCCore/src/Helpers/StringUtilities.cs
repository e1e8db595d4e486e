/*
 * Small string helpers: capitalising the first letter, normalising RFID tag text, and labelling a
 * time with a part of day and its weekday.
 */
using System;

namespace Draberen.XC.Core.Helpers
{
    public static class StringUtilities
    {
        public static string CapitalizeFirstChar(this string text)
        {
            if (!string.IsNullOrEmpty(text)) {
                // "ski" becomes "Ski"; null and empty strings come back unchanged.
                text = char.ToUpper(text[0]) + text.Substring(1);
            }

            return text;
        }

        /// <summary>
        /// Converts rfids (like E002-0003-2131) to production tag rfids by trimming, upper-casing and removing dashes
        /// </summary>
        /// <param name="rfid"/>
        /// <returns/>
        public static string ToProductionRfidFromChipRfid(this string rfid)
        {
            if (!string.IsNullOrEmpty(rfid)) {
                // " e002-0003-2131 " becomes "E00200032131"; null or empty input gives an empty
                // string.
                return rfid.Trim().ToUpper().Replace("-", "");
            }

            return string.Empty;
        }

        public static string TimeOfDayText(DateTime dt)
        {
            string TimeOfDay = "";
            // Hours 6 to 12 inclusive give "Early " (so 12:59 counts) and 18 to 23 give "Late ".
            // Other hours add nothing, so 14:00 on a Saturday gives just "Saturday".
            if (dt.Hour >= 6 && dt.Hour <= 12) {
                TimeOfDay = "Early ";
            } else if (dt.Hour >= 18 && dt.Hour <= 23) {
                TimeOfDay = "Late ";
            }

            return TimeOfDay + dt.DayOfWeek;
        }
    }
}
