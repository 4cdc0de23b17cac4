/*
 * Chooses monthly or quarterly remittance for the Aurora and Greenwood Village withholding
 * jurisdictions from the largest quarterly liability in the prior twelve months, then sets the due
 * date and reporting period from that choice. DetermineFrequencyForLiability writes Frequency and
 * ExplanationFrequency, and CalculateActualDueDate reads Frequency back, so the frequency step has
 * to run first. Liability figures come from inherited helpers that take the transaction date and
 * the TypeJur.
 */
using System;
using System.Collections.Generic;

namespace Syvetix.EFP.DeadlineCalculator.PaymentWorkers
{
    public class COQuarterlyDueEOM_MonthlyDueEOMPaymentWorker : PaymentWorker
    {
        public PayrollViewer.IPayrollViewer PayrollViewer { set => this.payrollViewer = value; }
        /// <summary>
        /// These are exact, case-sensitive jurisdiction codes. An entry added here also needs a
        /// case in the switch in DetermineFrequencyForLiability, or it keeps the Monthly default.
        /// </summary>
        private List<string> jursSupported = new List<string> {"US-CO-Aurora",  "US-CO-GreenwoodVillage"};        

        public override bool SupportsTJ(TypeJur tj)
        {
            if (tj.Type != "Withholding")
                return false;
            if(!jursSupported.Contains(tj.Jurisdiction))
                return false;
            return true;
        }

        public override void DetermineFrequencyForLiability(TaxWithheldTransaction liability)
        {
//default to monthly
            liability.Frequency = "Monthly";
            liability.ExplanationFrequency = ($"The default frequency for {liability.TJ.JurisdictionName} is Monthly.");

            string liabilityExp;
            GetMaximumMnthlyLiabilityOver12Months(liability.TransactionDate, liability.TJ, out liabilityExp);
            // This call overwrites liabilityExp through its out parameter, so the explanation text
            // placed before each threshold message comes from the quarterly lookup.
            decimal quarterlyLiability = GetMaximumQtrlyLiabilityOver12Months(liability.TransactionDate, liability.TJ, out liabilityExp);

            switch (liability.TJ.Jurisdiction)
            {
                case "US-CO-Aurora":
                {
                    // Strictly greater than 100 means monthly: a maximum quarter of exactly
                    // $100.00 stays quarterly, while $100.01 goes monthly.
                    if(quarterlyLiability > 100)
                    {
                    liability.Frequency = "Monthly";
            liability.ExplanationFrequency = $@"{liabilityExp}  If the amount of tax withheld for a quarter is greater than $100 then payments must be remitted on a monthly basis.";
                    }
                    else
                    {
                    liability.Frequency = "Quarterly";
            liability.ExplanationFrequency = $@"{liabilityExp}  If the amount of tax withheld for a quarter is less than or equal to $100 then payments must be remitted on a quarterly basis.";
                    }


                    }
                    break;
                case "US-CO-GreenwoodVillage":
                {
                    // Same rule with a $40 threshold: a maximum quarter of $40.00 is quarterly and
                    // $40.01 is monthly.
                    if(quarterlyLiability > 40)
                    {
                    liability.Frequency = "Monthly";
            liability.ExplanationFrequency = $@"{liabilityExp}  If the amount of tax withheld for a quarter is greater than $40 then payments must be remitted on a monthly basis.";
                    }
                    else
                    {
                    liability.Frequency = "Quarterly";
            liability.ExplanationFrequency = $@"{liabilityExp}  If the amount of tax withheld for a quarter is less than or equal to $40 then payments must be remitted on a quarterly basis.";

                    }

                    }
                    break;
                // Reached only for a jurisdiction not in jursSupported, so the Monthly default set
                // at the top stands.
                default:
                    break;
            }

        }

        protected override bool CalculateActualDueDate(TaxWithheldTransaction liability)
        {
            // Only the two exact strings set by DetermineFrequencyForLiability are handled. Any
            // other value returns false and leaves DueDate untouched.
            if(liability.Frequency == "Quarterly")
            {
            liability.DueDate = DTGetLastDayOfMonthAfterQuarter(liability.TransactionDate);
            liability.ExplanationDueDate = $"{liability.TJ.JurisdictionName} quarterly withholding payments are due the last day of the month following the quarter.";
            FillWithQuarterlyReportingPeriodDates(liability);
            return true;
            }
            else if(liability.Frequency == "Monthly")
            {
            liability.DueDate = DTGetLastDayOfNextMonth(liability.TransactionDate);
            liability.ExplanationDueDate = $"{liability.TJ.JurisdictionName} monthly payments are due the last day of the next month.";
            FillWithMonthlyReportingPeriodDates(liability);
            return true;
            }
            return false;

        }
    }
}
