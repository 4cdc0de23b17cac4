/*
 * Builds Utah withholding totals for each company listed for "UT", always using that fixed state
 * rather than anything from eFiling. For each company it reads employee column totals and the
 * payments for the period, adds four totals, and passes state tax withheld and payments to
 * ValidationHelper. Federal tax is reported but is not part of that check. The filing frequency is
 * neither read nor changed.
 */
namespace Syvetix.EFP {
    using System;
    using System.Collections;
    using System.Collections.Generic;


    using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;







    /// <summary>
    /// Totals for Utah withholding: wages, federal and state tax withheld, and a check that
    /// payments match state tax.
    /// </summary>
    public class UT_WithholdingTotaler : IEFPTotaler {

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
            // Only the exact code "US-UT" matches.
            return jurisdiction == "US-UT";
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

            string stateAbbrev = "UT";
            // Gives "US-UT", which is used for the payment lookup.
            string jurisdiction = "US-" + stateAbbrev;

            IList companiesForState = dataProvider.CompaniesForState(stateAbbrev);
            foreach (Dictionary<string, object> dict in companiesForState) {
                string companyID = dict.GetString("CompanyID");
                string companyName = dict.GetString("CompanyName");

                // Counted from the quarterly wage column, as in the other state totalers.
                int numberOfEmployees = dataProvider.CountEmployeesForStateColumn(companyID, stateAbbrev, "QuarterlyStateWages");
                decimal utahWages = dataProvider.TotalEmployeesForStateColumn(companyID, stateAbbrev, "QuarterlyStateWages");
                // Federal withholding is read from the employees' "FederalTaxWithheld" column
                // under the Utah state filter.
                decimal federalTaxWithheld = dataProvider.TotalEmployeesForStateColumn(companyID, stateAbbrev, "FederalTaxWithheld");
                decimal stateTaxWithheld = dataProvider.TotalEmployeesForStateColumn(companyID, stateAbbrev, "QuarterlyStateTaxWithheld");

                // Payments are limited to the reporting period dates.
                decimal stateTaxPayments = dataProvider.TotalPaymentHistoryBetweenDates(companyID, jurisdiction, "Withholding", null, reportingPeriodStart, reportingPeriodEnd);

                totals.Add(new EFPTotal("Number Of Employees", numberOfEmployees, companyID, TotalType.GenericNumber));
                totals.Add(new EFPTotal("Utah Wages", utahWages, companyID, TotalType.GenericDollarAmount, false));
                totals.Add(new EFPTotal("Federal Tax Withheld", federalTaxWithheld, companyID, TotalType.UtahMonthlyNonConfirmablePaymentAmount));
                totals.Add(new EFPTotal("Utah Tax Withheld", stateTaxWithheld, companyID, TotalType.GenericTaxWithheldAmount, false));

                // Only state tax is checked against payments, so 800 state withheld against 800
                // paid leaves federal withholding out of the comparison entirely.
                ValidationHelper.ValidatePaymentsEqualLiabilities(stateTaxWithheld, stateTaxPayments, additionalErrors, companyName);
            }
            
            // Four totals per company in provider order; the list is empty when no companies are
            // listed.
            return totals;
        }

    }
}
