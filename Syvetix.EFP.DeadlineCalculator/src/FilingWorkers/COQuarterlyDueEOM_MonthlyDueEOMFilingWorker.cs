/*
 * Works out the next withholding return period and due date for a fixed list of Colorado
 * jurisdictions. SupportsTJ accepts Withholding only for jurisdictions in that list.
 * GetFilingWorkerCalculations starts from the quarter or month holding the last filed period end
 * and advances one period when that span shows no liability. It sets the due date to the last day
 * of the month after the period ends.
 */
using System;
using System.Collections.Generic;
using Syvetix.EFP.Common.Encapsulated;
using GSUtils;

namespace Syvetix.EFP.DeadlineCalculator.FilingWorkers
{
    /// <summary>
    /// Example: Aurora | Colorado
    /// </summary>
    class COQuarterlyDueEOM_MonthlyDueEOMFilingWorker : FilingWorker
    {
        /// <summary>
        /// List.Contains uses ordinal, case-sensitive string equality, so each entry must match the
        /// Jurisdiction text exactly.
        /// </summary>
        List<string> jursSupported = new List<string> { "US-CO-Aurora", "US-CO-GreenwoodVillage" };

        public override bool SupportsTJ(TypeJur tj)
        {
            if (tj.Type != "Withholding") return false;
            if (!jursSupported.Contains(tj.Jurisdiction)) return false;          // doesn't support this TJ
            return true;
        }

        protected override FilingWorkerCalculations GetFilingWorkerCalculations(TypeJur tj, string frequencyOfPaymentAssociatedWithThisFiling, DateTime periodEndDateOfMostRecentFiling, DateTime lastCheckDate)
        {
            // If there is no earlier filing, January 1 of the current local year is used as the
            // last period end.
            if (periodEndDateOfMostRecentFiling == DateTime.MinValue)
            {
                periodEndDateOfMostRecentFiling = new DateTime(DateTime.Now.Year, 1, 1);
            }
            var regularFilingInfo = Main.GetSpecificAtlasFilingInformationFor(tj, frequencyOfPaymentAssociatedWithThisFiling);       // perform check if the TJ is missing the necessary filing worker to perform adjustments
            if (regularFilingInfo == null) return null;                                             // there is no filing info, which means that there is no way for us to create a deadline, send out an alert, etc.
            // so don't bother and return null

            var fwc = new FilingWorkerCalculations();
            fwc.TJ = new TypeJur(tj.Type, tj.Jurisdiction);

            switch (frequencyOfPaymentAssociatedWithThisFiling)
            {
                case "Quarterly":
                    fwc.ReportingPeriodStart = DTGetFirstDayOfQuarter(periodEndDateOfMostRecentFiling);
                    // Liability is checked from the day after the last period end through the
                    // quarter's end. When the total is zero or below, the start skips one quarter
                    // ahead without rechecking the new quarter.
                    if ((decimal)payrollViewer.GetPaymentLiability(new TypeJur("Withholding", tj.Jurisdiction), periodEndDateOfMostRecentFiling.AddDays(1), DTGetLastDayOfQuarter(fwc.ReportingPeriodStart)) <= 0)
                        fwc.ReportingPeriodStart = DTGetFirstDayOfNextQuarter(fwc.ReportingPeriodStart);

                    fwc.ReportingPeriodEnd = DTGetLastDayOfQuarter(fwc.ReportingPeriodStart);
                    // For example, a quarter ending 31 December is due 31 January of the next
                    // year.
                    fwc.FilingDueDateUTC = DTGetLastDayOfNextMonth(fwc.ReportingPeriodEnd);
                    fwc.FilingFrequency = "Quarterly";
                    fwc.ReportingPeriodName = DTGetQuarterNameWithSuffixAndYear(fwc.ReportingPeriodEnd);
                    break;
                case "Monthly":
                    fwc.ReportingPeriodStart = DTGetFirstDayOfMonth(periodEndDateOfMostRecentFiling);
                    // This is the same skip rule as the quarterly branch, applied month by month.
                    // For example, a last end of 30 April gives a start of 1 April and an empty
                    // window, which moves the start to 1 May.
                    if ((decimal)payrollViewer.GetPaymentLiability(new TypeJur("Withholding", tj.Jurisdiction), periodEndDateOfMostRecentFiling.AddDays(1), DTGetLastDayOfMonth(fwc.ReportingPeriodStart)) <= 0)
                        fwc.ReportingPeriodStart = DTGetFirstDayOfNextMonth(fwc.ReportingPeriodStart);
                    fwc.ReportingPeriodEnd = DTGetLastDayOfMonth(fwc.ReportingPeriodStart);
                    fwc.FilingDueDateUTC = DTGetLastDayOfNextMonth(fwc.ReportingPeriodEnd);

                    fwc.FilingFrequency = "Monthly";
                    // Monthly periods carry the plain label "Monthly", not a month name.
                    fwc.ReportingPeriodName = "Monthly";
                    break;
                default:
                    // Other frequency strings yield null, as missing filing info does.
                    return null;
            }
            return fwc;
        }
    }
}
