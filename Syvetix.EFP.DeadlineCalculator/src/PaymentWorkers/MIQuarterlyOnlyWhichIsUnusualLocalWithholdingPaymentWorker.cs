/*
 * Covers five Michigan cities whose local withholding is always quarterly. The frequency step sets
 * Quarterly without any liability lookup. The due-date step fills the quarterly reporting-period
 * dates and sets the last day of the month after the quarter. The liability-based Michigan worker
 * calls SupportsTJ here to exclude these same cities, so this list decides which of the two
 * workers claims a Michigan jurisdiction.
 */
using System;
using System.Collections.Generic;

namespace Syvetix.EFP.DeadlineCalculator.PaymentWorkers
{
    public class MIQuarterlyOnlyWhichIsUnusualLocalWithholdingPaymentWorker : PaymentWorker
    {
        public PayrollViewer.IPayrollViewer PayrollViewer { set => this.payrollViewer = value; }
        /// <summary>
        /// These are exact, case-sensitive codes. Adding one here also takes that city away from
        /// the liability-based Michigan worker.
        /// </summary>
        private List<string> supportedJurs = new List<string> { "US-MI-PortHuron", "US-MI-Lapeer", "US-MI-Hamtramck", "US-MI-Grayling", "US-MI-Jackson"};
        public override bool SupportsTJ(TypeJur tj)
        {
            if (tj.Type != "Withholding")
                return false;
            if (!supportedJurs.Contains(tj.Jurisdiction))
                return false;
            return true;
        }

        public override void DetermineFrequencyForLiability(TaxWithheldTransaction liability)
        {
            liability.Frequency = "Quarterly";
            liability.ExplanationFrequency = $"{liability.TJ.JurisdictionName} local withholding payment is only required quarterly (regardless of amount of liability).";
        }
        protected override bool CalculateActualDueDate(TaxWithheldTransaction liability)
        {
            // Any other Frequency returns false and leaves DueDate unset.
            if(liability.Frequency == "Quarterly")
            {
                FillWithQuarterlyReportingPeriodDates(liability);
                liability.DueDate = DTGetLastDayOfMonthAfterQuarter(liability.TransactionDate);
                liability.ExplanationDueDate = $"{liability.TJ.JurisdictionName} local withholding payment is due on the last day of the month after the end of the quarter.";
                return true;

            }
            return false;

        }
    }
}
