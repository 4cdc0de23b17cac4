/*
 * Classifies California withholding as Semi-Weekly, Monthly or Quarterly and computes the due
 * dates. The Semi-Weekly test combines the payroll history over the past year with the federal
 * deposit frequency and takes priority over the monthly amount test. CalculateActualDueDate runs
 * the Semi-Weekly test again and may overwrite Frequency before switching on it, delegating
 * Semi-Weekly dates to FillWithFedDueDate.
 */
using GS;

namespace Syvetix.EFP.DeadlineCalculator.PaymentWorkers
{
    public class CAW2PaymentWorker : PaymentWorker
    {
        public override bool SupportsTJ(TypeJur tj)
        {
            return tj == new TypeJur("Withholding", "US-CA");
        }

        public override void DetermineFrequencyForLiability(TaxWithheldTransaction liability)
        {
            string explanationText = null;
            // Asks payrollViewer whether any single payroll since one year before the transaction
            // date had over 500 of this liability.
            bool hasEverHadOverXIn1Payroll = payrollViewer.HasEverHadOverXLiabilityInAPayroll(liability.TJ, 500, liability.TransactionDate.AddYears(-1));
            decimal maxPeriodLiabilityOver12Months = GetMaximumMnthlyLiabilityOver12Months(liability.TransactionDate, liability.TJ, out explanationText);
            string fedDepositFrequency = GetFederalPaymentFrequency();

            // Both conditions are needed: a large payroll with Monthly federal deposits still
            // falls to the amount tests below.
            if(hasEverHadOverXIn1Payroll && fedDepositFrequency == "Semi-Weekly")
            {
                liability.Frequency = "Semi-Weekly";
                liability.ExplanationFrequency = "You have accumulated more than $500 of California PIT liability in a single pay period and you are required to make Semi-Weekly federal deposits.  According to CA, you are a Semi-Weekly depositor.";
                return;
            }

            // The bound is strict: a largest month of 349.99 gives Quarterly, while 350.00 gives
            // Monthly.
            if(maxPeriodLiabilityOver12Months < 350)
            {
                liability.Frequency = "Quarterly";
                liability.ExplanationFrequency = "You have not accumulated $350 of California PIT in a single month during the past year.  According to CA, you are a Quarterly depositor.";
                return;
            }

            liability.Frequency = "Monthly";
            // The conditional inserts "not " when no single payroll exceeded 500, so the sentence
            // reads correctly either way.
            liability.ExplanationFrequency = "You have accumulated " + maxPeriodLiabilityOver12Months.ToString("c") + " of liability during a single month during the past year, you have " + (hasEverHadOverXIn1Payroll ? "" : "not ") + " accumulated more than $500 of CA PIT in a single pay period over the past year, and you make " + fedDepositFrequency + " federal deposits.  According to CA, you are a Monthly depositor.";
            return;

        }

        protected override bool CalculateActualDueDate(TaxWithheldTransaction liabilityTransaction)
        {
            // Repeats the Semi-Weekly test from DetermineFrequencyForLiability. A liability
            // earlier classed Monthly or Quarterly is switched to Semi-Weekly here, with Frequency
            // and ExplanationFrequency overwritten, if the history and federal frequency now meet
            // the test.
            bool hasEverHadOverXIn1Payroll = payrollViewer.HasEverHadOverXLiabilityInAPayroll(liabilityTransaction.TJ, 500, liabilityTransaction.TransactionDate.AddYears(-1));

            string fedFrequency = GetFederalPaymentFrequency();
            if (hasEverHadOverXIn1Payroll && fedFrequency == "Semi-Weekly")
            {
                liabilityTransaction.Frequency = "Semi-Weekly";
                liabilityTransaction.ExplanationFrequency = "You have accumulated more than $500 of California PIT liability in a single pay period and you are required to make Semi-Weekly federal deposits.  According to CA, you are a Semi-Weekly depositor.";
            }

            switch (liabilityTransaction.Frequency)
            {
                case "Semi-Weekly":
                    // DueDate and ExplanationDueDate come entirely from FillWithFedDueDate, and no
                    // California text is added to the explanation on this path.
                    bool fillWithFedDueDate = FillWithFedDueDate(liabilityTransaction, false, true, true);
                    return fillWithFedDueDate;
                case "Quarterly":
                    liabilityTransaction.DueDate = DTGetLastDayOfMonthAfterQuarter(liabilityTransaction.TransactionDate);
                    liabilityTransaction.ExplanationDueDate = "Quarterly tax payments are due by the end of month following the end of the quarter in which wages were withheld.";
                    FillWithQuarterlyReportingPeriodDates(liabilityTransaction);
                    return true;
                case "Monthly":
                    liabilityTransaction.DueDate = DTGetDayOfNextMonth(liabilityTransaction.TransactionDate, 15);
                    liabilityTransaction.ExplanationDueDate = "Monthly deposits are due by the 15th day of the following month.";
                    FillWithMonthlyReportingPeriodDates(liabilityTransaction);
                    return true;
                default:
                    throw new System.Exception("Could not calculate due date for a payment frequency.");
            }

        }
    }
}
