using System;

namespace id.go.torlator.fenlerio.adminduk.Helper
{
    public class AppHelper
    {
        /// <summary>
        /// Length of a span as "jj:mm:dd", e.g. 26:05:09 for one day, two hours, five minutes and nine seconds.
        /// </summary>
        public string TimeDuration(DateTime start, DateTime end)
        {
            var dur = end - start;
            return $"{(int) dur.TotalHours:00}:{dur.Minutes:00}:{dur.Seconds:00}";
        }
    }
}
