/*
 * Chooses Quarterly, Monthly or Semi-Weekly for Hawaii withholding from the previous calendar
 * year's liability, then sets the due date and reporting period for that choice.
 * CalculateActualDueDate branches on the exact Frequency strings written by the frequency step.
 * Semi-Weekly is handed to the inherited federal due-date routine.
 */
using System;

namespace Syvetix.EFP.DeadlineCalculator.PaymentWorkers
{
    public class HIW2PaymentWorker : PaymentWorker
    {
        public override bool SupportsTJ(TypeJur tj)
        {
            return tj == new TypeJur("Withholding", "US-HI");
        }

        public override void DetermineFrequencyForLiability(TaxWithheldTransaction liability)
        {
            decimal lastCalendarYearLiability = this.GetLastCalendarYearLiability(liability.TransactionDate, liability.TJ);

            liability.ExplanationFrequency = "Your HI liability over the previous calendar year was " + lastCalendarYearLiability.ToString("c") + ".  ";
            // Below 5000 gives Quarterly, 5000 through 40000 inclusive gives Monthly, and anything
            // above 40000 gives Semi-Weekly.
            if (lastCalendarYearLiability < 5000)
            {
                liability.ExplanationFrequency += "Since this is below $5,000, you are a quarterly payer.";
                liability.Frequency = "Quarterly";
            }
            else if (lastCalendarYearLiability <= 40000)
            {
                liability.ExplanationFrequency += "Since this is between $5,000 and $40,000, you are a monthly payer.  Filings will be due Quarterly.";
                liability.Frequency = "Monthly";
            }
            else
            {
                liability.ExplanationFrequency += "Since this exceeds $40,000, you are a semi-weekly payer.  Filings will be due Quarterly";
                liability.Frequency = "Semi-Weekly";
            }
        }

        protected override bool CalculateActualDueDate(TaxWithheldTransaction liabilityTransaction)
        {
            if (liabilityTransaction.Frequency == "Quarterly")
            {
                liabilityTransaction.ExplanationDueDate = "Quarterly payers must remit taxes by the 15th day of the month following the close of the quarterly period.";
                // The due date is the 15th of the month that opens the next quarter, e.g. a
                // February transaction is due April 15.
                liabilityTransaction.DueDate = this.DTGetDayOfMonth(this.DTGetFirstDayOfNextQuarter(liabilityTransaction.TransactionDate), 15);
                this.FillWithQuarterlyReportingPeriodDates(liabilityTransaction);
                return true;
            }
            if (liabilityTransaction.Frequency == "Monthly")
            {
                liabilityTransaction.ExplanationDueDate = "Monthly payers must remit taxes by the 15th day of the month following the close of the monthly period.";
                liabilityTransaction.DueDate = this.DTGetDayOfNextMonth(liabilityTransaction.TransactionDate, 15);
                this.FillWithMonthlyReportingPeriodDates(liabilityTransaction);
                return true;
            }
            if (liabilityTransaction.Frequency == "Semi-Weekly")
            {
                // This branch sets no DueDate or explanation itself and relies on
                // FillWithFedDueDate for them; the three flags are passed as they stand.
                this.FillWithFedDueDate(liabilityTransaction, true, false, true);
                return true;
            }
            // Thrown for any Frequency other than the three handled strings.
            throw new Exception("Can not calculate due date.");
        }
    }
}
