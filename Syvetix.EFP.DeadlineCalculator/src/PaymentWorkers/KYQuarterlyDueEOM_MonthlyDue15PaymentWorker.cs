/*
 * Chooses monthly or quarterly withholding remittance for ten Kentucky jurisdictions, each with
 * its own threshold and its own measure of past liability. Monthly is set first as the default,
 * and the switch then overwrites Frequency and ExplanationFrequency for every listed jurisdiction.
 * CalculateActualDueDate reads that Frequency: monthly is due on the 15th of the next month and
 * quarterly on the last day of the month after the quarter. One Lexington-Fayette override applies
 * to quarter-end months.
 */
using System;
using System.Collections.Generic;

namespace Syvetix.EFP.DeadlineCalculator.PaymentWorkers
{
    public class KYQuarterlyDueEOM_MonthlyDue15PaymentWorker : PaymentWorker
    {
        public PayrollViewer.IPayrollViewer PayrollViewer { set => this.payrollViewer = value; }
        /// <summary>
        /// Every code listed here has a case in the switch in DetermineFrequencyForLiability. A new
        /// entry without a case keeps the Monthly default.
        /// </summary>
        private List<string> jursSupported = new List<string> {"US-KY-BowlingGreenCity" , "US-KY-LexingtonFayetteUrban",  "US-KY-LouisvilleCity" , "US-KY-CovingtonCity",  "US-KY-WinchesterCity" , 
                                                                "US-KY-BourbonCounty" ,  "US-KY-GeorgetownCity" , "US-KY-OwensboroCity" ,"US-KY-ClarkCounty" , "US-KY-MurrayCity" };        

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
        liability.Frequency = "Monthly";
        liability.ExplanationFrequency = ($"The default frequency for {liability.TJ.JurisdictionName} is Monthly.");

        string liabilityExp;
        // Computed once for every jurisdiction, but only the Bowling Green and Murray cases
        // compare it directly. The other cases fetch their own figure, and that call overwrites
        // liabilityExp.
        decimal quarterlyLiability = GetMaximumQtrlyLiabilityOver12Months(liability.TransactionDate, liability.TJ, out liabilityExp);

            switch (liability.TJ.Jurisdiction)
            {
                case "US-KY-BowlingGreenCity":
                    {
                        // Boundary: a maximum quarter of $1000.00 gives Quarterly, while $1000.01
                        // gives Monthly.
                        if (quarterlyLiability > 1000)
                        {
                            liability.Frequency = "Monthly";
                            liability.ExplanationFrequency = $@"{liabilityExp}  If the amount of tax withheld for a month is greater than $1000 then payments must be remitted on a monthly basis.";
                        }
                        else
                        {
                            liability.Frequency = "Quarterly";
                            liability.ExplanationFrequency = $@"{liabilityExp}  If the amount of tax withheld for a month is less than or equal to $1000 then payments must be remitted on a quarterly basis.";

                        }

                    }
                    break;
                case "US-KY-MurrayCity":
                    {
                        // Same comparison as Bowling Green, with a $500 threshold.
                        if (quarterlyLiability > 500)
                        {
                            liability.Frequency = "Monthly";
                            liability.ExplanationFrequency = $@"{liabilityExp}  If the amount of tax withheld for a month is greater than $500 then payments must be remitted on a monthly basis.";
                        }
                        else
                        {
                            liability.Frequency = "Quarterly";
                            liability.ExplanationFrequency = $@"{liabilityExp}  If the amount of tax withheld for a month is less than or equal to $500 then payments must be remitted on a quarterly basis.";

                        }

                    }
                    break;
            
                // These five jurisdictions share one rule, so their case labels stack onto a
                // single block.
                case        "US-KY-ClarkCounty":
                case        "US-KY-LexingtonFayetteUrban" :
                case        "US-KY-GeorgetownCity":
                case        "US-KY-OwensboroCity" :  
                case        "US-KY-WinchesterCity" : 
                    {

            // The measure here is the average monthly liability over the twelve months, not the
            // maximum.
            decimal liabilityAverageMonthly = GetAverageMnthlyLiabilityOver12Months(liability.TransactionDate, liability.TJ, out liabilityExp);
                    // An average at or below $300 is quarterly, so $300.00 is quarterly and
                    // $300.01 is monthly. ToString("c") formats the average in the current
                    // culture's currency format.
                    if(liabilityAverageMonthly <= 300)
                    {
                        liability.Frequency = "Quarterly";
                        liability.ExplanationFrequency = $"{liability.TJ.JurisdictionName} withholding payments are due quarterly if the local tax liability over the last 12 months does not exceed $300.  The tax liability for that period was {liabilityAverageMonthly.ToString("c")}.";
                    }
                    else
                    {
                        liability.Frequency = "Monthly";
                        liability.ExplanationFrequency = $"{liability.TJ.JurisdictionName} withholding payments are due monthly if the local tax liability over the last 12 months exceeds $300.  The tax liability for that period was {liabilityAverageMonthly.ToString("c")}.";
                    }
                }
                    break;

                case "US-KY-BourbonCounty":
                    {

            decimal liabilityAverageMonthly = GetAverageMnthlyLiabilityOver12Months(liability.TransactionDate, liability.TJ, out liabilityExp);
                    // Bourbon County uses the same average-monthly measure with a lower $100
                    // limit, inclusive on the quarterly side.
                    if(liabilityAverageMonthly <= 100)
                    {
                        liability.Frequency = "Quarterly";
                        liability.ExplanationFrequency = $"{liability.TJ.JurisdictionName} withholding payments are due quarterly if the local tax liability over the last 12 months does not exceed $100.  The tax liability for that period was {liabilityAverageMonthly.ToString("c")}.";
                    }
                    else
                    {
                        liability.Frequency = "Monthly";
                        liability.ExplanationFrequency = $"{liability.TJ.JurisdictionName} withholding payments are due monthly if the local tax liability over the last 12 months exceeds $100.  The tax liability for that period was {liabilityAverageMonthly.ToString("c")}.";
                    }
                }
                    break;

                case "US-KY-LouisvilleCity":
                    {

            // Louisville measures the average quarterly liability; the variable name is carried
            // over from the monthly cases.
            decimal liabilityAverageMonthly = GetAverageQtrLiabilityOver12Months(liability.TransactionDate, liability.TJ, out liabilityExp);
                           // This test is a strict less-than, unlike the other cases, so an
                           // average quarter of exactly $3,000 falls to Monthly.
                           if (liabilityAverageMonthly < 3000)
                    {
                        liability.Frequency = "Quarterly";
                        liability.ExplanationFrequency = $"Louisville City withholding payments are due quarterly if the local tax liability over the last 4 quarters does not exceed $3,000.  The tax liability for that period was {liabilityAverageMonthly.ToString("c")}.";
                    }
                    else
                    {
                        liability.Frequency = "Monthly";
                        liability.ExplanationFrequency = $"Louisville City withholding payments are due monthly if the local tax liability over the last 4 quarters equals or exceeds $3,000.  The tax liability for that period was {liabilityAverageMonthly.ToString("c")}.";
                    }
                }
                    break;

                case "US-KY-CovingtonCity":
                    {

            // Covington compares the maximum quarterly liability, the same helper and arguments as
            // quarterlyLiability above, fetched again.
            decimal liabilityAverageMonthly = GetMaximumQtrlyLiabilityOver12Months(liability.TransactionDate, liability.TJ, out liabilityExp);
                    // A figure at or below $450 is quarterly, so $450.00 stays quarterly and
                    // $450.01 is monthly.
                    if(liabilityAverageMonthly <= 450)
                    {
                        liability.Frequency = "Quarterly";
                        liability.ExplanationFrequency = $"Covignton City withholding payments are due quarterly if the local tax liability over the last 12 months does not exceed $450.  The tax liability for that period was {liabilityAverageMonthly.ToString("c")}.";
                    }
                    else
                    {
                        liability.Frequency = "Monthly";
                        liability.ExplanationFrequency = $"Covignton City withholding payments are due monthly if the local tax liability over the last 12 months exceeds $450.  The tax liability for that period was {liabilityAverageMonthly.ToString("c")}.";
                    }
                }
                    break;

                // Reached only for a jurisdiction outside jursSupported, leaving the Monthly
                // default in place.
                default:
                    break;
            }

        }

        protected override bool CalculateActualDueDate(TaxWithheldTransaction liability)
        {
            if(liability.Frequency == "Quarterly")
            {
            liability.DueDate = DTGetLastDayOfMonthAfterQuarter(liability.TransactionDate);
            liability.ExplanationDueDate = $"{liability.TJ.JurisdictionName} quarterly withholding payments are due the last day of the month following the quarter.";
            FillWithQuarterlyReportingPeriodDates(liability);
            return true;
            }
            else if(liability.Frequency == "Monthly")
            {
            // Computed first for every monthly jurisdiction; the Lexington-Fayette check below may
            // then move it.
            liability.DueDate = DTGetDayOfNextMonth(liability.TransactionDate, 15);
            // Month % 3 == 0 selects March, June, September and December only. For example, a June
            // transaction first gets its 15th-of-next-month date, which is then moved to the last
            // day of that month.
            if(liability.TJ.Jurisdiction == "US-KY-LexingtonFayetteUrban" && 
                liability.TransactionDate.Month % 3 == 0) //quarter months only
            {
                // Takes the DueDate already computed as its input, so the month used is the one
                // after the transaction, not the transaction's own month.
                liability.DueDate = DTGetLastDayOfMonth(liability.DueDate);
                liability.ExplanationFrequency =  $"{liability.TJ.JurisdictionName} monthly payments are due on the last day of the month following the quarter when it is a quarter end month.";
            }
            liability.ExplanationDueDate = $"{liability.TJ.JurisdictionName} monthly payments are always due the 15th day of the next month.";
            FillWithMonthlyReportingPeriodDates(liability);
            return true;
            }
            return false;

        }
    }
}
