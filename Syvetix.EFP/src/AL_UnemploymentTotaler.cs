/*
 * Builds the Alabama unemployment filing totals, one block of labelled EFPTotal entries for each
 * company. The three Supports methods and Priority let a caller choose this totaler for Filing or
 * FilingAndPayment submissions of type "Unemployment" in "US-AL". GetTotals asks the data provider
 * for every AL company and reads rate parameters and liability buckets for each one. It works out
 * the net and total amounts due and appends the entries in a fixed order. When the workspace type
 * supports payments, it also adds the payments made and lets ValidationHelper compare them with
 * the total due, which can add entries to additionalErrors.
 */
using System;
using System.Collections.Generic;
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;

namespace Syvetix.EFP {
    internal class AL_UnemploymentTotaler : IEFPTotaler {

        /// <summary>
        /// Returns true only for Filing and FilingAndPayment. Every other submission type is
        /// rejected.
        /// </summary>
        public bool SupportsSubmissionType(SubmissionType submissionType) {
            if (submissionType == SubmissionType.Filing || submissionType == SubmissionType.FilingAndPayment) {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The string == comparison is ordinal and case-sensitive, so "unemployment" or "
        /// Unemployment" returns false.
        /// </summary>
        public bool SupportsAtlasType(string atlasType) {
            if (atlasType == "Unemployment") {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Matches only the exact code "US-AL". The same state appears without the prefix, as "AL",
        /// in GetTotals.
        /// </summary>
        public bool SupportsJurisdiction(string jurisdiction) {
            if (jurisdiction == "US-AL") {
                return true;
            }


            return false;
        }
        /// <summary>
        /// Constant priority of 1. The AZ totaler also reports 1, AR reports 4 and the
        /// Unemployment-Withholding totalers report 3.
        /// </summary>
        public int Priority { get { return 1; } }

        /// <summary>
        /// Returns a new list on each call. It is empty when the provider returns no AL companies,
        /// and otherwise holds 19 entries per company, or 20 when payments are supported.
        /// </summary>
        public List<EFPTotal> GetTotals(IDataProvider dataProvider, FilingInfo eFiling, DateTime reportingPeriodStart, DateTime reportingPeriodEnd, List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType) {
            string jurisdiction = "US-AL";
            string state = "AL";

            var totals = new List<EFPTotal>();
            var companies = dataProvider.CompaniesForState(state);

            foreach (var company in companies) {
                // The explicit casts throw InvalidCastException if the stored value is not a
                // string. A null value passes through as null.
                string companyId = (string)company["CompanyID"];
                string companyName = (string)company["CompanyName"];
                decimal sutaRate = company.GetDecimal("SutaTaxRate");


                // These parameters do not depend on the company, so every company in the loop gets
                // the same values.
                decimal employeeTaxRate = dataProvider.GetEParameterDecimal("EmployeeTaxRate");
                decimal employmentSecurityAssessmentRate = dataProvider.GetEParameterDecimal("EmploymentSecurityAssessmentRate");
                bool isESARateIncludedInRate = dataProvider.GetEParameterBoolean("IsESARateIncludedInSutaTaxRate");
                // When the flag is set, the assessment rate is taken out of the company rate so
                // that the employer rate line shows it apart from the assessment rate. For
                // example, 2.70 with an assessment rate of 0.06 gives 2.64. The adjusted rate is
                // used only for the "Employer Tax Rate" line, not for any amount.
                if (isESARateIncludedInRate) {
                    sutaRate -= employmentSecurityAssessmentRate;
                }

                decimal employerTax = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Employer");
                decimal employeeTax = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Employee");
                decimal employmentSecurityAssessment = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Employment Security Assessment");
                decimal penalty = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Penalty");
                decimal interest = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Interest");
                // The credit bucket is negated on read and then subtracted below, so a stored
                // liability of -50 becomes a credit of 50 and lowers both amounts due by 50.
                decimal credit = -dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Credit");
                decimal previousUnderpayment = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Previous Underpayment");

                // Net tax due leaves out penalty, interest and previous underpayment, and the
                // total adds them. For example, employer 100, employee 20, assessment 5 and credit
                // 10 give a net of 115. Adding penalty 3, interest 2 and underpayment 4 gives a
                // total of 124.
                decimal netTaxDue = employerTax + employeeTax + employmentSecurityAssessment - credit;
                decimal totalAmountDue = employerTax + employeeTax + employmentSecurityAssessment + penalty + previousUnderpayment + interest - credit;
                decimal paymenstMade = dataProvider.TotalPaymentHistory(companyId, jurisdiction, "Unemployment");

                // The count columns are counted per employee by the provider. "Total Employees" is
                // the count over QuarterlySutaWages.
                totals.Add(new EFPTotal("Total Employees", dataProvider.CountEmployeesForStateColumn(companyId, state, "QuarterlySutaWages"), companyId, TotalType.TotalEmployees));
                totals.Add(new EFPTotal("Worked On 12th of Month 1", dataProvider.CountEmployeesForStateColumn(companyId, state, "WorkedOn12th1"), companyId, TotalType.WorkedOn12th1));
                totals.Add(new EFPTotal("Worked On 12th of Month 2", dataProvider.CountEmployeesForStateColumn(companyId, state, "WorkedOn12th2"), companyId, TotalType.WorkedOn12th2));
                totals.Add(new EFPTotal("Worked On 12th of Month 3", dataProvider.CountEmployeesForStateColumn(companyId, state, "WorkedOn12th3"), companyId, TotalType.WorkedOn12th3));

                totals.Add(new EFPTotal("Total Wages Paid", dataProvider.TotalEmployeesForStateColumn(companyId, state, "QuarterlySutaWages"), companyId, TotalType.Amount));
                totals.Add(new EFPTotal("Excess Wages", dataProvider.TotalEmployeesForStateColumn(companyId, state, "QuarterlySutaExcessWages"), companyId, TotalType.ExcessAmount));
                totals.Add(new EFPTotal("Net Taxable Wages", dataProvider.TotalEmployeesForStateColumn(companyId, state, "QuarterlyTaxableWages"), companyId, TotalType.AmountLarge));
                totals.Add(new EFPTotal("Employer Tax Rate", sutaRate, companyId, TotalType.TaxRate));
                totals.Add(new EFPTotal("Employer Tax", employerTax, companyId, TotalType.TaxAmount));
                totals.Add(new EFPTotal("Employee Tax Rate", employeeTaxRate, companyId, TotalType.Rate));
                totals.Add(new EFPTotal("Employee Tax", employeeTax, companyId, TotalType.TaxAmount2));
                totals.Add(new EFPTotal("Employment Security Assessment Rate", employmentSecurityAssessmentRate, companyId, TotalType.Rate));
                totals.Add(new EFPTotal("Employment Security Assessment", employmentSecurityAssessment, companyId, TotalType.Rate));
                totals.Add(new EFPTotal("Credit", credit, companyId, TotalType.AmountVariablePrecision));
                totals.Add(new EFPTotal("Net Tax Due", netTaxDue, companyId, TotalType.Rate));
                totals.Add(new EFPTotal("Previous Underpayment", previousUnderpayment, companyId, TotalType.Rate));
                totals.Add(new EFPTotal("Interest", interest, companyId, TotalType.Rate));
                totals.Add(new EFPTotal("Penalty", penalty, companyId, TotalType.Rate));
                totals.Add(new EFPTotal("Total Amount Due", totalAmountDue, companyId, TotalType.Rate));

                // The payment line and the check are added together, only for workspace types that
                // support payments. The check compares totalAmountDue with the payment history and
                // reports any mismatch under the company name.
                if (EFPCore.SupportsPayments(sourceWorkspaceType)) {
                    totals.Add(new EFPTotal("Payments Made", paymenstMade, companyId, TotalType.TaxAmountNoENO));
                    ValidationHelper.ValidatePaymentsEqualLiabilities(totalAmountDue, paymenstMade, additionalErrors, companyName);
                }
            }                        

            return totals;

        }
    }
}
