/*
 * Chooses a Kentucky withholding frequency from last calendar year's liability and computes due
 * dates and reporting periods, with special rules for December and January. After the
 * per-frequency branch, it sums the liabilities grouped by date from the reporting period start
 * through the transaction date. A sum over 100000 overrides the due date with one banking day
 * after the transaction. Any exception raised inside the calculation is replaced by one generic
 * exception with a fixed message.
 */
using EFP.Core.Data;
using EFPCommon.Entity;
using System;

namespace Syvetix.EFP.DeadlineCalculator.PaymentWorkers
{
    public class KYW2PaymentWorker : PaymentWorker
    {
        public override bool SupportsTJ(TypeJur tj)
        {
            return tj == new TypeJur("Withholding", "US-KY");
        }

        public override void DetermineFrequencyForLiability(TaxWithheldTransaction liability)
        {
            decimal lastCalendarYearsLiability = this.GetLastCalendarYearLiability(liability.TransactionDate, liability.TJ);

            liability.ExplanationFrequency = "Your tax liability last year was " + lastCalendarYearsLiability.ToString("c") + ".  ";
            // Bands are under 400 for Annual, under 2000 for Quarterly, under 50000 for Monthly,
            // and 50000 or more for Twice-Monthly. Each test is strict, so exactly 2000.00 is
            // Monthly.
            if (lastCalendarYearsLiability < 400)
            {
                liability.ExplanationFrequency += "If the preceding year's withholding is less than $400.00, you are an Annual payer.";
                liability.Frequency = "Annual";
                return;
            }
            if (lastCalendarYearsLiability < 2000)
            {
                liability.ExplanationFrequency += "If the preceding year's withholding is between $400.01 and 1,999 you are a Quarterly payer.";
                liability.Frequency = "Quarterly";
                return;
            }
            if (lastCalendarYearsLiability < 50000)
            {
                liability.ExplanationFrequency += "If the preceding year's withholding is between $2,000 and $49,999, you are a Monthly payer.";
                liability.Frequency = "Monthly";
                return;
            }
            liability.ExplanationFrequency += "If the preceding year's withholding is $50,000 or more, you are a Twice-Monthly payer.";
            liability.Frequency = "Twice-Monthly";
        }

        protected override bool CalculateActualDueDate(TaxWithheldTransaction liabilityTransaction)
        {
            try
            {
                switch (liabilityTransaction.Frequency)
                {
                    case "Annual":
                        liabilityTransaction.DueDate = new DateTime(liabilityTransaction.TransactionDate.Year + 1, 1, 31);
                        liabilityTransaction.ExplanationDueDate = "Annual payers must remit the total tax withheld on January 31st of the following year.";
                        this.FillWithAnnualReportingPeriodDates(liabilityTransaction);
                        break;
                    case "Quarterly":
                        liabilityTransaction.ExplanationDueDate = "Quarterly payers must remit the total tax withheld by the end of the month following end of quarter.";
                        liabilityTransaction.DueDate = this.DTGetLastDayOfMonthAfterQuarter(liabilityTransaction.TransactionDate);
                        this.FillWithQuarterlyReportingPeriodDates(liabilityTransaction);
                        break;
                    case "Monthly":
                        liabilityTransaction.ExplanationDueDate = "Monthly payers must remit the total tax withheld 15 days after the end of the month.";
                        liabilityTransaction.DueDate = this.DTGetDayOfNextMonth(liabilityTransaction.TransactionDate, 15);
                        this.FillWithMonthlyReportingPeriodDates(liabilityTransaction);
                        // A December period moves the due date from January 15 to the last day of
                        // January, so a Dec 10 transaction is due Jan 31.
                        if (liabilityTransaction.ReportingPeriodEndDate.Month == 12 && liabilityTransaction.ReportingPeriodEndDate.Day == 31)
                        {
                            liabilityTransaction.DueDate = this.DTGetLastDayOfNextMonth(liabilityTransaction.TransactionDate);
                            liabilityTransaction.ExplanationDueDate = "Monthly payers must remit the total tax withheld on Jan 31st for liability accrued in December.";
                        }
                        break;
                    case "Twice-Monthly":
                        liabilityTransaction.ExplanationDueDate = "Twice-Monthly payers must remit the total tax withheld 10 days after the end of each reporting period. The first reporting period begins on the first of the month and ends on the 15th.  The second reporting period begins on the 16th and ends on the last day of the month.  The exception to this is January.  The reporting period for January is the 1st through the 31st.  Payment is due on February 10th.  Liabilities accrued in December are not due until January 31st.";
                        // Period dates come first because the due date is ten days after
                        // ReportingPeriodEndDate. The 1st to 15th period is due the 25th, and the
                        // 16th to month end is due the 10th of the next month.
                        this.FillWithSemiMonthlyReportingPeriodDates(liabilityTransaction);
                        liabilityTransaction.DueDate = liabilityTransaction.ReportingPeriodEndDate.AddDays(10.0);
                        // The Dec 16 to 31 period is due January 31 instead of January 10.
                        if (liabilityTransaction.ReportingPeriodEndDate.Month == 12 && liabilityTransaction.ReportingPeriodEndDate.Day == 31)
                        {
                            liabilityTransaction.DueDate = this.DTGetLastDayOfNextMonth(liabilityTransaction.TransactionDate);
                        }
                        // Any January period is widened to the whole month and due February 10, so
                        // Jan 5 and Jan 20 transactions share Jan 1 to 31.
                        if (liabilityTransaction.ReportingPeriodEndDate.Month == 1)
                        {
                            liabilityTransaction.ReportingPeriodStartDate = DTGetFirstDayOfMonth(liabilityTransaction.TransactionDate);
                            liabilityTransaction.ReportingPeriodEndDate = DTGetLastDayOfMonth(liabilityTransaction.TransactionDate);
                            liabilityTransaction.DueDate = DTGetDayOfNextMonth(liabilityTransaction.TransactionDate, 10);
                        }
                        break;
                }
                // The switch has no default, so this check runs after whichever case matched, or
                // straight away if none did.
                decimal sum = 0m;
                // The jurisdiction is built inline as Withholding / US-KY, and each grouped
                // LiabilityAmount in the range is added to sum.
                this.payrollViewer.GetPaymentLiabilitiesGroupedByDate(new TypeJur("Withholding", "US-KY"), liabilityTransaction.ReportingPeriodStartDate, liabilityTransaction.TransactionDate).ForEach(delegate(BasicLiability liab)
                {
                    sum += liab.LiabilityAmount;
                });
                // The test is strictly over 100000. Only DueDate and the explanation change; the
                // reporting period dates stay as set. The message quotes the transaction's
                // Balance, which is a different value from sum.
                if (sum > 100000)
                {
                    liabilityTransaction.DueDate = this.DTAddBankingDays(liabilityTransaction.TransactionDate, 1, liabilityTransaction.TJ);
                    liabilityTransaction.ExplanationDueDate = "Even though your normal payment schedule is  '" + liabilityTransaction.Frequency + "', you have accumulated a KY withholding tax balance of " + liabilityTransaction.Balance.ToString("c") + ".  Since that amount over $100,000 you must remit the balance next-day.";
                }
                return true;
            }
            catch
            {
                // Any failure in the block, including the liability lookup, ends up as this one
                // message, and the original exception is not attached.
                throw new Exception("I was unable to determine the due date for this payment.");
            }
        }
    }
}
