/*
 * Formats a DateTime as yyyy-MM-ddTHH:mm:ss followed by a signed hh:mm offset from the given bias.
 */
namespace Connect.Library
{
    public static class DateTimeExtensions
    {
        public static string ToStringWithTimeZone(this DateTime dt, TimeSpan timeZoneBias)
        {
            // A bias of -5h30m appends "-05:30".
            return dt.ToString(string.Format("yyyy-MM-ddTHH:mm:ss{0}{1:00}:{2:00}", timeZoneBias < TimeSpan.Zero ? "-" : "+", Math.Abs(timeZoneBias.Hours), Math.Abs(timeZoneBias.Minutes)));
        }
    }

}
