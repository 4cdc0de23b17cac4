/*
 * Classifies Michigan withholding as Accelerated or Monthly from last calendar year's average
 * monthly liability, then turns the frequency into a due date and a reporting period. For
 * Accelerated it does four things in order: it swaps in the federal deposit frequency, reuses the
 * federal due-date calculation, restores Accelerated, and trims the reporting period to a single
 * calendar month. The Annual and Quarterly cases are never chosen by
 * DetermineFrequencyForLiability here, so they apply only when Frequency arrives already set to
 * those strings.
 */
using EFPTaxJurisdictionsLib;
using Syvetix.EFP.DeadlineCalculator.PayrollViewer;
using System;

namespace Syvetix.EFP.DeadlineCalculator.PaymentWorkers
{
    public class MIW2PaymentWorker : PaymentWorker
    {
        /// <summary>
        /// Write-only property that only stores the viewer in the inherited payrollViewer field.
        /// </summary>
        public IPayrollViewer PayrollViewer
        {
            set { payrollViewer = value; }
        }
        public override bool SupportsTJ(TypeJur tj)
        {
            if (tj == new TypeJur("Withholding", "US-MI"))
                return true;
            return false;
        }

        public override void DetermineFrequencyForLiability(TaxWithheldTransaction liability)
        {
            decimal thisLiability = GetLastCalendarYearLiability(liability.TransactionDate, liability.TJ);
            // The yearly total is divided by 12. A total of 480000 gives exactly 40000, which
            // counts as Accelerated because the test is >=.
            decimal avgMonthlyLiability = thisLiability / 12;
            if (avgMonthlyLiability >= 40000)
            {
                liability.Frequency = "Accelerated";
                liability.ExplanationFrequency = "Your average monthly withholding last calendar year was " + avgMonthlyLiability.ToString("c") + ".  Since that is more than $40,000 you are considered an 'Accelerated' payer.";
            }
            else
            {
                liability.Frequency = "Monthly";
                liability.ExplanationFrequency = "Your average monthly withholding last calendar year was " + avgMonthlyLiability.ToString("c") + ".  Since that is less than $40,000 you are considered a 'Monthly' payer.";
            }
        }

        protected override bool CalculateActualDueDate(TaxWithheldTransaction liabilityTransaction)
        {
            switch (liabilityTransaction.Frequency)
            {
                case "Annual":
                    liabilityTransaction.ExplanationDueDate = "Annual payments must be made on or before February 28th of the following year.";
                    // Fixed at February 28 of the year after the transaction.
                    liabilityTransaction.DueDate = new DateTime(liabilityTransaction.TransactionDate.Year + 1, 2, 28);
                    FillWithAnnualReportingPeriodDates(liabilityTransaction);
                    return true;
                case "Quarterly":
                    liabilityTransaction.ExplanationDueDate = "Quarterly payments must be made on or before the 20th day of the month following the quarter.";
                    // Day 20 of the month that the next-quarter helper returns.
                    liabilityTransaction.DueDate = DTGetDayOfMonth(DTGetFirstDayOfNextQuarter(liabilityTransaction.TransactionDate), 20);
                    FillWithQuarterlyReportingPeriodDates(liabilityTransaction);
                    return true;
                case "Monthly":
                    liabilityTransaction.ExplanationDueDate = "Monthly payments must be made on or before the 20th day of the following month.";
                    liabilityTransaction.DueDate = DTGetDayOfNextMonth(liabilityTransaction.TransactionDate, 20);
                    FillWithMonthlyReportingPeriodDates(liabilityTransaction);
                    return true;
                case "Accelerated":
                    // The federal calculation works from the Frequency field, so Frequency holds
                    // the federal value only for this call and is restored right after. The call's
                    // return value is not used.
                    liabilityTransaction.Frequency = GetFederalPaymentFrequency();
                    FillWithFedDueDate(liabilityTransaction, false, false, true);
                    liabilityTransaction.Frequency = "Accelerated";
                    // Puts the fixed sentence in front of whatever explanation the federal
                    // calculation left.
                    liabilityTransaction.ExplanationDueDate = "Accelerated payments must be made according to the federal schedule." + liabilityTransaction.ExplanationDueDate;
                    // Must run after the federal call, because it edits the reporting period that
                    // call produced.
                    EnsureReportingPeriodsDontStraddleMonthEnd(liabilityTransaction);
                    return true;
            }
            throw new Exception("I was unable to determine the due date for this payment.");
        }

        /// <summary>
        /// Cuts a reporting period that spans two months back to the month that holds the
        /// transaction date. For a period running from the 29th of one month to the 3rd of the
        /// next: a transaction on the 30th ends the period on the last day of the first month, and
        /// a transaction on the 2nd starts it on the 1st of the second month. If the transaction's
        /// month matches neither end, the period is left unchanged.
        /// </summary>
        private void EnsureReportingPeriodsDontStraddleMonthEnd(TaxWithheldTransaction liabilityTransaction)
        {
            if (liabilityTransaction.ReportingPeriodStartDate.Month != liabilityTransaction.ReportingPeriodEndDate.Month)
            {
                if (liabilityTransaction.TransactionDate.Month == liabilityTransaction.ReportingPeriodStartDate.Month)
                {
                    liabilityTransaction.ReportingPeriodEndDate = DTGetLastDayOfMonth(liabilityTransaction.ReportingPeriodStartDate);
                }
                else if (liabilityTransaction.TransactionDate.Month == liabilityTransaction.ReportingPeriodEndDate.Month)
                {
                    liabilityTransaction.ReportingPeriodStartDate = DTGetFirstDayOfMonth(liabilityTransaction.ReportingPeriodEndDate);
                }
            }
        }
    }
}
