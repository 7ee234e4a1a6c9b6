/*
 * Formats DateTime values as strings: a log timestamp with milliseconds and two invariant-culture
 * date-time layouts.
 */
using System;
using System.Globalization;


namespace ObdeVik
{
    public static class ExtDateTime
    {
        public static string AsLogTime(this DateTime dt, string formatMilisek = ":000 ")
        {
            // The long time string follows the current culture; the default millisecond format
            // turns 7 ms into ":007 ".
            return dt.ToLongTimeString() + dt.Millisecond.ToString(formatMilisek);
        }

        // Full Dates
        public static string AsIsoDate(this DateTime dt)
        {
            return dt.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
        }
        public static string AsUTCDate(this DateTime dt)
        {
            // The Z is emitted literally; the value itself is not converted to UTC beforehand.
            return dt.ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture);
        }
    }

}
