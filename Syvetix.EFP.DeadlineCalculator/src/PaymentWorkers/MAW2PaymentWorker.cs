/*
 * Places Massachusetts withholding into Annual, Quarterly, Monthly or Quarter-Monthly, using last
 * calendar year's liability as the estimate, then computes due dates and reporting periods. For
 * Quarter-Monthly and Weekly, the current Balance decides the rule. A balance of 500 or more uses
 * four periods ending on the 7th, 15th, 22nd and month end, and a smaller balance falls back to a
 * monthly-style due date. CalculateActualDueDate throws for any other frequency.
 */
using System;

namespace Syvetix.EFP.DeadlineCalculator.PaymentWorkers
{
    public class MAW2PaymentWorker : PaymentWorker
    {
        public override bool SupportsTJ(TypeJur tj)
        {
            return tj == new TypeJur("Withholding", "US-MA");
        }

        public override void DetermineFrequencyForLiability(TaxWithheldTransaction liability)
        {
            decimal lastCalendarYearsLiability = this.GetLastCalendarYearLiability(liability.TransactionDate, liability.TJ);

            liability.ExplanationFrequency = "Syvetix will use last year's withholding as an estimate for this year.  Last year, you withheld " + lastCalendarYearsLiability.ToString("c") + ".  ";
            // Upper bounds are inclusive: 100 gives Annual, 1200 gives Quarterly, and 25000 gives
            // Monthly. Any amount above 25000 gets the Quarter-Monthly frequency string.
            if (lastCalendarYearsLiability <= 100)
            {
                liability.ExplanationFrequency += "If your estimated annual tax withheld is $100 or less you are an Annual payer.";
                liability.Frequency = "Annual";
                return;
            }
            if (lastCalendarYearsLiability <= 1200)
            {
                liability.ExplanationFrequency += "If your estimated annual tax withheld is between $101 and $1,200 you are a Quarterly payer.";
                liability.Frequency = "Quarterly";
                return;
            }
            if (lastCalendarYearsLiability <= 25000)
            {
                liability.ExplanationFrequency += "If your estimated annual tax withheld is between $1,201 and $25,000 you are a Monthly payer.";
                liability.Frequency = "Monthly";
                return;
            }
            if (lastCalendarYearsLiability > 25000)
            {
                liability.ExplanationFrequency += "If your estimated annual tax withheld is more than $25,000 and you expect your accumulated tax withheld is $500 or more by the 7th, 15th, 22nd or last day of the month, you are a Semiweekly payer.";
                // This string must match the case label that CalculateActualDueDate handles.
                liability.Frequency = "Quarter-Monthly";
                return;
            }

            throw new Exception("I was unable to determine the frequency for this payment.");
        }

        protected override bool CalculateActualDueDate(TaxWithheldTransaction liabilityTransaction)
        {
            switch (liabilityTransaction.Frequency)
            {
                case "Annual":
                    liabilityTransaction.ExplanationDueDate = "Annual payers must remit the total tax withheld on January 31st of the following year.";
                    // The due date is January 31 of the year after the transaction year.
                    liabilityTransaction.DueDate = new DateTime(liabilityTransaction.TransactionDate.Year + 1, 1, 31);
                    this.FillWithAnnualReportingPeriodDates(liabilityTransaction);
                    return true;
                case "Quarterly":
                    liabilityTransaction.ExplanationDueDate = "Quarterly payers must remit the total tax withheld by the end of the month following end of quarter.";
                    liabilityTransaction.DueDate = this.DTGetLastDayOfMonthAfterQuarter(liabilityTransaction.TransactionDate);
                    this.FillWithQuarterlyReportingPeriodDates(liabilityTransaction);
                    return true;
                case "Monthly":
                    liabilityTransaction.ExplanationDueDate = "Monthly payers must remit the total tax withheld by the end of the following month.";
                    // Quarter-end months 3, 6, 9 and 12 are due on the last day of the next month,
                    // and other months on the 15th of the next month. For example, March is due
                    // April 30 and May is due June 15.
                    if (liabilityTransaction.TransactionDate.Month % 3 == 0)
                        liabilityTransaction.DueDate = this.DTGetLastDayOfNextMonth(liabilityTransaction.TransactionDate);
                    else
                        liabilityTransaction.DueDate = this.DTGetDayOfNextMonth(liabilityTransaction.TransactionDate, 15);
                    this.FillWithMonthlyReportingPeriodDates(liabilityTransaction);
                    return true;
                case "Weekly":
                // Weekly shares the Quarter-Monthly logic.
                case "Quarter-Monthly":
                    // The current Balance decides, not last year's total; a balance of 499.99
                    // takes the deferred path below.
                    if (liabilityTransaction.Balance >= 500)
                    {
                        liabilityTransaction.ExplanationDueDate = "Quarter-Monthly payers must remit the total tax withheld within 3 business days after the monthly period in which they accumulated more than $500 in income tax withheld. The period end dates are the 7th, 15th, 22nd and last day of the month.";
                        // The periods are 1 to 7, 8 to 15, 16 to 22, and 23 to month end. A
                        // transaction on the 20th ends its period on the 22nd and is due three
                        // banking days after that.
                        liabilityTransaction.ReportingPeriodStartDate = this.DTGetPreviousDayInDays(liabilityTransaction.TransactionDate, new int[]
                        {
                            1,
                            8,
                            16,
                            23
                        }, true);
                        // The last end day comes from DaysInMonth for the transaction's month.
                        liabilityTransaction.ReportingPeriodEndDate = this.DTGetNextDayInDays(liabilityTransaction.TransactionDate, new int[]
                        {
                            7,
                            15,
                            22,
                            DateTime.DaysInMonth(liabilityTransaction.TransactionDate.Year, liabilityTransaction.TransactionDate.Month)
                        }, true);
                        liabilityTransaction.DueDate = this.DTAddBankingDays(liabilityTransaction.ReportingPeriodEndDate, 3, liabilityTransaction.TJ);
                    }
                    else
                    {
                        liabilityTransaction.ExplanationDueDate = "Even though you normally pay Quarter-Monthly, your current liability is under $500.  Accordingly, you don't need to pay this liability until the end of the following month.";
                        // In the deferred case, the due date is the last day of the next month and
                        // the reporting period is the calendar month.
                        liabilityTransaction.DueDate = this.DTGetLastDayOfNextMonth(liabilityTransaction.TransactionDate);
                        this.FillWithMonthlyReportingPeriodDates(liabilityTransaction);
                    }
                    return true;
            }
            // Reached for any Frequency that matched no case above.
            throw new Exception("I was unable to determine the due date for this payment.");
        }
    }
}
