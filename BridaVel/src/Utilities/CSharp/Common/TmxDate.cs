/*
 * Parses and writes TMX timestamps as an 8-digit date, a literal T, a 6-digit time and a literal
 * Z, using the invariant culture and always UTC; parsed values come back with Utc kind.
 */
using System;
using System.Globalization;

namespace BridaVel.Utilities.CSharp.Common
{
    public static class TmxDate
    {
        private const string TmxDateTimeFormat = "yyyyMMddTHHmmssZ";

        public static DateTime Parse(string date)
        {
            return DateTime.ParseExact(date, TmxDateTimeFormat, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal);
        }

        public static bool TryParse(string date, out DateTime parsedDate)
        {
            return DateTime.TryParseExact(date, TmxDateTimeFormat, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out parsedDate);
        }

        public static string ToString(DateTime date)
        {
            // Converting to UTC first keeps the trailing Z accurate; a value of Unspecified kind
            // is treated as local time.
            return date.ToUniversalTime().ToString(TmxDateTimeFormat);
        }
    }
}
