/*
 * Builds the Arkansas unemployment filing totals for "US-AR" and follows the same selection
 * pattern as the AL totaler. GetTotals loops over each AR company and reads four liability
 * buckets: employer tax, penalty, interest and credit. It works out the net and total due, then
 * appends employee counts, wage totals, the rate and the amounts as EFPTotal entries. Unlike AL,
 * it reports out-of-state wages and has no employee tax or assessment lines. When payments are
 * supported, it adds the payments made and validates them against the total due.
 */
using System;
using System.Collections.Generic;
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;

namespace Syvetix.EFP {
    internal class AR_UnemploymentTotaler : IEFPTotaler {
        /// <summary>
        /// Accepts only Filing and FilingAndPayment.
        /// </summary>
        public bool SupportsSubmissionType(SubmissionType submissionType) {
            if (submissionType == SubmissionType.Filing || submissionType == SubmissionType.FilingAndPayment) {
                return true;
            }

            return false;
        }

        public bool SupportsAtlasType(string atlasType) {
            if (atlasType == "Unemployment") {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Matches only the exact string "US-AR".
        /// </summary>
        public bool SupportsJurisdiction(string jurisdiction) {
            if (jurisdiction == "US-AR") {
                return true;
            }


            return false;
        }

        /// <summary>
        /// Priority 4 is the highest value of the totalers here, while AL and AZ report 1.
        /// </summary>
        public int Priority { get { return 4; } }

        public List<EFPTotal> GetTotals(IDataProvider dataProvider, FilingInfo eFiling, DateTime reportingPeriodStart, DateTime reportingPeriodEnd, List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType) {
            string jurisdiction = "US-AR";
            string state = "AR";

            var totals = new List<EFPTotal>();
            // Each company returned for "AR" gets its own block of entries, and no companies means
            // an empty list.
            var companies = dataProvider.CompaniesForState(state);

            foreach (var company in companies) {
                string companyId = (string)company["CompanyID"];
                string companyName = (string)company["CompanyName"];
                // The company rate is reported as is. No parameter adjusts it here, unlike AL and
                // AZ.
                decimal sutaRate = company.GetDecimal("SutaTaxRate");

                // Only the Employer bucket counts as tax. There are no employee or assessment
                // liabilities in this state's sums.
                decimal employerTax = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Employer");
                decimal penalty = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Penalty");
                decimal interest = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Interest");
                // The credit is negated so that subtracting it below lowers the amount due when
                // the stored credit liability is negative.
                decimal credit = -dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Credit");

                // Net tax due is the employer tax less the credit, and the total adds penalty and
                // interest. For example, employer 400, credit 25 (stored as -25), penalty 10 and
                // interest 5 give a net of 375 and a total of 390.
                decimal netTaxDue = employerTax - credit;
                decimal totalAmountDue = employerTax + penalty + interest - credit;
                decimal paymenstMade = dataProvider.TotalPaymentHistory(companyId, jurisdiction, "Unemployment");

                totals.Add(new EFPTotal("Total Employees", dataProvider.CountEmployeesForStateColumn(companyId, state, "QuarterlySutaWages"), companyId, TotalType.TotalEmployees));
                totals.Add(new EFPTotal("Worked On 12th of Month 1", dataProvider.CountEmployeesForStateColumn(companyId, state, "WorkedOn12th1"), companyId, TotalType.WorkedOn12th1));
                totals.Add(new EFPTotal("Worked On 12th of Month 2", dataProvider.CountEmployeesForStateColumn(companyId, state, "WorkedOn12th2"), companyId, TotalType.WorkedOn12th2));
                totals.Add(new EFPTotal("Worked On 12th of Month 3", dataProvider.CountEmployeesForStateColumn(companyId, state, "WorkedOn12th3"), companyId, TotalType.WorkedOn12th3));

                totals.Add(new EFPTotal("Total Wages Paid", dataProvider.TotalEmployeesForStateColumn(companyId, state, "QuarterlySutaWages"), companyId, TotalType.Amount));
                totals.Add(new EFPTotal("Excess Wages", dataProvider.TotalEmployeesForStateColumn(companyId, state, "QuarterlySutaExcessWages"), companyId, TotalType.ExcessAmount));
                // Out-of-state wages are reported only by this totaler among those here, under the
                // OutOfStateAmount type.
                totals.Add(new EFPTotal("Out of State Wages", dataProvider.TotalEmployeesForStateColumn(companyId, state, "OutOfStateWages"), companyId, TotalType.OutOfStateAmount));
                totals.Add(new EFPTotal("Quarterly Taxable Wages", dataProvider.TotalEmployeesForStateColumn(companyId, state, "QuarterlyTaxableWages"), companyId, TotalType.AmountLarge));
                totals.Add(new EFPTotal("Unemployment Tax Rate", sutaRate, companyId, TotalType.TaxRate));
                totals.Add(new EFPTotal("Quarterly Suta Tax Liability", employerTax, companyId, TotalType.TaxAmount));
                totals.Add(new EFPTotal("Credit", credit, companyId, TotalType.AmountVariablePrecision));

                // Interest and penalty are listed before the net and total lines, which changes
                // the entry order from the AL layout.
                totals.Add(new EFPTotal("Interest", interest, companyId, TotalType.Rate));
                totals.Add(new EFPTotal("Penalty", penalty, companyId, TotalType.Rate));

 
                totals.Add(new EFPTotal("Net Tax Due", netTaxDue, companyId, TotalType.Rate));
                totals.Add(new EFPTotal("Total Amount Due", totalAmountDue, companyId, TotalType.Rate));

                // The payments line and the equality check against totalAmountDue happen only when
                // the workspace type supports payments.
                if (EFPCore.SupportsPayments(sourceWorkspaceType)) {
                    totals.Add(new EFPTotal("Payments Made", paymenstMade, companyId, TotalType.TaxAmountNoENO));
                    ValidationHelper.ValidatePaymentsEqualLiabilities(totalAmountDue, paymenstMade, additionalErrors, companyName);
                }
            }

            return totals;

        }
    }
}
