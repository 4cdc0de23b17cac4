/*
 * Classifies Georgia withholding as Semi-Weekly, Annual, Monthly or Quarterly through a fixed
 * order of tests: the federal lookback total first, then the 12-month total, then the monthly
 * average. CalculateActualDueDate computes the date for that frequency. It then applies a next-day
 * override for very large amounts, which replaces the date chosen by the switch.
 */
using System;
using GS;

namespace Syvetix.EFP.DeadlineCalculator.PaymentWorkers
{
    public class GAW2PaymentWorker : PaymentWorker
    {
        public override bool SupportsTJ(TypeJur tj)
        {
            return tj == new TypeJur("Withholding", "US-GA");
        }

        public override void DetermineFrequencyForLiability(TaxWithheldTransaction liability)
        {
            decimal liabilityInFederalLookBackPeriod = GetMyLiabilityAcrossFederalLookBackPeriod(liability.TransactionDate, liability.TJ);
            // This test runs first, so a lookback total above 50000 gives Semi-Weekly regardless
            // of the later tests; exactly 50000 falls through.
            if(liabilityInFederalLookBackPeriod > 50000)
            {
                liability.Frequency = "Semi-Weekly";
                liability.ExplanationFrequency = "Employers that withheld more than $50,000 of taxes in the 'lookback period' are classified as Semi-Weekly Payers.  The lookback period is the 12-month period that ended on June 30th of the previous calendar year.";
                return;
            }

            decimal lastYearLiability = GetLast12MonthLiability(liability.TransactionDate, liability.TJ);
            // The bound is inclusive: 800.00 or less over 12 months is Annual, decided before the
            // monthly average is looked at.
            if(lastYearLiability <= 800)
            {
                liability.Frequency = "Annual";
                liability.ExplanationFrequency = "Your tax withheld over the last 12 months was " + lastYearLiability.ToString("c") + ".  An employer whose tax withheld is $800.00 or less in a year is an Annual Payer.";
                return;
            }

            string calculationExplanation;
            decimal averageMonthlyliability = GetAverageMnthlyLiabilityOver12Months(liability.TransactionDate, liability.TJ, out calculationExplanation);
            if(averageMonthlyliability > 200)
            {
                liability.Frequency = "Monthly";
                liability.ExplanationFrequency = calculationExplanation + "  An employer whose tax withheld exceeds $200.00 per month but has withheld less than $50,000 of taxes in the 'lookback period' is a Monthly Payer.";
                return;
                
            }

            // This is the complement of the test above, so every liability reaching it ends as
            // Quarterly. For example, an average of exactly 200 is Quarterly, while 200.01 would
            // have been Monthly.
            if(averageMonthlyliability <= 200)
            {
                liability.Frequency = "Quarterly";
                liability.ExplanationFrequency = calculationExplanation + "  An employer whose tax withheld is $200.00 per month or less but more than $800.00 per year is a Quarterly Payer.";
                return;
            }

        }

        protected override bool CalculateActualDueDate(TaxWithheldTransaction liability)
        {
            switch (liability.Frequency)
            {
                case "Semi-Weekly":
                    // No Georgia text is written to ExplanationDueDate on this path; whatever
                    // FillWithFedDueDate sets is kept unless the override below replaces it.
                    FillWithFedDueDate(liability, true, false, true);
                    break;
                case "Monthly":
                    liability.ExplanationDueDate = "Monthly Payers must remit on or before the 15th day of the following month.";
                    // One month is added before asking for day 15, so a January transaction yields
                    // a date in February.
                    liability.DueDate = DTGetDayOfMonth(liability.TransactionDate.AddMonths(1), 15);
                    FillWithMonthlyReportingPeriodDates(liability);
                    break;
                case "Quarterly":
                    liability.ExplanationDueDate = "Quarterly Payers must remit on the last day of the month following the end of the quarter.";
                    // The last day of the quarter is moved one month forward, and
                    // DTGetLastDayOfMonth is then applied so that short months still end on their
                    // last day.
                    liability.DueDate = DTGetLastDayOfMonth(DTGetLastDayOfQuarter(liability.TransactionDate).AddMonths(1));
                    FillWithQuarterlyReportingPeriodDates(liability);
                    break;
                case "Annual":
                    liability.ExplanationDueDate = "Annual Payers must remit by January 31st following the end of the year.";
                    // This is January 31 of the year after the transaction, for any transaction
                    // date in that year.
                    liability.DueDate = new DateTime(liability.TransactionDate.Year + 1, 1, 31);
                    FillWithAnnualReportingPeriodDates(liability);
                    break;
                default:
                    throw new Exception("Could not calculate due date for Georgia withholding because I did not recognize the payment frequency (" + liability.Frequency + ").");
            }

            // This check runs after every frequency case. An Amount over 100000 replaces the due
            // date with one banking day after the transaction and ends the reporting period on the
            // transaction date. It leaves ReportingPeriodStartDate as the case above set it.
            if(liability.Amount > 100000)
            {
                liability.DueDate = DTAddBankingDays(liability.TransactionDate, 1, liability.TJ);
                liability.ReportingPeriodEndDate = liability.TransactionDate;
                liability.ExplanationDueDate = "Even though your normal payment schedule is '" + liability.Frequency + "', you a payroll with " + liability.Amount.ToString("c") + ".  Since that amount is over $100,000 you must remit the balance next-day.";
            }

            return true;
        }
    }
}
