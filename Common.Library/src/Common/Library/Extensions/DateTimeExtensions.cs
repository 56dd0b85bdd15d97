/*
 * Formats a DateTime as a sortable date-time string, adding a signed hours:minutes offset built
 * from the given bias.
 */
using System;

namespace Common.Library
{
    public static class DateTimeExtensions
    {
        public static string ToStringWithTimeZone(this DateTime dt, TimeSpan timeZoneBias) 
        {
            var sign = (timeZoneBias < TimeSpan.Zero) ? "-" : "+";
            // Duration drops the sign so a bias of -5:30 prints as -05:30, not --05:-30.
            var offset = timeZoneBias.Duration();
            return dt.ToString($"yyyy-MM-ddTHH:mm:ss{sign}{offset.Hours:00}:{offset.Minutes:00}");
        }
    }
}
