/*
 * Holds the computed filing result for one type and jurisdiction: the reporting period and its
 * name, the filing frequency and the UTC filing due date.
 */
using System;

namespace Syvetix.EFP.DeadlineCalculator
{
    public class FilingWorkerCalculations
    {
        public TypeJur TJ;
        public string ReportingPeriodName;
        public DateTime ReportingPeriodStart;
        public DateTime ReportingPeriodEnd;
        public DateTime FilingDueDateUTC;
        public string FilingFrequency;
        /// <summary>
        /// Not set by the parameterized constructor; it stays false unless assigned directly.
        /// </summary>
        public bool IsMarried;

        public FilingWorkerCalculations() { }

        public FilingWorkerCalculations(TypeJur tj, string reportingPeriodName, DateTime reportingPeriodStart, DateTime reportingPeriodEnd, DateTime filingDueDateUTC, string filingFrequency)
        {
            this.TJ = tj;
            this.ReportingPeriodEnd = reportingPeriodEnd;
            this.ReportingPeriodName = reportingPeriodName;
            this.ReportingPeriodStart = reportingPeriodStart;
            this.FilingDueDateUTC = filingDueDateUTC;
            this.FilingFrequency = filingFrequency;
        }

        /// <summary>
        /// Produces the type-jurisdiction text, the period name and the due date, formatted for the
        /// current culture.
        /// </summary>
        public override string ToString()
        {
            return this.TJ.ToString() + " " + ReportingPeriodName + " due " + FilingDueDateUTC.ToString();
        }
    }
}
