/*
 * Gives every Pennsylvania Local Services jurisdiction except Philadelphia a fixed quarterly
 * schedule, due on the last day of the month after the quarter.
 */
using System;

namespace Syvetix.EFP.DeadlineCalculator.PaymentWorkers
{
    public class PALocaServicesPaymentWorker : PaymentWorker
    {
        public override bool SupportsTJ(TypeJur tj)
        {
            // Ordinal comparison, so Type must equal "Local Services" exactly, including case and
            // the single space.
            if (!String.Equals(tj.Type, "Local Services", StringComparison.Ordinal))
                return false;
                // Philadelphia is excluded by its exact code; every other code starting with
                // US-PA- is accepted.
                if (!tj.Jurisdiction.StartsWith("US-PA-") || tj.Jurisdiction == "US-PA-Philadelphia")
                return false;
            return true;
        }

        public override void DetermineFrequencyForLiability(TaxWithheldTransaction liability)
        {
            liability.Frequency = "Quarterly";
            liability.ExplanationFrequency = "PA local services returns and payments are due quarterly.";
        }

        protected override bool CalculateActualDueDate(TaxWithheldTransaction liability)
        {
            bool combinedPALocal = payrollViewer.IsCombinedPALocal;
            // Frequency is never read here and the method always returns true, so the quarterly
            // schedule holds even if Frequency was changed.
            FillWithQuarterlyReportingPeriodDates(liability);
            liability.DueDate = DTGetLastDayOfMonthAfterQuarter(liability.TransactionDate);
            liability.ExplanationDueDate = "PA local services quarterly withholding filings and payments are due the last day of the month following the quarter.";
            return true;
        }

    }
}
