/*
 * Builds the Arizona unemployment filing totals for "US-AZ" per company and follows the same
 * selection pattern as the other state totalers. GetTotals reads the company rate and three
 * parameters: the job training tax rate, whether that rate is folded into the company rate, and
 * whether the company is liable for it. It takes five liability buckets from the provider,
 * including a surcharge bucket. The net and total due always include the surcharge, while the
 * liability flag only decides whether the job training rate and surcharge lines are emitted. As
 * elsewhere, payments are reported and validated only when the workspace type supports them.
 */
using System;
using System.Collections.Generic;
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;

namespace Syvetix.EFP {
    internal class AZ_UnemploymentTotaler : IEFPTotaler {
        /// <summary>
        /// Accepts only Filing and FilingAndPayment submissions.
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
        /// Matches only "US-AZ" exactly.
        /// </summary>
        public bool SupportsJurisdiction(string jurisdiction) {
            if (jurisdiction == "US-AZ") {
                return true;
            }


            return false;
        }
        /// <summary>
        /// Priority 1, the same value as the AL totaler.
        /// </summary>
        public int Priority { get { return 1; } }

        public List<EFPTotal> GetTotals(IDataProvider dataProvider, FilingInfo eFiling, DateTime reportingPeriodStart, DateTime reportingPeriodEnd, List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType) {
            string jurisdiction = "US-AZ";
            string state = "AZ";

            var totals = new List<EFPTotal>();
            var companies = dataProvider.CompaniesForState(state);

            foreach (var company in companies) {
                string companyId = (string)company["CompanyID"];
                string companyName = (string)company["CompanyName"];
                decimal sutaRate = company.GetDecimal("SutaTaxRate");


                // These job training parameters are read inside the loop but do not vary by
                // company.
                decimal jobTrainingTaxRate = dataProvider.GetEParameterDecimal("JobTrainingTaxRate");
                bool isJTTIncludedInSutaRate = dataProvider.GetEParameterBoolean("IsJTTIncludedInSutaRate");
                // When the job training rate is folded in, it is removed from the reported
                // unemployment rate. For example, 2.00 with a job training rate of 0.10 gives
                // 1.90. Only the "Unemployment Tax Rate" line uses the result.
                if (isJTTIncludedInSutaRate) {
                    sutaRate -= jobTrainingTaxRate;
                }

                // The liability flag controls only the two job training lines below. It does not
                // change any sum.
                bool isJTTLiable = dataProvider.GetEParameterBoolean("JTTLiable");

                decimal employerTax = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Employer");
                // The job training surcharge comes from the "Surcharge" liability bucket.
                decimal jobTrainingSurcharge = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Surcharge");
                decimal penalty = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Penalty");
                decimal interest = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Interest");
                // The credit is negated so that the subtraction below lowers the amount due for a
                // negative stored credit.
                decimal credit = -dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Credit");

                // For example, employer 300, surcharge 6 and credit 20 (stored as -20) give a net
                // of 286. Adding penalty 4 and interest 1 gives a total of 291. The surcharge is
                // included whether or not the company is flagged liable.
                decimal netTaxDue = employerTax + jobTrainingSurcharge -credit;
                decimal totalAmountDue = employerTax + jobTrainingSurcharge + penalty + interest - credit;
                decimal paymenstMade = dataProvider.TotalPaymentHistory(companyId, jurisdiction, "Unemployment");

                totals.Add(new EFPTotal("Total Employees", dataProvider.CountEmployeesForStateColumn(companyId, state, "QuarterlySutaWages"), companyId, TotalType.TotalEmployees));
                totals.Add(new EFPTotal("Worked On 12th of Month 1", dataProvider.CountEmployeesForStateColumn(companyId, state, "WorkedOn12th1"), companyId, TotalType.WorkedOn12th1));
                totals.Add(new EFPTotal("Worked On 12th of Month 2", dataProvider.CountEmployeesForStateColumn(companyId, state, "WorkedOn12th2"), companyId, TotalType.WorkedOn12th2));
                totals.Add(new EFPTotal("Worked On 12th of Month 3", dataProvider.CountEmployeesForStateColumn(companyId, state, "WorkedOn12th3"), companyId, TotalType.WorkedOn12th3));

                totals.Add(new EFPTotal("Quarterly Taxable Wages", dataProvider.TotalEmployeesForStateColumn(companyId, state, "QuarterlyTaxableWages"), companyId, TotalType.AmountLarge));
                totals.Add(new EFPTotal("Unemployment Tax Rate", sutaRate, companyId, TotalType.TaxRate));
                totals.Add(new EFPTotal("Quarterly Suta Tax Liability", employerTax, companyId, TotalType.TaxAmount));
                // Without the flag, neither the job training rate nor the surcharge amount appears
                // as its own entry, even though the surcharge is still in both totals.
                if (isJTTLiable) {
                    totals.Add(new EFPTotal("Job Training Tax Rate", jobTrainingTaxRate, companyId, TotalType.TaxRate));
                    totals.Add(new EFPTotal("Job Training Tax Surcharge", jobTrainingSurcharge, companyId, TotalType.TaxAmount));
                }
                totals.Add(new EFPTotal("Interest", interest, companyId, TotalType.Rate));
                totals.Add(new EFPTotal("Penalty", penalty, companyId, TotalType.Rate));
                totals.Add(new EFPTotal("Credit", credit, companyId, TotalType.AmountVariablePrecision));
                                
                // The wage totals come after the credit here, so this state's entry order differs
                // from AL and AR.
                totals.Add(new EFPTotal("Total Wages Paid", dataProvider.TotalEmployeesForStateColumn(companyId, state, "QuarterlySutaWages"), companyId, TotalType.Amount));
                totals.Add(new EFPTotal("Excess Wages", dataProvider.TotalEmployeesForStateColumn(companyId, state, "QuarterlySutaExcessWages"), companyId, TotalType.ExcessAmount));
                totals.Add(new EFPTotal("Net Tax Due", netTaxDue, companyId, TotalType.Rate));                
                totals.Add(new EFPTotal("Total Amount Due", totalAmountDue, companyId, TotalType.Rate));

                // Only for workspace types that support payments, the payments made are listed and
                // compared with totalAmountDue, and any mismatch goes to additionalErrors with the
                // company name.
                if (EFPCore.SupportsPayments(sourceWorkspaceType)) {
                    totals.Add(new EFPTotal("Payments Made", paymenstMade, companyId, TotalType.TaxAmountNoENO));
                    ValidationHelper.ValidatePaymentsEqualLiabilities(totalAmountDue, paymenstMade, additionalErrors, companyName);
                }
            }
            
            return totals;

        }

    }
}
