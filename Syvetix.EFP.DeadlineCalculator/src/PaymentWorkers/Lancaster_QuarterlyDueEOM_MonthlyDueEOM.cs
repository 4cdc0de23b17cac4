/*
 * Sets the Lancaster Collection withholding schedule from the payroll viewer's IsCombinedPALocal
 * flag. Combined reporting means monthly, with the due date 30 days after the reporting period
 * end; otherwise the schedule is quarterly, due at the end of the month after the quarter. The
 * viewer must be assigned through the PayrollViewer setter before either method runs, because both
 * methods dereference payrollViewer.
 */
using System;
using System.Collections.Generic;

namespace Syvetix.EFP.DeadlineCalculator.PaymentWorkers
{
    public class Lancaster_QuarterlyDueEOM_MonthlyDueEOM : PaymentWorker
    {
        public PayrollViewer.IPayrollViewer PayrollViewer { set => this.payrollViewer = value; }
        private List<string> jursSupported = new List<string> {"US-PA-LancasterCollection"};        

        public override bool SupportsTJ(TypeJur tj)
        {
            if (tj.Type != "Withholding")
                return false;
            if (!jursSupported.Contains(tj.Jurisdiction))
                return false;
            return true;
        }

        public override void DetermineFrequencyForLiability(TaxWithheldTransaction liability)
        {
            //default to quarterly unless altered

            liability.Frequency = "Quarterly";
            liability.ExplanationFrequency = ($"The default frequency for {liability.TJ.JurisdictionName} is Quarterly.");
            
            //default to quarterly unless altered
            liability.Frequency = "Quarterly";
            liability.ExplanationFrequency = ("Lancaster should always be Quarterly unless you have been instructed to be monthly.");

            // Only the combined-reporting flag decides the frequency; liability amounts are not
            // consulted. One of these branches always overwrites the two assignments above.
            if (payrollViewer.IsCombinedPALocal)
            {
                liability.Frequency = "Monthly";
                liability.ExplanationFrequency = ("Since you have elected to report your PA Locals to a single jurisdiction, your returns and payments are due monthly.");
            }
            else
            {
                liability.Frequency = "Quarterly";
                liability.ExplanationFrequency = ("Lancaster Collection jurisdiction returns and payments are due quarterly unless you elect to report all Locals to a single jurisdiction, or you are specifically instructed to.");

            }

        }

        protected override bool CalculateActualDueDate(TaxWithheldTransaction liability)
        {
            // Tests the flag again rather than Frequency, so combined reporting yields the monthly
            // schedule even if Frequency was changed after the frequency step.
            if(payrollViewer.IsCombinedPALocal)
            {
                FillWithMonthlyReportingPeriodDates(liability);
                // This line reads ReportingPeriodEndDate, so the fill call above must come first.
                // Example: an end date of 31 January plus 30 days is 2 March in a non-leap year
                // and 1 March in a leap year.
                liability.DueDate = liability.ReportingPeriodEndDate.AddDays(30);
                liability.ExplanationDueDate = ("Employers who choose combined reporting for PA ACT 32 are required to remit their payments monthly withing 30 days of the last day of each month");
            }
            else if(liability.Frequency == "Monthly")
            {
                FillWithMonthlyReportingPeriodDates(liability);
                liability.DueDate = liability.ReportingPeriodEndDate.AddDays(30);
                liability.ExplanationDueDate = ("Lancaster Collection requires that you remit your payments monthly withing 30 days of the last day of each month.");
            }
            else
                {
                // Any Frequency other than Monthly, including an unexpected value, lands here, so
                // this method returns true in every case.
                FillWithQuarterlyReportingPeriodDates(liability);
                liability.DueDate = DTGetLastDayOfMonthAfterQuarter(liability.TransactionDate);
                liability.ExplanationDueDate = ("PA local jurisdiction quarterly withholding filings are always due the last day of the month following the quarter.");
            }
            
        return true;
        }
    }
}
