/*
 * Classifies Arkansas withholding liabilities as Monthly or Annual payers and computes their due
 * dates. DetermineFrequencyForLiability first checks how recently this liability began accruing,
 * then checks its 12-month total, and writes Frequency and an explanation. CalculateActualDueDate
 * switches on that Frequency, so only "Monthly" and "Annual" produce a date and anything else
 * throws.
 */
using System;
using GS;

namespace Syvetix.EFP.DeadlineCalculator.PaymentWorkers
{
    public class ARW2PaymentWorker : PaymentWorker
    {
        public override bool SupportsTJ(TypeJur tj)
        {
          return  tj == new TypeJur("Withholding", "US-AR");
        }

        public override void DetermineFrequencyForLiability(TaxWithheldTransaction liability)
        {
            DateTime firstTimeLiabilityWasAccrued, lastTimeLiabilityWasAccrued;
            // Only the first accrual time is used below; the last one is fetched but not read in
            // this method.
            GetTimesThisLiabilityWasAccrued(liability.TJ, out firstTimeLiabilityWasAccrued, out lastTimeLiabilityWasAccrued);
            // The comparison is against DateTime.Now, not the transaction date, so the same
            // liability can be classified differently depending on when the code runs. Any first
            // accrual less than a year before now forces Monthly, whatever the amount.
            if (firstTimeLiabilityWasAccrued > System.DateTime.Now.AddYears(-1))
            {
                liability.ExplanationFrequency = "All companies that are newly registered with Arkansas are classified as \"Monthly Filers\".  You will not be eligible for a less frequent payment schedule until you have been withholding Arkansas income tax for at least a year.";
                liability.Frequency = "Monthly";
                return;
            }

            decimal liabilityInPast12Months = GetLast12MonthLiability(liability.TransactionDate, liability.TJ);

            // The bound is inclusive: exactly $200.00 is Monthly, while $199.99 becomes Annual.
            if(liabilityInPast12Months >= 200m)
            {
                liability.ExplanationFrequency = "Your company withheld " + liabilityInPast12Months.ToString("c") + " of Arkansas income tax over the past 12 months.  Employers who withhold $200 or more are required to pay on a monthly basis.";
                liability.Frequency = "Monthly"; return;
            }

            liability.ExplanationFrequency = "Your company withheld " + liabilityInPast12Months.ToString("c") + " of Arkansas income tax over the past 12 months.  Employers who withhold less than $200 may be reclassified as an Annual filer.  If you believe you meet this threshhold and have not been notified to pay annually, contact the office of the Commissioner of Revenue at Arkansas for reclassification.";
            liability.Frequency = "Annual";return;

        }

        protected override bool CalculateActualDueDate(TaxWithheldTransaction liabilityTransaction)
        {
            switch(liabilityTransaction.Frequency)
            {
                case "Monthly":
                    liabilityTransaction.DueDate = DTGetDayOfNextMonth(liabilityTransaction.TransactionDate, 15);
                    liabilityTransaction.ExplanationDueDate = "Monthly payers must remit by the 15th of the following month.  For example, tax payment is due on February 15th for taxes withheld in January.";
                    FillWithMonthlyReportingPeriodDates(liabilityTransaction);
                    return true;
                case "Annual":
                    // This is January 31 of the year after the transaction, so every transaction
                    // in a given year, including one on December 31, maps to the same date.
                    liabilityTransaction.DueDate = new DateTime(liabilityTransaction.TransactionDate.Year + 1, 1, 31);
                    liabilityTransaction.ExplanationDueDate = "Annual payers must remit by January 31st of the following year.";
                    FillWithAnnualReportingPeriodDates(liabilityTransaction);
                    return true;
                // Any other Frequency ends here, including Quarterly, which this class never
                // assigns.
                default:
                    throw new System.Exception("Could not calculated due date because i did not recognize the frequency."); 
            }
        }
    }
}
