/*
 * Classifies North Carolina withholding as Quarterly, Monthly or Semi-Weekly, then computes due
 * dates for those three frequencies. The classification averages the last twelve months of
 * liability over the number of months the company has been accruing it. That count uses the first
 * accrual date from payrollViewer and DateTime.Now, so the same data can give a different average
 * depending on the day the code runs. Semi-Weekly dates are handed to the shared federal
 * calculation.
 */
using EFPTaxJurisdictionsLib;
using System;

namespace Syvetix.EFP.DeadlineCalculator.PaymentWorkers
{
    public class NCW2PaymentWorker : PaymentWorker
    {
        public override bool SupportsTJ(TypeJur tj)
        {
            if (tj == new TypeJur("Withholding", "US-NC"))
                return true;
            return false;
        }
        public override void DetermineFrequencyForLiability(TaxWithheldTransaction liability)
        {
            decimal thisLiability = GetLast12MonthLiability(liability.TransactionDate, liability.TJ);
            DateTime firstDateOfPayment = payrollViewer.GetFirstDateCompanyAccruedLiability(liability.TJ);
            // Counts whole 30-day blocks since the first accrual, truncated by integer division.
            // For example, 59 days gives 1 and 60 days gives 2.
            int numMonthsLicensed = (DateTime.Now - firstDateOfPayment).Days / 30;
            decimal avgLiability = 0;
            // With fewer than 30 days counted, the total itself is used as the monthly average,
            // which avoids dividing by zero.
            if (numMonthsLicensed == 0)
            {
                avgLiability = thisLiability;
            }
            else
            {
                // The divisor is capped at 12. For example, 6000 over 4 months averages 1500,
                // while 24000 over 20 months is divided by 12 to give 2000.
                int monthsToDivideBy = Math.Min(numMonthsLicensed, 12);
                avgLiability = thisLiability / monthsToDivideBy;
            }
            liability.ExplanationFrequency = "You have been paying an average of " + avgLiability.ToString("c") + " of tax per month over the past 12 months.";

            // Bands are below 250 for Quarterly, 250 up to under 2000 for Monthly, and 2000 or
            // more for Semi-Weekly. Each branch appends to the shared sentence and returns early.
            if (avgLiability < 250)
            {
                liability.ExplanationFrequency += "  An employer who withholds an average of less than $250 of North Carolina income tax per month is a Quarterly payer.";
                liability.Frequency = "Quarterly";
                return;
            }
            else if (avgLiability < 2000)
            {
                liability.ExplanationFrequency += "  An employer who withholds an average of at least $250 but less than $2,000 of North Carolina income tax per month is a Monthly payer.";
                liability.Frequency = "Monthly";
                return;
            }
            else if (avgLiability >= 2000)
            {
                liability.ExplanationFrequency += "  An employer who withholds an average of $2,000 or more of North Carolina income tax per month are Semiweekly payers.";
                liability.Frequency = "Semi-Weekly";
                return;
            }
            throw new Exception("I was unable to determine the frequency for this payment.");
        }

        protected override bool CalculateActualDueDate(TaxWithheldTransaction liabilityTransaction)
        {
            switch (liabilityTransaction.Frequency)
            {
                case "Quarterly":
                    liabilityTransaction.DueDate = DTGetLastDayOfMonthAfterQuarter(liabilityTransaction.TransactionDate);
                    liabilityTransaction.ExplanationDueDate = "Quarterly payments are due by the last day of the month following the end of the calendar quarter.";
                    FillWithQuarterlyReportingPeriodDates(liabilityTransaction);
                    return true;
                case "Monthly":
                    // December liabilities are due January 31 of the next year instead of on the
                    // 15th.
                    if (liabilityTransaction.TransactionDate.Month == 12)
                    {
                        liabilityTransaction.DueDate = new DateTime(liabilityTransaction.TransactionDate.Year + 1, 1, 31);
                        liabilityTransaction.ExplanationDueDate = "Monthly payments withheld in December are due by January 31st.";
                    }
                    else
                    {
                        liabilityTransaction.DueDate = DTGetDayOfNextMonth(liabilityTransaction.TransactionDate, 15);
                        liabilityTransaction.ExplanationDueDate = "All monthly payments are due by the 15th day of the month following the month in which the tax was withheld.";
                    }
                    FillWithMonthlyReportingPeriodDates(liabilityTransaction);
                    return true;
                case "Semi-Weekly":
                    // Semi-weekly dates and periods come from the federal calculation. Its return
                    // value is ignored.
                    FillWithFedDueDate(liabilityTransaction, true, false, true);
                    return true;
            }
            throw new Exception("I was unable to determine the due date for this payment.");
        }
    }
}
