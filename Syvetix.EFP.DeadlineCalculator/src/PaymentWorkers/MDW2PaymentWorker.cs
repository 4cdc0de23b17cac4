/*
 * Chooses a Maryland withholding payment frequency from three inputs: last calendar year's
 * liability, the transaction's current Balance, and the liability in each of the four quarters
 * before the transaction's quarter. It then computes due dates and reporting periods for each
 * frequency it can assign. The quarterly check calls payrollViewer directly, so that inherited
 * field must already hold a viewer when the frequency is determined. CalculateActualDueDate
 * switches on the same exact strings the frequency method writes.
 */
using EFPTaxJurisdictionsLib;
using System;

namespace Syvetix.EFP.DeadlineCalculator.PaymentWorkers
{
    public class MDW2PaymentWorker : PaymentWorker
    {
        public override bool SupportsTJ(TypeJur tj)
        {
            if (tj == new TypeJur("Withholding", "US-MD"))
                return true;
            return false;
        }
        public override void DetermineFrequencyForLiability(TaxWithheldTransaction liability)
        {
            decimal thisLiability = GetLastCalendarYearLiability(liability.TransactionDate, liability.TJ);
            // Accelerated needs both conditions: last year's total of at least 15000 and a current
            // Balance of at least 700. A large prior year with a smaller balance falls through to
            // the tests below.
            if (thisLiability >= 15000 && liability.Balance >= 700)
            {
                liability.ExplanationFrequency = string.Format("Since your withholding last year of {0:c} meets or exceeds $15,000 and you have current liability of over $700, you must pay as an 'accelerated payer'.", thisLiability);
                liability.Frequency = "Accelerated";
            }
            else if (thisLiability < 250)
            {
                // Checked only after the accelerated test fails. Anything under 250 last year, for
                // example 249.99, is Annual.
                liability.ExplanationFrequency = string.Format("Your withholding last year ({0:c}) was less than $250.00, therefore you are an Annual payer.", thisLiability);
                liability.Frequency = "Annual";
            }
            else
            {
                // This is the first day of the transaction's quarter, and it serves as the
                // exclusive end of the first window examined.
                DateTime qtrEndDate = DTGetFirstDayOfQuarter(liability.TransactionDate);
                int numQtrsExceedingThreshold = 0;
                string explanation = "";
                // Walks back four full quarters, using each window's start as the next window's
                // end and moving the start back three months. For a transaction in May, the walk
                // starts from April 1, so the windows are January 1 to April 1, then October 1 to
                // January 1, and so on.
                for (int i = 0; i < 4; i++)
                {
                    DateTime thisQtrEndDate = qtrEndDate;
                    qtrEndDate = qtrEndDate.AddMonths(-3);
                    // The viewer's result is cast to decimal. The end passed in is the first day
                    // of the following quarter, which is why the explanation prints the day before
                    // it.
                    decimal qtrLiability = (decimal)payrollViewer.GetPaymentLiability(liability.TJ, qtrEndDate, thisQtrEndDate);
                    if (qtrLiability > 700)
                    {
                        ++numQtrsExceedingThreshold;
                        // Only quarters above 700 are listed, each appended to explanation as its
                        // own sentence with trailing spaces.
                        explanation += string.Format("You had {0:c} of liability from {1} to {2}.  ", qtrLiability, qtrEndDate.ToShortDateString(), thisQtrEndDate.AddDays(-1).ToShortDateString());
                    }
                }
                // One quarter above 700 out of the four is enough for Monthly. Otherwise the payer
                // is Quarterly.
                if (numQtrsExceedingThreshold >= 1)
                {
                    liability.ExplanationFrequency = "Employers whose withholding exceeds $700.00 in any one quarter is a Monthly Payer.  " + explanation;
                    liability.Frequency = "Monthly";
                }
                else
                {
                    liability.ExplanationFrequency = "Your quarterly withholding is less than $700 per qurater.  According to MD, that makes you a Quarterly payer.";
                    liability.Frequency = "Quarterly";
                }
            }
        }

        protected override bool CalculateActualDueDate(TaxWithheldTransaction liabilityTransaction)
        {
            switch (liabilityTransaction.Frequency)
            {
                case "Annual":
                    liabilityTransaction.ExplanationDueDate = "Annual payers must remit the total tax withheld on January 31st of the following year.";
                    liabilityTransaction.DueDate = new DateTime(liabilityTransaction.TransactionDate.Year + 1, 1, 31);
                    FillWithAnnualReportingPeriodDates(liabilityTransaction);
                    return true;
                case "Quarterly":
                    liabilityTransaction.ExplanationDueDate = "Quarterly payers must remit the total tax withheld by the 15th of the month following end of quarter.";
                    // Day 15 of the month after the transaction's quarter, worked out by the same
                    // two-step helper chain the other workers use.
                    liabilityTransaction.DueDate = DTGetDayOfMonth(DTGetLastDayOfMonthAfterQuarter(liabilityTransaction.TransactionDate), 15);
                    FillWithQuarterlyReportingPeriodDates(liabilityTransaction);
                    return true;
                case "Monthly":
                    liabilityTransaction.ExplanationDueDate = "Monthly payers must remit the total tax withheld 15 days after the end of the month.";
                    liabilityTransaction.DueDate = DTGetDayOfNextMonth(liabilityTransaction.TransactionDate, 15);
                    FillWithMonthlyReportingPeriodDates(liabilityTransaction);
                    return true;
                case "Accelerated":
                    liabilityTransaction.ExplanationDueDate = "Accelerated payers must remit the total tax withheld within 3 business days after they accumulate more than $700 in income tax withheld.";
                    // The due date is three banking days after the transaction date, counted by
                    // DTAddBankingDays with the transaction's TJ.
                    liabilityTransaction.DueDate = DTAddBankingDays(liabilityTransaction.TransactionDate, 3, liabilityTransaction.TJ);
                    // Accelerated liabilities get a one-day reporting period, with start and end
                    // both set to the transaction date.
                    liabilityTransaction.ReportingPeriodStartDate = liabilityTransaction.TransactionDate;
                    liabilityTransaction.ReportingPeriodEndDate = liabilityTransaction.TransactionDate;
                    return true;
            }
            throw new Exception("I was unable to determine the due date for this payment.");
        }
    }
}
