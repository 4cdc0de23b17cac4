/*
 * Decides how often Alabama withholding liabilities are paid and when each payment is due.
 * DetermineFrequencyForLiability sets Frequency to "Monthly" or "Quarterly" from the largest
 * monthly liability in the prior 12 months and writes an explanation. CalculateActualDueDate later
 * reads that exact string to set DueDate, ExplanationDueDate and the reporting period dates, so
 * the frequency has to be set before the due date is calculated.
 */
using GS;

namespace Syvetix.EFP.DeadlineCalculator.PaymentWorkers
{
    public class ALW2PaymentWorker : PaymentWorker
    {
        /// <summary>
        /// Matches only the exact pair of type "Withholding" and jurisdiction "US-AL", compared
        /// with TypeJur's == operator.
        /// </summary>
        public override bool SupportsTJ(TypeJur tj)
        {
            return tj == new TypeJur("Withholding", "US-AL");
           
        }

        public override void DetermineFrequencyForLiability(TaxWithheldTransaction liability)
        {
            string explanationText;
            // The explanation text returned here by the helper starts both frequency explanations
            // below.
            decimal maximumhelditin3Months = GetMaximumMnthlyLiabilityOver12Months(liability.TransactionDate, liability.TJ, out explanationText);

            // The bound is strictly greater than 1000, so a largest month of exactly 1000.00 falls
            // through to Quarterly.
            if (maximumhelditin3Months > 1000)
            {
                liability.Frequency = "Monthly";
                liability.ExplanationFrequency = explanationText + "  Employers that withhold over $1,000 in a month must remit payments Monthly.";
                return;
            }

            liability.ExplanationFrequency = explanationText + "  Employers who withhold less than $1,000 in a month must remit payments Quarterly.";
            liability.Frequency = "Quarterly"; return;
        }

        protected override bool CalculateActualDueDate(TaxWithheldTransaction liabilityTransaction)
        {
            if (liabilityTransaction.Frequency == "Monthly")
            {
                // This is true for March, June, September and December, the last month of each
                // calendar quarter. Those months take the after-quarter date from
                // DTGetLastDayOfMonthAfterQuarter rather than day 15 of the next month.
                if (liabilityTransaction.TransactionDate.Month % 3 == 0)
                {
                    liabilityTransaction.DueDate = DTGetLastDayOfMonthAfterQuarter(liabilityTransaction.TransactionDate);
                    liabilityTransaction.ExplanationDueDate = "Monthly payments for liabilities accrued in the 3rd month of a quarter must be made by the last day of the month following the end of the quarter.";
                }
                else
                {
                    liabilityTransaction.DueDate = DTGetDayOfNextMonth(liabilityTransaction.TransactionDate, 15);
                    liabilityTransaction.ExplanationDueDate = "Monthly payments are due the 15th of the month following the month in which the tax was withheld.";
                }
                FillWithMonthlyReportingPeriodDates(liabilityTransaction);
                return true;
            }

            if (liabilityTransaction.Frequency == "Quarterly")
            {
                liabilityTransaction.DueDate = DTGetLastDayOfMonthAfterQuarter(liabilityTransaction.TransactionDate);
                liabilityTransaction.ExplanationDueDate = "Quarterly payments must be made by the last day of the month following the end of the quarter.";
                FillWithQuarterlyReportingPeriodDates(liabilityTransaction);
                return true;
            }
            // Any Frequency other than the two exact, case-sensitive strings above ends here.
            throw new System.Exception("Could not calculate a due date for a payment frequency.");

        }
    }
}
