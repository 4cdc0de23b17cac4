/*
 * Assigns Virginia withholding a Quarterly, Monthly or Semi-Weekly frequency from the average
 * monthly liability over the last twelve months, then computes the due date and reporting period
 * for that frequency. Quarterly and Monthly dates are computed here. Semi-Weekly is handed to the
 * shared federal calculation.
 */
using EFPTaxJurisdictionsLib;
using System;

namespace Syvetix.EFP.DeadlineCalculator.PaymentWorkers
{
    public class VAW2PaymentWorker : PaymentWorker
    {
        public override bool SupportsTJ(TypeJur tj)
        {
            if (tj == new TypeJur("Withholding", "US-VA"))
                return true;
            return false;
        }
        public override void DetermineFrequencyForLiability(TaxWithheldTransaction liability)
        {
            string explanationText;
            // The helper also fills explanationText, which each branch puts in front of its own
            // threshold sentence.
            decimal avgMnthlyLiability = GetAverageMnthlyLiabilityOver12Months(liability.TransactionDate, liability.TJ, out explanationText);
            // Bands are under 100 for Quarterly, 100 up to under 1000 for Monthly, and 1000 or
            // more for Semi-Weekly. An average of exactly 100 is Monthly.
            if (avgMnthlyLiability < 100)
            {
                liability.ExplanationFrequency = explanationText + "  If your average tax liability is less than $100 per month, you will be assigned a quarterly payer status.";
                liability.Frequency = "Quarterly";
            }
            else if (avgMnthlyLiability < 1000)
            {
                liability.ExplanationFrequency = explanationText + "  If your average tax liability is more than $100 but less than $1,000 per month, you will be assigned a monthly payer status.";
                liability.Frequency = "Monthly";
            }
            else
            {
                liability.ExplanationFrequency = explanationText + "  If your average tax liability is more than $1,000 per month, you will be assigned a semi-weekly payer status.";
                liability.Frequency = "Semi-Weekly";
            }
        }

        protected override bool CalculateActualDueDate(TaxWithheldTransaction liabilityTransaction)
        {
            switch (liabilityTransaction.Frequency)
            {
                case "Quarterly":
                    liabilityTransaction.ExplanationDueDate = "Quarterly Payers are due on the last day of the month following the close of each quarter.";
                    // Due on the last day of the month after the transaction's quarter.
                    liabilityTransaction.DueDate = DTGetLastDayOfMonthAfterQuarter(liabilityTransaction.TransactionDate);
                    FillWithQuarterlyReportingPeriodDates(liabilityTransaction);
                    return true;
                case "Monthly":
                    liabilityTransaction.ExplanationDueDate = "Monthly Payers are due on the 25th day of the next month.";
                    // Due on the 25th of the month after the transaction month.
                    liabilityTransaction.DueDate = DTGetDayOfNextMonth(liabilityTransaction.TransactionDate, 25);
                    FillWithMonthlyReportingPeriodDates(liabilityTransaction);
                    return true;
                case "Semi-Weekly":
                    // The federal calculation fills both the due date and the period. Its return
                    // value is ignored and true is returned.
                    FillWithFedDueDate(liabilityTransaction, true, false, true);
                    return true;
            }
            // Reached for null or any frequency string other than the three exact labels above.
            throw new Exception("I was unable to determine the due date for this payment.");
        }
    }
}
