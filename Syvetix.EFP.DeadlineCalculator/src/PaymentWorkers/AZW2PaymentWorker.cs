/*
 * Classifies Arizona withholding as Quarterly or as following the federal deposit schedule, and
 * computes the due dates. The quarterly average liability decides between the two. Above the
 * threshold, Frequency is copied straight from GetFederalPaymentFrequency, and
 * CalculateActualDueDate then either computes an Arizona date itself or delegates to
 * FillWithFedDueDate and prefixes its explanation.
 */
using GS;
using GS.Utils.DatesAndTimes;

namespace Syvetix.EFP.DeadlineCalculator.PaymentWorkers
{
    public class AZW2PaymentWorker : PaymentWorker
    {
        public override bool SupportsTJ(TypeJur tj)
        {
            return tj == new TypeJur("Withholding", "US-AZ");
        }

        public override void DetermineFrequencyForLiability(TaxWithheldTransaction liability)
        {
            string calculationExplanation;
            // Despite the variable name, the value comes from GetAverageQtrLiabilityOver12Months,
            // an average per quarter. calculationExplanation is embedded in both explanation
            // texts.
            decimal maxPeriodLiabilityOver12Months = GetAverageQtrLiabilityOver12Months(liability.TransactionDate, liability.TJ, out calculationExplanation);

            // The bound is inclusive, so an average of exactly 1500 stays Quarterly.
            if(maxPeriodLiabilityOver12Months <= 1500)
            {
                liability.ExplanationFrequency = "Arizona allows employers to pay withholding tax quarterly as long as their average withholding per quarter is $1,500 or less.  " + calculationExplanation + "  Since that amount does not exceed $1,500, you are a Quarterly payer.";
                liability.Frequency = "Quarterly";
                return;
            }
            else
            {
                liability.ExplanationFrequency = "Arizona requires employers to pay Arizona withholding tax at the same time they pay their federal tax liability if their average withholding per quarter is more than $1,500.  " + calculationExplanation + "  Since that amount exceeds $1,500, your payments are due with the same frequency as your federal withholding deposits.  You have indicated that your federal payments are due " + GetFederalPaymentFrequency() + ".";
                // Frequency becomes whatever string the federal lookup returns.
                // CalculateActualDueDate handles only Quarterly, Annual, Monthly and Semi-Weekly
                // and throws on any other value.
                liability.Frequency = GetFederalPaymentFrequency();
                return;
            }
        }
  
     protected override bool CalculateActualDueDate(TaxWithheldTransaction liabilityTransaction)
        {
            bool fillWithFedDueDate;
            switch(liabilityTransaction.Frequency)
            {
                case "Quarterly":
                    liabilityTransaction.DueDate = DTGetLastDayOfMonthAfterQuarter(liabilityTransaction.TransactionDate);
                    liabilityTransaction.ExplanationDueDate = "Quarterly payments are due at the end of the month following the quarter in which wages were withheld.";
                    FillWithQuarterlyReportingPeriodDates(liabilityTransaction);
                    return true;
                case "Annual":
                    liabilityTransaction.ExplanationDueDate = "Annual payments are due at the end of the month following the year.";
                    FillWithAnnualReportingPeriodDates(liabilityTransaction);
                    // This runs after FillWithAnnualReportingPeriodDates because the due date is
                    // derived from ReportingPeriodEndDate. Swapping the two lines would base the
                    // date on the previous period end value.
                    liabilityTransaction.DueDate = DTGetLastDayOfNextMonth(liabilityTransaction.ReportingPeriodEndDate);
                    return true;
                case "Monthly":
                    // FillWithFedDueDate sets the due date and writes ExplanationDueDate, which
                    // the next line then prefixes, so the call must come first. Its result becomes
                    // this method's return value.
                    fillWithFedDueDate = FillWithFedDueDate(liabilityTransaction, true, true, true);
                    liabilityTransaction.ExplanationDueDate = "Arizona requires " + liabilityTransaction.Frequency + " payers to remit their taxes along the federal governments deadlines.  " + liabilityTransaction.ExplanationDueDate;
                    return fillWithFedDueDate;
                case "Semi-Weekly":
                    // This matches the Monthly case except that the first flag passed to
                    // FillWithFedDueDate is false.
                    fillWithFedDueDate = FillWithFedDueDate(liabilityTransaction, false, true, true);
                    liabilityTransaction.ExplanationDueDate = "Arizona requires " + liabilityTransaction.Frequency + " payers to remit their taxes along the federal governments deadlines.  " + liabilityTransaction.ExplanationDueDate;
                    return fillWithFedDueDate;
                default:
                    throw new System.Exception("Could not calculate due date");
            }
        }
    }
}
