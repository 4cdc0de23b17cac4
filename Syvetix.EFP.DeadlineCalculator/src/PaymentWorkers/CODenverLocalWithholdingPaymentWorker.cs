/*
 * Computes Denver withholding deadlines. The frequency step always sets Monthly with a fixed
 * explanation. The due-date step branches on that Frequency string to fill the reporting-period
 * dates and set the due date.
 */
namespace Syvetix.EFP.DeadlineCalculator.PaymentWorkers
{
    public class CODenverLocalWithholdingPaymentWorker : PaymentWorker
    {
        /// <summary>
        /// Write-only setter that stores the viewer in the inherited payrollViewer field.
        /// </summary>
        public PayrollViewer.IPayrollViewer PayrollViewer { set => this.payrollViewer = value; }

        public override bool SupportsTJ(TypeJur tj)
        {
            // Builds a TypeJur from the type and jurisdiction strings and compares it with
            // TypeJur's == operator, so only Withholding for US-CO-Denver is claimed.
            return tj == new TypeJur("Withholding", "US-CO-Denver");
        }

        public override void DetermineFrequencyForLiability(TaxWithheldTransaction liability)
        {
//default to monthly
            liability.Frequency = "Monthly";
            liability.ExplanationFrequency = ("The default withholding payments frequency is monthly if you have 10 or more employees");

        }

        protected override bool CalculateActualDueDate(TaxWithheldTransaction liability)
        {
            // Frequency strings are compared exactly, so any other value or casing falls through
            // to return false with no due date set.
            if(liability.Frequency == "Quarterly")
            {
            FillWithQuarterlyReportingPeriodDates(liability);
            liability.DueDate = DTGetLastDayOfMonthAfterQuarter(liability.TransactionDate);
            liability.ExplanationDueDate = "Denver quarterly withholding payments are due at the end of the month after the quarter";
            return true;
            }
            else if(liability.Frequency == "Monthly")
            {
            FillWithMonthlyReportingPeriodDates(liability);
            // Every month uses the last day of the next month, including the first two months of
            // the quarter.
            liability.DueDate = DTGetLastDayOfNextMonth(liability.TransactionDate);
            liability.ExplanationDueDate = "Denver monthly withholding payments are due on the last day of the following month.";
            return true;
            }
            return false;



        }
    }
}
