/*
 * Assigns District of Columbia withholding liabilities a payment frequency from their average
 * monthly liability over the prior twelve months, then turns that frequency into a due date and a
 * reporting period. DetermineFrequencyForLiability writes Frequency and ExplanationFrequency onto
 * the transaction. CalculateActualDueDate reads Frequency back and must find one of the three
 * exact strings the first method assigns. Both methods return their results by changing the
 * transaction passed in.
 */
using EFPTaxJurisdictionsLib;
using System;

namespace Syvetix.EFP.DeadlineCalculator.PaymentWorkers
{
    public class DCW2PaymentWorker : PaymentWorker
    {
        /// <summary>
        /// Matches only the Withholding type in US-DC, compared through TypeJur's equality operator
        /// against a freshly built value.
        /// </summary>
        public override bool SupportsTJ(TypeJur tj)
        {
            if (tj == new TypeJur("Withholding", "US-DC"))
                return true;
            return false;
        }
        public override void DetermineFrequencyForLiability(TaxWithheldTransaction liability)
        {
            string explanation;
            // The helper also fills explanation, and each branch puts it in front of its own
            // threshold sentence.
            decimal avgMnthlyLiability = GetAverageMnthlyLiabilityOver12Months(liability.TransactionDate, liability.TJ, out explanation);
            // Bands are below 200 for Annual, 200 up to but not including 800 for Quarterly, and
            // 800 or more for Monthly. An average of exactly 800.00 fails both tests and lands in
            // Monthly.
            if (avgMnthlyLiability < 200)
            {
                liability.ExplanationFrequency = explanation + "  An employer whose average tax liability is below $200.00 per month is an Annual Payer.";
                liability.Frequency = "Annual";
            }
            else if (avgMnthlyLiability < 800)
            {
                liability.ExplanationFrequency = explanation + "  An employer whose average tax liability is between $200 and $800 per month is a Quarterly Payer.";
                liability.Frequency = "Quarterly";
            }
            else
            {
                liability.ExplanationFrequency = explanation + "  An employer whose average tax liability is $800 or more per month is a Monthly Payer.";
                liability.Frequency = "Monthly";
            }
        }

        protected override bool CalculateActualDueDate(TaxWithheldTransaction liabilityTransaction)
        {
            if (liabilityTransaction.Frequency == "Annual")
            {
                // A transaction in year Y is due on January 20 of year Y+1, whatever its month.
                liabilityTransaction.DueDate = new DateTime(liabilityTransaction.TransactionDate.Year + 1, 1, 20);
                liabilityTransaction.ExplanationDueDate = "Your annual payment is due by January 20th of the following year.";
                FillWithAnnualReportingPeriodDates(liabilityTransaction);
                return true;
            }
            else if (liabilityTransaction.Frequency == "Quarterly")
            {
                liabilityTransaction.ExplanationDueDate = "Quarterly Payers must remit on the 20th day of the month following the end of the quarter.";
                // Built in two steps: first a date in the month after the transaction's quarter,
                // then day 20 of that month.
                liabilityTransaction.DueDate = DTGetDayOfMonth(DTGetLastDayOfMonthAfterQuarter(liabilityTransaction.TransactionDate), 20);
                FillWithQuarterlyReportingPeriodDates(liabilityTransaction);
                return true;
            }
            else if (liabilityTransaction.Frequency == "Monthly")
            {
                liabilityTransaction.ExplanationDueDate = "Monthly payers must remit taxes withheld by the 20th day of the following month.";
                liabilityTransaction.DueDate = DTGetDayOfNextMonth(liabilityTransaction.TransactionDate, 20);
                FillWithMonthlyReportingPeriodDates(liabilityTransaction);
                return true;
            }
            // Reached for null or any other string, since the comparisons are exact and
            // case-sensitive.
            throw new Exception("Could not calculate DC W-2 due date.");
        }
    }
}
