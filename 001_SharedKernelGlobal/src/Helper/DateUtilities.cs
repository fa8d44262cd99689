using SharedKernel.Global.Dto;
using System;
using System.Globalization;

namespace SharedKernel.Global.Helper
{
    /// <summary>
    /// Date conversions shared by the audit stamps and the services: client time and Hijri text.
    /// </summary>
    public static partial class DateUtilities
    {
        /// <summary>
        /// A UTC date becomes the server's local (client) time; any other date is already client time.
        /// </summary>
        public static DateTime GetClientDateTime(DateTime date, BranchModel branch)
        {
            return date.Kind == DateTimeKind.Utc ? date.ToLocalTime() : date;
        }

        /// <summary>
        /// Umm al-Qura date as yyyy/MM/dd, moved by adjust days.
        /// </summary>
        public static string ConvertDateToHijri(this DateTime date, int adjust = 0)
        {
            var calendar = new UmAlQuraCalendar();
            var day = date.AddDays(adjust);
            if (day < calendar.MinSupportedDateTime || day > calendar.MaxSupportedDateTime)
                return string.Empty;
            return string.Format("{0:0000}/{1:00}/{2:00}", calendar.GetYear(day), calendar.GetMonth(day), calendar.GetDayOfMonth(day));
        }
    }
}
