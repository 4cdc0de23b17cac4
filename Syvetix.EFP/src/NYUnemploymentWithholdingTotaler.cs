/*
 * Builds the New York combined unemployment and withholding totals for "US-NY", one block per
 * company, taking the state code from the filing's jurisdiction. For each company it gathers SUTA
 * wages and tax, state withholding, NYC and Yonkers withholding, and a Reemployment Service Fund
 * amount. The fund amount is 0.75% of taxable wages unless the SUTA id starts with "04". The
 * employee count comes from GetTotalEmployees, which decides per employee whether any relevant
 * wage or withholding is positive. Totals already produced by the creator for the combined
 * NYC/Yonkers amount are reused rather than rebuilt. When payments are supported, all the
 * liabilities are checked against withholding and unemployment payments together. The quarter and
 * optional-field helpers are inherited through EFPTotaler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;

namespace Syvetix.EFP {
    public class NYUnemploymentWithholdingTotaler : EFPTotaler, IEFPTotaler {
        /// <summary>
        /// Returns true only for Filing and FilingAndPayment.
        /// </summary>
        public bool SupportsSubmissionType(SubmissionType submissionType) {
            if(submissionType == SubmissionType.Filing || submissionType == SubmissionType.FilingAndPayment) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Serves the combined "Unemployment-Withholding" type, not plain "Unemployment".
        /// </summary>
        public bool SupportsAtlasType(string atlasType) {
            if(atlasType == "Unemployment-Withholding") {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Matches only "US-NY". The default Unemployment-Withholding totaler also accepts this
        /// code and reports the same priority.
        /// </summary>
        public bool SupportsJurisdiction(string jurisdiction) {
            if(jurisdiction == "US-NY") {
                return true;
            }
            return false;
        }

        public int Priority { get { return 3; } }

        public List<EFPTotal> GetTotals(IDataProvider dataProvider, FilingInfo eFiling, DateTime reportingPeriodStart, DateTime reportingPeriodEnd, List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType) {
            var totals = new List<EFPTotal>();
            // Takes two characters after the "US-" prefix, so "US-NY" gives "NY". A jurisdiction
            // shorter than five characters throws ArgumentOutOfRangeException.
            var state = eFiling.Jurisdiction.Substring(3, 2);
            foreach(var company in dataProvider.CompaniesForState(state)) {
                string companyId = company.GetString("CompanyID");
                string companyName = company.GetString("CompanyName");
                string stateSutaId = company.GetString("StateSutaID");
                decimal sutaTaxRate = company.GetDecimal("SutaTaxRate");
                decimal stateTax = dataProvider.TotalEmployeesForStateColumn(companyId, state, "QuarterlyStateTaxWithheld");
                // The state payments come from "Withholding" payment history and the SUTA payments
                // from "Unemployment". Both are used in the final check.
                decimal stateTaxPayments = dataProvider.TotalPaymentHistory(companyId, eFiling.Jurisdiction, "Withholding");
                // The SUTA tax uses only the Employer liability bucket.
                decimal sutaTax = dataProvider.TotalLiability(companyId, eFiling.Jurisdiction, "Unemployment", "Employer");
                decimal sutaPayments = dataProvider.TotalPaymentHistory(companyId, eFiling.Jurisdiction, "Unemployment");
                // The NYC and Yonkers amounts are "Withholding" liability buckets. Both enter the
                // payment check even when the creator's combined total is shown instead.
                decimal nycTax = dataProvider.TotalLiability(companyId, eFiling.Jurisdiction, "Withholding", "New York City");
                decimal yonkersTax = dataProvider.TotalLiability(companyId, eFiling.Jurisdiction, "Withholding", "Yonkers");

                decimal reemploymentServiceFundLiability = 0;
                // The Reemployment Service Fund liability is worked out only when the SUTA id does
                // not start with "04". An empty or missing id does not start with "04".
                if (stateSutaId == null || !stateSutaId.StartsWith("04", StringComparison.Ordinal)) {
                    // Math.Round with two digits uses banker's rounding. For example, 10,000 of
                    // taxable wages gives 75.00, and 1,230 gives 9.225, which rounds to 9.22.
                    reemploymentServiceFundLiability = Math.Round(dataProvider.TotalEmployeesForStateColumn(companyId, state, "QuarterlyTaxableWages") * 0.0075M, 2);
                }

                // The count comes from the custom per-employee rule in GetTotalEmployees, not from
                // a column count, and it is tagged as TotalType.Rate.
                int totalEmployees = GetTotalEmployees(dataProvider, company, state);
                totals.Add(new EFPTotal("Total Employees", totalEmployees, companyId, TotalType.Rate));
                totals.Add(new EFPTotal("Unemployment Tax Rate", sutaTaxRate, companyId, TotalType.TaxRate));
                totals.Add(new EFPTotal("Quarterly Suta Wages", dataProvider.TotalEmployeesForStateColumn(companyId, state, "QuarterlySutaWages"), companyId, TotalType.Amount));
                totals.Add(new EFPTotal("Quarterly Suta Taxable Wages", dataProvider.TotalEmployeesForStateColumn(companyId, state, "QuarterlyTaxableWages"), companyId, TotalType.AmountLarge));
                totals.Add(new EFPTotal("Quarterly Suta Excess Wages", dataProvider.TotalEmployeesForStateColumn(companyId, state, "QuarterlySutaExcessWages"), companyId, TotalType.ExcessAmount));
                totals.Add(new EFPTotal("Quarterly Suta Tax Liability", sutaTax, companyId, TotalType.TaxAmount));
                if (EFPCore.SupportsPayments(sourceWorkspaceType)) {
                    totals.Add(new EFPTotal("Quarterly Suta Payments Made", sutaPayments, companyId, TotalType.PaymentAmount));
                }
                // Hours are converted to double. Weeks are cast to int, which drops any fraction,
                // so 12.7 becomes 12.
                totals.Add(new EFPTotal("Hours Worked", (double)dataProvider.TotalEmployeesForStateColumn(companyId, state, "HoursWorked"), companyId, TotalType.Count));
                totals.Add(new EFPTotal("Weeks Worked", (int)dataProvider.TotalEmployeesForStateColumn(companyId, state, "WeeksWorked"), companyId, TotalType.Weeks));
                totals.Add(new EFPTotal("Worked On 12th 1", dataProvider.CountEmployeesForStateColumn(companyId, state, "WorkedOn12th1"), companyId, TotalType.WorkedOn12th1));
                totals.Add(new EFPTotal("Worked On 12th 2", dataProvider.CountEmployeesForStateColumn(companyId, state, "WorkedOn12th2"), companyId, TotalType.WorkedOn12th2));
                totals.Add(new EFPTotal("Worked On 12th 3", dataProvider.CountEmployeesForStateColumn(companyId, state, "WorkedOn12th3"), companyId, TotalType.WorkedOn12th3));
                totals.Add(new EFPTotal("Quarterly State Wages", dataProvider.TotalEmployeesForStateColumn(companyId, state, "QuarterlyStateWages"), companyId, TotalType.FormAmount));
                totals.Add(new EFPTotal("Quarterly State Tax Withheld", stateTax, companyId, TotalType.FormTaxAmount));
                if (EFPCore.SupportsPayments(sourceWorkspaceType)) {
                    totals.Add(new EFPTotal("Quarterly State Payments Made", stateTaxPayments, companyId, TotalType.PaymentAmount));
                }
                // The creator keeps one FormTaxAmount2 total for each company.
                EFPTotal nycYonkers = totalsFromCreator.Where(t => t.TypeOfTotal == TotalType.FormTaxAmount2 && t.CompanyID == companyId).SingleOrDefault();
                // When the creator has already produced the company's combined NYC/Yonkers total,
                // it is reused, at most once. Otherwise the separate NYC and Yonkers liabilities
                // are added. Both branches feed the same liability sum below.
                if (nycYonkers != null) {
                    if (!totals.Any(t => t.TypeOfTotal == TotalType.FormTaxAmount2 && t.CompanyID == companyId)) {
                        totals.Add(nycYonkers);
                    }
                } else { 
                    // The separate NYC and Yonkers lines are added only when no combined total
                    // came from the creator.
                    totals.Add(new EFPTotal("Quarterly NY City Tax Withheld", nycTax, companyId, TotalType.Rate));
                    totals.Add(new EFPTotal("Quarterly Yonkers Tax Withheld", yonkersTax, companyId, TotalType.Rate));
                }
                // This line is always added and holds 0 when the SUTA id starts with "04".
                totals.Add(new EFPTotal("Quarterly Reemployment Service Fund Liability", reemploymentServiceFundLiability, companyId, TotalType.Rate));

                decimal annualStateWages = dataProvider.TotalEmployeesForStateColumn(companyId, state, "AnnualStateWages");
                decimal annualStateTaxWithheld = dataProvider.TotalEmployeesForStateColumn(companyId, state, "AnnualStateTaxWithheld");
                // The local columns are summed with null passed for both middle filters of
                // TotalEmployeesForLocalColumn.
                decimal annualLocalWages = dataProvider.TotalEmployeesForLocalColumn(companyId, state, null, null, "AnnualLocalWages");
                decimal annualLocalTaxWithheld = dataProvider.TotalEmployeesForLocalColumn(companyId, state, null, null, "AnnualLocalTaxWithheld");

                totals.Add(new EFPTotal("Annual State Wages", annualStateWages, companyId, TotalType.FormAnnualAmount));
                totals.Add(new EFPTotal("Annual State Tax Withheld", annualStateTaxWithheld, companyId, TotalType.FormAnnualTaxAmount));
                totals.Add(new EFPTotal("Annual Local Wages", annualLocalWages, companyId, TotalType.FormAnnualAmount2));
                totals.Add(new EFPTotal("Annual Local Tax Withheld", annualLocalTaxWithheld, companyId, TotalType.FormAnnualTaxAmount2));

                if (EFPCore.SupportsPayments(sourceWorkspaceType)) {
                    // The liability side adds state withholding, NYC, Yonkers, SUTA and the fund
                    // amount. For example, 1,000 + 200 + 0 + 300 + 75 = 1,575, which is compared
                    // with state plus SUTA payments.
                    ValidationHelper.ValidatePaymentsEqualLiabilities(stateTax + nycTax + yonkersTax + sutaTax + reemploymentServiceFundLiability, stateTaxPayments + sutaPayments, additionalErrors, companyName);
                }
            }
            return totals;
        }

        /// <summary>
        /// Counts the employees whose summed value is positive. The value always includes the
        /// quarterly SUTA wages. In quarter 4, or when the company's CeasedPayingWagesDate falls
        /// inside the quarter of its ReportingDate, it also adds federal wages and the annual state
        /// and local withholding. If the sum is still zero or below and the reporting year is 2019
        /// or later, it adds federal wages plus the quarterly state wages and the quarterly state
        /// and local withholding. For example, an employee with no SUTA wages but 500 of quarterly
        /// state wages in Q2 2020 is counted, but not in Q2 2018.
        /// </summary>
        private int GetTotalEmployees(IDataProvider dataProvider, Dictionary<string, object> company, string state) {
            int totalEmployees = 0;
            var companyId = company.GetString("CompanyID");
            DateTime activeDate = company.GetDateTime("ReportingDate");
            DateTime inActiveDate = company.GetDateTime("CeasedPayingWagesDate");
            DateTime firstDay = GetFirstDayOfQuarter(activeDate);
            DateTime lastDay = GetLastDayOfQuarter(activeDate);
            // The ceased date must fall on or between the first and last days of the reporting
            // quarter. Both ends are inclusive.
            bool endReportingDateWithinCurrentQuarter = inActiveDate >= firstDay && inActiveDate <= lastDay;
            // This checks the quarter number that GetQuarter returns for the reporting month.
            bool shouldIncludeAnnualEmployees = GetQuarter(activeDate.Month) == 4 || endReportingDateWithinCurrentQuarter;

            foreach (var employee in dataProvider.EmployeesForState(companyId, state)) {
                decimal quarterlySutaEmployeeValue = 0.0M;
                decimal quarterlySutaWages = GetOptionalDecimalField(employee, "QuarterlySutaWages");
                quarterlySutaEmployeeValue += quarterlySutaWages;
                if (shouldIncludeAnnualEmployees) {
                    decimal fedWages = GetOptionalDecimalField(employee, "FederalWages");
                    decimal annualState = GetOptionalDecimalField(employee, "AnnualStateTaxWithheld");
                    decimal annualLocal = GetOptionalDecimalField(employee, "AnnualLocalTaxWithheld");

                    quarterlySutaEmployeeValue +=  fedWages + annualState + annualLocal;
                }

                // This fallback runs only when nothing positive has been found yet. For reporting
                // years before 2019, employees without positive SUTA or annual values are not
                // counted.
                if (quarterlySutaEmployeeValue <= 0.0M && activeDate.Year >= 2019) {
                    decimal federalWages = GetOptionalDecimalField(employee, "FederalWages");
                    decimal quarterlyStateTaxWithheld = GetOptionalDecimalField(employee, "QuarterlyStateTaxWithheld");
                    decimal quarterlyStateWages = GetOptionalDecimalField(employee, "QuarterlyStateWages");
                    decimal quarterlyLocalTaxWithheld = GetOptionalDecimalField(employee, "QuarterlyLocalTaxWithheld");

                    quarterlySutaEmployeeValue +=  federalWages + quarterlyStateTaxWithheld + quarterlyLocalTaxWithheld +
                                           quarterlyStateWages;
                }
                // A sum of zero or a negative sum does not count the employee.
                if (quarterlySutaEmployeeValue > 0.0M) {
                    totalEmployees++;
                }
            }

            return totalEmployees;
        }

    }
}
