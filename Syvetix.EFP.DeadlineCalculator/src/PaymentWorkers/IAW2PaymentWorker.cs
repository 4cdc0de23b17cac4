/*
 * Classifies Iowa withholding as Semi-Monthly, Monthly or Quarterly, using both the 12-month total
 * and the average monthly liability, and computes the due dates. Each tier is reached when either
 * measure exceeds its bound, and the tiers are tested from largest to smallest. For Semi-Monthly,
 * the reporting period has to be filled before the due date, because the due date is counted from
 * the period end.
 */
using GS;

namespace Syvetix.EFP.DeadlineCalculator.PaymentWorkers
{
    public class IAW2PaymentWorker : PaymentWorker
    {
        public override bool SupportsTJ(TypeJur tj)
        {
            return tj == new TypeJur("Withholding", "US-IA");
        }

        public override void DetermineFrequencyForLiability(TaxWithheldTransaction liability)
        {
            decimal liabilityInLast12Months = GetLast12MonthLiability(liability.TransactionDate, liability.TJ);
            string calculationExplanation;
            decimal averageMonthlyLiability = GetAverageMnthlyLiabilityOver12Months(liability.TransactionDate, liability.TJ, out calculationExplanation);

            // Either test is enough. Because this runs before the Monthly test, a 12-month total
            // of 150000 is Semi-Monthly rather than Monthly. Both bounds are strict, so exactly
            // 120000 with an average of exactly 10000 falls to Monthly.
            if(liabilityInLast12Months > 120000 || averageMonthlyLiability > 10000)
            {
                liability.ExplanationFrequency = "You withheld " + liabilityInLast12Months.ToString("c") + " over the last year.  " + calculationExplanation + "  Employers that withhold more than $120,000 year or more than $10,000 in a month are Semi-Monthly Payers.";
                liability.Frequency = "Semi-Monthly";
                return;
            }

            // Again either test is enough: a total of 5000 with an average of 600 is Monthly.
            // Quarterly needs a total of at most 6000 and an average of at most 500.
            if(liabilityInLast12Months > 6000 || averageMonthlyLiability > 500)
            {
                liability.ExplanationFrequency = "You withheld " + liabilityInLast12Months.ToString("c") + " over the last year.  " + calculationExplanation + "  Employers that withhold more than $6,000 year or $500 in a month are Monthly Payers.";
                liability.Frequency = "Monthly";
                return;
            }


            liability.ExplanationFrequency = "You withheld " + liabilityInLast12Months.ToString("c") + " over the last year.  " + calculationExplanation + "  Employers that withhold less than $6,000 a year and less than $500 per month are Quarterly Payers.";
            liability.Frequency = "Quarterly";
            return;
        }

        protected override bool CalculateActualDueDate(TaxWithheldTransaction liabilityTransaction)
        {
            switch (liabilityTransaction.Frequency)
            {
                case "Quarterly":
                    liabilityTransaction.ExplanationDueDate = "Quarterly payments must be submitted by the end of the month following the quarter-end.";
                    liabilityTransaction.DueDate = DTGetLastDayOfMonthAfterQuarter(liabilityTransaction.TransactionDate);
                    
                    FillWithQuarterlyReportingPeriodDates(liabilityTransaction);
                    return true;
                case "Monthly":
                    // This is true for March, June, September and December, whose liabilities are
                    // due with the quarter instead of on day 15 of the next month.
                    if (liabilityTransaction.TransactionDate.Month % 3 == 0)
                    {
                        liabilityTransaction.ExplanationDueDate = "In the 3rd month of a quarter, monthly payments must be made on the last day of the month following the end of the quarter.";
                        liabilityTransaction.ExplanationDueDate += "  This transaction was in the third month of the quarter.";
                        liabilityTransaction.DueDate = DTGetLastDayOfMonthAfterQuarter(liabilityTransaction.TransactionDate);
                    }
                    else
                    {
                        liabilityTransaction.ExplanationDueDate = "In the 1st and 2nd months of a quarter, monthly payments must be made by the 15th of the following month.";
                        liabilityTransaction.ExplanationDueDate += "  This transaction was in the first two months of the quarter.";
                        liabilityTransaction.DueDate = DTGetDayOfNextMonth(liabilityTransaction.TransactionDate, 15);
                    }

                    FillWithMonthlyReportingPeriodDates(liabilityTransaction);
                    return true;
                case "Semi-Monthly":
                    liabilityTransaction.ExplanationDueDate = "Semi-Monthly payers must remit taxes twice a month.  Taxes withheld between the 1st and 15th of the month are due on the 25th of that month.  Taxes withheld between the 16th and last day of the month, are due on the 10th day of the following month.";
                    // This must run before the next line, which adds ten calendar days to the
                    // ReportingPeriodEndDate it sets. A period ending on the 15th gives the 25th,
                    // and one ending January 31 gives February 10.
                    FillWithSemiMonthlyReportingPeriodDates(liabilityTransaction);
                    liabilityTransaction.DueDate = liabilityTransaction.ReportingPeriodEndDate.AddDays(10);
                    // Appends a per-transaction sentence with the period end and the computed due
                    // date after an HTML line break.
                    liabilityTransaction.ExplanationDueDate += "<br><br>The transaction on " + liabilityTransaction.TransactionDate.ToShortDateString() + " had a period-end of " + liabilityTransaction.ReportingPeriodEndDate.ToShortDateString() + " and is due 10 days later, on " + liabilityTransaction.DueDate.ToShortDateString() + ".";
                    return true;
            }

            // Any Frequency other than the three cases reaches here, since the switch has no
            // default.
            throw new System.Exception("Unable to calculate Due date for frequency.");
        }
    }
}
