/*
 * Sets a Louisiana withholding frequency from the average monthly liability over twelve months,
 * then computes due dates and reporting periods. The averaging helper also returns text that
 * starts each explanation. CalculateActualDueDate handles Quarterly, Monthly and Semi-Monthly and
 * throws for anything else.
 */
using System;

namespace Syvetix.EFP.DeadlineCalculator.PaymentWorkers
{
    public class LAW2PaymentWorker : PaymentWorker
    {
        public override bool SupportsTJ(TypeJur tj)
        {
            return tj == new TypeJur("Withholding", "US-LA");
        }

        public override void DetermineFrequencyForLiability(TaxWithheldTransaction liability)
        {
            string oldestMonth;

            // oldestMonth is written by the helper through the out parameter and starts every
            // explanation below.
            decimal numberBasedOnAverage = this.GetAverageMnthlyLiabilityOver12Months(liability.TransactionDate, liability.TJ, out oldestMonth);

            // An average of 2000 or more gives Semi-Monthly, 500 up to 2000 gives Monthly, and
            // under 500 gives Quarterly; an average of 1999.99 is Monthly.
            if (numberBasedOnAverage >= 2000)
            {
                liability.ExplanationFrequency = oldestMonth + "  Each employer who withholds from the combined wages of all employees $2,000 per month or more is a SemiMonthly payer.";

                liability.Frequency = "Semi-Monthly";
                return;
            }

            if (numberBasedOnAverage >= 500)
            {
                liability.ExplanationFrequency = oldestMonth + "  Each employer who withholds from the combined wages of all employees at least $500 but less than $2,000 per month is a Monthly payer.";

                liability.Frequency = "Monthly";
                return;
            }

            liability.ExplanationFrequency = oldestMonth + "  Each employer who withholds from the combined wages of all employees less than $500 per month is Quarterly payer.";

            liability.Frequency = "Quarterly";
        }

        protected override bool CalculateActualDueDate(TaxWithheldTransaction liabilityTransaction)
        {
            switch (liabilityTransaction.Frequency)
            {
                case "Quarterly":
                    liabilityTransaction.ExplanationDueDate = "Quarterly payments are due on the last day of the month following the close of the quarterly period.";
                    liabilityTransaction.DueDate = this.DTGetLastDayOfMonthAfterQuarter(liabilityTransaction.TransactionDate);
                    this.FillWithQuarterlyReportingPeriodDates(liabilityTransaction);
                    return true;
                case "Monthly":
                    liabilityTransaction.ExplanationDueDate = "Monthly payments are due on the last day of the month following the close of the monthly period.";
                    // The due date is the last day of the next month, so a February transaction is
                    // due March 31.
                    liabilityTransaction.DueDate = this.DTGetLastDayOfNextMonth(liabilityTransaction.TransactionDate);
                    this.FillWithMonthlyReportingPeriodDates(liabilityTransaction);
                    return true;
                case "Semi-Monthly":
                    liabilityTransaction.ExplanationDueDate = "SemiMonthly payments are due on the 15th day of the month for taxes withheld on wages paid during the period between the 16th day and the last day of the previous month and are due on the last day of the month for taxes withheld on wages paid during the first 15 days of the same month.";
                    // The period dates are filled here, but DueDate below depends only on the
                    // transaction's day of the month.
                    this.FillWithSemiMonthlyReportingPeriodDates(liabilityTransaction);
                    // A transaction in the first half of the month is due on the last day of that
                    // same month, and one in the second half on the next 15th. For example, April
                    // 10 is due April 30 and April 20 is due May 15.
                    if (liabilityTransaction.TransactionDate.Day < 16)
                        liabilityTransaction.DueDate = this.DTGetLastDayOfMonth(liabilityTransaction.TransactionDate);
                    else
                        liabilityTransaction.DueDate = this.DTGetNextDay(liabilityTransaction.TransactionDate, 15);
                    
                    return true;
            }

            // Reached for any Frequency that matched no case above.
            throw new Exception("I was unable to determine the due date for this payment.");
        }
    }
}
