/*
 * Builds the Kentucky withholding totals for one filing, one block per company the data provider
 * lists for the state taken from eFiling.Jurisdiction. GetTotals first resolves a "Calculated"
 * frequency and writes it back onto eFiling. Then, for each company, it reads employee column
 * totals and the payments for the period, adds an employee count, and picks wage, tax and payment
 * totals by frequency. Withheld tax and payments go to ValidationHelper for every frequency except
 * Semi-Monthly and Quarter-Monthly, and periods ending in December also get annual wage and tax
 * totals.
 */
namespace Syvetix.EFP {
    using System;
    using System.Collections;
    using System.Collections.Generic;


    using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;







    /// <summary>
    /// Totals for Kentucky withholding; which wage and tax totals appear depends on the filing
    /// frequency, with annual totals added in December.
    /// </summary>
    public class KY_WithholdingTotaler : IEFPTotaler {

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
            // An exact, case-sensitive comparison, so "withholding" is rejected.
            return atlasType == "Withholding";
        }

        //**********************************
        public bool SupportsJurisdiction(string jurisdiction) {
            // Only the exact code "US-KY" matches.
            return jurisdiction == "US-KY";
        }

        //**********************************
        public int Priority {
            get {
                // A constant 1; the default state withholding totaler returns 3 for the same kind
                // of filing.
                return 1;
            }
        }

        //**********************************
        public List<EFPTotal> GetTotals(IDataProvider dataProvider, FilingInfo eFiling, DateTime reportingPeriodStart, DateTime reportingPeriodEnd, List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType) {
            List<EFPTotal> totals = new List<EFPTotal>();

            string jurisdiction = eFiling.Jurisdiction;
            // Takes two characters from index 3, so "US-KY" gives "KY"; a jurisdiction shorter
            // than five characters throws ArgumentOutOfRangeException.
            string stateAbbrev = eFiling.Jurisdiction.Substring(3, 2);

            // Calculate the frequency
            if(eFiling.DefaultFrequency == "Calculated") {
                // The derived frequency replaces "Calculated" on the caller's FilingInfo, so it
                // stays set after this method returns, and the frequency branches below compare
                // against it. Unlike the Vermont and default totalers, the jurisdiction string is
                // passed along.
                eFiling.DefaultFrequency = Syvetix.EFP.EFPCore.GetFilingFrequencyFromReportingDates(reportingPeriodStart, reportingPeriodEnd, jurisdiction);
            }

            IList companiesForState = dataProvider.CompaniesForState(stateAbbrev);
            // The foreach casts each list entry to Dictionary<string, object>, so an entry of
            // another type throws InvalidCastException; no companies gives an empty result.
            foreach (Dictionary<string, object> dict in companiesForState) {
                string companyID = dict.GetString("CompanyID");
                string companyName = dict.GetString("CompanyName");

                // The count comes from the quarterly wage column, so it is the count for that
                // column rather than a general headcount.
                int numberOfEmployees = dataProvider.CountEmployeesForStateColumn(companyID, stateAbbrev, "QuarterlyStateWages");
                decimal stateWages = dataProvider.TotalEmployeesForStateColumn(companyID, stateAbbrev, "QuarterlyStateWages");
                decimal stateTaxWithheld = dataProvider.TotalEmployeesForStateColumn(companyID, stateAbbrev, "QuarterlyStateTaxWithheld");
                decimal annualStateWages = dataProvider.TotalEmployeesForStateColumn(companyID, stateAbbrev, "AnnualStateWages");
                decimal annualStateTaxWithheld = dataProvider.TotalEmployeesForStateColumn(companyID, stateAbbrev, "AnnualStateTaxWithheld");

                // Payments are summed only between the reporting period dates and under the full
                // jurisdiction code, so a 1 April to 30 June period is compared against payments
                // recorded in that quarter.
                decimal stateTaxPayments = dataProvider.TotalPaymentHistoryBetweenDates(companyID, jurisdiction, "Withholding", null, reportingPeriodStart, reportingPeriodEnd);

                // Added before the frequency branch, so each company gets it whatever the
                // frequency.
                totals.Add(new EFPTotal("Number Of Employees", numberOfEmployees, companyID, TotalType.GenericNumber));

                // Semi-Monthly and Quarter-Monthly produce no payment total and no payment check.
                if(eFiling.DefaultFrequency == "Semi-Monthly") {
                    totals.Add(new EFPTotal("Semi-Monthly State Wages", stateWages, companyID, TotalType.GenericDollarAmount, false));
                    totals.Add(new EFPTotal("Semi-Monthly State Tax Withheld", stateTaxWithheld, companyID, TotalType.GenericTaxWithheldAmount, false));
                }
                else if(eFiling.DefaultFrequency == "Quarter-Monthly") {
                    totals.Add(new EFPTotal("Quarter-Monthly State Wages", stateWages, companyID, TotalType.GenericDollarAmount, false));
                    totals.Add(new EFPTotal("Quarter-Monthly State Tax Withheld", stateTaxWithheld, companyID, TotalType.GenericTaxWithheldAmount, false));
                }
                else if(eFiling.DefaultFrequency == "Monthly") {
                    totals.Add(new EFPTotal("Monthly State Wages", stateWages, companyID, TotalType.GenericDollarAmount, false));
                    totals.Add(new EFPTotal("Monthly State Tax Withheld", stateTaxWithheld, companyID, TotalType.GenericTaxWithheldAmount, false));
                    totals.Add(new EFPTotal("Monthly State Payments Made", stateTaxPayments, companyID, TotalType.IdahoMonthlyNonConfirmablePaymentAmount));

                    ValidationHelper.ValidatePaymentsEqualLiabilities(stateTaxWithheld, stateTaxPayments, additionalErrors, companyName);
                }
                else if(eFiling.DefaultFrequency == "Twice-Monthly") {
                    // Twice-Monthly periods ending in January use the plain names "State Wages",
                    // "State Tax Withheld" and "State Payments Made", while periods ending in any
                    // other month use the "Twice-Monthly" prefix. Both cases then run the same
                    // payment check.
                    if(reportingPeriodEnd.Month == 1) {
                        totals.Add(new EFPTotal("State Wages", stateWages, companyID, TotalType.GenericDollarAmount, false));
                        totals.Add(new EFPTotal("State Tax Withheld", stateTaxWithheld, companyID, TotalType.GenericTaxWithheldAmount, false));
                        totals.Add(new EFPTotal("State Payments Made", stateTaxPayments, companyID, TotalType.IdahoMonthlyNonConfirmablePaymentAmount));
                    }
                    else {
                        totals.Add(new EFPTotal("Twice-Monthly State Wages", stateWages, companyID, TotalType.GenericDollarAmount, false));
                        totals.Add(new EFPTotal("Twice-Monthly State Tax Withheld", stateTaxWithheld, companyID, TotalType.GenericTaxWithheldAmount, false));
                        totals.Add(new EFPTotal("Twice-Monthly State Payments Made", stateTaxPayments, companyID, TotalType.IdahoMonthlyNonConfirmablePaymentAmount));
                    }

                    ValidationHelper.ValidatePaymentsEqualLiabilities(stateTaxWithheld, stateTaxPayments, additionalErrors, companyName);
                }
                else { // Quarterly
                    // Reached for "Quarterly" and for any frequency string not matched above, such
                    // as "Annual", so those filings get quarterly-named totals.
                    totals.Add(new EFPTotal("Quarterly State Wages", stateWages, companyID, TotalType.GenericDollarAmount, false));
                    totals.Add(new EFPTotal("Quarterly State Tax Withheld", stateTaxWithheld, companyID, TotalType.GenericTaxWithheldAmount, false));
                    totals.Add(new EFPTotal("Quarterly State Payments Made", stateTaxPayments, companyID, TotalType.IdahoMonthlyNonConfirmablePaymentAmount));

                    ValidationHelper.ValidatePaymentsEqualLiabilities(stateTaxWithheld, stateTaxPayments, additionalErrors, companyName);
                }

                // December-ending periods also get annual totals, read again from the provider
                // with the state code written out rather than the values fetched earlier.
                if(reportingPeriodEnd.Month == 12) { // Annual
                    // This check is separate from the frequency branch, so a Monthly period ending
                    // 31 December gets both the monthly totals and these two annual totals.
                    totals.Add(new EFPTotal("Annual State Wages", dataProvider.TotalEmployeesForStateColumn(companyID, "KY", "AnnualStateWages"), companyID, TotalType.NCGenericDollarAmount));
                    totals.Add(new EFPTotal("Annual State Tax Withheld", dataProvider.TotalEmployeesForStateColumn(companyID, "KY", "AnnualStateTaxWithheld"), companyID, TotalType.NCGenericDollarAmount));
                }
            }

            // Totals are grouped by company in provider order, and each group starts with that
            // company's employee count.
            return totals;
        }

    }
}
