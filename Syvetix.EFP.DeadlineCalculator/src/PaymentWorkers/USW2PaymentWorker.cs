/*
 * Federal withholding deposit rules: the look-back total chooses Semi-Weekly or Monthly, then the
 * shared federal schedule fills the due date with the next-day and three-banking-day rules
 * switched on.
 */
using System;

namespace Syvetix.EFP.DeadlineCalculator.PaymentWorkers
{
    /// <summary>
    /// Federal withholding (941) deposits: Semi-Weekly when the look-back period's liability is over
    /// $50,000, otherwise Monthly; a balance of $100,000 is due the next banking day.
    /// </summary>
    public class USW2PaymentWorker : PaymentWorker
    {
        public override bool SupportsTJ(TypeJur tj)
        {
            return tj == new TypeJur("Withholding", "US");
        }

        public override void DetermineFrequencyForLiability(TaxWithheldTransaction liability)
        {
            // Measured from the liability's own transaction date, not from today, so each
            // liability uses the look-back period of its own year. Exactly $50,000 gives Monthly.
            decimal lookbackLiability = GetMyLiabilityAcrossFederalLookBackPeriod(liability.TransactionDate, liability.TJ);
            if (lookbackLiability > 50000)
            {
                liability.Frequency = "Semi-Weekly";
                liability.ExplanationFrequency = "You reported " + lookbackLiability.ToString("c") + " of federal taxes during the look-back period.  Since that is more than $50,000, you are a Semi-Weekly depositor.";
            }
            else
            {
                liability.Frequency = "Monthly";
                liability.ExplanationFrequency = "You reported " + lookbackLiability.ToString("c") + " of federal taxes during the look-back period.  Since that is $50,000 or less, you are a Monthly depositor.";
            }
        }

        protected override bool CalculateActualDueDate(TaxWithheldTransaction liabilityTransaction)
        {
            // Any frequency outside the federal schedule throws. Otherwise this returns true, so
            // CalculateDueDate always moves the date to a banking day.
            if (!FillWithFedDueDate(liabilityTransaction, true, true, true))
                throw new Exception("Could not calculate a due date for a payment frequency.");
            return true;
        }
    }
}
