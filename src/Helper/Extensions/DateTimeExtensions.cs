/*
 * Formats a DateTime as MySQL-style date or date-time text. The invariant culture keeps separators
 * and digits fixed whatever the machine's regional settings, and HH gives a 24-hour clock.
 */
using System;
using System.Globalization;

namespace id.go.torlator.fenlerio.adminduk.Helper.Extensions
{
    public static class DateTimeExtensions
    {
        public static string ToMySqlDate(this DateTime dateTime)
        {
            return dateTime.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        }

        public static string ToMySqlDateTime(this DateTime dateTime)
        {
            return dateTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }
    }
}
