/*
 * Sets a Minnesota withholding frequency from last quarter's liability and last calendar year's
 * liability. Larger payers copy the federal deposit frequency. Due dates for Annual and Quarterly
 * payers are computed here. Every other frequency, including any copied from the federal schedule,
 * falls through to the shared federal due-date calculation. For Annual payers, the due date also
 * depends on the transaction's current Balance.
 */
using EFPTaxJurisdictionsLib;
using System;

namespace Syvetix.EFP.DeadlineCalculator.PaymentWorkers
{
    public class MNW2PaymentWorker : PaymentWorker
    {
        public override bool SupportsTJ(TypeJur tj)
        {
            if (tj == new TypeJur("Withholding", "US-MN"))
                return true;
            return false;
        }

        public override void DetermineFrequencyForLiability(TaxWithheldTransaction liability)
        {
            decimal thisLiability = GetLastCalendarYearLiability(liability.TransactionDate, liability.TJ);
            // Both totals are fetched up front. The quarter figure is tested first, so it takes
            // priority over the yearly figure.
            decimal lastQtrLiability = GetLastQtrLiability(liability.TransactionDate, liability.TJ);
            // More than 1500 in the previous quarter adopts the federal frequency, with Next-Day
            // mapped to Semi-Weekly. Any other federal value is kept as returned.
            if (lastQtrLiability > 1500)
            {
                liability.Frequency = GetFederalPaymentFrequency();
                if (liability.Frequency == "Next-Day")
                {
                    liability.Frequency = "Semi-Weekly";
                }
                // Built after the mapping, so the text shows Semi-Weekly rather than Next-Day.
                liability.ExplanationFrequency = "You withheld " + lastQtrLiability.ToString("c") + " of MN taxes in the previous quarter.  Since that is over $1,500, Minnesota requires that you remit with the same frequency as your federal depositing schedule.  You have indicated that you are a " + liability.Frequency + " payer with the federal government.";
            }
            else if (thisLiability <= 500)
            {
                // Reached only when last quarter was 1500 or less. A year of 500 or less, for
                // example exactly 500, gives Annual.
                liability.Frequency = "Annual";
                liability.ExplanationFrequency = "You withheld " + thisLiability.ToString("c") + " of MN taxes during the last calendar year.  Since this is $500 or less, you must remit payments Annual.";
            }
            else if (lastQtrLiability <= 1500)
            {
                // At this point the yearly total is above 500 and the quarter is at most 1500.
                liability.Frequency = "Quarterly";
                liability.ExplanationFrequency = "You withheld " + thisLiability.ToString("c") + " of MN taxes during the last calendar year and " + lastQtrLiability.ToString("c") + " of taxes during the previous quarter.";
                liability.ExplanationFrequency += "  Since you withheld more than $500 in the previous calendar year and $1,500 or less in the previous quarter, you must remit Quarterly";
            }
            else
            {
                throw new Exception("I was unable to determine the frequency for this payment.");
            }
        }

        protected override bool CalculateActualDueDate(TaxWithheldTransaction liabilityTransaction)
        {
            switch (liabilityTransaction.Frequency)
            {
                case "Annual":
                    // An Annual payer with a Balance below 500 gets February 28 of next year and
                    // the annual period. At 500 or more the liability gets the end of the
                    // following month and the monthly period instead.
                    if (liabilityTransaction.Balance < 500)
                    {
                        liabilityTransaction.ExplanationDueDate = "Since you are an annual payer and your balance is not yet over $500, you do not need to remit this amount until February 28th of the following calendar year.";
                        liabilityTransaction.DueDate = new DateTime(liabilityTransaction.TransactionDate.Year + 1, 2, 28);
                        FillWithAnnualReportingPeriodDates(liabilityTransaction);
                    }
                    else
                    {
                        liabilityTransaction.ExplanationDueDate = "Since you are an annual payer and your balance has risen above $500, you must pay off this liability on the last day of the following month.";
                        liabilityTransaction.DueDate = DTGetLastDayOfNextMonth(liabilityTransaction.TransactionDate);
                        FillWithMonthlyReportingPeriodDates(liabilityTransaction);
                    }
                    return true;
                case "Quarterly":
                    liabilityTransaction.ExplanationDueDate = "Quarterly payers must remit by the end of month following the end of the quarter in which wages were withheld.";
                    // Due on the last day of the month after the transaction's quarter.
                    liabilityTransaction.DueDate = DTGetLastDayOfMonthAfterQuarter(liabilityTransaction.TransactionDate);
                    FillWithQuarterlyReportingPeriodDates(liabilityTransaction);
                    return true;
            }
            // Any frequency not matched above goes to the federal calculation. Its result is
            // ignored and true is returned, so this method has no exception path of its own.
            FillWithFedDueDate(liabilityTransaction, true, false, true);
            return true;
        }
    }
}
