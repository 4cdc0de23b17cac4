using System;
using System.Linq;
using Syvetix.EFP.DeadlineCalculator.PayrollViewer;

namespace Syvetix.EFP.DeadlineCalculator
{
    /// <summary>
    /// Works out the next return that is due for a type and jurisdiction: its reporting period and
    /// due date. Each subclass holds one agency's rules; GetFilingWorker picks the one for a tax.
    /// </summary>
    public abstract class FilingWorker : DeadlineWorker
    {
        protected abstract FilingWorkerCalculations GetFilingWorkerCalculations(TypeJur tj, string frequencyOfPaymentAssociatedWithThisFiling, DateTime periodEndDateOfMostRecentFiling, DateTime lastCheckDate);

        /// <summary>The worker for the return, reading the given payroll, or null when no worker supports it.</summary>
        public static FilingWorker GetFilingWorker(TypeJur tj, IPayrollViewer pv)
        {
            foreach (Type type in typeof(FilingWorker).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(FilingWorker)) && !t.IsAbstract).OrderBy(t => t.Name))
            {
                FilingWorker worker = (FilingWorker)Activator.CreateInstance(type, true);
                if (worker.SupportsTJ(tj))
                {
                    worker.payrollViewer = pv;
                    return worker;
                }
            }
            return null;
        }

        /// <summary>
        /// The next return after the one that reported through periodEndDateOfMostRecentFiling
        /// (DateTime.MinValue: none filed yet), or null when none can be worked out. A due date on a
        /// weekend or bank holiday moves to the next banking day.
        /// </summary>
        public FilingWorkerCalculations CalculateNextFiling(TypeJur tj, string frequencyOfPaymentAssociatedWithThisFiling, DateTime periodEndDateOfMostRecentFiling, DateTime lastCheckDate)
        {
            FilingWorkerCalculations fwc = GetFilingWorkerCalculations(tj, frequencyOfPaymentAssociatedWithThisFiling, periodEndDateOfMostRecentFiling, lastCheckDate);
            if (fwc != null)
            {
                while (!IsBankingDay(fwc.FilingDueDateUTC))
                    fwc.FilingDueDateUTC = fwc.FilingDueDateUTC.AddDays(1);
            }
            return fwc;
        }
    }
}
