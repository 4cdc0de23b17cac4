/*
 * Builds Vermont withholding totals for each company listed under the state taken from
 * eFiling.Jurisdiction. A "Calculated" frequency is first replaced on eFiling by one derived from
 * the dates. For each company it reads employee column totals and the payments for the period,
 * counts full-time and part-time employees from the employee records, and then adds
 * frequency-specific wage and tax totals. Payment totals are added only when the source workspace
 * supports payments, but the payment check for Monthly, Annual and Quarterly runs either way.
 */
namespace Syvetix.EFP {
    using System;
    using System.Collections;
    using System.Collections.Generic;


    using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;







    /// <summary>
    /// Totals for Vermont withholding, including full-time and part-time employee counts and an
    /// annual branch.
    /// </summary>
    public class VT_WithholdingTotaler : IEFPTotaler {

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
            // An exact, case-sensitive match on "Withholding".
            if(atlasType == "Withholding") {
                return true;
            }
            return false;
        }

        //**********************************
        public bool SupportsJurisdiction(string jurisdiction) {
            // Only the exact code "US-VT" matches.
            return jurisdiction == "US-VT";
        }

        //**********************************
        public int Priority {
            get {
                // Returns 3, the same value the default state withholding totaler returns.
                return 3;
            }
        }

        //**********************************
        public List<EFPTotal> GetTotals(IDataProvider dataProvider, FilingInfo eFiling, DateTime reportingPeriodStart, DateTime reportingPeriodEnd, List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType) {
            List<EFPTotal> totals = new List<EFPTotal>();

            string jurisdiction = eFiling.Jurisdiction;
            // Takes two characters from index 3, so "US-VT" gives "VT"; shorter strings throw
            // ArgumentOutOfRangeException.
            string stateAbbrev = eFiling.Jurisdiction.Substring(3, 2);

            // Calculate the frequency
            if(eFiling.DefaultFrequency == "Calculated") {
                // Unlike Kentucky, no jurisdiction is passed when deriving the frequency from the
                // dates.
                eFiling.DefaultFrequency = Syvetix.EFP.EFPCore.GetFilingFrequencyFromReportingDates(reportingPeriodStart, reportingPeriodEnd, null);
            }

            // No companies means an empty result, and the foreach casts each entry to
            // Dictionary<string, object>.
            IList companiesForState = dataProvider.CompaniesForState(stateAbbrev);
            foreach (Dictionary<string, object> dict in companiesForState) {
                string companyID = dict.GetString("CompanyID");
                string companyName = dict.GetString("CompanyName");

                // Counted from the quarterly wage column, separately from the full-time and
                // part-time counts below, so the three numbers need not add up.
                int numberOfEmployees = dataProvider.CountEmployeesForStateColumn(companyID, stateAbbrev, "QuarterlyStateWages");
                // Counts start at zero for each company; employees with any other EmploymentType
                // are counted in neither.
                int fullTimeEmployees = 0;
                int partTimeEmployees = 0;
                decimal stateWages = dataProvider.TotalEmployeesForStateColumn(companyID, stateAbbrev, "QuarterlyStateWages");
                decimal stateTaxWithheld = dataProvider.TotalEmployeesForStateColumn(companyID, stateAbbrev, "QuarterlyStateTaxWithheld");
                // The annual columns are read for every company, but they only appear in the
                // Annual branch.
                decimal annualStateWages = dataProvider.TotalEmployeesForStateColumn(companyID, stateAbbrev, "AnnualStateWages");
                decimal annualStateTaxWithheld = dataProvider.TotalEmployeesForStateColumn(companyID, stateAbbrev, "AnnualStateTaxWithheld");

                // Payments are limited to the reporting dates; for an Annual filing that is the
                // whole period passed in.
                decimal stateTaxPayments = dataProvider.TotalPaymentHistoryBetweenDates(companyID, jurisdiction, "Withholding", null, reportingPeriodStart, reportingPeriodEnd);

                // Added before the employee loop and the frequency branch, so it is the first
                // total for each company.
                totals.Add(new EFPTotal("Number Of Employees", numberOfEmployees, companyID, TotalType.GenericNumber));

                // Count employees
                foreach (Dictionary<string, object> d in dataProvider.EmployeeForState(companyID, null, "VT")) {
                    // Equals is case-sensitive, so "full-time" would not be counted.
                    if(d.GetString("EmploymentType").Equals("Full-Time")) {
                        // Each matching record adds one. The records come from EmployeeForState,
                        // called with the literal "VT" and a null second argument rather than with
                        // stateAbbrev.
                        fullTimeEmployees++;
                    }
                    else if(d.GetString("EmploymentType").Equals("Part-Time")) {
                        // Only checked when the type is not "Full-Time", so no record is counted
                        // twice.
                        partTimeEmployees++;
                    }
                }
                // Both counts are added before the frequency branch, so every frequency reports
                // them, even when they are zero.
                totals.Add(new EFPTotal("Number Of Full-Time Employees", fullTimeEmployees, companyID, TotalType.VermontFullTimeEmployeeTotal));
                totals.Add(new EFPTotal("Number Of Part-Time Employees", partTimeEmployees, companyID, TotalType.VermontPartTimeEmployeeTotal));

                // Semi-Monthly and Quarter-Monthly add wages and tax only, with no payment total
                // and no payment check.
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
                    
                    // Added to prevent Connector total from overriding
                    if(EFPCore.SupportsPayments(sourceWorkspaceType)) {
                        // The SupportsPayments check decides only whether this total is added; the
                        // validation below runs in both cases.
                        totals.Add(new EFPTotal("Monthly State Payments Made", stateTaxPayments, companyID, TotalType.IdahoMonthlyNonConfirmablePaymentAmount));
                    }
                    ValidationHelper.ValidatePaymentsEqualLiabilities(stateTaxWithheld, stateTaxPayments, additionalErrors, companyName);
                }
                else if(eFiling.DefaultFrequency == "Annual") {
                    // Annual filings report the annual columns instead of the quarterly ones.
                    totals.Add(new EFPTotal("Annual State Wages", annualStateWages, companyID, TotalType.GenericAnnualWagesAmount));
                    totals.Add(new EFPTotal("Annual State Tax Withheld", annualStateTaxWithheld, companyID, TotalType.GenericAnnualTaxWithheldAmount));

                    if(EFPCore.SupportsPayments(sourceWorkspaceType)) {
                        // Gated the same way as the monthly payment total, but uses an annual
                        // payment total type.
                        totals.Add(new EFPTotal("Annual State Payments Made", stateTaxPayments, companyID, TotalType.TXAnnualNonConfirmablePaymentAmount));
                    }
                    // The annual branch shows annual amounts and checks annual
                    // withholding against payments.
                    ValidationHelper.ValidatePaymentsEqualLiabilities(annualStateTaxWithheld, stateTaxPayments, additionalErrors, companyName);
                }
                else { // Quarterly
                    // Reached for "Quarterly" and for any frequency string not matched above.
                    totals.Add(new EFPTotal("Quarterly State Wages", stateWages, companyID, TotalType.GenericDollarAmount, false));
                    totals.Add(new EFPTotal("Quarterly State Tax Withheld", stateTaxWithheld, companyID, TotalType.GenericTaxWithheldAmount, false));
                    
                    if(EFPCore.SupportsPayments(sourceWorkspaceType)) {
                        totals.Add(new EFPTotal("Quarterly State Payments Made", stateTaxPayments, companyID, TotalType.IdahoMonthlyNonConfirmablePaymentAmount));
                    }
                    ValidationHelper.ValidatePaymentsEqualLiabilities(stateTaxWithheld, stateTaxPayments, additionalErrors, companyName);
                }
            }

            // Each company contributes its employee counts followed by its frequency totals, in
            // provider order.
            return totals;
        }

    }
}
