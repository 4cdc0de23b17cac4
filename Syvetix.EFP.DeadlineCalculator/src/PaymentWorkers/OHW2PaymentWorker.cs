/*
 * Assigns Ohio withholding a Quarterly, Monthly or Partial-Weekly frequency from the liability
 * over the federal look-back period, then computes due dates. CalculateActualDueDate checks the
 * current Balance before the frequency: above 100000, it sets a next-banking-day due date whatever
 * the frequency. Partial-Weekly has no date rule of its own. It borrows the Semi-Weekly federal
 * calculation while the stored frequency is swapped out, then the frequency is restored.
 */
using EFPTaxJurisdictionsLib;
using System;

namespace Syvetix.EFP.DeadlineCalculator.PaymentWorkers
{
    public class OHW2PaymentWorker : PaymentWorker
    {
        public override bool SupportsTJ(TypeJur tj)
        {
            if (tj == new TypeJur("Withholding", "US-OH"))
                return true;
            return false;
        }
        public override void DetermineFrequencyForLiability(TaxWithheldTransaction liability)
        {
            decimal thisLiability = GetMyLiabilityAcrossFederalLookBackPeriod(liability.TransactionDate, liability.TJ);
            // This sentence survives only in the Partial-Weekly branch, which appends to it. The
            // other two branches assign a new string.
            liability.ExplanationFrequency = "During the 12-month period ending June 30th of the preceding calendar year, you withheld " + thisLiability.ToString("c") + " of OH taxes.";
            // Bands are under 2000 for Quarterly, 2000 up to under 84000 for Monthly, and 84000 or
            // more for Partial-Weekly. Exactly 2000 is Monthly.
            if (thisLiability < 2000)
            {
                liability.ExplanationFrequency = "If during the lookback period, less than $2,000 was withheld, you are a Quarterly payer.";
                liability.Frequency = "Quarterly";
            }
            else if (thisLiability < 84000)
            {
                liability.ExplanationFrequency = "If during the lookback period, the withholding was greater than $2,000 but less than $84,000, you are a Monthly payer.";
                liability.Frequency = "Monthly";
            }
            else
            {
                liability.ExplanationFrequency += "An employer whose actual or required payments (excluding school district income tax) during the lookback period exceeded $84,000 is a Partial Weekly payer.";
                liability.Frequency = "Partial-Weekly";
            }
        }

        protected override bool CalculateActualDueDate(TaxWithheldTransaction liabilityTransaction)
        {
            // Strictly above 100000, so a balance of exactly 100000 follows the normal schedule.
            if (liabilityTransaction.Balance > 100000)
            {
                // The due date is one banking day after the transaction, and the reporting period
                // ends on the transaction date. This branch writes ExplanationFrequency rather
                // than ExplanationDueDate and leaves the start date as it was.
                liabilityTransaction.DueDate = DTAddBankingDays(liabilityTransaction.TransactionDate, 1, liabilityTransaction.TJ);
                liabilityTransaction.ReportingPeriodEndDate = liabilityTransaction.TransactionDate;
                liabilityTransaction.ExplanationFrequency = "Even though your normal payment schedule is '" + liabilityTransaction.Frequency + "', you have accumulated an OH withholding tax balance of " + liabilityTransaction.Balance.ToString("c") + ".  Since that amount over $100,000 you must remit the balance next-day.";
                return true;
            }
            switch (liabilityTransaction.Frequency)
            {
                case "Quarterly":
                    liabilityTransaction.ExplanationDueDate = "Quarterly payments are due by the last day of the month following the end of the calendar quarter.";
                    liabilityTransaction.DueDate = DTGetLastDayOfMonthAfterQuarter(liabilityTransaction.TransactionDate);
                    FillWithQuarterlyReportingPeriodDates(liabilityTransaction);
                    return true;
                case "Monthly":
                    liabilityTransaction.ExplanationDueDate = "Monthly Payments are due 15 days following the end of the month.";
                    liabilityTransaction.DueDate = DTGetDayOfNextMonth(liabilityTransaction.TransactionDate, 15);
                    FillWithMonthlyReportingPeriodDates(liabilityTransaction);
                    return true;
                case "Semi-Weekly":
                case "Partial-Weekly":
                    // The original frequency is saved so the federal calculation sees Semi-Weekly
                    // and callers still see Partial-Weekly afterwards. The federal call's return
                    // value is ignored.
                    string oldFrequency = liabilityTransaction.Frequency;
                    liabilityTransaction.Frequency = "Semi-Weekly";
                    FillWithFedDueDate(liabilityTransaction, true, false, true);
                    liabilityTransaction.Frequency = oldFrequency;
                    return true;
            }
            throw new Exception("I was unable to determine the due date for this payment.");
        }
    }
}
