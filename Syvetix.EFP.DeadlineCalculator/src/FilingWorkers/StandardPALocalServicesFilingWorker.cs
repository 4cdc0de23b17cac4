using System;
using Syvetix.EFP.Common.Encapsulated;
using GSUtils;

namespace Syvetix.EFP.DeadlineCalculator.FilingWorkers
{
    /// <summary>
    /// Standard PA Filing Worker - expected filing frequency talks from the point of view of the *payment*, NOT the return.
    /// Most municipalities have a Monthly Due EOM or Quarterly Due EOM filing frequency
    /// Some municipalities have a Monthly Due 15 or Quarterly Due 15 for the reverse.
    /// 
    /// The municipalities that are on a 30 day due-date are the Alleghany County ones and Philadelphia
    /// 
    /// </summary>
    class StandardPALocalServicesFilingWorker : FilingWorker
    {
        /// <summary>
        /// This matches only the type "Local Services", compared case-sensitively. It accepts any
        /// jurisdiction starting with "US-PA-" except Philadelphia, and a null Jurisdiction would
        /// throw here.
        /// </summary>
        public override bool SupportsTJ(TypeJur tj)
        {
            if (!String.Equals(tj.Type, "Local Services", StringComparison.Ordinal)) return false;     // doesn't support this TJ
            if (!tj.Jurisdiction.StartsWith("US-PA-") || tj.Jurisdiction == "US-PA-Philadelphia") return false; // only PA municipalities that aren't philly (philly is Wage Tax)
            return true;
        }

        protected override FilingWorkerCalculations GetFilingWorkerCalculations(TypeJur tj, string frequencyOfPaymentAssociatedWithThisFiling, DateTime periodEndDateOfMostRecentFiling, DateTime lastCheckDate)
        {
            if (periodEndDateOfMostRecentFiling == DateTime.MinValue)
            {
                periodEndDateOfMostRecentFiling = new DateTime(DateTime.Now.Year, 1, 1);
            }
            var regularFilingInfo = Main.GetSpecificAtlasFilingInformationFor(tj, frequencyOfPaymentAssociatedWithThisFiling);       // perform check if the TJ is missing the necessary filing worker to perform adjustments
            if (regularFilingInfo == null) return null;                                                                   // there is no filing info, which means that there is no way for us to create a deadline, send out an alert, etc.
                                                                                                                          // so don't bother and return null

            var fwc = new FilingWorkerCalculations();
            fwc.TJ = new TypeJur(tj.Type, tj.Jurisdiction);
            
            // Local Services is always handled quarterly here. The passed frequency is used only
            // in the filing-info lookup, so a monthly payer still gets a quarterly return.
            fwc.ReportingPeriodStart = DTGetFirstDayOfQuarter(periodEndDateOfMostRecentFiling);
            if ((decimal)payrollViewer.GetPaymentLiability(new TypeJur("Local Services", tj.Jurisdiction), periodEndDateOfMostRecentFiling.AddDays(1), DTGetLastDayOfQuarter(fwc.ReportingPeriodStart)) <= 0)
                fwc.ReportingPeriodStart = DTGetFirstDayOfNextQuarter(fwc.ReportingPeriodStart);

            fwc.ReportingPeriodEnd = DTGetLastDayOfQuarter(fwc.ReportingPeriodStart);
            // For example, Q2 ending 30 June is due 31 July.
            fwc.FilingDueDateUTC = DTGetLastDayOfNextMonth(fwc.ReportingPeriodEnd);
            fwc.FilingFrequency = "Quarterly";
            fwc.ReportingPeriodName = DTGetQuarterNameWithSuffixAndYear(fwc.ReportingPeriodEnd);

            return fwc;
        }
    }
}
