/*
 * Sets a Pennsylvania withholding frequency from the average quarterly liability over the last
 * twelve months, then computes due dates and reporting periods for Quarterly, Monthly,
 * Semi-Monthly and Semi-Weekly payers. Semi-Weekly dates are worked out here from the
 * transaction's weekday rather than through FillWithFedDueDate. The resulting Semi-Weekly period
 * is then cut back so it does not span two calendar quarters. Semi-Monthly periods come from the
 * shared helper, and the due date is counted in banking days from the period's end, so the period
 * has to be filled before the date is set.
 */
using EFPTaxJurisdictionsLib;
using System;

namespace Syvetix.EFP.DeadlineCalculator.PaymentWorkers
{
    public class PAW2PaymentWorker : PaymentWorker
    {
        public override bool SupportsTJ(TypeJur tj)
        {
            if (tj == new TypeJur("Withholding", "US-PA"))
                return true;
            return false;
        }
        public override void DetermineFrequencyForLiability(TaxWithheldTransaction liability)
        {
            string explanationText;
            // The helper fills explanationText, which each branch puts in front of its own
            // threshold sentence.
            decimal avgQtrLiability = GetAverageQtrLiabilityOver12Months(liability.TransactionDate, liability.TJ, out explanationText);
            // Bands are tested out of numeric order: under 300 is Quarterly, 300 up to under 1000
            // is Monthly, then 5000 or more is Semi-Weekly, checked before 1000 or more. So 1000
            // up to under 5000 is Semi-Monthly, and an average of 7500 is Semi-Weekly. Moving the
            // 1000 test above the 5000 test would make Semi-Weekly unreachable.
            if (avgQtrLiability < 300)
            {
                liability.ExplanationFrequency = explanationText + "  When the aggregate amount required to be withheld for each quarter is estimated to be less than $300, the employer shall remit Quarterly.";
                liability.Frequency = "Quarterly";
            }
            else if (avgQtrLiability < 1000)
            {
                liability.ExplanationFrequency = explanationText + "  When the aggregate amount required to be withheld for each quarter is estimated to be $300 or more but less than $1,000, the employer shall remit Monthly.";
                liability.Frequency = "Monthly";
            }
            else if (avgQtrLiability >= 5000)
            {
                liability.ExplanationFrequency = explanationText + "  When the aggregate amount required to be withheld for each quarter is estimated to be $5,000 or more, the employer shall remit Semi-Weekly.";
                liability.Frequency = "Semi-Weekly";
            }
            else if (avgQtrLiability >= 1000)
            {
                liability.ExplanationFrequency = explanationText + "  When the aggregate amount required to be withheld for each quarter is estimated to be $1,000 or more, the employer shall remit Semi-Monthly.";
                liability.Frequency = "Semi-Monthly";
            }
            else
            {
                throw new Exception("I was unable to determine the frequency for this payment.");
            }
        }

        protected override bool CalculateActualDueDate(TaxWithheldTransaction liabilityTransaction)
        {
            switch (liabilityTransaction.Frequency)
            {
                case "Quarterly":
                    liabilityTransaction.ExplanationDueDate = "Quarterly payments must be made on the last day of the month after the quarter end.";
                    liabilityTransaction.DueDate = DTGetLastDayOfMonthAfterQuarter(liabilityTransaction.TransactionDate);
                    FillWithQuarterlyReportingPeriodDates(liabilityTransaction);
                    return true;
                case "Monthly":
                    liabilityTransaction.ExplanationDueDate = "Monthly payments must be made on the 15th day of the succeeding month for January to November and by January 31st for the month of December.";
                    // December transactions are due January 31 of the next year. Every other month
                    // is due on the 15th of the next month.
                    if (liabilityTransaction.TransactionDate.Month == 12)
                    {
                        liabilityTransaction.DueDate = new DateTime(liabilityTransaction.TransactionDate.Year + 1, 1, 31);
                    }
                    else
                    {
                        liabilityTransaction.DueDate = DTGetDayOfNextMonth(liabilityTransaction.TransactionDate, 15);
                    }
                    FillWithMonthlyReportingPeriodDates(liabilityTransaction);
                    return true;
                case "Semi-Weekly":
                    // Wednesday to Friday paydays form one period, due the following Wednesday.
                    // Saturday to Tuesday paydays form the other, due the following Friday.
                    if (liabilityTransaction.TransactionDate.DayOfWeek == DayOfWeek.Wednesday ||
                        liabilityTransaction.TransactionDate.DayOfWeek == DayOfWeek.Thursday ||
                        liabilityTransaction.TransactionDate.DayOfWeek == DayOfWeek.Friday)
                    {
                        liabilityTransaction.ReportingPeriodStartDate = DTGetPreviousDayOfWeek(liabilityTransaction.TransactionDate, DayOfWeek.Wednesday, true);
                        liabilityTransaction.ReportingPeriodEndDate = DTGetNextDayOfWeek(liabilityTransaction.TransactionDate, DayOfWeek.Friday, true);
                        liabilityTransaction.ExplanationDueDate = "This liability comes from wages paid on a " + liabilityTransaction.TransactionDate.DayOfWeek.ToString() + ".  Under the Semi-Weekly deposit schedule you must deposit taxes for wages paid on Wednesday, Thursday, and/or Friday by the following Wednesday.";
                        liabilityTransaction.DueDate = DTGetNextDayOfWeek(liabilityTransaction.TransactionDate, DayOfWeek.Wednesday, false);
                    }
                    else
                    {
                        // Every remaining weekday, Saturday through Tuesday, lands here.
                        liabilityTransaction.ReportingPeriodStartDate = DTGetPreviousDayOfWeek(liabilityTransaction.TransactionDate, DayOfWeek.Saturday, true);
                        liabilityTransaction.ReportingPeriodEndDate = DTGetNextDayOfWeek(liabilityTransaction.TransactionDate, DayOfWeek.Tuesday, true);
                        liabilityTransaction.ExplanationDueDate = "This liability comes from wages paid on a " + liabilityTransaction.TransactionDate.DayOfWeek.ToString() + ".  Under the Semi-Weekly deposit schedule you must deposit taxes for wages paid on Saturday, Sunday, Monday, and/or Tuesday by the following Friday.";
                        liabilityTransaction.DueDate = DTGetNextDayOfWeek(liabilityTransaction.TransactionDate, DayOfWeek.Friday, false);
                    }

                    // Yes, we've found that PA has some shenanigans for semi-weekly payers
                    // When dates straddle a quarter's end, we must change the reporting period 
                    // to reflect EXACTLY what quarter this liability is for -- end it where the transactionDate's month ends
                    if (DTGetQuarter(liabilityTransaction.ReportingPeriodStartDate) != DTGetQuarter(liabilityTransaction.ReportingPeriodEndDate))
                    {
                        // Comparing months is enough here, because a period that crosses a quarter
                        // boundary also crosses a month boundary. For a period from Saturday the
                        // 29th of a quarter's last month to Tuesday the 1st of the next month, a
                        // transaction on the 30th ends the period on the last day of the first
                        // month. If the transaction's month matches neither end, the period stays
                        // as computed.
                        if (liabilityTransaction.TransactionDate.Month == liabilityTransaction.ReportingPeriodStartDate.Month)
                        {
                            liabilityTransaction.ReportingPeriodEndDate = DTGetLastDayOfMonth(liabilityTransaction.ReportingPeriodStartDate);
                        }
                        else if (liabilityTransaction.TransactionDate.Month == liabilityTransaction.ReportingPeriodEndDate.Month)
                        {
                            // When the transaction falls in the later month, the period instead
                            // starts on the first of that month.
                            liabilityTransaction.ReportingPeriodStartDate = DTGetFirstDayOfMonth(liabilityTransaction.ReportingPeriodEndDate);
                        }
                    }
                    return true;
                case "Semi-Monthly":
                    liabilityTransaction.ExplanationDueDate = "Semi-Monthly payments must be made within 3 banking days after the close of each semi-monthly period.  Semi-monthly periods end on the 15th and on the last day of each month.";
                    // Must run before the due date is set, because the date is computed from the
                    // ReportingPeriodEndDate this call sets.
                    FillWithSemiMonthlyReportingPeriodDates(liabilityTransaction);
                    // Three banking days after the period's end, counted by DTAddBankingDays with
                    // the transaction's TJ.
                    liabilityTransaction.DueDate = DTAddBankingDays(liabilityTransaction.ReportingPeriodEndDate, 3, liabilityTransaction.TJ);
                    return true;
            }
            throw new Exception("I was unable to determine the due date for this payment.");
        }
    }
}
