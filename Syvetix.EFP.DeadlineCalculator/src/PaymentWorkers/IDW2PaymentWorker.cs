/*
 * Assigns Idaho withholding a payment frequency from three measures of prior July-through-June
 * withholding, then computes the due date and reporting period. Either the annual total or the
 * monthly average can select Semi-Monthly. Otherwise the total and the quarterly average choose
 * Annual, Monthly or Quarterly. The text returned through the helpers' out parameters starts most
 * explanations. CalculateActualDueDate switches on Frequency and throws for values it does not
 * handle.
 */
using System;

namespace Syvetix.EFP.DeadlineCalculator.PaymentWorkers
{
    public class IDW2PaymentWorker : PaymentWorker
    {
        public override bool SupportsTJ(TypeJur tj)
        {
            return tj == new TypeJur("Withholding", "US-ID");
        }

        public override void DetermineFrequencyForLiability(TaxWithheldTransaction liability)
        {
            decimal grandTotalForPreviousJulyThroughJune = this.GetLastJulyThroughJune(liability.TransactionDate, liability.TJ); // 12 Month Total
            string oldestMonth;
            // oldestMonth is filled by the helper and used only as the explanation prefix when the
            // monthly average decides.
            decimal averageForMonths1to12 = this.GetAverageMnthlyLiabilityForPreviousJulyThroughJune(liability.TransactionDate, liability.TJ, out oldestMonth); // July Through June
            string oldestQuarter;
            decimal averageForQuarters1to4 = this.GetAverageQtrLiabilityForPreviousJulyThroughJune(liability.TransactionDate, liability.TJ, out oldestQuarter);

            // The tests run in order and the first match wins. A total of 9000 with a quarterly
            // average of 2250 skips both Semi-Monthly tests and the Annual test and lands on
            // Monthly. A total of 2000 with a quarterly average of 500 ends up Quarterly.
            if (grandTotalForPreviousJulyThroughJune >= 240000)
            {
                liability.ExplanationFrequency = "You had " + grandTotalForPreviousJulyThroughJune.ToString("c") + " of withholding in the previous 12-month period.  Employers whose withholding equals or exceeds $240,000 in the previous 12-month period are Semi-monthly payers.";
                liability.Frequency = "Semi-Monthly";
                return;
            }
            else if (averageForMonths1to12 >= 20000)
            {
                liability.ExplanationFrequency = oldestMonth + "  Employers whose withholding exceeds $20,000 per month are Semi-monthly payers.";
                liability.Frequency = "Semi-Monthly";
                return;
            }
            else if (grandTotalForPreviousJulyThroughJune < 750)
            {
                liability.ExplanationFrequency = oldestQuarter + "  If your withholding is less than $600 per year then you are an Annual payer.";
                liability.Frequency = "Annual";
                return;
            }
            else if (averageForQuarters1to4 > 750)
            {
                liability.ExplanationFrequency = oldestQuarter + "  If your withholding exceeds $600 per quarter, but is less than $240,000 in the previous 12 months, you are a Monthly payer.";
                liability.Frequency = "Monthly";
            }
            else
            {
                liability.ExplanationFrequency = oldestQuarter + "  Employers who withhold less than $600 each quarter are Quarterly payers.";
                liability.Frequency = "Quarterly";
                return;
            }
        }

        protected override bool CalculateActualDueDate(TaxWithheldTransaction liabilityTransaction)
        {
            switch (liabilityTransaction.Frequency)
            {
                case "Annual":
                    liabilityTransaction.ExplanationDueDate = "Annual Payers must remit by January 31st following the end of the year.";
                    // The due date is January 31 of the year after the transaction year, so any
                    // 2024 transaction is due 31 Jan 2025.
                    liabilityTransaction.DueDate = new DateTime(liabilityTransaction.TransactionDate.Year + 1, 1, 31);
                    this.FillWithAnnualReportingPeriodDates(liabilityTransaction);
                    return true;
                case "Quarterly":
                    liabilityTransaction.DueDate = this.DTGetLastDayOfMonthAfterQuarter(liabilityTransaction.TransactionDate);
                    liabilityTransaction.ExplanationDueDate = "Quarterly payers must remit the tax withheld on the last day of the month following the end of the quarter.";
                    this.FillWithQuarterlyReportingPeriodDates(liabilityTransaction);
                    return true;
                case "Monthly":
                    liabilityTransaction.DueDate = this.DTGetDayOfNextMonth(liabilityTransaction.TransactionDate, 20);
                    liabilityTransaction.ExplanationDueDate = "Monthly payers must remit the tax withheld on or before the 20th of the month following the payment period.";
                    this.FillWithMonthlyReportingPeriodDates(liabilityTransaction);
                    return true;
                case "Semi-Monthly":
                // Split-Monthly is accepted as a second name and handled the same way.
                case "Split-Monthly":
                    liabilityTransaction.ExplanationDueDate = "Semi-Monthly payers must remit the income tax accrued from the 1st through the 15th by the 20th of the current month.  Tax accrued from the 16th through the end of the month must be remitted by the 5th of the next month";
                    // Days 1 to 15 are due on the 20th of the same month, and days 16 onward on
                    // the 5th of the next month. For example, March 10 is due March 20 and March
                    // 20 is due April 5.
                    if (liabilityTransaction.TransactionDate.Day < 16)
                       liabilityTransaction.DueDate = this.DTGetDayOfMonth(liabilityTransaction.TransactionDate, 20);
                    else
                        liabilityTransaction.DueDate = this.DTGetDayOfNextMonth(liabilityTransaction.TransactionDate, 5);
                   
                    this.FillWithSemiMonthlyReportingPeriodDates(liabilityTransaction);
                    return true;
            }

            // Reached for any Frequency that matched no case above.
            throw new Exception("I was unable to determine the due date for this payment.");
        }
    }
}
