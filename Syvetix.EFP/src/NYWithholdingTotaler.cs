/*
 * Produces per-company New York withholding totals for filing or filing-with-payment submissions
 * of the Withholding type. For every company the data provider lists for the state, GetTotals sums
 * quarterly and annual state wages and tax across employees. It also totals withholding payments
 * inside the reporting period and reads the New York City and Yonkers liabilities. It adds eight
 * labelled EFPTotal entries per company, then hands the combined state and local liability, the
 * payments and the caller's additionalErrors list to a payments-equal-liabilities check.
 */
namespace Syvetix.EFP {
    using System;
    using System.Collections;
    using System.Collections.Generic;


    using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;







    public class NYWithholdingTotaler : IEFPTotaler {

        //**********************************
        public bool SupportsSubmissionType(SubmissionType submissionType) {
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
            // An exact, case-sensitive comparison, so only the literal "Withholding" qualifies.
            if(atlasType == "Withholding") {
                return true;
            }
            return false;
        }

        //**********************************
        public bool SupportsJurisdiction(string jurisdiction) {
            // Only the exact code "US-NY" is accepted, which guarantees that the Substring(3, 2)
            // in GetTotals yields "NY".
            if(jurisdiction == "US-NY") {
                return true;
            }
            return false;
        }

        //**********************************
        public int Priority {
            get {
                // Fixed at 2, lower than the 3 returned by the default new-hire totaler.
                return 2;
            }
        }

        //**********************************
        public List<EFPTotal> GetTotals(IDataProvider dataProvider, FilingInfo eFiling, DateTime reportingPeriodStart, DateTime reportingPeriodEnd, List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType) {
            List<EFPTotal> totals = new List<EFPTotal>();

            // Takes the two characters after the "US-" prefix, so "US-NY" gives "NY", the
            // abbreviation the per-state lookups take.
            string stateAbbrev = eFiling.Jurisdiction.Substring(3, 2);
            IList companiesForState = dataProvider.CompaniesForState(stateAbbrev);
            // Each row is a dictionary keyed by column name; if the state has no companies, the
            // loop is skipped and an empty list is returned.
            foreach (Dictionary<string, object> dict in companiesForState) {
                string companyID = dict.GetString("CompanyID");
                string companyName = dict.GetString("CompanyName");

                // Each of these four calls sums one named column across the company's employees in
                // the state, giving quarterly and annual wage and tax figures.
                decimal stateWithholdingTax = dataProvider.TotalEmployeesForStateColumn(companyID, stateAbbrev, "QuarterlyStateTaxWithheld");
                decimal stateWages = dataProvider.TotalEmployeesForStateColumn(companyID, stateAbbrev, "QuarterlyStateWages");
                decimal annualTaxWithheld = dataProvider.TotalEmployeesForStateColumn(companyID, stateAbbrev, "AnnualStateTaxWithheld");
                decimal annualStateWages = dataProvider.TotalEmployeesForStateColumn(companyID, stateAbbrev, "AnnualStateWages");

                // Payments are limited to the reporting period dates, as in the other state
                // totalers.
                decimal quarterlyPayments = dataProvider.TotalPaymentHistoryBetweenDates(companyID, eFiling.Jurisdiction, "Withholding", null, reportingPeriodStart, reportingPeriodEnd);

                // Local amounts come from recorded liabilities filtered by locality name rather
                // than from employee columns.
                decimal quarterlyNYCityTaxWithheld = dataProvider.TotalLiability(companyID, eFiling.Jurisdiction, "Withholding", "New York City");
                decimal quarterlyYonkersTaxWithheld = dataProvider.TotalLiability(companyID, eFiling.Jurisdiction, "Withholding", "Yonkers");

                totals.Add(new EFPTotal("Total Employees", dataProvider.TotalEmployees(companyID), companyID, TotalType.GenericNumber));
                totals.Add(new EFPTotal("Quarterly State Wages", stateWages, companyID, TotalType.GenericDollarAmount, false));
                totals.Add(new EFPTotal("Quarterly State Tax Withheld", stateWithholdingTax, companyID, TotalType.GenericTaxWithheldAmount, false));
                totals.Add(new EFPTotal("Quarterly NY City Tax Withheld", quarterlyNYCityTaxWithheld, companyID, TotalType.NCGenericDollarAmount, false));
                totals.Add(new EFPTotal("Quarterly Yonkers Tax Withheld", quarterlyYonkersTaxWithheld, companyID, TotalType.NCGenericDollarAmount, false));
                totals.Add(new EFPTotal("Quarterly State and Local Payments Made", quarterlyPayments, companyID, TotalType.UTMonthlyNonConfirmablePaymentAmount));
                totals.Add(new EFPTotal("Annual State Wages", annualStateWages, companyID, TotalType.GenericAnnualWagesAmount));
                totals.Add(new EFPTotal("Annual State Tax Withheld", annualTaxWithheld, companyID, TotalType.GenericAnnualTaxWithheldAmount));

                // Payments are expected to cover state and local withholding together, e.g. state
                // 1000 + New York City 200 + Yonkers 50 = 1250 compared against the period's
                // payments.
                decimal stateInAndNYChargesCombined = stateWithholdingTax + quarterlyNYCityTaxWithheld + quarterlyYonkersTaxWithheld;

                // The company name is passed so any error raised here can identify which company
                // failed the check.
                ValidationHelper.ValidatePaymentsEqualLiabilities(stateInAndNYChargesCombined, quarterlyPayments, additionalErrors, companyName);
            }

            return totals;
        }

    }
}
