/*
 * Works out the next withholding return period for the Washington collection jurisdiction in
 * Pennsylvania, with returns due on the 30th of the following month. SupportsTJ accepts
 * Withholding only for the listed jurisdiction. GetFilingWorkerCalculations picks the quarter or
 * month holding the last filed period end and skips ahead one period when nothing is owed since
 * then. For monthly periods it moves the January period's due date to the 28th.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvetix.EFP.Common.Encapsulated;
using GSUtils;

namespace Syvetix.EFP.DeadlineCalculator.FilingWorkers
{
    /// <summary>
    /// Quarterly Due 30/Monthly Due 30 Filing Worker
    /// </summary>
    class PAQuarterlyDue30_MonthlyDue30FilingWorker : FilingWorker
    {
        /// <summary>
        /// The jurisdiction must match exactly, including case, for List.Contains to find it.
        /// </summary>
        List<string> jursSupported = new List<string> { "US-PA-WashingtonCollection" };

        public override bool SupportsTJ(TypeJur tj)
        {
            if (tj.Type != "Withholding") return false;
            if (!jursSupported.Contains(tj.Jurisdiction)) return false;          // doesn't support this TJ
            return true;
        }

        protected override FilingWorkerCalculations GetFilingWorkerCalculations(TypeJur tj, string frequencyOfPaymentAssociatedWithThisFiling, DateTime periodEndDateOfMostRecentFiling, DateTime lastCheckDate)
        {
            // When there is no earlier filing, January 1 of the current local year is used as the
            // last period end.
            if (periodEndDateOfMostRecentFiling == DateTime.MinValue)
            {
                periodEndDateOfMostRecentFiling = new DateTime(DateTime.Now.Year, 1, 1);
            }
            var regularFilingInfo = Main.GetSpecificAtlasFilingInformationFor(tj, frequencyOfPaymentAssociatedWithThisFiling);       // perform check if the TJ is missing the necessary filing worker to perform adjustments
            // No filing info means no deadline can be built, so the caller gets null before any
            // liability lookup happens.
            if (regularFilingInfo == null) return null;                                             // there is no filing info, which means that there is no way for us to create a deadline, send out an alert, etc.
                                                                                                    // so don't bother and return null

            var fwc = new FilingWorkerCalculations();
            fwc.TJ = new TypeJur(tj.Type, tj.Jurisdiction);

            switch (frequencyOfPaymentAssociatedWithThisFiling)
            {
                case "Quarterly":
                    fwc.ReportingPeriodStart = DTGetFirstDayOfQuarter(periodEndDateOfMostRecentFiling);
                    // Liability is summed from the day after the last period end to the candidate
                    // quarter's end. Zero or less advances the start by one quarter, without
                    // checking that quarter.
                    if ((decimal)payrollViewer.GetPaymentLiability(new TypeJur("Withholding", tj.Jurisdiction), periodEndDateOfMostRecentFiling.AddDays(1), DTGetLastDayOfQuarter(fwc.ReportingPeriodStart)) <= 0)
                        fwc.ReportingPeriodStart = DTGetFirstDayOfNextQuarter(fwc.ReportingPeriodStart);

                    fwc.ReportingPeriodEnd = DTGetLastDayOfQuarter(fwc.ReportingPeriodStart);
                    // Quarters end in March, June, September and December. The following months,
                    // April, July, October and January, all have a 30th, so a quarter ending 31
                    // March is due 30 April.
                    fwc.FilingDueDateUTC = DTGetDayOfNextMonth(fwc.ReportingPeriodEnd, 30);
                    fwc.FilingFrequency = "Quarterly";
                    fwc.ReportingPeriodName = DTGetQuarterNameWithSuffixAndYear(fwc.ReportingPeriodEnd);
                    break;
                case "Monthly":
                    fwc.ReportingPeriodStart = DTGetFirstDayOfMonth(periodEndDateOfMostRecentFiling);
                    // This is the same single-step skip as the quarterly branch, on month
                    // boundaries.
                    if ((decimal)payrollViewer.GetPaymentLiability(new TypeJur("Withholding", tj.Jurisdiction), periodEndDateOfMostRecentFiling.AddDays(1), DTGetLastDayOfMonth(fwc.ReportingPeriodStart)) <= 0)
                        fwc.ReportingPeriodStart = DTGetFirstDayOfNextMonth(fwc.ReportingPeriodStart);
                    fwc.ReportingPeriodEnd = DTGetLastDayOfMonth(fwc.ReportingPeriodStart);

                    // A January period is followed by February, which has no 30th day. January
                    // therefore takes day 28, giving a due date of 28 February for a period ending
                    // 31 January. Every other month keeps day 30.
                    if (fwc.ReportingPeriodEnd.Month != 1)
                        fwc.FilingDueDateUTC = DTGetDayOfNextMonth(fwc.ReportingPeriodEnd, 30);
                    else
                        fwc.FilingDueDateUTC = DTGetDayOfNextMonth(fwc.ReportingPeriodEnd, 28);


                    fwc.FilingFrequency = "Monthly";
                    fwc.ReportingPeriodName = "Monthly";
                    break;
                default:
                    // Any frequency other than the exact strings "Quarterly" or "Monthly" returns
                    // null.
                    return null;
            }
            return fwc;
        }
    }
}
