/*
 * Builds Minnesota unemployment totals per company. These include the workforce enhancement fee,
 * penalty, interest, prior-quarter balance, available credit and the federal loan interest
 * assessment. The amount due is assembled in two steps: a base total from those components, then
 * the federal loan interest assessment added on top. Only that final figure is reported and passed
 * to the payment check. Every company also gets an informational wage-rounding notice, and payment
 * rows appear only when EFPCore.SupportsPayments accepts the workspace type.
 */
using System;
using System.Collections.Generic;
using Syvetix.EFP.EFPCommon;
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;

namespace Syvetix.EFP
{
    internal class MN_UnemploymentTotaler : IEFPTotaler
    {
        public bool SupportsSubmissionType(SubmissionType submissionType)
        {
            if (submissionType == SubmissionType.StoreForwardOnly
                || submissionType == SubmissionType.FilingAndPayment)
            {
                return true;
            }
            return false;
        }

        public bool SupportsAtlasType(string atlasType)
        {
            if (atlasType == "Unemployment")
            {
                return true;
            }
            return false;
        }

        public bool SupportsJurisdiction(string jurisdiction)
        {
            if (jurisdiction == "US-MN")
            {
                return true;
            }
            return false;
        }

        public int Priority => 1;

        public List<EFPTotal> GetTotals(
            IDataProvider dataProvider,
            FilingInfo eFiling,
            DateTime reportingPeriodStart,
            DateTime reportingPeriodEnd,
            List<EFPTotal> totalsFromCreator,
            List<EFPError> additionalErrors,
            SourceWorkspaceType sourceWorkspaceType)
        {
            string jurisdiction = "US-MN";
            string stateCode = "MN";
            var totalsForAllEins = new List<EFPTotal>();

            var companies = dataProvider.CompaniesForState(stateCode);
            foreach (var company in companies)
            {
                string companyId = (string)company["CompanyID"];
                string companyName = (string)company["CompanyName"];
                decimal companyRate = company.GetDecimal("SutaTaxRate");

                // Both assessment rates come from global e-parameters and are the same for every
                // company in the loop.
                decimal workforceEnhancementAssessmentRate = dataProvider.GetEParameterDecimal("WorkforceEnhancementRate");
                decimal fedLoanInterestAssessmentRate = dataProvider.GetEParameterDecimal("FederalLoanInterestAssessment");

                bool isWFRateIncludedInCompanyRate = dataProvider.GetEParameterBoolean("IsWFRateIncludedInSutaRate");
                if (isWFRateIncludedInCompanyRate)
                {
                    // When the flag is set, the workforce enhancement rate is taken out of the
                    // reported unemployment rate. For example, 1.5 minus 0.1 is reported as 1.4,
                    // while the assessment rate row keeps 0.1.
                    companyRate -= workforceEnhancementAssessmentRate;
                }

                decimal taxLiability =
                    dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Employer");
                decimal workforceEnhancementFeeLiability =
                    dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Workforce Enhancement Fee");
                decimal penaltyLiability =
                    dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Penalty");
                decimal interestLiability =
                    dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Interest");
                // Read from payment history, not the liability store, with "Previous Underpayment"
                // as the category argument.
                decimal amountDueOnPriorQuarters =
                    dataProvider.TotalPaymentHistory(companyId, jurisdiction, "Previous Underpayment");
                // Negated on read, so a value stored as -40 becomes 40 here and is subtracted from
                // the amount due.
                decimal availableCreditOnAccount =
                    -dataProvider.TotalPaymentHistory(companyId, jurisdiction, "Credit");

                // Example: tax 500, fee 5, penalty 10, interest 2, prior 30 and credit 40 give 500
                // + 5 + 10 + 2 + 30 - 40 = 507, before the federal loan interest assessment.
                decimal totalAmountDue = taxLiability + workforceEnhancementFeeLiability
                    + penaltyLiability + interestLiability
                    + amountDueOnPriorQuarters - availableCreditOnAccount;

                decimal fedLoanInterestAssessmentLiability =
                    dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Federal Loan Interest Assessment");

                // This combined figure is what the Total Amount Due row shows and what the payment
                // check receives. The intermediate total is never reported on its own.
                decimal totalAmountDueIncludingFedLoanInterestAssessment = totalAmountDue + fedLoanInterestAssessmentLiability;

                decimal paymentHistory =
                    dataProvider.TotalPaymentHistory(companyId, jurisdiction, "Unemployment");

                totalsForAllEins.Add(new EFPTotal("Total Employees",
                    dataProvider.CountEmployeesForStateColumn(companyId, stateCode, "QuarterlySutaWages"), companyId, TotalType.TotalNumberOfEmployees));
                totalsForAllEins.Add(new EFPTotal("Worked On 12th of Month 1",
                    dataProvider.CountEmployeesForStateColumn(companyId, stateCode, "WorkedOn12th1"), companyId, TotalType.TotalEmployeesWorkedOn12th_1));
                totalsForAllEins.Add(new EFPTotal("Worked On 12th of Month 2",
                    dataProvider.CountEmployeesForStateColumn(companyId, stateCode, "WorkedOn12th2"), companyId, TotalType.TotalEmployeesWorkedOn12th_2));
                totalsForAllEins.Add(new EFPTotal("Worked On 12th of Month 3",
                    dataProvider.CountEmployeesForStateColumn(companyId, stateCode, "WorkedOn12th3"), companyId, TotalType.TotalEmployeesWorkedOn12th_3));
                totalsForAllEins.Add(new EFPTotal("Total Gross Wages Paid",
                        dataProvider.TotalEmployeesForStateColumn(companyId, stateCode, "QuarterlySutaWages"),
                        companyId, TotalType.TotalGrossWages));
                // The excess-wage column is reported under the label Non-Taxable Wages but tagged
                // as excess wages.
                totalsForAllEins.Add(new EFPTotal("Non-Taxable Wages",
                    dataProvider.TotalEmployeesForStateColumn(companyId, stateCode, "QuarterlySutaExcessWages"),
                    companyId, TotalType.TotalExcessWages));
                totalsForAllEins.Add(new EFPTotal("Taxable Wages",
                    dataProvider.TotalEmployeesForStateColumn(companyId, stateCode, "QuarterlyTaxableWages"),
                    companyId, TotalType.TotalTaxableWages));
                totalsForAllEins.Add(new EFPTotal("Unemployment Tax Rate",
                    companyRate, companyId, TotalType.CurrentRate));
                totalsForAllEins.Add(new EFPTotal("Unemployment Tax Due",
                    taxLiability, companyId, TotalType.CurrentTax));
                totalsForAllEins.Add(new EFPTotal("Workforce Enhancement Assessment Rate",
                    workforceEnhancementAssessmentRate, companyId, TotalType.AdditionalHeader));
                totalsForAllEins.Add(new EFPTotal("Workforce Enhancement Fee Due",
                    workforceEnhancementFeeLiability, companyId, TotalType.AdditionalHeader));
                totalsForAllEins.Add(new EFPTotal("Interest",
                    interestLiability, companyId, TotalType.Interest));
                totalsForAllEins.Add(new EFPTotal("Penalty",
                    penaltyLiability, companyId, TotalType.Penalty));
                totalsForAllEins.Add(new EFPTotal("Amount Due On Prior Quarters",
                    amountDueOnPriorQuarters, companyId, TotalType.AmountDueOnPriorQuarters));
                totalsForAllEins.Add(new EFPTotal("Available Credit On Account",
                    availableCreditOnAccount, companyId, TotalType.AvailableCreditOnAccount));
                totalsForAllEins.Add(new EFPTotal("Federal Loan Interest Assessment Rate",
                    fedLoanInterestAssessmentRate, companyId, TotalType.AdditionalHeader));
                totalsForAllEins.Add(new EFPTotal("Federal Loan Interest Assessment Due",
                    fedLoanInterestAssessmentLiability, companyId, TotalType.AdditionalHeader));
                totalsForAllEins.Add(new EFPTotal("Total Amount Due",
                    totalAmountDueIncludingFedLoanInterestAssessment, companyId, TotalType.TotalAmountDue));

                // Added unconditionally with Info severity and the TotalInformation type, so each
                // company in the loop gets one rounding notice whatever its amounts.
                additionalErrors.Add(new EFPError(
                    "Minnesota rounds wage totals upon submission, which is reflected in the summary above.",
                    EFPErrorType.TotalInformation, 
                    EFPErrorSeverity.Info,
                    companyId,
                    null,
                    companyName));

                if (EFPCore.SupportsPayments(sourceWorkspaceType))
                {
                    totalsForAllEins.Add(new EFPTotal("Payments Made",
                        paymentHistory,
                        companyId,
                        TotalType.PaymentsMade));

                    // Passes the amount due including the federal loan interest assessment,
                    // together with all unemployment payments recorded for the company.
                    ValidationHelper.ValidatePaymentsEqualLiabilities(totalAmountDueIncludingFedLoanInterestAssessment,
                        paymentHistory,
                        additionalErrors,
                        companyName);
                }
            }

            return totalsForAllEins;
        }
    }
}
