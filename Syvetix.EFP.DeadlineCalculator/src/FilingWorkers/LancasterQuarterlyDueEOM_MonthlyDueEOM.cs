using System;
using System.Collections.Generic;
using Syvetix.EFP.Common.Encapsulated;
using GSUtils;

namespace Syvetix.EFP.DeadlineCalculator.FilingWorkers
{
    /// <summary>
    /// Quarterly Due EOM/Monthly Due EOM Filing Worker
    /// </summary>
    class LancasterQuarterlyDueEOM_MonthlyDueEOM : FilingWorker
    {
        List<string> jursSupported = new List<string> { "US-PA-LancasterCollection" };

        public override bool SupportsTJ(TypeJur tj)
        {
            if (tj.Type != "Withholding") return false;
            if (!jursSupported.Contains(tj.Jurisdiction)) return false;          // doesn't support this TJ
            return true;
        }

        /// <summary>
        /// Period math starts from the last filed period end. With none on record it falls back to
        /// 1 January of the current year, so the first computed period is this year's first month
        /// or quarter.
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


            if (frequencyOfPaymentAssociatedWithThisFiling == "Monthly")
            {
                fwc.ReportingPeriodStart = DTGetFirstDayOfMonth(periodEndDateOfMostRecentFiling);
                // Liability is summed from the day after the last filed period end to the end of
                // this month. When it is zero or less, the start moves ahead exactly one month and
                // is not checked again.
                if ((decimal)payrollViewer.GetPaymentLiability(new TypeJur("Withholding", tj.Jurisdiction), periodEndDateOfMostRecentFiling.AddDays(1), DTGetLastDayOfMonth(fwc.ReportingPeriodStart)) <= 0)
                    fwc.ReportingPeriodStart = DTGetFirstDayOfNextMonth(fwc.ReportingPeriodStart);
                 fwc.ReportingPeriodEnd = DTGetLastDayOfMonth(fwc.ReportingPeriodStart);
                 // The month is due on the last day of the following month. For example, a
                 // period ending 31 January is due on the last day of February.
                 fwc.FilingDueDateUTC = DTGetLastDayOfNextMonth(fwc.ReportingPeriodEnd);
                 fwc.FilingFrequency = "Monthly";
                 fwc.ReportingPeriodName = "Monthly";
            }
            else
            {
                // Any frequency other than "Monthly", including null or unknown values, falls
                // through to the quarterly rule here rather than returning null.
                fwc.ReportingPeriodStart = DTGetFirstDayOfQuarter(periodEndDateOfMostRecentFiling);
                if ((decimal)payrollViewer.GetPaymentLiability(new TypeJur("Withholding", tj.Jurisdiction), periodEndDateOfMostRecentFiling.AddDays(1), DTGetLastDayOfQuarter(fwc.ReportingPeriodStart)) <= 0)
                    fwc.ReportingPeriodStart = DTGetFirstDayOfNextQuarter(fwc.ReportingPeriodStart);
                fwc.ReportingPeriodEnd = DTGetLastDayOfQuarter(fwc.ReportingPeriodStart);
                // The quarter is due on the last day of the month after it ends. For example, Q1
                // ending 31 March is due 30 April.
                fwc.FilingDueDateUTC = DTGetLastDayOfNextMonth(fwc.ReportingPeriodEnd);
                fwc.FilingFrequency = "Quarterly";
                fwc.ReportingPeriodName = DTGetQuarterNameWithSuffixAndYear(fwc.ReportingPeriodEnd);
            }



            return fwc;
        }
    }
}
