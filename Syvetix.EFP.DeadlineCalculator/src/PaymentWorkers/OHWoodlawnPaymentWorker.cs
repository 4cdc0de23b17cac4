/*
 * Decides the withholding frequency for Woodlawn City, Ohio from combined local and Ohio state
 * withholding. Quarterly filing requires a year-to-date total, and each of the three months before
 * the current quarter, to stay under their limits. Each figure is fetched twice through the same
 * helper, once with the Woodlawn TypeJur and once with a Withholding TypeJur for US-OH, and the
 * two results are summed. The due-date step then branches on the Frequency written here.
 */
using System;

namespace Syvetix.EFP.DeadlineCalculator.PaymentWorkers
{
    public class OHWoodlawnPaymentWorker : PaymentWorker
    {
        public PayrollViewer.IPayrollViewer PayrollViewer { set => this.payrollViewer = value; }

        public override bool SupportsTJ(TypeJur tj)
        {
            return tj == new TypeJur("Withholding", "US-OH-WoodlawnCity");
        }

        public override void DetermineFrequencyForLiability(TaxWithheldTransaction liability)
        {
            // Both totals call GetYTDLiability with the same transaction date, so the local and
            // state figures cover the same span.
            decimal localLast4Q = GetYTDLiability(liability.TransactionDate, liability.TJ);
            decimal stateLast4Q = GetYTDLiability(liability.TransactionDate, new TypeJur("Withholding", "US-OH"));
            decimal localLast4QPlusState = localLast4Q + stateLast4Q;
            //prev month end 
            DateTime prevMonthEnd = DTGetFirstDayOfQuarter(liability.TransactionDate).AddDays(-1);
            decimal local_M1 = GetMonthLiability(prevMonthEnd, liability.TJ);
            // The state figure and the local figure here both come from GetMonthLiability. The
            // two halves of each month's combined amount are therefore built by the same
            // helper.
            decimal state_M1 = GetMonthLiability(prevMonthEnd, new TypeJur("Withholding", "US-OH"));
            decimal combinedtax_M1 = local_M1 + state_M1;

            // AddMonths clamps to the last valid day, so each step back stays in the intended
            // month. Example: from 31 March, AddMonths(-1) gives 28 or 29 February and
            // AddMonths(-2) gives 31 January.
            decimal local_M2 = GetMonthLiability(prevMonthEnd.AddMonths(-1), liability.TJ);
            decimal state_M2 = GetMonthLiability(prevMonthEnd.AddMonths(-1), new TypeJur("Withholding", "US-OH"));
            decimal combinedtax_M2 = local_M2 + state_M2;

            decimal local_M3 = GetMonthLiability(prevMonthEnd.AddMonths(-2), liability.TJ);
            decimal state_M3 = GetMonthLiability(prevMonthEnd.AddMonths(-2), new TypeJur("Withholding", "US-OH"));
            decimal combinedtax_M3 = local_M3 + state_M3;
            // All four limits are strict, and all of them must hold for quarterly. A year-to-date
            // combined total of exactly $2400, or any single month of exactly $200, makes the
            // result Monthly.
            if (localLast4QPlusState < 2400 && combinedtax_M1 < 200 && combinedtax_M2 < 200 && combinedtax_M3 < 200)
            {
                liability.Frequency = "Quarterly";
                liability.ExplanationFrequency = "Woodlawn City local jurisdiction is quarterly if the sum of the local tax liability and the state tax liability annual amount of the calendar year is less than $2400 and less than $200 for each month for the previous quarter. The combined tax liability for that period was " + localLast4QPlusState.ToString("c") + ". The combined tax liability for the first month of the previous quarter was " + combinedtax_M3.ToString("c") + ". The combined tax liability for the secound month of the previous quarter was " + combinedtax_M2.ToString("c") + ". The combined tax liability for the third month of the previous quarter was " + combinedtax_M1.ToString("c") + ".";
                return;
            }
            // Reached when any one of the four conditions fails; the message reports the same four
            // combined figures.
            liability.Frequency = "Monthly";
            liability.ExplanationFrequency = "Woodlawn City local jurisdiction is monthly if the sum of the local tax liability and the state tax liability annual amount of the calendar year is at least $2400 or at least $200 for each month for the previous quarter. The combined tax liability for that period was " + localLast4QPlusState.ToString("c") + ". The combined tax liability for the first month of the previous quarter was " + combinedtax_M3.ToString("c") + ". The combined tax liability for the secound month of the previous quarter was " + combinedtax_M2.ToString("c") + ". The combined tax liability for the third month of the previous quarter was " + combinedtax_M1.ToString("c") + ".";
            return;
        }
    
        protected override bool CalculateActualDueDate(TaxWithheldTransaction liability)
        {
            if (liability.Frequency == "Quarterly")
            {
                liability.DueDate = DTGetLastDayOfMonthAfterQuarter(liability.TransactionDate);
                liability.ExplanationDueDate = "OH local jurisdiction quarterly withholding filings are always due the last day of the month following the quarter.";
                FillWithQuarterlyReportingPeriodDates(liability);
                return true;
            }
            else if (liability.Frequency == "Monthly")
            {
                // The monthly due date is the 15th of the month after the transaction, not a month
                // end as in the quarterly case.
                liability.DueDate = DTGetDayOfNextMonth(liability.TransactionDate, 15);
                liability.ExplanationDueDate = "OH local jurisdiction monthly withholding filings are always due the 15th of the next month.";
                FillWithMonthlyReportingPeriodDates(liability);
                return true;
            }
            return false;

        }
    }
}
