using System;

namespace SharedKernel.Global.Helper
{
    public static partial class DateUtilities
    {
        /// <summary>The payroll's day number of a weekday: Saturday 1 to Friday 7.</summary>
        public static int GetDayOfWeek(DayOfWeek dayOfWeek) => ((int)dayOfWeek + 1) % 7 + 1;

        /// <summary>The year and month of a date, from its Hijri text (yyyy/MM/dd) on Hijri setups.</summary>
        public static void GetYearMonthFromDate(bool isHijri, DateTime date, string hijriDate, out int year, out int month)
        {
            year = isHijri ? Convert.ToInt32(hijriDate.Substring(0, 4)) : date.Year;
            month = isHijri ? Convert.ToInt32(hijriDate.Substring(5, 2)) : date.Month;
        }
    }
}
