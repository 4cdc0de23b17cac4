using System;
using System.Collections.Generic;
using Syvetix.EFP.Common.Encapsulated;
using GSUtils;

namespace Syvetix.EFP.DeadlineCalculator.FilingWorkers
{
    /// <summary>
    /// Quarterly - Due EOM example filer = US-MI-PortHuron, Filer ID dotNumber / CityAcct, Deadline: 4/30 for the prior Quarter's payments
    /// Possibly nothing for the Monthly?  Unsure.
    /// 
    /// Standard payment operation.  Not sure why these aren't on a Monthly - Due EOM schedule
    /// </summary>
    class MIQuarterlyEOMWithholdingFilingWorker : FilingWorker
    {
        List<string> supportedJurs = new List<string> { "US-MI-PortHuron" };
        /// <summary>
        /// This worker applies only to withholding in the jurisdictions listed above.
        /// </summary>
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


            // Only the Quarterly frequency is supported. Monthly or any other value returns null.
            if (frequencyOfPaymentAssociatedWithThisFiling == "Quarterly")
            {
                // This starts from the quarter holding the most recent filing's period end. When
                // nothing is owed from the day after that end to the end of that quarter, the
                // start moves to the next quarter.
                fwc.ReportingPeriodStart = DTGetFirstDayOfQuarter(periodEndDateOfMostRecentFiling);
                if ((decimal)payrollViewer.GetPaymentLiability(new TypeJur("Withholding", tj.Jurisdiction), periodEndDateOfMostRecentFiling.AddDays(1), DTGetLastDayOfQuarter(fwc.ReportingPeriodStart)) <= 0)
                    fwc.ReportingPeriodStart = DTGetFirstDayOfNextQuarter(fwc.ReportingPeriodStart);
                fwc.ReportingPeriodEnd = DTGetLastDayOfQuarter(fwc.ReportingPeriodStart);
                fwc.FilingDueDateUTC = DTGetLastDayOfNextMonth(fwc.ReportingPeriodEnd);
                fwc.FilingFrequency = "Quarterly";
                // The period name is the plain string "Quarterly" and not a quarter-and-year
                // label.
                fwc.ReportingPeriodName = "Quarterly";
            }
            else return null;
            return fwc;
        }
    }
}
