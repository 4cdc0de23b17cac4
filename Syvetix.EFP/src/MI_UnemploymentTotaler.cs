/*
 * Produces Michigan unemployment totals per company: wage counts and sums, the UI rate and tax,
 * the obligation assessment rate and amount, any prior balance, and the total payment due. The
 * obligation assessment rate comes from a global e-parameter. When a second parameter says that
 * rate is folded into the company's SUTA rate, it is subtracted so the UI rate row shows only the
 * UI part. Payments made and the payment check are emitted only for workspace types that
 * EFPCore.SupportsPayments accepts.
 */
using System;
using System.Collections.Generic;
using Syvetix.EFP.EFPCommon;
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;

namespace Syvetix.EFP
{
    internal class MI_UnemploymentTotaler : IEFPTotaler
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
            if (jurisdiction == "US-MI")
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
            string jurisdiction = "US-MI";
            string stateCode = "MI";
            var totalsForAllEins = new List<EFPTotal>();

            var companies = dataProvider.CompaniesForState(stateCode);
            foreach (var company in companies)
            {
                string companyId = (string)company["CompanyID"];
                string companyName = (string)company["CompanyName"];
                // Held in a local decimal, so the adjustment below changes only the reported rate,
                // not the company record.
                decimal companyRate = company.GetDecimal("SutaTaxRate");

                // Read inside the loop, but its value does not depend on the company, so every
                // company gets the same assessment rate.
                decimal obligationAssessmentRate = dataProvider.GetEParameterDecimal("ObligationAssessmentRate");

                bool isObAssRateIncludedInCompanyRate = dataProvider.GetEParameterBoolean("IsObligationRateIncludedInSutaTaxRate");
                if (isObAssRateIncludedInCompanyRate)
                {
                    // Example: a SUTA rate of 3.2 with an included assessment rate of 0.5 is
                    // reported as a UI rate of 2.7, while the assessment rate row still shows 0.5.
                    // The result is not clamped, so a larger assessment rate gives a negative
                    // figure.
                    companyRate -= obligationAssessmentRate;
                }

                decimal taxLiability =
                    dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Employer");
                decimal obligationAssessmentLiability =
                    dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Obligation Assessment");
                decimal priorBalance =
                    dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Previous Underpayment");

                // The total due adds the prior balance to the current UI tax and assessment. The
                // Total UI/OA row below omits the prior balance, so the two rows differ by exactly
                // that amount.
                decimal totalPaymentDue = taxLiability + obligationAssessmentLiability + priorBalance;

                // Covers all unemployment payments on record, with no date limits, and is used
                // only in the payment branch.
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
                totalsForAllEins.Add(new EFPTotal("Total Gross Wages",
                    dataProvider.TotalEmployeesForStateColumn(companyId, stateCode, "QuarterlySutaWages"),
                    companyId, TotalType.TotalGrossWages));
                totalsForAllEins.Add(new EFPTotal("Excess Wages",
                    dataProvider.TotalEmployeesForStateColumn(companyId, stateCode, "QuarterlySutaExcessWages"),
                    companyId, TotalType.TotalExcessWages));
                totalsForAllEins.Add(new EFPTotal("Taxable Wages",
                    dataProvider.TotalEmployeesForStateColumn(companyId, stateCode, "QuarterlyTaxableWages"),
                    companyId, TotalType.TotalTaxableWages));
                totalsForAllEins.Add(new EFPTotal("UI Tax Rate",
                    companyRate, companyId, TotalType.CurrentRate));
                totalsForAllEins.Add(new EFPTotal("UI Tax Due",
                    taxLiability, companyId, TotalType.CurrentTax));
                // Rows with no dedicated TotalType are tagged AdditionalHeader.
                totalsForAllEins.Add(new EFPTotal("Obligation Assessment Rate",
                    obligationAssessmentRate, companyId, TotalType.AdditionalHeader));
                totalsForAllEins.Add(new EFPTotal("Obligation Assessment Due",
                    obligationAssessmentLiability, companyId, TotalType.AdditionalHeader));
                totalsForAllEins.Add(new EFPTotal("Total UI/OA Amount Due",
                    taxLiability + obligationAssessmentLiability, companyId, TotalType.AdditionalHeader));
                totalsForAllEins.Add(new EFPTotal("Prior Balance",
                    priorBalance, companyId, TotalType.AmountDueOnPriorQuarters));
                totalsForAllEins.Add(new EFPTotal("Total Payment Due",
                    totalPaymentDue, companyId, TotalType.TotalAmountDue));

                if (EFPCore.SupportsPayments(sourceWorkspaceType))
                {
                    totalsForAllEins.Add(new EFPTotal("Payments Made", paymentHistory, companyId, TotalType.PaymentsMade));

                    // Hands the total payment due, prior balance included, and the recorded
                    // payments to the payment check; any outcome lands in additionalErrors under
                    // the company name.
                    ValidationHelper.ValidatePaymentsEqualLiabilities(totalPaymentDue, paymentHistory,
                        additionalErrors, companyName);
                }
            }

            return totalsForAllEins;
        }
    }
}
