/*
 * Sets Wilmington, Delaware withholding remittance to monthly or quarterly from the largest
 * single-month liability over the prior twelve months, then derives a due date on the 15th. The
 * frequency step stores its choice in the liability's Frequency, and the due-date step branches on
 * that value, so the two must run in that order. A Frequency other than the two handled strings
 * yields false with no due date.
 */
using System;
using System.Collections.Generic;

namespace Syvetix.EFP.DeadlineCalculator.PaymentWorkers
{
    public class DEQuarterlyDue15_MonthlyDue15PaymentWorker : PaymentWorker
    {
        public PayrollViewer.IPayrollViewer PayrollViewer { set => this.payrollViewer = value; }
        private List<string> jursSupported = new List<string> { "US-DE-Wilmington" };

        public override bool SupportsTJ(TypeJur tj)
        {
            if (tj.Type != "Withholding")
                return false;
            if (!jursSupported.Contains(tj.Jurisdiction))
                return false;
            return true;
        }

        public override void DetermineFrequencyForLiability(TaxWithheldTransaction liability)
        {
            //default to monthly
            liability.Frequency = "Monthly";
            liability.ExplanationFrequency = ($"The default frequency for {liability.TJ.JurisdictionName} is Monthly.");

            //calculation varies depending on jurisdiction            
            string liabilityExp;
            // Only the maximum month counts, so a single month over $50 in the window is enough to
            // keep the employer monthly.
            decimal monthlyLiability = GetMaximumMnthlyLiabilityOver12Months(liability.TransactionDate, liability.TJ, out liabilityExp);

            switch (liability.TJ.Jurisdiction)
            {
                case "US-DE-Wilmington":
                    {
                        // Boundary: a maximum month of $50.00 gives Quarterly, while $50.01 gives
                        // Monthly.
                        if (monthlyLiability > 50)
                        {
                            liability.Frequency = "Monthly";
                            liability.ExplanationFrequency = $@"{liabilityExp}  If the amount of tax withheld for a month is greater than $50 then payments must be remitted on a monthly basis.";
                        }
                        else
                        {
                            liability.Frequency = "Quarterly";
                            liability.ExplanationFrequency = $@"{liabilityExp}  If the amount of tax withheld for a month is less than or equal to $50 then payments must be remitted on a quarterly basis.";

                        }

                    }
                    break;
                default:
                    break;
            }

        }

        protected override bool CalculateActualDueDate(TaxWithheldTransaction liability)
        {
            if (liability.Frequency == "Quarterly")
            {

                // Anchors on the date from DTGetLastDayOfQuarter rather than the transaction date,
                // so every transaction in the same quarter is given the same 15th-of-next-month
                // date.
                liability.DueDate = DTGetDayOfNextMonth(DTGetLastDayOfQuarter(liability.TransactionDate), 15);
                liability.ExplanationDueDate = $"{liability.TJ.JurisdictionName} quarterly withholding payments are always due the 15th day of the month following the quarter.";
                FillWithQuarterlyReportingPeriodDates(liability);
                return true;
            }
            else if (liability.Frequency == "Monthly")
            {
                // Monthly passes the transaction date directly, so the 15th is taken relative to
                // the transaction's own month.
                liability.DueDate = DTGetDayOfNextMonth(liability.TransactionDate, 15);
                liability.ExplanationDueDate = $"{liability.TJ.JurisdictionName} monthly payments are  due the 15th day of the next month.";
                FillWithMonthlyReportingPeriodDates(liability);
                return true;
            }
            return false;

        }
    }
}
