/*
 * Handles federal unemployment (type "Unemployment", jurisdiction "US"). A liability is Annual
 * only while both the current balance and the largest quarterly liability over 12 months stay
 * under 500; otherwise it is Quarterly. The due date is either the after-quarter date or January
 * 31 of the next year.
 */
using System;
using GS;

namespace Syvetix.EFP.DeadlineCalculator.PaymentWorkers
{
    public class USUIPaymentWorker : PaymentWorker
    {
        public override bool SupportsTJ(TypeJur tj)
        {
            return tj == new TypeJur("Unemployment", "US");
        }

        public override void DetermineFrequencyForLiability(TaxWithheldTransaction liability)
        {
            string explanationString = string.Empty;
            // The explanation returned here by the helper is not included in either frequency
            // explanation below.
            decimal maxiumLiability = GetMaximumQtrlyLiabilityOver12Months(liability.TransactionDate, liability.TJ,out explanationString);
            // Both values must be under 500 for Annual. A Balance of 300 with a largest quarter of
            // 600 is Quarterly, and so is a Balance of exactly 500.
            if (liability.Balance < 500 && maxiumLiability < 500)
            {
                liability.Frequency = "Annual";
                liability.ExplanationFrequency = "You have accumulated less than $500 of FUTA liability and therefore do not need to file this liability until year-end.";
            }
            else
            {
                liability.Frequency = "Quarterly";
                liability.ExplanationFrequency = "You are required to pay your FUTA liability at the end of this quarter because your liability exceeds $500.";
            }

        }

        protected override bool CalculateActualDueDate(TaxWithheldTransaction liabilityTransaction)
        {
            if (liabilityTransaction.Frequency == "Quarterly")
            {
                liabilityTransaction.DueDate = DTGetLastDayOfMonthAfterQuarter(liabilityTransaction.TransactionDate);
                liabilityTransaction.ExplanationDueDate = "Quarterly payments are due the last day of the month following the end of the quarter.   (April 30, July 31, October 31, and January 31)";
                FillWithQuarterlyReportingPeriodDates(liabilityTransaction);
                return true;
            }

            if (liabilityTransaction.Frequency == "Annual")
            {
                // This is January 31 of the year after the transaction, for any transaction date
                // in that year.
                liabilityTransaction.DueDate = new DateTime(liabilityTransaction.TransactionDate.Year + 1, 1, 31);
                liabilityTransaction.ExplanationDueDate = "Annual payments due by January 31 of the following year.";
                FillWithAnnualReportingPeriodDates(liabilityTransaction);
                return true;
            }

            // Any other Frequency throws here; DetermineFrequencyForLiability in this class never
            // sets one.
            throw new Exception("Can not calculate due date.");

        }
    }
}
