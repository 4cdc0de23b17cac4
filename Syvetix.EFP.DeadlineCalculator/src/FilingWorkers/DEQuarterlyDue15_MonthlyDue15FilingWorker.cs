/*
 * Works out the next withholding return period for Wilmington, Delaware, with each return due on
 * the 15th of the month after the period ends. SupportsTJ accepts only Withholding in the listed
 * jurisdiction. GetFilingWorkerCalculations picks the quarter or month holding the last filed
 * period end and moves one period ahead when liability since that end is zero or less. It then
 * fills the period, due date, frequency and name.
 */
using System;
using System.Collections.Generic;
using Syvetix.EFP.Common.Encapsulated;
using GSUtils;

namespace Syvetix.EFP.DeadlineCalculator.FilingWorkers
{
    /// <summary>
    /// Delaware: Due 15th
    /// </summary>
    class DEQuarterlyDue15_MonthlyDue15FilingWorker : FilingWorker
    {
        /// <summary>
        /// Entries are matched exactly and case-sensitively by List.Contains.
        /// </summary>
        List<String> jursSupported = new List<string> { "US-DE-Wilmington" };

        public override bool SupportsTJ(TypeJur tj)
        {
            if (tj.Type != "Withholding") return false;
            if (!jursSupported.Contains(tj.Jurisdiction)) return false;          // doesn't support this TJ
            return true;
        }

        protected override FilingWorkerCalculations GetFilingWorkerCalculations(TypeJur tj, string frequencyOfPaymentAssociatedWithThisFiling, DateTime periodEndDateOfMostRecentFiling, DateTime lastCheckDate)
        {
            // With no earlier filing, January 1 of the current local year is used as the last
            // period end, so January 1 itself is left out of the liability window.
            if (periodEndDateOfMostRecentFiling == DateTime.MinValue)
            {
                periodEndDateOfMostRecentFiling = new DateTime(DateTime.Now.Year, 1, 1);
            }
            // The looked-up filing info is used only as a presence check before any dates are
            // built.
            var regularFilingInfo = Main.GetSpecificAtlasFilingInformationFor(tj, frequencyOfPaymentAssociatedWithThisFiling);       // perform check if the TJ is missing the necessary filing worker to perform adjustments
            if (regularFilingInfo == null) return null;                                             // there is no filing info, which means that there is no way for us to create a deadline, send out an alert, etc.
            // so don't bother and return null

            var fwc = new FilingWorkerCalculations();
            fwc.TJ = new TypeJur(tj.Type, tj.Jurisdiction);

            switch (frequencyOfPaymentAssociatedWithThisFiling)
            {
                case "Quarterly":
                    fwc.ReportingPeriodStart = DTGetFirstDayOfQuarter(periodEndDateOfMostRecentFiling);
                    // The liability window runs from the day after the last period end to the
                    // candidate quarter's end. Zero or negative liability moves the start to the
                    // next quarter, only once.
                    if ((decimal)payrollViewer.GetPaymentLiability(new TypeJur("Withholding", tj.Jurisdiction), periodEndDateOfMostRecentFiling.AddDays(1), DTGetLastDayOfQuarter(fwc.ReportingPeriodStart)) <= 0)
                        fwc.ReportingPeriodStart = DTGetFirstDayOfNextQuarter(fwc.ReportingPeriodStart);
                    fwc.ReportingPeriodEnd = DTGetLastDayOfQuarter(fwc.ReportingPeriodStart);
                    // For example, a quarter ending 30 September is due 15 October.
                    fwc.FilingDueDateUTC = DTGetDayOfNextMonth(fwc.ReportingPeriodEnd, 15);
                    fwc.FilingFrequency = "Quarterly";
                    fwc.ReportingPeriodName = DTGetQuarterNameWithSuffixAndYear(fwc.ReportingPeriodEnd);
                    break;

                case "Monthly":
                    fwc.ReportingPeriodStart = DTGetFirstDayOfMonth(periodEndDateOfMostRecentFiling);
                    // The monthly branch applies the same one-step skip as the quarterly one, with
                    // month boundaries.
                    if ((decimal)payrollViewer.GetPaymentLiability(new TypeJur("Withholding", tj.Jurisdiction), periodEndDateOfMostRecentFiling.AddDays(1), DTGetLastDayOfMonth(fwc.ReportingPeriodStart)) <= 0)
                        fwc.ReportingPeriodStart = DTGetFirstDayOfNextMonth(fwc.ReportingPeriodStart);
                    fwc.ReportingPeriodEnd = DTGetLastDayOfMonth(fwc.ReportingPeriodStart);

                    // For example, a month ending 28 February is due 15 March.
                    fwc.FilingDueDateUTC = DTGetDayOfNextMonth(fwc.ReportingPeriodEnd, 15);
                    fwc.FilingFrequency = "Monthly";
                    fwc.ReportingPeriodName = "Monthly";
                    break;

                default:
                    // Unrecognized frequencies, including differently cased ones, return null.
                    return null;
            }
            return fwc;
        }
    }
}
