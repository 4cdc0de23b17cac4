/*
 * Picks the deadline rules for one tax and applies them to a liability. GetPaymentWorker uses
 * reflection to find the first concrete PaymentWorker whose SupportsTJ accepts the type and
 * jurisdiction, then hands that worker the payroll viewer. The caller sets Frequency through
 * DetermineFrequencyForLiability and then calls CalculateDueDate; FillWithFedDueDate switches on
 * Frequency, so the frequency must be set first. CalculateDueDate lets the subclass fill the due
 * date and reporting period, then pushes a rule-based date past weekends and bank holidays. The
 * federal schedule, the reporting-period fillers and the period totals are shared helpers; every
 * total reads payrollViewer, so the worker must come from GetPaymentWorker or have that field set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvetix.EFP.DeadlineCalculator.PayrollViewer;
using Syvetix.EFP.DeadlineCalculator.PaymentWorkers;

namespace Syvetix.EFP.DeadlineCalculator
{
    /// <summary>
    /// Works out, for one type and jurisdiction, how often a liability must be paid and when. Each
    /// subclass holds one agency's rules; GetPaymentWorker picks the one for a tax.
    /// </summary>
    public abstract class PaymentWorker : DeadlineWorker
    {
        /// <summary>Workers that take whatever no specific worker takes; they are asked last, in this order.</summary>
        private static readonly Type[] fallbackWorkers = { typeof(USUIPaymentWorker), typeof(Standard_State_UnemploymentPaymentWorker) };

        /// <summary>The company's tracking records, for the federal deposit frequency it chose.</summary>
        internal IDeadlineTrackerInfo deadlineTrackerInfo;

        /// <summary>
        /// Sets Frequency on the liability, and USW2PaymentWorker also sets ExplanationFrequency.
        /// Workers whose due date depends on Frequency need this to run before CalculateDueDate.
        /// </summary>
        public abstract void DetermineFrequencyForLiability(TaxWithheldTransaction liability);

        /// <summary>
        /// Fills DueDate, the reporting period and ExplanationDueDate for the liability's Frequency.
        /// True when the date follows the agency's rule and is moved to the next banking day when it
        /// falls on a weekend or holiday; false when it stands as calculated (or none was found).
        /// </summary>
        protected abstract bool CalculateActualDueDate(TaxWithheldTransaction liabilityTransaction);

        /// <summary>
        /// The worker for the tax, reading the given payroll, or null when no worker supports it. The
        /// workers for particular agencies are asked before the catch-all unemployment workers.
        /// </summary>
        public static PaymentWorker GetPaymentWorker(TypeJur tj, IPayrollViewer pv)
        {
            // Takes every concrete subclass in this assembly except the catch-all ones and sorts
            // them by type name. When two workers accept the same tax, the same one is chosen on
            // every run instead of depending on reflection order.
            IEnumerable<Type> specific = typeof(PaymentWorker).Assembly.GetTypes()
                .Where(t => t.IsSubclassOf(typeof(PaymentWorker)) && !t.IsAbstract && !fallbackWorkers.Contains(t))
                .OrderBy(t => t.Name);
            // The fallbacks come after all the specific workers, so a specific worker always wins
            // over a catch-all one for the same tax.
            foreach (Type type in specific.Concat(fallbackWorkers))
            {
                // The true argument allows a non-public parameterless constructor. A subclass with
                // no parameterless constructor makes the whole lookup throw, and a fresh instance
                // is built for every candidate on every call.
                PaymentWorker worker = (PaymentWorker)Activator.CreateInstance(type, true);
                if (worker.SupportsTJ(tj))
                {
                    // Only the returned worker gets the payroll viewer. deadlineTrackerInfo is not
                    // set here and stays null unless the caller assigns it.
                    worker.payrollViewer = pv;
                    return worker;
                }
            }
            // Reached when no worker accepted the tax, so callers must handle a null result.
            return null;
        }

        /// <summary>
        /// Works out the liability's due date; one that falls on a weekend or bank holiday moves to
        /// the next banking day (ExplanationDueDate2 says why, Holidays names the holidays).
        /// </summary>
        public bool CalculateDueDate(TaxWithheldTransaction liability)
        {
            // The subclass fills the date first; the banking-day move below reads the DueDate it
            // left behind.
            bool followsRule = CalculateActualDueDate(liability);
            // The date is moved only when it follows an agency rule and a date was actually
            // filled. A default DateTime means none was found and is left alone.
            if (followsRule && liability.DueDate != default(DateTime))
                MoveDueDateToBankingDay(liability);
            return followsRule;
        }

        /// <summary>
        /// Steps forward one day at a time until IsBankingDay accepts the date. Each skipped day is
        /// either a bank holiday or, when GetBankHoliday finds none, a weekend. Example: a Saturday
        /// due date with the Monday a bank holiday skips Saturday, Sunday and Monday and lands on
        /// Tuesday; the explanation then says it falls on a weekend and that holiday.
        /// </summary>
        private void MoveDueDateToBankingDay(TaxWithheldTransaction liability)
        {
            DateTime dueDate = liability.DueDate.Date;
            // Works on a copy, so the liability's own list is replaced only at the end and only
            // when the date moves. A null list starts empty.
            List<EPaymentHoliday> holidays = new List<EPaymentHoliday>(liability.Holidays ?? new List<EPaymentHoliday>());
            bool weekend = false;
            while (!IsBankingDay(dueDate))
            {
                EPaymentHoliday holiday = GetBankHoliday(dueDate);
                if (holiday != null)
                {
                    // A holiday that is met twice, or is already on the liability, is listed once,
                    // so the explanation never names it twice.
                    if (!holidays.Contains(holiday))
                        holidays.Add(holiday);
                }
                else
                    weekend = true;
                dueDate = dueDate.AddDays(1);
            }
            // When the date is already a banking day, the liability is left untouched and no
            // explanation is written; this includes any time of day on DueDate.
            if (dueDate == liability.DueDate.Date)
                return;
            // "a weekend" comes first if any skipped day was not a holiday, followed by each
            // holiday name, all joined with " and ".
            string reason = string.Join(" and ", (weekend ? new[] { "a weekend" } : new string[0]).Concat(holidays.Select(h => h.Name)));
            // Both dates use the current culture's short date format.
            liability.ExplanationDueDate2 = liability.DueDate.ToShortDateString() + " falls on " + reason + ", so the payment is due the next banking day, " + dueDate.ToShortDateString() + ".";
            // ExplanationDueDate2 is written before this line so it can still quote the original
            // date. The new date has no time of day.
            liability.DueDate = dueDate;
            liability.Holidays = holidays;
        }

        #region Federal deposits

        /// <summary>
        /// The company's federal deposit frequency: the one chosen for US withholding, else the one
        /// that the federal look-back rule gives (more than $50,000 in the look-back period:
        /// Semi-Weekly, else Monthly).
        /// </summary>
        protected string GetFederalPaymentFrequency()
        {
            // Always asks about federal withholding, whatever tax the worker itself handles.
            TypeJur federal = new TypeJur("Withholding", "US");
            if (deadlineTrackerInfo != null)
            {
                // A frequency recorded for the company takes precedence. A null or empty answer
                // falls through to the look-back rule.
                string chosen = Main.GetCurrentPaymentFrequencyForTypeJur(federal, deadlineTrackerInfo);
                if (!string.IsNullOrEmpty(chosen))
                    return chosen;
            }
            // The look-back is measured from today, not from a liability's date. The test is
            // strictly greater than, so exactly $50,000 gives Monthly, and without a payroll
            // viewer the result is always Monthly.
            if (payrollViewer != null && GetMyLiabilityAcrossFederalLookBackPeriod(DateTime.Today, federal) > 50000)
                return "Semi-Weekly";
            return "Monthly";
        }

        /// <summary>
        /// Fills the due date of a liability paid on the federal deposit schedule of its Frequency
        /// (Next-Day, Semi-Weekly, Monthly, Quarterly or Annual). applyNextDayRule: a balance of
        /// $100,000 or more is due the next banking day. requireThreeBankingDays: a semi-weekly
        /// deposit gets at least three banking days after its period ends. False when the frequency
        /// has no federal schedule.
        /// </summary>
        protected bool FillWithFedDueDate(TaxWithheldTransaction liability, bool applyNextDayRule, bool requireThreeBankingDays, bool fillReportingPeriodDates)
        {
            // Drops the time of day so that every schedule below counts from the check date
            // itself.
            DateTime date = liability.TransactionDate.Date;
            // This check comes before Frequency, so a balance of $100,000 or more overrides any
            // schedule, even Quarterly or Annual. A balance of $99,999.99 falls through to the
            // switch.
            if (applyNextDayRule && liability.Balance >= 100000)
            {
                liability.DueDate = DTAddBankingDays(date, 1, liability.TJ);
                liability.ExplanationDueDate = "A balance of " + liability.Balance.ToString("c") + " reaches $100,000, so under the federal next-day rule it is due the next banking day.";
                if (fillReportingPeriodDates)
                {
                    liability.ReportingPeriodStartDate = date;
                    liability.ReportingPeriodEndDate = date;
                }
                return true;
            }
            // Frequency must match one of these strings exactly, including case. Any other value,
            // including null, leaves every field untouched and returns false.
            switch (liability.Frequency)
            {
                case "Next-Day":
                    liability.DueDate = DTAddBankingDays(date, 1, liability.TJ);
                    liability.ExplanationDueDate = "Next-day deposits are due the banking day after the wages were paid.";
                    if (fillReportingPeriodDates)
                    {
                        liability.ReportingPeriodStartDate = date;
                        liability.ReportingPeriodEndDate = date;
                    }
                    return true;
                case "Semi-Weekly":
                    DateTime periodStart, periodEnd;
                    // Wednesday through Friday form one period and Saturday through Tuesday the
                    // other. For example, a Thursday check date gives that week's
                    // Wednesday-to-Friday period and is due the following Wednesday.
                    if (date.DayOfWeek == DayOfWeek.Wednesday || date.DayOfWeek == DayOfWeek.Thursday || date.DayOfWeek == DayOfWeek.Friday)
                    {
                        periodStart = DTGetPreviousDayOfWeek(date, DayOfWeek.Wednesday, true);
                        periodEnd = DTGetNextDayOfWeek(date, DayOfWeek.Friday, true);
                        liability.DueDate = DTGetNextDayOfWeek(date, DayOfWeek.Wednesday, false);
                        liability.ExplanationDueDate = "Under the federal Semi-Weekly schedule, taxes on wages paid Wednesday, Thursday or Friday are due the following Wednesday.";
                    }
                    else
                    {
                        periodStart = DTGetPreviousDayOfWeek(date, DayOfWeek.Saturday, true);
                        periodEnd = DTGetNextDayOfWeek(date, DayOfWeek.Tuesday, true);
                        liability.DueDate = DTGetNextDayOfWeek(date, DayOfWeek.Friday, false);
                        liability.ExplanationDueDate = "Under the federal Semi-Weekly schedule, taxes on wages paid Saturday, Sunday, Monday or Tuesday are due the following Friday.";
                    }
                    // A Tuesday period end is normally due Friday. If a bank holiday falls between
                    // them, three banking days after Tuesday land after Friday, so that later date
                    // replaces Friday and a sentence is added to the explanation.
                    if (requireThreeBankingDays)
                    {
                        DateTime threeBankingDays = DTAddBankingDays(periodEnd, 3, liability.TJ);
                        if (threeBankingDays > liability.DueDate)
                        {
                            liability.DueDate = threeBankingDays;
                            liability.ExplanationDueDate += "  A holiday falls in between, and a deposit always gets three banking days after its period ends.";
                        }
                    }
                    // Records the semi-weekly window computed above rather than a calendar period.
                    if (fillReportingPeriodDates)
                    {
                        liability.ReportingPeriodStartDate = periodStart;
                        liability.ReportingPeriodEndDate = periodEnd;
                    }
                    return true;
                case "Monthly":
                    // Every check date in a month gets the same due date, so all of that month's
                    // liabilities share one deadline.
                    liability.DueDate = DTGetDayOfNextMonth(date, 15);
                    liability.ExplanationDueDate = "Under the federal Monthly schedule, the taxes of a month are due by the 15th of the following month.";
                    if (fillReportingPeriodDates)
                        FillWithMonthlyReportingPeriodDates(liability);
                    return true;
                case "Quarterly":
                    liability.DueDate = DTGetLastDayOfMonthAfterQuarter(date);
                    liability.ExplanationDueDate = "Taxes of less than $2,500 a quarter are due with the quarterly return, by the last day of the month after the quarter.";
                    if (fillReportingPeriodDates)
                        FillWithQuarterlyReportingPeriodDates(liability);
                    return true;
                case "Annual":
                    // The date is built directly from the year, so a December check date still
                    // gives January 31 of the next year.
                    liability.DueDate = new DateTime(date.Year + 1, 1, 31);
                    liability.ExplanationDueDate = "Annual payers pay with the annual return, by January 31st of the following year.";
                    if (fillReportingPeriodDates)
                        FillWithAnnualReportingPeriodDates(liability);
                    return true;
            }
            // This path touches no fields; the caller decides what an unknown frequency means, and
            // USW2PaymentWorker throws.
            return false;
        }

        #endregion

        #region Reporting periods

        protected void FillWithMonthlyReportingPeriodDates(TaxWithheldTransaction liability)
        {
            liability.ReportingPeriodStartDate = DTGetFirstDayOfMonth(liability.TransactionDate);
            liability.ReportingPeriodEndDate = DTGetLastDayOfMonth(liability.TransactionDate);
        }

        protected void FillWithQuarterlyReportingPeriodDates(TaxWithheldTransaction liability)
        {
            liability.ReportingPeriodStartDate = DTGetFirstDayOfQuarter(liability.TransactionDate);
            liability.ReportingPeriodEndDate = DTGetLastDayOfQuarter(liability.TransactionDate);
        }

        protected void FillWithAnnualReportingPeriodDates(TaxWithheldTransaction liability)
        {
            liability.ReportingPeriodStartDate = new DateTime(liability.TransactionDate.Year, 1, 1);
            liability.ReportingPeriodEndDate = new DateTime(liability.TransactionDate.Year, 12, 31);
        }

        /// <summary>The 1st through the 15th, or the 16th through the month's last day.</summary>
        protected void FillWithSemiMonthlyReportingPeriodDates(TaxWithheldTransaction liability)
        {
            // The 15th belongs to the first half, and the second half starts on the 16th.
            if (liability.TransactionDate.Day <= 15)
            {
                liability.ReportingPeriodStartDate = DTGetFirstDayOfMonth(liability.TransactionDate);
                liability.ReportingPeriodEndDate = DTGetDayOfMonth(liability.TransactionDate, 15);
            }
            else
            {
                liability.ReportingPeriodStartDate = DTGetDayOfMonth(liability.TransactionDate, 16);
                liability.ReportingPeriodEndDate = DTGetLastDayOfMonth(liability.TransactionDate);
            }
        }

        #endregion

        #region Liability over periods

        /// <summary>
        /// Every period total goes through here. Both ends are trimmed to whole days and passed to
        /// the payroll viewer, and its result is cast to decimal. This throws if payrollViewer is
        /// null.
        /// </summary>
        private decimal Liability(TypeJur tj, DateTime from, DateTime to)
        {
            return (decimal)payrollViewer.GetPaymentLiability(tj, from.Date, to.Date);
        }

        /// <summary>The 12 months that end with the date's month.</summary>
        private List<decimal> MonthsOver12Months(DateTime date, TypeJur tj, out DateTime firstMonth)
        {
            // Going back 11 months from the first of the date's month gives 12 month starts. The
            // loop stops after the date's own month because the next start falls after the date; a
            // date in March gives April of the year before through March.
            firstMonth = DTGetFirstDayOfMonth(date).AddMonths(-11);
            List<decimal> months = new List<decimal>();
            for (DateTime month = firstMonth; month <= date; month = month.AddMonths(1))
                months.Add(Liability(tj, month, DTGetLastDayOfMonth(month)));
            return months;
        }

        /// <summary>The 4 quarters that end with the date's quarter.</summary>
        private List<decimal> QuartersOver12Months(DateTime date, TypeJur tj, out DateTime firstQuarter)
        {
            // Going back three quarters from the date's quarter start gives 4 quarters. A date in
            // May gives the third quarter of the year before through the second quarter.
            firstQuarter = DTGetFirstDayOfQuarter(date).AddMonths(-9);
            List<decimal> quarters = new List<decimal>();
            for (DateTime quarter = firstQuarter; quarter <= date; quarter = quarter.AddMonths(3))
                quarters.Add(Liability(tj, quarter, DTGetLastDayOfQuarter(quarter)));
            return quarters;
        }

        protected decimal GetMaximumMnthlyLiabilityOver12Months(DateTime date, TypeJur tj, out string explanation)
        {
            DateTime firstMonth;
            List<decimal> months = MonthsOver12Months(date, tj, out firstMonth);
            // Max never sees an empty list, because the helper always returns 12 entries.
            decimal max = months.Max();
            // Month names and currency use the current culture.
            explanation = "Your largest monthly liability in the 12 months from " + firstMonth.ToString("MMMM yyyy") + " through " + date.ToString("MMMM yyyy") + " was " + max.ToString("c") + ".";
            return max;
        }

        protected decimal GetMaximumQtrlyLiabilityOver12Months(DateTime date, TypeJur tj, out string explanation)
        {
            DateTime firstQuarter;
            List<decimal> quarters = QuartersOver12Months(date, tj, out firstQuarter);
            decimal max = quarters.Max();
            explanation = "Your largest quarterly liability in the 4 quarters from the " + DTGetQuarterNameWithSuffixAndYear(firstQuarter) + " through the " + DTGetQuarterNameWithSuffixAndYear(date) + " was " + max.ToString("c") + ".";
            return max;
        }

        protected decimal GetAverageMnthlyLiabilityOver12Months(DateTime date, TypeJur tj, out string explanation)
        {
            DateTime firstMonth;
            // Always divides by 12, so months with no payroll count as zero. Months totalling
            // $1,000 give $83.33 after rounding to cents.
            decimal average = Math.Round(MonthsOver12Months(date, tj, out firstMonth).Sum() / 12, 2);
            explanation = "Your average monthly liability in the 12 months from " + firstMonth.ToString("MMMM yyyy") + " through " + date.ToString("MMMM yyyy") + " was " + average.ToString("c") + ".";
            return average;
        }

        protected decimal GetAverageQtrLiabilityOver12Months(DateTime date, TypeJur tj, out string explanation)
        {
            DateTime firstQuarter;
            // Always divides by 4; quarters totalling $1,000 give $250.00.
            decimal average = Math.Round(QuartersOver12Months(date, tj, out firstQuarter).Sum() / 4, 2);
            explanation = "Your average quarterly liability in the 4 quarters from the " + DTGetQuarterNameWithSuffixAndYear(firstQuarter) + " through the " + DTGetQuarterNameWithSuffixAndYear(date) + " was " + average.ToString("c") + ".";
            return average;
        }

        /// <summary>The last complete July-through-June year before the date.</summary>
        private DateTime PreviousJulyFirst(DateTime date)
        {
            // A date from July onward takes July of the previous year. A date from January to June
            // takes July two years back, because the current July-to-June year is still running.
            // For example, a date in October covers the year ending the June just past, while a
            // date in March covers the year ending the June before last.
            return new DateTime(date.Month >= 7 ? date.Year - 1 : date.Year - 2, 7, 1);
        }

        protected decimal GetLastJulyThroughJune(DateTime date, TypeJur tj)
        {
            DateTime july = PreviousJulyFirst(date);
            // July 1 plus a year, minus a day, is June 30, so the range is one whole July-to-June
            // year.
            return Liability(tj, july, july.AddYears(1).AddDays(-1));
        }

        protected decimal GetAverageMnthlyLiabilityForPreviousJulyThroughJune(DateTime date, TypeJur tj, out string explanation)
        {
            DateTime july = PreviousJulyFirst(date);
            // Uses the same PreviousJulyFirst as the total, so the years in the explanation match
            // the amount.
            decimal average = Math.Round(GetLastJulyThroughJune(date, tj) / 12, 2);
            explanation = "Your average monthly liability from July " + july.Year + " through June " + (july.Year + 1) + " was " + average.ToString("c") + ".";
            return average;
        }

        protected decimal GetAverageQtrLiabilityForPreviousJulyThroughJune(DateTime date, TypeJur tj, out string explanation)
        {
            DateTime july = PreviousJulyFirst(date);
            decimal average = Math.Round(GetLastJulyThroughJune(date, tj) / 4, 2);
            explanation = "Your average quarterly liability from July " + july.Year + " through June " + (july.Year + 1) + " was " + average.ToString("c") + ".";
            return average;
        }

        /// <summary>The year that ends on the date.</summary>
        protected decimal GetLast12MonthLiability(DateTime date, TypeJur tj)
        {
            // Runs from the day after the same date a year earlier through the date itself; a date
            // on 10 March starts on 11 March of the year before.
            return Liability(tj, date.AddYears(-1).AddDays(1), date);
        }

        protected decimal GetLastCalendarYearLiability(DateTime date, TypeJur tj)
        {
            // Covers the whole previous calendar year, wherever the date falls in its own year.
            return Liability(tj, new DateTime(date.Year - 1, 1, 1), new DateTime(date.Year - 1, 12, 31));
        }

        /// <summary>The federal look-back period: July 1 two years before through June 30 of the year before.</summary>
        protected decimal GetMyLiabilityAcrossFederalLookBackPeriod(DateTime date, TypeJur tj)
        {
            // Depends only on the date's year. Any date in year Y gives July 1 of Y-2 through June
            // 30 of Y-1, so January and December of the same year use the same period, unlike
            // PreviousJulyFirst.
            return Liability(tj, new DateTime(date.Year - 2, 7, 1), new DateTime(date.Year - 1, 6, 30));
        }

        protected decimal GetYTDLiability(DateTime date, TypeJur tj)
        {
            // January 1 of the date's year through the date, inclusive.
            return Liability(tj, new DateTime(date.Year, 1, 1), date);
        }

        protected decimal GetMonthLiability(DateTime date, TypeJur tj)
        {
            return Liability(tj, DTGetFirstDayOfMonth(date), DTGetLastDayOfMonth(date));
        }

        protected decimal GetQtrLiability(DateTime date, TypeJur tj)
        {
            return Liability(tj, DTGetFirstDayOfQuarter(date), DTGetLastDayOfQuarter(date));
        }

        protected decimal GetLastQtrLiability(DateTime date, TypeJur tj)
        {
            // The quarter before the date's quarter; for a first-quarter date, this is the fourth
            // quarter of the year before.
            DateTime lastQuarter = DTGetFirstDayOfQuarter(date).AddMonths(-3);
            return Liability(tj, lastQuarter, DTGetLastDayOfQuarter(lastQuarter));
        }

        /// <summary>Indiana looks at the calendar year before.</summary>
        protected decimal GetINPreviousYearsLiability(DateTime date, TypeJur tj)
        {
            return GetLastCalendarYearLiability(date, tj);
        }

        /// <summary>The first and last check dates with a liability; DateTime.MinValue for both when there is none.</summary>
        protected void GetTimesThisLiabilityWasAccrued(TypeJur tj, out DateTime first, out DateTime last)
        {
            // Asks for every date from Main.BeginningOfTime to Main.EndOfTime and drops groups
            // with a zero amount. A check date whose liability is only zero therefore never counts
            // as accrued.
            List<BasicLiability> liabilities = payrollViewer.GetPaymentLiabilitiesGroupedByDate(tj, Main.BeginningOfTime, Main.EndOfTime).Where(l => l.LiabilityAmount != 0).ToList();
            // Callers tell "never accrued" apart from a real date by comparing the result with
            // DateTime.MinValue.
            first = liabilities.Count == 0 ? DateTime.MinValue : liabilities.Min(l => l.CheckDate);
            last = liabilities.Count == 0 ? DateTime.MinValue : liabilities.Max(l => l.CheckDate);
        }

        #endregion
    }
}
