/*
 * Assigns Illinois withholding liabilities either a semi-weekly frequency or a monthly frequency
 * with a quarterly return, then computes their due dates. The choice rests on two amounts: the
 * liability over the federal look-back period and the liability for the current quarter.
 * forUnitTest can inject either amount in place of the lookup. The injected amounts live in static
 * fields, so every instance shares them and they stay in effect until overwritten.
 * CalculateActualDueDate also handles Monthly, Monthly / Annual Return and Annual, which this
 * class never assigns, so those values reach it only when Frequency was set elsewhere.
 */
using EFPTaxJurisdictionsLib;
using Syvetix.EFP.DeadlineCalculator.PayrollViewer;
using System;

namespace Syvetix.EFP.DeadlineCalculator.PaymentWorkers
{
    public class ILW2PaymentWorker : PaymentWorker
    {
        public override bool SupportsTJ(TypeJur tj)
        {
            if (tj == new TypeJur("Withholding", "US-IL"))
                return true;
            return false;
        }
        /// <summary>
        /// Write-only property that does nothing but store the viewer in the inherited
        /// payrollViewer field.
        /// </summary>
        public IPayrollViewer PayrollViewer
        {
            set { payrollViewer = value; }
        }

        public override void DetermineFrequencyForLiability(TaxWithheldTransaction liability)
        {
            decimal lookbackLiability = 0;
            decimal quarterLiability = 0;
            // -1 is the sentinel for "no injected value", so a test that injects -1 gets the real
            // lookup instead.
            if (lookbackLiabilityFromUnitTest == -1)
            {
                lookbackLiability = GetMyLiabilityAcrossFederalLookBackPeriod(liability.TransactionDate, liability.TJ);
            }
            else
            {
                lookbackLiability = lookbackLiabilityFromUnitTest;
            }
            if (thisQuarterLiabilityFromUnitTest == -1)
            {
                quarterLiability = GetQtrLiability(liability.TransactionDate, liability.TJ);
            }
            else
            {
                quarterLiability = thisQuarterLiabilityFromUnitTest;
            }

            // The look-back total is tested first, so a taxpayer over 12000 there gets the
            // look-back explanation even when the quarter is also over 12000. Both tests are
            // strictly greater-than, so exactly 12000 in both amounts falls through to the monthly
            // branch.
            if(lookbackLiability > 12000)
            {
                liability.ExplanationFrequency = "You withheld " + lookbackLiability.ToString("c") + " during the IL lookback period.  Taxpayers who, during the 'look-back period' reported more than $12,000 in withholding are assigned the Semi-Weekly payment frequency.";
                liability.Frequency = "Semi-Weekly";
            }
            else if (quarterLiability > 12000)
            {
                // Reached only when the look-back total is 12000 or less, so the text explains
                // that the quarter alone triggers the reclassification.
                liability.ExplanationFrequency =
                    "You withheld " + quarterLiability.ToString("c") + " of IL tax this past quarter.  Even though you " +
                    "are not assigned a Semi-Weekly frequency, your withholding has exceeded $12,000 in this quarter.  Illinois businesses " +
                    "who withhold more than $12,000 in a given quarter are automatically reclassified as a Semi-Weekly payer.  You " +
                    "should change the frequency of this payment to Semi-Weekly and begin following Semi-Weekly payment deadlines.";
                liability.Frequency = "Semi-Weekly";
            }
            else
            {
                liability.ExplanationFrequency = "You withheld " + lookbackLiability.ToString("c") + " during the IL lookback period.  Taxpayers who, during the 'look-back period' reported more than $0 but no more than $12,000 in withholding are assigned the Monthly payment frequency.";
                // The stored string has to match a case label in CalculateActualDueDate exactly.
                // This one shares the 15th-of-next-month rule with Monthly there.
                liability.Frequency = "Monthly / Quarterly Return";
            }
        }

        // for unit test only bc we can't rely on gotten IL liability from payroll viewer b/c that's fake.
        public void forUnitTest(decimal lookbackLiability, decimal thisQuarterLiability)
        {
            // Sets the static overrides for every instance. Passing -1 for either amount restores
            // the real lookup for that amount.
            lookbackLiabilityFromUnitTest = lookbackLiability;
            thisQuarterLiabilityFromUnitTest = thisQuarterLiability;
        }
        /// <summary>
        /// Both overrides start at -1, the no-override sentinel that DetermineFrequencyForLiability
        /// checks.
        /// </summary>
        private static decimal lookbackLiabilityFromUnitTest = -1;
        private static decimal thisQuarterLiabilityFromUnitTest = -1;

        protected override bool CalculateActualDueDate(TaxWithheldTransaction liabilityTransaction)
        {
            switch (liabilityTransaction.Frequency)
            {
                case "Semi-Weekly":
                    // Semi-weekly dates are handed to the shared federal calculation with the
                    // flags as given, and its return value is passed straight back.
                    return FillWithFedDueDate(liabilityTransaction, true, false, true);
                case "Monthly":
                case "Monthly / Quarterly Return":
                case "Monthly / Annual Return":
                    // Due on the 15th of the month after the transaction month. The three
                    // monthly-style labels all share this rule and the monthly reporting period.
                    liabilityTransaction.DueDate = DTGetDayOfNextMonth(liabilityTransaction.TransactionDate, 15);
                    liabilityTransaction.ExplanationDueDate = "Monthly payers must pay by the 15th of the month for all tax withheld during the preceeding month.";
                    FillWithMonthlyReportingPeriodDates(liabilityTransaction);
                    return true;
                case "Annual":
                    // A transaction in year Y is due on January 31 of year Y+1.
                    liabilityTransaction.DueDate = new DateTime(liabilityTransaction.TransactionDate.Year + 1, 1, 31);
                    liabilityTransaction.ExplanationDueDate = "Annual payers must pay by January 31st of the following year.";
                    FillWithAnnualReportingPeriodDates(liabilityTransaction);
                    return true;
            }
            throw new Exception("Could not calculate a due date for a payment frequency.");
        }
    }
}
