/*
 * Handles a fixed list of Kentucky local withholding jurisdictions that always remit quarterly.
 * The frequency step sets Quarterly without looking up any liability. The due-date step uses the
 * last day of the month after the quarter and fills the quarterly reporting-period dates.
 */
using System;
using System.Collections.Generic;

namespace Syvetix.EFP.DeadlineCalculator.PaymentWorkers
{
    public class KYQuarterlyDueEOMPaymentWorker : PaymentWorker
    {
        public PayrollViewer.IPayrollViewer PayrollViewer { set => this.payrollViewer = value; }
        /// <summary>
        /// List.Contains matches these entries exactly and case-sensitively, so the spacing and
        /// punctuation inside each code, such as the period in US-KY-St.MatthewsCity, must match
        /// the incoming Jurisdiction string.
        /// </summary>
        private List<string> jursSupported = new List<string> {"US-KY-ButlerCounty",   "US-KY-JeffersontownCity",   "US-KY-MarionCounty",   "US-KY-PulaskiCounty",   "US-KY-ShivelyCounty", 
   "US-KY-TaylorCounty",   "US-KY-WarrenCounty",   "US-KY-ParisCity",   "US-KY-OwentonCity",   "US-KY-VersaillesCity",   "US-KY-ShepherdsvilleCity",   "US-KY-SimpsonvilleCity",   "US-KY-RussellCounty",   "US-KY-RussellCity",  "US-KY-St.MatthewsCity",  "US-KY-SilverGroveCity",  "US-KY-LaGrange",  "US-KY-WarrenCountySchool",  "US-KY-Hickman County",  "US-KY-FultonCity",  "US-KY-WoodfordCounty",  "US-KY-PaducahCity",  "US-KY-OhioCounty",  "US-KY-NicholasvilleCity",  "US-KY-MorgantownCity",  "US-KY-MidwayCity",  "US-KY-MayfieldCity",  "US-KY-LeitchfieldCity",  "US-KY-JessamineCounty",  "US-KY-HickmanCity",  "US-KY-GraysonCounty",  "US-KY-HarrisonCounty",  "US-KY-GravesCounty",  "US-KY-CynthianaCity",  "US-KY-ClintonCity",  "US-KY-ClarksonCity" 
};        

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
            // No threshold applies here, so the size of the liability never changes the result.
            liability.Frequency = "Quarterly";
            liability.ExplanationFrequency = ($"Payments for {liability.TJ.JurisdictionName} must be submitted Quarterly.");


        }

        protected override bool CalculateActualDueDate(TaxWithheldTransaction liability)
        {
            // Any Frequency other than Quarterly returns false without setting a due date.
            if(liability.Frequency == "Quarterly")
            {
            liability.DueDate = DTGetLastDayOfMonthAfterQuarter(liability.TransactionDate);
            liability.ExplanationDueDate = $"{liability.TJ.JurisdictionName} quarterly withholding payments are due the last day of the month following the quarter.";
            FillWithQuarterlyReportingPeriodDates(liability);
            return true;
            }
            else
            {
            return false;
            }

        }
    }
}
