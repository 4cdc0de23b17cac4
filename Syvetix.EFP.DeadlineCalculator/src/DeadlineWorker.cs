using System;
using System.Collections.Generic;
using System.Linq;
using Syvetix.EFP.DeadlineCalculator.PayrollViewer;

namespace Syvetix.EFP.DeadlineCalculator
{
    /// <summary>
    /// What the payment and filing workers share: the payroll they read and the date rules
    /// (months, quarters, weekdays, banking days and bank holidays).
    /// </summary>
    public abstract class DeadlineWorker
    {
        protected IPayrollViewer payrollViewer;

        public abstract bool SupportsTJ(TypeJur tj);

        #region Months and quarters

        public DateTime DTGetFirstDayOfMonth(DateTime date)
        {
            return new DateTime(date.Year, date.Month, 1);
        }

        public DateTime DTGetLastDayOfMonth(DateTime date)
        {
            return new DateTime(date.Year, date.Month, DateTime.DaysInMonth(date.Year, date.Month));
        }

        public DateTime DTGetFirstDayOfNextMonth(DateTime date)
        {
            return DTGetFirstDayOfMonth(date).AddMonths(1);
        }

        public DateTime DTGetLastDayOfNextMonth(DateTime date)
        {
            return DTGetLastDayOfMonth(DTGetFirstDayOfNextMonth(date));
        }

        /// <summary>The given day of the date's month; a day past the month's end gives its last day.</summary>
        public DateTime DTGetDayOfMonth(DateTime date, int day)
        {
            return new DateTime(date.Year, date.Month, Math.Min(day, DateTime.DaysInMonth(date.Year, date.Month)));
        }

        public DateTime DTSetDay(DateTime date, int day)
        {
            return DTGetDayOfMonth(date, day);
        }

        public DateTime DTGetDayOfNextMonth(DateTime date, int day)
        {
            return DTGetDayOfMonth(DTGetFirstDayOfNextMonth(date), day);
        }

        /// <summary>The first date after the given one that falls on that day of a month (the next 15th).</summary>
        public DateTime DTGetNextDay(DateTime date, int dayOfMonth)
        {
            DateTime inThisMonth = DTGetDayOfMonth(date, dayOfMonth);
            if (inThisMonth > date.Date)
                return inThisMonth;
            return DTGetDayOfNextMonth(date, dayOfMonth);
        }

        public int DTGetQuarter(DateTime date)
        {
            return (date.Month - 1) / 3 + 1;
        }

        public DateTime DTGetFirstDayOfQuarter(DateTime date)
        {
            return new DateTime(date.Year, (DTGetQuarter(date) - 1) * 3 + 1, 1);
        }

        public DateTime DTGetLastDayOfQuarter(DateTime date)
        {
            return DTGetFirstDayOfQuarter(date).AddMonths(3).AddDays(-1);
        }

        public DateTime DTGetFirstDayOfNextQuarter(DateTime date)
        {
            return DTGetFirstDayOfQuarter(date).AddMonths(3);
        }

        /// <summary>The last day of the month after the date's quarter: March 10 gives April 30.</summary>
        public DateTime DTGetLastDayOfMonthAfterQuarter(DateTime date)
        {
            return DTGetLastDayOfNextMonth(DTGetLastDayOfQuarter(date));
        }

        /// <summary>"1st Quarter 2024".</summary>
        public string DTGetQuarterNameWithSuffixAndYear(DateTime date)
        {
            string[] suffixes = { "1st", "2nd", "3rd", "4th" };
            return suffixes[DTGetQuarter(date) - 1] + " Quarter " + date.Year;
        }

        #endregion

        #region Weekdays and days of a month

        public DateTime DTGetNextDayOfWeek(DateTime date, DayOfWeek dayOfWeek, bool includeInput)
        {
            DateTime day = includeInput ? date.Date : date.Date.AddDays(1);
            while (day.DayOfWeek != dayOfWeek)
                day = day.AddDays(1);
            return day;
        }

        public DateTime DTGetPreviousDayOfWeek(DateTime date, DayOfWeek dayOfWeek, bool includeInput)
        {
            DateTime day = includeInput ? date.Date : date.Date.AddDays(-1);
            while (day.DayOfWeek != dayOfWeek)
                day = day.AddDays(-1);
            return day;
        }

        /// <summary>The latest date on or before the given one (before it, without includeInput) whose day of the month is listed.</summary>
        public DateTime DTGetPreviousDayInDays(DateTime date, int[] days, bool includeInput)
        {
            DateTime day = includeInput ? date.Date : date.Date.AddDays(-1);
            while (!days.Contains(day.Day))
                day = day.AddDays(-1);
            return day;
        }

        /// <summary>The earliest date on or after the given one (after it, without includeInput) whose day of the month is listed.</summary>
        public DateTime DTGetNextDayInDays(DateTime date, int[] days, bool includeInput)
        {
            DateTime day = includeInput ? date.Date : date.Date.AddDays(1);
            while (!days.Contains(day.Day) && day.Day != DateTime.DaysInMonth(day.Year, day.Month))
                day = day.AddDays(1);
            return day;
        }

        #endregion

        #region Banking days

        /// <summary>
        /// The date that lies the given number of banking days after the date (weekends and bank
        /// holidays are not counted).
        /// </summary>
        public DateTime DTAddBankingDays(DateTime date, int bankingDays, TypeJur tj)
        {
            DateTime day = date.Date;
            for (int i = 0; i < bankingDays; i++)
            {
                day = day.AddDays(1);
                while (!IsBankingDay(day))
                    day = day.AddDays(1);
            }
            return day;
        }

        public static bool IsBankingDay(DateTime date)
        {
            return date.DayOfWeek != DayOfWeek.Saturday && date.DayOfWeek != DayOfWeek.Sunday && GetBankHoliday(date) == null;
        }

        /// <summary>
        /// The bank holiday on the date, or null. These are the Federal Reserve's holidays; one
        /// that falls on a Sunday is kept the Monday after, one on a Saturday is not moved.
        /// </summary>
        public static EPaymentHoliday GetBankHoliday(DateTime date)
        {
            date = date.Date;
            foreach (EPaymentHoliday holiday in GetBankHolidays(date.Year))
            {
                if (holiday.Date == date)
                    return holiday;
            }
            return null;
        }

        public static List<EPaymentHoliday> GetBankHolidays(int year)
        {
            List<EPaymentHoliday> holidays = new List<EPaymentHoliday>();
            holidays.Add(Observed(new DateTime(year, 1, 1), "New Year's Day"));
            holidays.Add(new EPaymentHoliday(NthWeekday(year, 1, DayOfWeek.Monday, 3), "Martin Luther King, Jr. Day"));
            holidays.Add(new EPaymentHoliday(NthWeekday(year, 2, DayOfWeek.Monday, 3), "Washington's Birthday"));
            holidays.Add(new EPaymentHoliday(LastWeekday(year, 5, DayOfWeek.Monday), "Memorial Day"));
            if (year >= 2022)
                holidays.Add(Observed(new DateTime(year, 6, 19), "Juneteenth"));
            holidays.Add(Observed(new DateTime(year, 7, 4), "Independence Day"));
            holidays.Add(new EPaymentHoliday(NthWeekday(year, 9, DayOfWeek.Monday, 1), "Labor Day"));
            holidays.Add(new EPaymentHoliday(NthWeekday(year, 10, DayOfWeek.Monday, 2), "Columbus Day"));
            holidays.Add(Observed(new DateTime(year, 11, 11), "Veterans Day"));
            holidays.Add(new EPaymentHoliday(NthWeekday(year, 11, DayOfWeek.Thursday, 4), "Thanksgiving Day"));
            holidays.Add(Observed(new DateTime(year, 12, 25), "Christmas Day"));
            return holidays;
        }

        private static EPaymentHoliday Observed(DateTime date, string name)
        {
            return new EPaymentHoliday(date.DayOfWeek == DayOfWeek.Sunday ? date.AddDays(1) : date, name);
        }

        private static DateTime NthWeekday(int year, int month, DayOfWeek dayOfWeek, int n)
        {
            DateTime day = new DateTime(year, month, 1);
            while (day.DayOfWeek != dayOfWeek)
                day = day.AddDays(1);
            return day.AddDays(7 * (n - 1));
        }

        private static DateTime LastWeekday(int year, int month, DayOfWeek dayOfWeek)
        {
            DateTime day = new DateTime(year, month, DateTime.DaysInMonth(year, month));
            while (day.DayOfWeek != dayOfWeek)
                day = day.AddDays(-1);
            return day;
        }

        #endregion
    }
}
