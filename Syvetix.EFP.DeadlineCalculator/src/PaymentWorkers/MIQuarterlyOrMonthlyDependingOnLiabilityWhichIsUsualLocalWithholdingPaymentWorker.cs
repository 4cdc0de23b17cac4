/*
 * Handles every Michigan withholding jurisdiction not claimed by the quarterly-only Michigan
 * worker. It chooses quarterly or monthly from the largest monthly liability in the prior twelve
 * months. The frequency step writes Frequency, and the due-date step then branches on it to fill
 * the reporting-period dates and set the due date.
 */
using System;

namespace Syvetix.EFP.DeadlineCalculator.PaymentWorkers
{
    public class MIQuarterlyOrMonthlyDependingOnLiabilityWhichIsUsualLocalWithholdingPaymentWorker : PaymentWorker
    {
        public PayrollViewer.IPayrollViewer PayrollViewer { set => this.payrollViewer = value; }
        public override bool SupportsTJ(TypeJur tj)
        {
            if (tj.Type != "Withholding")
                return false;
            if (tj.Jurisdiction.StartsWith("US-MI-") == false)
                return false;
            // Builds a new quarterly-only worker on each call and defers to its list, so no
            // TypeJur is claimed by both workers.
            if (new MIQuarterlyOnlyWhichIsUnusualLocalWithholdingPaymentWorker().SupportsTJ(tj))
                return false;
            return true;
        }

        public override void DetermineFrequencyForLiability(TaxWithheldTransaction liability)
        {
            string liabDetails;
            decimal monthlyLiab = GetMaximumMnthlyLiabilityOver12Months(liability.TransactionDate, liability.TJ, out liabDetails);

            // Boundary: a maximum month of $100.00 is quarterly and $100.01 is monthly.
            // liabDetails is appended only to the monthly message.
            if (monthlyLiab <= 100)
            {
                liability.Frequency = "Quarterly";
                liability.ExplanationFrequency = $"{liability.TJ.JurisdictionName} local withholding payment is due quarterly if the monthly liability is under $100";
            }
            else
            {
                liability.Frequency = "Monthly";
                liability.ExplanationFrequency = $"{liability.TJ.JurisdictionName} local withholding payment is due monthly if you have monthly liability that exceeds $100. " + liabDetails;
            }

        }

        protected override bool CalculateActualDueDate(TaxWithheldTransaction liability)
        {
            if (liability.Frequency == "Quarterly")
            {
                FillWithQuarterlyReportingPeriodDates(liability);
                liability.DueDate = DTGetLastDayOfMonthAfterQuarter(liability.TransactionDate);
                liability.ExplanationDueDate = $"{liability.TJ.JurisdictionName} local withholding payment is always due on the last day of the month after the quarter.";
                return true;
            }
            else if (liability.Frequency == "Monthly")
            {
                // Fills the reporting-period dates before setting the due date. The due date is
                // computed from the transaction date, not from the filled period end.
                FillWithMonthlyReportingPeriodDates(liability);
                liability.DueDate = DTGetLastDayOfNextMonth(liability.TransactionDate);
                liability.ExplanationDueDate = $"{liability.TJ.JurisdictionName} local withholding payment is always due 30 days after the end of the filing period.";
                return true;
            }
            return false;

        }
    }
}
