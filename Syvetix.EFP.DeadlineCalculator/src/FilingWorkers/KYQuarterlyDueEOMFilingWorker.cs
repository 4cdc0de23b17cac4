using System;
using System.Collections.Generic;
using Syvetix.EFP.Common.Encapsulated;
using GSUtils;

namespace Syvetix.EFP.DeadlineCalculator.FilingWorkers
{
    /// <summary>
    /// Quarterly Due EOM - Deadline: 5/31
    /// 
    /// This just assumes that it will be Quarterly - Due EOM.  There are possibilities that it is Monthly - Due 15, but no examples yet.
    /// </summary>
    class KYQuarterlyDueEOMFilingWorker : FilingWorker
    {
        /// <summary>
        /// The entries must match Jurisdiction exactly. Warren County School is listed with the
        /// "US-" prefix like the others, and also without it for a jurisdiction written that way.
        /// </summary>
        List<string> jursSupported = new List<string> { "US-KY-ButlerCounty", "US-KY-JeffersontownCity", "US-KY-MarionCounty", "US-KY-PulaskiCounty", "US-KY-ShivelyCounty", "US-KY-TaylorCounty", "US-KY-WarrenCounty", "US-KY-ParisCity", "US-KY-OwentonCity", "US-KY-VersaillesCity", "US-KY-ShepherdsvilleCity", "US-KY-SimpsonvilleCity", "US-KY-RussellCounty", "US-KY-RussellCity", "US-KY-StMatthewsCity", "US-KY-SilverGroveCity", "US-KY-LaGrange", "US-KY-WarrenCountySchool", "KY-WarrenCountySchool" };

        public override bool SupportsTJ(TypeJur tj)
        {
            if (tj.Type != "Withholding") return false;
            if (!jursSupported.Contains(tj.Jurisdiction)) return false;          // doesn't support this TJ
            return true;
        }

        /// <summary>
        /// The frequency is passed only to the filing-info lookup. The return is always quarterly
        /// and due at the end of the next month.
        /// </summary>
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

            fwc.ReportingPeriodStart = DTGetFirstDayOfQuarter(periodEndDateOfMostRecentFiling);
            // This checks liability from the day after the last filed end to the quarter end. When
            // it is zero or less, the next quarter is used once without checking.
            if ((decimal)payrollViewer.GetPaymentLiability(new TypeJur("Withholding", tj.Jurisdiction), periodEndDateOfMostRecentFiling.AddDays(1), DTGetLastDayOfQuarter(fwc.ReportingPeriodStart)) <= 0)
                fwc.ReportingPeriodStart = DTGetFirstDayOfNextQuarter(fwc.ReportingPeriodStart);
            fwc.ReportingPeriodEnd = DTGetLastDayOfQuarter(fwc.ReportingPeriodStart);
            // For example, Q1 ending 31 March is due 30 April.
            fwc.FilingDueDateUTC = DTGetLastDayOfNextMonth(fwc.ReportingPeriodEnd);
            fwc.FilingFrequency = "Quarterly";
            fwc.ReportingPeriodName = DTGetQuarterNameWithSuffixAndYear(fwc.ReportingPeriodEnd);
            return fwc;
        }
    }
}
