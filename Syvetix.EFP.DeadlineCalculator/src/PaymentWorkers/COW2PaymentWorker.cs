/*
 * Classifies Colorado withholding into Quarterly, Monthly or Weekly bands by the 12-month total
 * and computes the due dates. For Weekly, the two private helpers build a Saturday-to-Friday week
 * that is cut at the calendar year boundary. That week may be shifted forward while the amount is
 * zero, and the due date is then three banking days after its end.
 */
using System;
using GS;

namespace Syvetix.EFP.DeadlineCalculator.PaymentWorkers
{
    public class COW2PaymentWorker : PaymentWorker
    {
        public override bool SupportsTJ(TypeJur tj)
        {
            return tj == new TypeJur("Withholding", "US-CO");
        }

        public override void DetermineFrequencyForLiability(TaxWithheldTransaction liability)
        {
            decimal liabilityLast12Months = GetLast12MonthLiability(liability.TransactionDate, liability.TJ);
            // The bands are below 7000 Quarterly, 7000 up to 49999.99 Monthly, and 50000 and above
            // Weekly. For example, 7000.00 is Monthly and 50000.00 is Weekly.
            if (liabilityLast12Months < 7000)
            {
                liability.ExplanationFrequency = "Employers that withhold under $7,000 of tax in a year should remit Quarterly";
                liability.Frequency = "Quarterly";
                return;
            }

            if(liabilityLast12Months <50000)
            {
                liability.ExplanationFrequency = "Employers that withhold between $7,000 and $50,000 of tax per year should remit Monthly.";
                liability.Frequency = "Monthly";
                return;
            }

            liability.ExplanationFrequency = "Employers that withheld more than $50,000 of tax per year should remit Weekly.";
            liability.Frequency = "Weekly";
            return;
        }

        protected override bool CalculateActualDueDate(TaxWithheldTransaction liabilityTransaction)
        {
            if(liabilityTransaction.Frequency == "Quarterly")
            {
                liabilityTransaction.DueDate = DTGetLastDayOfMonthAfterQuarter(liabilityTransaction.TransactionDate);
                liabilityTransaction.ExplanationDueDate = "Quarterly payers must remit to the Colorado Department of Revenue on the last day of the month following the quarter end date.";
                FillWithQuarterlyReportingPeriodDates(liabilityTransaction);
                return true;
            }

            if(liabilityTransaction.Frequency == "Monthly")
            {
                liabilityTransaction.ExplanationDueDate = "Monthly payers must remit to the Colorado Department of Revenue on or before the fifteenth day of the following month.";

                liabilityTransaction.DueDate = DTGetDayOfNextMonth(liabilityTransaction.TransactionDate, 15);
                FillWithMonthlyReportingPeriodDates(liabilityTransaction);
                return true;
            }

            if (liabilityTransaction.Frequency == "Weekly")
            {
                // The week runs from the Saturday on or before the transaction to the following
                // Friday, cut at the calendar year. A Wednesday transaction gets the preceding
                // Saturday through the next Friday. Early January weeks start on January 1, and
                // late December weeks end on December 31.
                liabilityTransaction.ReportingPeriodStartDate = PreviousSaturdayOrJan1IncludeInput(liabilityTransaction.TransactionDate);
                liabilityTransaction.ReportingPeriodEndDate = NextFridayOrDec31IncludeInput(liabilityTransaction.ReportingPeriodStartDate);
                // This is the last Friday of the month that contains the sixth day after the
                // start; the loop below stops once the week end is on or after it.
                var finalDay = DTGetLastDayOfMonth(liabilityTransaction.ReportingPeriodStartDate.AddDays(6));
                while (finalDay.DayOfWeek != DayOfWeek.Friday){ finalDay = finalDay.AddDays(-1); }

                decimal sumTotal = liabilityTransaction.Amount;
                // Only a zero Amount enters this loop. Because sumTotal then stays zero, the week
                // shifts forward seven days at a time until its end reaches finalDay. A nonzero
                // Amount leaves the week as computed.
                while(sumTotal == 0m && liabilityTransaction.ReportingPeriodEndDate < finalDay)
                {
                    liabilityTransaction.ReportingPeriodStartDate = liabilityTransaction.ReportingPeriodStartDate.AddDays(7);
                    liabilityTransaction.ReportingPeriodEndDate = liabilityTransaction.ReportingPeriodEndDate.AddDays(7);

                    sumTotal += liabilityTransaction.Amount;
                }

                liabilityTransaction.ExplanationDueDate = "Weekly deposits are due 3 days after the friday of the week they are withheld.  If December 31st comes before the next friday, then they are due 3 days after December 31st.";
                // The due date is three banking days after the period end, counted by
                // DTAddBankingDays for this liability's TJ.
                liabilityTransaction.DueDate = DTAddBankingDays(liabilityTransaction.ReportingPeriodEndDate, 3, liabilityTransaction.TJ);
                return true;
            }

            throw new System.Exception("I was unable to determine the due date for this payment.");
        }

        private DateTime NextFridayOrDec31IncludeInput(DateTime input)
        {
            var counter = input;

            // The input is included: a Friday or December 31 returns unchanged. Otherwise the loop
            // steps forward one day at a time, taking at most six steps.
            while(counter.DayOfWeek != DayOfWeek.Friday && (counter.Month != 12 || counter.Day != 31)) { counter = counter.AddDays(1); }
            return counter;
        }

        private DateTime PreviousSaturdayOrJan1IncludeInput(DateTime input)
        {
            var counter = input;

            // A Saturday or January 1 returns unchanged; otherwise the loop steps back one day at
            // a time, taking at most six steps.
            while (counter.DayOfWeek != DayOfWeek.Saturday && (counter.Month != 1 || counter.Day != 1)) { counter = counter.AddDays(-1); }
            return counter;
        }
    }
}
