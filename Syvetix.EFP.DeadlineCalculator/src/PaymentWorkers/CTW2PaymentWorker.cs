/*
 * Sorts Connecticut withholding liabilities into Quarterly, Monthly or Weekly remittance and then
 * sets each liability's due date, reporting period and explanation text.
 * DetermineFrequencyForLiability writes Frequency and ExplanationFrequency from the inherited
 * look-back total. CalculateActualDueDate then branches on that exact Frequency string, so the
 * frequency step must run first. Both methods change the transaction passed in rather than
 * returning values, and a frequency outside the three handled strings raises an exception.
 */
using System;

namespace Syvetix.EFP.DeadlineCalculator.PaymentWorkers
{
    public class CTW2PaymentWorker : PaymentWorker
    {
        /// <summary>
        /// Worker selection relies on this being true only for the Withholding / US-CT pair, as
        /// compared by TypeJur's == operator.
        /// </summary>
        public override bool SupportsTJ(TypeJur tj)
        {
            return tj == new TypeJur("Withholding", "US-CT");
        }

        public override void DetermineFrequencyForLiability(TaxWithheldTransaction liability)
        {
            // The look-back total drives all three tiers, and the bounds are inclusive: exactly
            // 2000 gives Quarterly, exactly 10000 gives Monthly, and 10000.01 falls through to
            // Weekly.
            decimal amount = this.GetMyLiabilityAcrossFederalLookBackPeriod(liability.TransactionDate, liability.TJ);
            // The first sentence, which quotes the amount, is set here, and each branch appends
            // its own reason to it.
            liability.ExplanationFrequency = "Your accumulated liability for the 12 months ending on June 30th of the previous calendar year was " + amount.ToString("c") + ".  ";
            if (amount <= 2000)
            {
                liability.ExplanationFrequency += "Since this amount is $2,000 or less, your must remit Quarterly";
                liability.Frequency = "Quarterly";
                return;
            }
            if (amount <= 10000)
            {
                liability.ExplanationFrequency += "Since this amount is over $2,000 but not more than $10,000, your must remit Monthly";
                liability.Frequency = "Monthly";
                return;
            }
            liability.ExplanationFrequency += "Since this amount is more than $10,000 or less, your must remit Weekly";
            liability.Frequency = "Weekly";
        }

        protected override bool CalculateActualDueDate(TaxWithheldTransaction liabilityTransaction)
        {
            if (liabilityTransaction.Frequency == "Quarterly")
            {
                liabilityTransaction.DueDate = this.DTGetLastDayOfMonthAfterQuarter(liabilityTransaction.TransactionDate);
                liabilityTransaction.ExplanationDueDate = "Quarterly Remitters must make payment by the last day of the month following the calendar quarter during which the wages were paid.";
                this.FillWithQuarterlyReportingPeriodDates(liabilityTransaction);
                return true;
            }
            if (liabilityTransaction.Frequency == "Monthly")
            {
                liabilityTransaction.DueDate = this.DTGetDayOfNextMonth(liabilityTransaction.TransactionDate, 15);
                liabilityTransaction.ExplanationDueDate = "Monthly Remitters must make payment by the fifteenth day of the month following the month during which the wages were paid.";
                this.FillWithMonthlyReportingPeriodDates(liabilityTransaction);
                return true;
            }
            if (liabilityTransaction.Frequency == "Weekly")
            {
                liabilityTransaction.ExplanationDueDate = "Weekly Remitters must make payment by the Wednesday following the weekly period during which the wages were paid.  (Weekly period means the seven-day period beginning on a Saturday and ending on the following Friday.)";
                // A Friday transaction is its own period end, and any other day moves forward to
                // the coming Friday; the due date is the Wednesday after that Friday.
                DateTime nextFriday = liabilityTransaction.TransactionDate;
                if (liabilityTransaction.TransactionDate.DayOfWeek != DayOfWeek.Friday)
                {
                    nextFriday = this.DTGetNextDayOfWeek(liabilityTransaction.TransactionDate, DayOfWeek.Friday, false);
                }
                // .Date drops any time of day, so the due date is a whole calendar day.
                DateTime nextWednesday = this.DTGetNextDayOfWeek(nextFriday, DayOfWeek.Wednesday, false).Date;
                liabilityTransaction.DueDate = nextWednesday;
                liabilityTransaction.ReportingPeriodEndDate = nextFriday;
                // The week runs back from the Friday to the Saturday before it, e.g. Saturday Jan
                // 27 through Friday Feb 2.
                liabilityTransaction.ReportingPeriodStartDate = this.DTGetPreviousDayOfWeek(nextFriday, DayOfWeek.Saturday, false);
                // A week that straddles two months is clipped to the part in the transaction's
                // month. December to January is tested separately because the month number drops
                // there. With Jan 27 to Feb 2, a Jan 30 transaction gets Jan 27 to Jan 31, and a
                // Feb 1 transaction gets Feb 1 to Feb 2. DueDate is left as computed above.
                if (liabilityTransaction.ReportingPeriodStartDate.Month < liabilityTransaction.ReportingPeriodEndDate.Month || (liabilityTransaction.ReportingPeriodStartDate.Month == 12 && liabilityTransaction.ReportingPeriodEndDate.Month == 1))
                {
                    if (liabilityTransaction.TransactionDate.Month == liabilityTransaction.ReportingPeriodStartDate.Month)
                    {
                        liabilityTransaction.ReportingPeriodEndDate = this.DTGetLastDayOfMonth(liabilityTransaction.ReportingPeriodStartDate);
                    }
                    else
                    {
                        liabilityTransaction.ReportingPeriodStartDate = this.DTGetFirstDayOfMonth(liabilityTransaction.ReportingPeriodEndDate);
                    }
                }
                return true;
            }
            // Reached for any Frequency other than the three strings above, including null.
            throw new Exception("I was unable to determine the due date for this payment.");
        }
    }
}
