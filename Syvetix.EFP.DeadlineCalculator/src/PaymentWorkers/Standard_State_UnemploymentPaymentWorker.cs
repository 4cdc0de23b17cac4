/*
 * Default worker for state unemployment liabilities: it claims any TJ of type "Unemployment" that
 * has payment information available from Main. Every liability it handles is Quarterly. The due
 * date is the after-quarter date, except that US-MI is replaced by day 25 of the next month.
 */
using GS;

namespace Syvetix.EFP.DeadlineCalculator.PaymentWorkers
{
    /// <summary>
    /// This class provides the default payment worker for an unemployment liability in a Jurisdiction.
    /// </summary>
    class Standard_State_UnemploymentPaymentWorker : PaymentWorker
    {
        public override bool SupportsTJ(TypeJur tj)
        {
            // string.Compare is case-sensitive here, so a type spelled "unemployment" in lower
            // case is rejected.
            if (string.Compare(tj.Type, "Unemployment") != 0)
                return false;

            // A null result from Main.GetAtlasPaymentInformationFor means this worker does not
            // claim the TJ.
            if (Main.GetAtlasPaymentInformationFor(tj) == null)
                return false;

            return true;
        }

        public override void DetermineFrequencyForLiability(TaxWithheldTransaction liability)
        {
            liability.Frequency = "Quarterly";
            // Frequency is always Quarterly; only the explanation wording changes when more than
            // one payment frequency is allowed for the type and jurisdiction.
            if (Main.GetAllowedPaymentFrequenciesFor(liability.TJ.Type, liability.TJ.Jurisdiction).Count > 1)
            {
                liability.ExplanationFrequency = Main.GetJurisdictionRowForJurisdictionID(liability.TJ.Jurisdiction).Name + " unemployment payments are due Quarterly unless the state specifically informs you otherwise.";
            }
            else
                liability.ExplanationFrequency = Main.GetJurisdictionRowForJurisdictionID(liability.TJ.Jurisdiction).Name + " unemployment payments are due Quarterly.";
        }

        protected override bool CalculateActualDueDate(TaxWithheldTransaction liability)
        {
            liability.ExplanationDueDate = "Quarterly payments must be made by the last day of the month following the end of the quarter.";
            liability.DueDate = DTGetLastDayOfMonthAfterQuarter(liability.TransactionDate);

            // For US-MI, this replaces the quarterly date with DTGetDayOfNextMonth at day 25 but
            // keeps the generic quarterly explanation.
            if(liability.TJ.Jurisdiction == "US-MI")
            {
                liability.DueDate = DTGetDayOfNextMonth(liability.TransactionDate, 25);
            }

            FillWithQuarterlyReportingPeriodDates(liability);
            // Returns false on its only path, unlike the other workers' due date calculations
            // here, which return true or a FillWithFedDueDate result.
            return false;
        }
    }
}
