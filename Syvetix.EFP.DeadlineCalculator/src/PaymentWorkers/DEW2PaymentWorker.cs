/*
 * Picks a Delaware withholding frequency and computes due dates, reporting periods and explanation
 * text for each liability. The frequency step first checks when the company began accruing
 * liability in this jurisdiction. A start later than July 1 two years before the transaction year
 * forces Monthly, and otherwise the look-back total chooses Eighth-Monthly, Monthly or Quarterly.
 * CalculateActualDueDate switches on the stored Frequency string and throws for any value it does
 * not handle.
 */
using System;

namespace Syvetix.EFP.DeadlineCalculator.PaymentWorkers
{
    public class DEW2PaymentWorker : PaymentWorker
    {
        public override bool SupportsTJ(TypeJur tj)
        {
            return tj == new TypeJur("Withholding", "US-DE");
        }

        public override void DetermineFrequencyForLiability(TaxWithheldTransaction liability)
        {
            this.GetMyLiabilityAcrossFederalLookBackPeriod(liability.TransactionDate, liability.TJ);
            liability.ExplanationFrequency = "Withholding payment methods are determined using a 'lookback period'. This lookback period is from July 1 to June 30 in the year immediately preceding the calendar year of your liability.<br><br>";
            // payrollViewer is inherited state. The first accrual date for this TJ decides whether
            // the company has a full look-back period on record.
            DateTime dateCompanyBeganWithholding = this.payrollViewer.GetFirstDateCompanyAccruedLiability(liability.TJ);
            // For a 2024 transaction, fromd is 1 July 2022, the start of the July-to-June
            // look-back. A company whose first accrual falls on or before that date is classified
            // by amount.
            DateTime fromd = new DateTime(liability.TransactionDate.AddYears(-2).Year, 7, 1);
            if (dateCompanyBeganWithholding > fromd)
            {
                liability.ExplanationFrequency += "Since your company has not been remitting taxes through the last lookback period, you will be considered Monthly until next year.";
                liability.Frequency = "Monthly";
                return;
            }

            decimal myLiabilityAcrossLookBackPeriod = this.GetMyLiabilityAcrossFederalLookBackPeriod(liability.TransactionDate, liability.TJ);

            // This sentence is appended to the look-back text, which already ends with <br>
            // markup, so the two read as one explanation.
            liability.ExplanationFrequency = liability.ExplanationFrequency + "Your company withheld " + myLiabilityAcrossLookBackPeriod.ToString("c") + " during this period.  ";

            // Thresholds are exact to the cent: 20000.01 and above gives Eighth-Monthly, 3600.01
            // to 20000.00 gives Monthly, and 3600.00 or less gives Quarterly.
            if (myLiabilityAcrossLookBackPeriod >= 20000.01M)
            {
                liability.ExplanationFrequency = liability.ExplanationFrequency + "Companies that withhold $20,000.01 and greater during the lookback period must remit '8th Monthly'";
                // This string must match the case label in CalculateActualDueDate exactly, or that
                // method throws.
                liability.Frequency = "Eighth-Monthly";
                return;
            }
            else if (myLiabilityAcrossLookBackPeriod >= 3600.01M)
            {
                liability.ExplanationFrequency = liability.ExplanationFrequency + "Companies that withhold $3,600.01 to $20,000 during the lookback period must remit Monthly.";
                liability.Frequency = "Monthly";
                return;
            }

            liability.ExplanationFrequency = liability.ExplanationFrequency + "Companies that withhold $3,600 or less during the lookback period must remit Quarterly.";
            liability.Frequency = "Quarterly";
        }

        protected override bool CalculateActualDueDate(TaxWithheldTransaction liabilityTransaction)
        {
            switch (liabilityTransaction.Frequency)
            {
                case "Monthly":
                    liabilityTransaction.ExplanationDueDate = "Monthly Payers must remit their taxes on or before the 15th of the month following the calendar month the taxes were withheld.";
                    // AddMonths(1) clamps the day when the next month is shorter (Jan 31 becomes
                    // Feb 28 or 29), and the 15th is then taken in that month.
                    liabilityTransaction.DueDate = this.DTGetDayOfMonth(liabilityTransaction.TransactionDate.AddMonths(1), 15);
                    this.FillWithMonthlyReportingPeriodDates(liabilityTransaction);
                    return true;
                case "Quarterly":
                    liabilityTransaction.ExplanationDueDate = "Quarterly Payers must remit their taxes on or before the last day of the month following the end of the calendar quarter that the taxes were withheld.";
                    liabilityTransaction.DueDate = this.DTGetLastDayOfMonthAfterQuarter(liabilityTransaction.TransactionDate);
                    this.FillWithQuarterlyReportingPeriodDates(liabilityTransaction);
                    return true;
                case "Eighth-Monthly":
                    // The eight periods start on days 1, 4, 8, 12, 16, 20, 23 and 26 and end on
                    // days 3, 7, 11, 15, 19, 22, 25 and the last day of the month. Each start
                    // pairs with the next end, so a transaction on the 9th belongs to the 8th to
                    // 11th period.
                    liabilityTransaction.ReportingPeriodStartDate = this.DTGetPreviousDayInDays(liabilityTransaction.TransactionDate, new int[]
                    {
                        1,
                        4,
                        8,
                        12,
                        16,
                        20,
                        23,
                        26
                    }, true);
                    // The final end day comes from the transaction's own month, so a February
                    // period ends on the 28th or 29th.
                    liabilityTransaction.ReportingPeriodEndDate = this.DTGetNextDayInDays(liabilityTransaction.TransactionDate, new int[]
                    {
                        3,
                        7,
                        11,
                        15,
                        19,
                        22,
                        25,
                        DateTime.DaysInMonth(liabilityTransaction.TransactionDate.Year, liabilityTransaction.TransactionDate.Month)
                    }, true);
                    // The due date counts three banking days from the period end, and the TJ is
                    // passed to the banking-day helper.
                    liabilityTransaction.DueDate = this.DTAddBankingDays(liabilityTransaction.ReportingPeriodEndDate, 3, liabilityTransaction.TJ);
                    // This is built after DueDate and ReportingPeriodEndDate are set because it
                    // quotes both dates.
                    liabilityTransaction.ExplanationDueDate = "'8th-Monthly' Payers must remit their taxes within 3 business days of the payment period that follows the date the taxes were witheld.  There are 8 payment periods: the 3rd, 7th, 11th, 15th, 19th, 22nd, 25th, and the last day of the month.  The payment period for this transaction ended on " + liabilityTransaction.ReportingPeriodEndDate.ToShortDateString() + ".  Three banking days after that date is " + liabilityTransaction.DueDate.ToShortDateString() + ".";
                    return true;
            }
            throw new Exception("Could not calculate due date");
        }
    }
}
