/*
 * Gives the fallback combined unemployment and withholding totals for any jurisdiction of the form
 * "US-" plus two characters. It takes the state code from the filing's jurisdiction and builds one
 * block of entries per company. Each block holds SUTA wages, rate and liability, hours, weeks,
 * 12th-of-month counts, and state wages and withholding. It has no local-tax or fund lines like
 * the New York version. When the workspace type supports payments, it lists state and SUTA
 * payments and checks their sum against state withholding plus SUTA liability.
 */
using System.Collections.Generic;
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;
using System;

namespace Syvetix.EFP {
    public class _DefaultUnemploymentWithholdingTotaler : IEFPTotaler {
        public bool SupportsSubmissionType(SubmissionType submissionType) {
            // Accepts only Filing and FilingAndPayment.
            if(submissionType == SubmissionType.Filing || submissionType == SubmissionType.FilingAndPayment) {
                return true;
            }
            return false;
        }

        public bool SupportsAtlasType(string atlasType) {
            // Serves only the combined "Unemployment-Withholding" type.
            if(atlasType == "Unemployment-Withholding") {
                return true;
            }
            return false;
        }

        public bool SupportsJurisdiction(string jurisdiction) {
            // Any five-character string beginning with "US-" matches, including "US-NY", which the
            // NY totaler also claims with the same priority. A null jurisdiction throws
            // NullReferenceException.
            if(jurisdiction.StartsWith("US-") && jurisdiction.Length == 5) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Priority 3, the same value as the NY totaler.
        /// </summary>
        public int Priority { get { return 3; } }

        public List<EFPTotal> GetTotals(IDataProvider dataProvider, FilingInfo eFiling, DateTime reportingPeriodStart, DateTime reportingPeriodEnd, List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType) {
            var totals = new List<EFPTotal>();

            // Characters 3 and 4 of the jurisdiction give the state code, so "US-TX" gives "TX".
            // This relies on the five-character shape that SupportsJurisdiction checks.
            var state = eFiling.Jurisdiction.Substring(3, 2);
            foreach (var company in dataProvider.CompaniesForState(state)) {
                string companyId = company.GetString("CompanyID");
                string companyName = company.GetString("CompanyName");
                decimal sutaTaxRate = company.GetDecimal("SutaTaxRate");
                decimal stateTax = dataProvider.TotalEmployeesForStateColumn(companyId, state, "QuarterlyStateTaxWithheld");
                decimal stateTaxPayments = dataProvider.TotalPaymentHistory(companyId, eFiling.Jurisdiction, "Withholding");
                // The liability is requested without the fourth argument that the state-specific
                // totalers pass with "Employer".
                decimal sutaTax = dataProvider.TotalLiability(companyId, eFiling.Jurisdiction, "Unemployment");
                decimal sutaPayments = dataProvider.TotalPaymentHistory(companyId, eFiling.Jurisdiction, "Unemployment");

                //Totals
                totals.Add(new EFPTotal("Total Employees", dataProvider.TotalEmployees(companyId), companyId, TotalType.TotalEmployees));
                // The rate is reported exactly as stored on the company, with no parameter
                // adjustment.
                totals.Add(new EFPTotal("Unemployment Tax Rate", sutaTaxRate, companyId, TotalType.TaxRate));
                totals.Add(new EFPTotal("Quarterly Suta Wages", dataProvider.TotalEmployeesForStateColumn(companyId, state, "QuarterlySutaWages"), companyId, TotalType.Amount));
                totals.Add(new EFPTotal("Quarterly Suta Taxable Wages", dataProvider.TotalEmployeesForStateColumn(companyId, state, "QuarterlyTaxableWages"), companyId, TotalType.AmountLarge));
                totals.Add(new EFPTotal("Quarterly Suta Excess Wages", dataProvider.TotalEmployeesForStateColumn(companyId, state, "QuarterlySutaExcessWages"), companyId, TotalType.ExcessAmount));
                totals.Add(new EFPTotal("Quarterly Suta Tax Liability", sutaTax, companyId, TotalType.TaxAmount));
                if (EFPCore.SupportsPayments(sourceWorkspaceType)) {
                    totals.Add(new EFPTotal("Quarterly Suta Payments Made", sutaPayments, companyId, TotalType.PaymentAmount));
                }
                totals.Add(new EFPTotal("Hours Worked", (double)dataProvider.TotalEmployeesForStateColumn(companyId, state, "HoursWorked"), companyId, TotalType.Count));
                // The cast to int drops any fractional weeks.
                totals.Add(new EFPTotal("Weeks Worked", (int)dataProvider.TotalEmployeesForStateColumn(companyId, state, "WeeksWorked"), companyId, TotalType.Weeks));
                totals.Add(new EFPTotal("Worked On 12th 1", dataProvider.CountEmployeesForStateColumn(companyId, state, "WorkedOn12th1"), companyId, TotalType.WorkedOn12th1));
                totals.Add(new EFPTotal("Worked On 12th 2", dataProvider.CountEmployeesForStateColumn(companyId, state, "WorkedOn12th2"), companyId, TotalType.WorkedOn12th2));
                totals.Add(new EFPTotal("Worked On 12th 3", dataProvider.CountEmployeesForStateColumn(companyId, state, "WorkedOn12th3"), companyId, TotalType.WorkedOn12th3));
                totals.Add(new EFPTotal("Quarterly State Wages", dataProvider.TotalEmployeesForStateColumn(companyId, state, "QuarterlyStateWages"), companyId, TotalType.FormAmount));
                totals.Add(new EFPTotal("Quarterly State Tax Withheld", stateTax, companyId, TotalType.FormTaxAmount));
                // The state payments line appears only when the workspace type supports payments,
                // like the SUTA payments line above.
                if (Syvetix.EFP.EFPCore.SupportsPayments(sourceWorkspaceType)) {
                    totals.Add(new EFPTotal("Quarterly State Payments Made", stateTaxPayments, companyId, TotalType.PaymentAmount));
                }

                if (Syvetix.EFP.EFPCore.SupportsPayments(sourceWorkspaceType)) {
                    // For example, state withholding 800 and SUTA liability 150 give 950, which is
                    // compared with state payments plus SUTA payments, and a mismatch is recorded
                    // under the company name.
                    ValidationHelper.ValidatePaymentsEqualLiabilities(stateTax + sutaTax, stateTaxPayments + sutaPayments, additionalErrors, companyName);
                }
            }
            return totals;
        }


    }
}
