/*
 * Classifies Indiana withholding as Early, Monthly or Annual by comparing last year's and this
 * year's average monthly withholding against fixed thresholds, and computes due dates for these
 * and for Quarterly. Either average alone can raise the frequency. The monthly-style due dates are
 * counted in calendar days from the last day of the transaction's month.
 */
using GS;
using GS.Utils.DatesAndTimes;

namespace Syvetix.EFP.DeadlineCalculator.PaymentWorkers
{
    public class INW2PaymentWorker : PaymentWorker
    {
        public override bool SupportsTJ(TypeJur tj)
        {
            return tj == new TypeJur("Withholding", "US-IN");
        }

        public override void DetermineFrequencyForLiability(TaxWithheldTransaction liability)
        {
            decimal previousYearsLiability = GetINPreviousYearsLiability(liability.TransactionDate, liability.TJ);
            decimal YTDLiability = GetYTDLiability(liability.TransactionDate, liability.TJ);
            // Last year's total is divided by 12, and the year-to-date total by the transaction's
            // month number (1 to 12, never zero). For example, 3000 withheld by a March
            // transaction averages 1000 and makes an Early payer.
            decimal averagePreviousMonthlyLiability = previousYearsLiability / 12;
            decimal averageMonthlyLiability = YTDLiability / (liability.TransactionDate.Month);
            
            // This text is written first and each branch appends to it, so both averages appear in
            // every outcome.
            liability.ExplanationFrequency = "Your average monthly withholding last year was " + averagePreviousMonthlyLiability.ToString("c") + ", and so far this year it is " + averageMonthlyLiability.ToString("c") + ".  ";
            // Either average reaching 1000 is enough, and the bound is inclusive, so exactly
            // 1000.00 is Early.
            if (averagePreviousMonthlyLiability >= 1000 || averageMonthlyLiability >= 1000)
            {

                liability.ExplanationFrequency += "Since the preceding year's (or current year's estimated) average monthly withholding is more than $1,000, you are an Early payer.";
                liability.Frequency = "Early";
                return;
            }

            // This is an inclusive bound of 10: an average of 10.00 gives Monthly, and both
            // averages must be under 10 for Annual. This method never assigns Quarterly.
            if (averagePreviousMonthlyLiability >= 10 || averageMonthlyLiability >= 10)
            {
                liability.ExplanationFrequency += "Since the preceding year's (or current year's estimated) average monthly withholding is $1,000 or less but more than $75, you are a Monthly payer.";
                liability.Frequency = "Monthly";
                return;
            }
            
            liability.ExplanationFrequency += "Since the preceding year's (or current year's estimated) average monthly withholding is $10 or less, you are an Annual payer.";
            liability.Frequency = "Annual";
        }

        protected override bool CalculateActualDueDate(TaxWithheldTransaction liabilityTransaction)
        {
            switch (liabilityTransaction.Frequency)
            {
                case "Annual":
                    liabilityTransaction.ExplanationDueDate = "Annual payers must remit the total tax withheld on January 31st of the following year.";
                    liabilityTransaction.DueDate = new System.DateTime(liabilityTransaction.TransactionDate.Year + 1, 1, 31);
                    FillWithAnnualReportingPeriodDates(liabilityTransaction);
                    return true;
                case "Quarterly":
                    liabilityTransaction.ExplanationDueDate = "Quarterly payers must remit the total tax withheld on last day of month following end of quarter.";
                    liabilityTransaction.DueDate = DTGetLastDayOfMonthAfterQuarter(liabilityTransaction.TransactionDate);
                    FillWithQuarterlyReportingPeriodDates(liabilityTransaction);
                    return true;
                case "Monthly":
                    liabilityTransaction.ExplanationDueDate = "Monthly payers must remit the total tax withheld 30 days after the end of the month.";
                    // This adds 30 calendar days to the date from DTGetLastDayOfMonth, and .Date
                    // drops any time of day. From January 31 that gives March 2, or March 1 in a
                    // leap year.
                    liabilityTransaction.DueDate = DTGetLastDayOfMonth(liabilityTransaction.TransactionDate).AddDays(30).Date;
                    FillWithMonthlyReportingPeriodDates(liabilityTransaction);
                    return true;
                case "Early":
                    liabilityTransaction.ExplanationDueDate = "Early payers must remit the total tax withheld 20 days after the end of the month.";
                    // This is the same calculation with 20 days, so January 31 gives February 20.
                    liabilityTransaction.DueDate = DTGetLastDayOfMonth(liabilityTransaction.TransactionDate).AddDays(20).Date;
                    FillWithMonthlyReportingPeriodDates(liabilityTransaction);
                    return true;
            }

            throw new System.Exception("I was unable to determine the due date for this payment.");
        }
    }
}
