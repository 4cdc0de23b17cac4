/*
 * Works out the next withholding return period and due date for Denver, Colorado. SupportsTJ
 * limits this worker to one type and jurisdiction pair. GetFilingWorkerCalculations starts from
 * the period holding the last filed period end and moves one period ahead when that period has no
 * liability. It dates the return to the last day of the following month, for quarterly or monthly
 * payers.
 */
using System;
using Syvetix.EFP.Common.Encapsulated;
using GSUtils;

namespace Syvetix.EFP.DeadlineCalculator.FilingWorkers
{
    class CODenverWithholdingFilingWorker : FilingWorker
    {
        /// <summary>
        /// Matches only Withholding in US-CO-Denver, compared with TypeJur's == operator against a
        /// freshly built pair.
        /// </summary>
        public override bool SupportsTJ(TypeJur tj)
        {
            return tj == new TypeJur("Withholding", "US-CO-Denver");
        }



        protected override FilingWorkerCalculations GetFilingWorkerCalculations(TypeJur tj, string frequencyOfPaymentAssociatedWithThisFiling, DateTime periodEndDateOfMostRecentFiling, DateTime lastCheckDate)
        {
            // With no earlier filing, January 1 of the current local year is used as the last
            // period end, so the search begins in this year's first quarter or month.
            if (periodEndDateOfMostRecentFiling == DateTime.MinValue)
            {
                periodEndDateOfMostRecentFiling = new DateTime(DateTime.Now.Year, 1, 1);
            }
            var regularFilingInfo = Main.GetSpecificAtlasFilingInformationFor(tj, frequencyOfPaymentAssociatedWithThisFiling);       // perform check if the TJ is missing the necessary filing worker to perform adjustments
            if (regularFilingInfo == null) return null;                                                                   // there is no filing info, which means that there is no way for us to create a deadline, send out an alert, etc.
            // so don't bother and return null

            var fwc = new FilingWorkerCalculations();
            // The result gets its own TypeJur built from the caller's type and jurisdiction rather
            // than the caller's instance.
            fwc.TJ = new TypeJur(tj.Type, tj.Jurisdiction);

            switch (frequencyOfPaymentAssociatedWithThisFiling)
            {
                case "Quarterly":
                    fwc.ReportingPeriodStart = DTGetFirstDayOfQuarter(periodEndDateOfMostRecentFiling);
                    // Liability runs from the day after the last period end to the end of the
                    // candidate quarter. For example, a last end of 31 March gives a start of 1
                    // January and a window from 1 April back to 31 March; when that comes to zero,
                    // the start moves to 1 April. The start is moved at most once.
                    if ((decimal)payrollViewer.GetPaymentLiability(new TypeJur("Withholding", tj.Jurisdiction), periodEndDateOfMostRecentFiling.AddDays(1), DTGetLastDayOfQuarter(fwc.ReportingPeriodStart)) <= 0)
                        fwc.ReportingPeriodStart = DTGetFirstDayOfNextQuarter(fwc.ReportingPeriodStart);

                    fwc.ReportingPeriodEnd = DTGetLastDayOfQuarter(fwc.ReportingPeriodStart);
                    // For example, a quarter ending 30 June is due 31 July.
                    fwc.FilingDueDateUTC = DTGetLastDayOfNextMonth(fwc.ReportingPeriodEnd);
                    fwc.FilingFrequency = "Quarterly";
                    fwc.ReportingPeriodName = DTGetQuarterNameWithSuffixAndYear(fwc.ReportingPeriodEnd);
                    break;
                case "Monthly":
                    fwc.ReportingPeriodStart = DTGetFirstDayOfMonth(periodEndDateOfMostRecentFiling);
                    if ((decimal)payrollViewer.GetPaymentLiability(new TypeJur("Withholding", tj.Jurisdiction), periodEndDateOfMostRecentFiling.AddDays(1), DTGetLastDayOfMonth(fwc.ReportingPeriodStart)) <= 0)
                        fwc.ReportingPeriodStart = DTGetFirstDayOfNextMonth(fwc.ReportingPeriodStart);
                    fwc.ReportingPeriodEnd = DTGetLastDayOfMonth(fwc.ReportingPeriodStart);
                    fwc.FilingDueDateUTC = DTGetLastDayOfNextMonth(fwc.ReportingPeriodEnd);

                    fwc.FilingFrequency = "Monthly";
                    fwc.ReportingPeriodName = "Monthly";
                    break;
                // Frequency matching is exact and case-sensitive, and anything other than these
                // two cases returns null.
                default:
                    return null;
            }
            return fwc;
        }
    }
}
