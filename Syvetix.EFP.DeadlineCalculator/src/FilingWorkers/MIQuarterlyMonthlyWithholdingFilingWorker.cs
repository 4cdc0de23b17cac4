using System;
using System.Collections.Generic;
using Syvetix.EFP.Common.Encapsulated;
using GSUtils;

namespace Syvetix.EFP.DeadlineCalculator.FilingWorkers
{
    /// <summary>
    /// Multiple Jurisdictions - Monthly example filer = Lansing, Deadline: 12/31/2015, Normal Filing Frequency: QUARTERLY
    ///                                                 Quarterly example filer = Albion with Filing Frequency including Monthly and Quarterly, Deadline: 12/31/2015
    /// 
    /// Not sure it's really worth the effort to figure out why it's on a quarterly or monthly basis, for that matter.
    /// </summary>
    class MIQuarterlyMonthlyWithholdingFilingWorker : FilingWorker
    {
        /// <summary>
        /// The Jurisdiction must match one of these strings exactly, compared case-sensitively.
        /// </summary>
        List<string> supportedJurs = new List<string> { "US-MI-Lansing", "US-MI-Albion", "US-MI-Walker", "US-MI-Jackson", "US-MI-Pontiac", "US-MI-GrandRapids", "US-MI-Muskegon", "US-MI-BattleCreek", "US-MI-Lapeer" };

        public override bool SupportsTJ(TypeJur tj)
        {
            if (tj.Type != "Withholding") return false;
            if (!supportedJurs.Contains(tj.Jurisdiction)) return false;          // doesn't support this TJ
            return true;
        }

        protected override FilingWorkerCalculations GetFilingWorkerCalculations(TypeJur tj, string frequencyOfPaymentAssociatedWithThisFiling, DateTime periodEndDateOfMostRecentFiling, DateTime lastCheckDate)
        {
            if (periodEndDateOfMostRecentFiling == DateTime.MinValue)
            {
                periodEndDateOfMostRecentFiling = new DateTime(DateTime.Now.Year, 1, 1);
            }
            var regularFilingInfo = Main.GetSpecificAtlasFilingInformationFor(tj, frequencyOfPaymentAssociatedWithThisFiling);       // perform check if the TJ is missing the necessary filing worker to perform adjustments
            if (regularFilingInfo == null) return null;                                             // there is no filing info, which means that there is no way for us to create a deadline, send out an alert, etc.
            // so don't bother and return null

            var fwc = new FilingWorkerCalculations();
            fwc.TJ = new TypeJur(tj.Type, tj.Jurisdiction);


            // The frequency string decides whether the return is monthly or quarterly. Unknown
            // values return null.
            switch (frequencyOfPaymentAssociatedWithThisFiling)
            {
                case "Monthly":
                    fwc.ReportingPeriodStart = DTGetFirstDayOfMonth(periodEndDateOfMostRecentFiling);
                    // When the month owes nothing since the last filed end, it is skipped once and
                    // the next month is used unchecked.
                    if ((decimal)payrollViewer.GetPaymentLiability(new TypeJur("Withholding", tj.Jurisdiction), periodEndDateOfMostRecentFiling.AddDays(1), DTGetLastDayOfMonth(fwc.ReportingPeriodStart)) <= 0)
                        fwc.ReportingPeriodStart = DTGetFirstDayOfNextMonth(fwc.ReportingPeriodStart);
                    fwc.ReportingPeriodEnd = DTGetLastDayOfMonth(fwc.ReportingPeriodStart);
                    // Both branches use the end of the following month as the due date. For
                    // example, March is due 30 April.
                    fwc.FilingDueDateUTC = DTGetLastDayOfNextMonth(fwc.ReportingPeriodEnd);
                    fwc.FilingFrequency = "Monthly";
                    fwc.ReportingPeriodName = "Monthly";
                    break;
                case "Quarterly":
                    fwc.ReportingPeriodStart = DTGetFirstDayOfQuarter(periodEndDateOfMostRecentFiling);
                    if ((decimal)payrollViewer.GetPaymentLiability(new TypeJur("Withholding", tj.Jurisdiction), periodEndDateOfMostRecentFiling.AddDays(1), DTGetLastDayOfQuarter(fwc.ReportingPeriodStart)) <= 0)
                        fwc.ReportingPeriodStart = DTGetFirstDayOfNextQuarter(fwc.ReportingPeriodStart);
                    fwc.ReportingPeriodEnd = DTGetLastDayOfQuarter(fwc.ReportingPeriodStart);
                    // For example, Q4 ending 31 December is due 31 January of the next year.
                    fwc.FilingDueDateUTC = DTGetLastDayOfNextMonth(fwc.ReportingPeriodEnd);
                    fwc.FilingFrequency = "Quarterly";
                    // The quarter name is the plain "Quarterly" rather than a quarter-and-year
                    // label.
                    fwc.ReportingPeriodName = "Quarterly";
                    break;
                default:
                    return null;
            }
            return fwc;
        }
    }
}
