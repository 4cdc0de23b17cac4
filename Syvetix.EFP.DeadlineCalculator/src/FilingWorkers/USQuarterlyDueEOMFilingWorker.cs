using System;

namespace Syvetix.EFP.DeadlineCalculator.FilingWorkers
{
    /// <summary>
    /// Federal withholding (941): Quarterly Due EOM - the quarter after the one last reported is due the
    /// last day of the month after it (Q2 ending 30 June is due 31 July).
    /// </summary>
    class USQuarterlyDueEOMFilingWorker : FilingWorker
    {
        public override bool SupportsTJ(TypeJur tj)
        {
            return tj == new TypeJur("Withholding", "US");
        }

        protected override FilingWorkerCalculations GetFilingWorkerCalculations(TypeJur tj, string frequencyOfPaymentAssociatedWithThisFiling, DateTime periodEndDateOfMostRecentFiling, DateTime lastCheckDate)
        {
            if (Main.GetSpecificAtlasFilingInformationFor(tj, frequencyOfPaymentAssociatedWithThisFiling) == null)
                return null;
            var fwc = new FilingWorkerCalculations();
            fwc.TJ = new TypeJur(tj.Type, tj.Jurisdiction);
            // Nothing reported yet: the quarter of the first check is the first return.
            DateTime firstCheck = payrollViewer.GetFirstDateCompanyAccruedLiability(tj);
            fwc.ReportingPeriodStart = periodEndDateOfMostRecentFiling != DateTime.MinValue ? DTGetFirstDayOfNextQuarter(periodEndDateOfMostRecentFiling)
                : DTGetFirstDayOfQuarter(firstCheck == DateTime.MinValue ? DateTime.Now : firstCheck);
            fwc.ReportingPeriodEnd = DTGetLastDayOfQuarter(fwc.ReportingPeriodStart);
            fwc.FilingDueDateUTC = DTGetLastDayOfNextMonth(fwc.ReportingPeriodEnd);
            fwc.FilingFrequency = "Quarterly";
            fwc.ReportingPeriodName = DTGetQuarterNameWithSuffixAndYear(fwc.ReportingPeriodEnd);
            return fwc;
        }
    }
}
