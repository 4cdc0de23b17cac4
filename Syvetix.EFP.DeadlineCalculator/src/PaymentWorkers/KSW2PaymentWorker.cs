/*
 * Chooses a Kansas withholding frequency from the previous calendar year's liability across five
 * tiers, from Annual to Quad-Monthly, and computes due dates and reporting periods for each. The
 * Frequency string written by the first method must match a case label in CalculateActualDueDate.
 * That method breaks out of each handled case to one shared return true and throws from its
 * default case.
 */
using System;

namespace Syvetix.EFP.DeadlineCalculator.PaymentWorkers
{
    public class KSW2PaymentWorker : PaymentWorker
    {
        public override bool SupportsTJ(TypeJur tj)
        {
            return tj == new TypeJur("Withholding", "US-KS");
        }

        public override void DetermineFrequencyForLiability(TaxWithheldTransaction liability)
        {
            decimal lastCalendarYearsLiability = this.GetLastCalendarYearLiability(liability.TransactionDate, liability.TJ);

            // Tiers are tested in ascending order: 200 or less gives Annual, up to 1200 Quarterly,
            // below 8000 Monthly, up to 100000 Semi-Monthly, and above 100000 Quad-Monthly.
            // Because the 8000 test is strict, exactly 8000.00 becomes Semi-Monthly.
            if (lastCalendarYearsLiability <= 200)
            {
                liability.ExplanationFrequency = "If the preceding year's withholding is $200.00 or less, you are an Annual payer.";
                liability.Frequency = "Annual";
                return;
            }
            if (lastCalendarYearsLiability <= 1200)
            {
                liability.ExplanationFrequency = "If the preceding year's withholding is between $200.01 and 1,200.00, you are a Quarterly payer.";
                liability.Frequency = "Quarterly";
                return;
            }
            if (lastCalendarYearsLiability < 8000)
            {
                liability.ExplanationFrequency = "If the preceding year's withholding is between $1,200.01 and 8,000.00, you are a Monthly payer.";
                liability.Frequency = "Monthly";
                return;
            }
            if (lastCalendarYearsLiability <= 100000)
            {
                liability.ExplanationFrequency = "If the preceding year's is between $8,000.01 and $100,000.00, you are a Semi-Monthly payer.";
                liability.Frequency = "Semi-Monthly";
                return;
            }
            if (lastCalendarYearsLiability > 100000)
            {
                liability.ExplanationFrequency = "If the preceding year's withholding is $100,000.01 or more, you are a Quad-Monthly payer.";
                liability.Frequency = "Quad-Monthly";
                return;
            }

            throw new Exception("I was unable to determine the frequency for this payment.");
        }

        protected override bool CalculateActualDueDate(TaxWithheldTransaction liabilityTransaction)
        {
            switch (liabilityTransaction.Frequency)
            {
                case "Annual":
                    liabilityTransaction.ExplanationDueDate = "Annual payers must remit the total tax withheld on January 25th of the following year.";
                    // The due date is January 25 of the year after the transaction year.
                    liabilityTransaction.DueDate = new DateTime(liabilityTransaction.TransactionDate.Year + 1, 1, 25);
                    this.FillWithAnnualReportingPeriodDates(liabilityTransaction);
                    break;
                case "Quarterly":
                    liabilityTransaction.ExplanationDueDate = "Quarterly payers must remit the total tax withheld 25 days following end of quarter.";
                    // The last day of the month after the quarter is moved to day 25, so a Q1
                    // transaction goes to April 30 and then April 25.
                    liabilityTransaction.DueDate = this.DTSetDay(this.DTGetLastDayOfMonthAfterQuarter(liabilityTransaction.TransactionDate), 25);
                    this.FillWithQuarterlyReportingPeriodDates(liabilityTransaction);
                    break;
                case "Monthly":
                    liabilityTransaction.ExplanationDueDate = "Monthly payers must remit the total tax withheld 15 days after the end of the month.";
                    liabilityTransaction.DueDate = this.DTGetDayOfNextMonth(liabilityTransaction.TransactionDate, 15);
                    this.FillWithMonthlyReportingPeriodDates(liabilityTransaction);
                    break;
                case "Semi-Monthly":
                    liabilityTransaction.ExplanationDueDate = "Semi-Monthly payers must remit the total tax withheld 10 days after the end of each reporting period. The first reporting period begins on the first of the month and ends on the 15th.  The second reporting period begins on the 16th and ends on the last day of the month.";
                    // Period dates must be filled first because the due date is counted from
                    // ReportingPeriodEndDate. A period ending the 15th is due the 25th, and one
                    // ending Jan 31 is due Feb 10 because AddDays rolls into the next month.
                    this.FillWithSemiMonthlyReportingPeriodDates(liabilityTransaction);
                    liabilityTransaction.DueDate = liabilityTransaction.ReportingPeriodEndDate.AddDays(10.0);
                    break;
                case "Quad-Monthly":
                // Quarter-Monthly is accepted as a second name for Quad-Monthly.
                case "Quarter-Monthly":
                    liabilityTransaction.ExplanationDueDate = "Quad-Monthly payers must remit the total tax withheld within three banking days of the 7th, 15th, 21st and the last day or the month.";
                    // There are four periods: 1 to 7, 8 to 15, 16 to 21, and 22 to month end. A
                    // transaction on the 18th falls in the 16th to 21st period and is due three
                    // banking days after the 21st.
                    liabilityTransaction.ReportingPeriodStartDate = this.DTGetPreviousDayInDays(liabilityTransaction.TransactionDate, new int[]
                    {
                        1,
                        8,
                        16,
                        22
                    }, true);
                    // The last end day comes from DaysInMonth for the transaction's month, so it
                    // is between 28 and 31.
                    liabilityTransaction.ReportingPeriodEndDate = this.DTGetNextDayInDays(liabilityTransaction.TransactionDate, new int[]
                    {
                        7,
                        15,
                        21,
                        DateTime.DaysInMonth(liabilityTransaction.TransactionDate.Year, liabilityTransaction.TransactionDate.Month)
                    }, true);
                    liabilityTransaction.DueDate = this.DTAddBankingDays(liabilityTransaction.ReportingPeriodEndDate, 3, liabilityTransaction.TJ);
                    break;
                default:
                    throw new Exception("I was unable to determine the due date for this payment.");
            }
            return true;
        }
    }
}
