/*
 * Builds Ohio withholding totals for every company the provider lists for "OH". It first
 * overwrites eFiling.DefaultFrequency with a frequency derived from the reporting dates, whatever
 * value it held, although the totals below do not depend on it. For each company it reads tax
 * withheld, payments for the period and credit. It then adds the balance, the credit, a refund
 * when one applies, and annual wage and tax totals. No payment validation runs, and
 * additionalErrors is left as it was.
 */
namespace Syvetix.EFP {
    using System;
    using System.Collections.Generic;


    using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;







    /// <summary>
    /// Totals for Ohio withholding: tax withheld, payments, balance, credit, any refund, and annual
    /// figures.
    /// </summary>
    public class OH_WithholdingTotaler : IEFPTotaler {

        //**********************************
        public bool SupportsSubmissionType(SubmissionType submissionType) {
            // Filing and FilingAndPayment are accepted; every other submission type returns false.
            if(submissionType == SubmissionType.Filing) {
                return true;
            }
            if(submissionType == SubmissionType.FilingAndPayment) {
                return true;
            }
            return false;
        }

        //**********************************
        public bool SupportsAtlasType(string atlasType) {
            return atlasType == "Withholding";
        }

        //**********************************
        public bool SupportsJurisdiction(string jurisdiction) {
            // Only the exact code "US-OH" matches.
            return jurisdiction == "US-OH";
        }

        //**********************************
        public int Priority {
            get {
                return 1;
            }
        }

        //**********************************
        public List<EFPTotal> GetTotals(IDataProvider dataProvider, FilingInfo eFiling, DateTime reportingPeriodStart, DateTime reportingPeriodEnd, List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType) {
            List<EFPTotal> totals = new List<EFPTotal>();

            // Calculate the frequency
            eFiling.DefaultFrequency = Syvetix.EFP.EFPCore.GetFilingFrequencyFromReportingDates(reportingPeriodStart, reportingPeriodEnd, null);

            // The provider is queried with the fixed "OH", not with eFiling.Jurisdiction, and the
            // foreach casts each item to Dictionary<String, object>.
            foreach (Dictionary<String, object> company in dataProvider.CompaniesForState("OH")) {
                // A direct cast, so a missing or non-string CompanyID throws instead of giving
                // null.
                string companyID = (string) company["CompanyID"];

                decimal ohioIncomeTaxWithheld = dataProvider.TotalLiability(companyID, "US-OH", "Withholding", "State Income Tax");
                // Only payments between the reporting period dates count.
                decimal previousPayments = dataProvider.TotalPaymentHistoryBetweenDates(companyID, "US-OH", "Withholding", null, reportingPeriodStart, reportingPeriodEnd);
                // Credit is stored as a negative liability and negated to a positive amount.
                decimal previousCredit = -dataProvider.TotalLiability(companyID, "US-OH", "Withholding", "Credit");

                totals.Add(new EFPTotal("Ohio Income Tax Withheld", ohioIncomeTaxWithheld, companyID, TotalType.NCGenericDollarAmount));
                totals.Add(new EFPTotal("Previous Payments", previousPayments, companyID, TotalType.NCGenericDollarAmount));
                // Credit is not subtracted here, so 500 withheld and 450 paid give 50 even when a
                // credit exists.
                totals.Add(new EFPTotal("Balance Due", ohioIncomeTaxWithheld-previousPayments, companyID, TotalType.NCGenericDollarAmount));
                // Reported as the positive amount produced by the negation above.
                totals.Add(new EFPTotal("Credit", previousCredit, companyID, TotalType.NCGenericDollarAmount));
                // A refund appears only when payments plus credit exceed tax withheld. Example:
                // 500 withheld, 450 paid, 100 credit gives -50, reported as a refund of 50.
                if(((ohioIncomeTaxWithheld - previousPayments) - previousCredit) < 0) {
                    // Multiplying by -1 turns the negative remainder into a positive refund; a
                    // remainder of exactly 0 adds no refund.
                    totals.Add(new EFPTotal("Refund", ((ohioIncomeTaxWithheld - previousPayments) - previousCredit) * -1, companyID, TotalType.NCGenericDollarAmount));
                }
                // Annual totals are added for every period, not only for year-end ones.
                totals.Add(new EFPTotal("Annual State Wages", dataProvider.TotalEmployeesForStateColumn(companyID, "OH", "AnnualStateWages"), companyID, TotalType.NCGenericDollarAmount));
                totals.Add(new EFPTotal("Annual State Tax Withheld", dataProvider.TotalEmployeesForStateColumn(companyID, "OH", "AnnualStateTaxWithheld"), companyID, TotalType.NCGenericDollarAmount));
            }

            // Each company contributes six totals, or seven when a refund applies, in provider
            // order.
            return totals;
        }

    }
}
