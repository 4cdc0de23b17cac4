using System;
using System.Collections.Generic;
using Syvetix.EFP.Common.Encapsulated;
using GSUtils;

namespace Syvetix.EFP.DeadlineCalculator.FilingWorkers
{
    /// <summary>
    /// Quarterly Due EOM/Monthly Due 15th Filing Worker
    /// </summary>
    class KYQuarterlyDueEOM_MonthlyDue15FilingWorker : FilingWorker
    {
        List<string> jursSupported = new List<string> { "US-KY-BowlingGreenCity", "US-KY-LexingtonFayetteUrban", "US-KY-FlorenceCity", "US-KY-BardstownCity", "US-KY-RichmondCity", "US-KY-WinchesterCity", "US-KY-BourbonCounty", "US-KY-GeorgetownCity", "US-KY-OwensboroCity" };

        public override bool SupportsTJ(TypeJur tj)
        {
            if (tj.Type != "Withholding") return false;
            if (!jursSupported.Contains(tj.Jurisdiction)) return false;          // doesn't support this TJ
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


            // Quarterly returns are due at the end of the next month and Monthly returns on the
            // 15th. Any other frequency returns null.
            switch (frequencyOfPaymentAssociatedWithThisFiling)
            {
                case "Quarterly":
                    fwc.ReportingPeriodStart = DTGetFirstDayOfQuarter(periodEndDateOfMostRecentFiling);
                    if ((decimal)payrollViewer.GetPaymentLiability(new TypeJur("Withholding", tj.Jurisdiction), periodEndDateOfMostRecentFiling.AddDays(1), DTGetLastDayOfQuarter(fwc.ReportingPeriodStart)) <= 0)
                        fwc.ReportingPeriodStart = DTGetFirstDayOfNextQuarter(fwc.ReportingPeriodStart);
                         
                    fwc.ReportingPeriodEnd = DTGetLastDayOfQuarter(fwc.ReportingPeriodStart);
                    fwc.FilingDueDateUTC = DTGetLastDayOfNextMonth(fwc.ReportingPeriodEnd);
                    fwc.FilingFrequency = "Quarterly";
                    fwc.ReportingPeriodName = DTGetQuarterNameWithSuffixAndYear(fwc.ReportingPeriodEnd);
                    break;

                case "Monthly":
                    {
                        fwc.ReportingPeriodStart = DTGetFirstDayOfMonth(periodEndDateOfMostRecentFiling);
                        // When the month has no positive liability since the last filed end, the
                        // next month is used without a second check.
                        if ((decimal)payrollViewer.GetPaymentLiability(new TypeJur("Withholding", tj.Jurisdiction), periodEndDateOfMostRecentFiling.AddDays(1), DTGetLastDayOfMonth(fwc.ReportingPeriodStart)) <= 0)
                            fwc.ReportingPeriodStart = DTGetFirstDayOfNextMonth(fwc.ReportingPeriodStart);
                        fwc.ReportingPeriodEnd = DTGetLastDayOfMonth(fwc.ReportingPeriodStart);

                        // This is the default monthly due date. For example, January is due 15
                        // February.
                        fwc.FilingDueDateUTC = DTGetDayOfNextMonth(fwc.ReportingPeriodEnd, 15);
                        if (tj.Jurisdiction == "US-KY-LexingtonFayetteUrban")
                        {   // Lexington doesn't work with Monthly - they work with Quarterly, but the actual returns look like they're Monthly - Due 15
                            // This is a temporary fix until more jurs that are greater than Monthly - Due 15th exist

                            // we want to make sure that our return filing frequency is actually quarterly, but disguised as a monthly
                            if (fwc.ReportingPeriodEnd.Month % 3 == 0) // does this period end in March, June, September, or December?
                                fwc.FilingDueDateUTC = DTGetLastDayOfNextMonth(fwc.ReportingPeriodEnd);
                        }
                        fwc.FilingFrequency = "Monthly";
                        fwc.ReportingPeriodName = "Monthly";
                    }
                    break;

                default:
                    return null;
            }
            return fwc;
        }
    }
}
