/*
 * Produces Florida reemployment tax totals for each company with Florida data, tagging each row
 * with a TotalType. GetTotals reads four liability buckets and sums them into the amount due. It
 * then emits employee counts, wage sums, the company rate and the liability rows. A true
 * EducationalWagesIndicator e-parameter adds an educational wages row and may add a warning.
 * Payment rows and the payment-versus-liability check run only when EFPCore.SupportsPayments
 * accepts the workspace type. Warnings are appended to the supplied additionalErrors list rather
 * than thrown.
 */
using System;
using System.Collections.Generic;
using Syvetix.EFP.EFPCommon;
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;

namespace Syvetix.EFP
{
    internal class FL_UnemploymentTotaler : IEFPTotaler
    {
        /// <summary>
        /// Accepts only the store-and-forward and filing-with-payment submission types; every other
        /// value returns false.
        /// </summary>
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
            if (jurisdiction == "US-FL")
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
            string jurisdiction = "US-FL";
            string stateCode = "FL";
            var totalsForAllEins = new List<EFPTotal>();

            var companies = dataProvider.CompaniesForState(stateCode);
            foreach (var company in companies)
            {
                // The casts expect string values; a non-string value throws InvalidCastException.
                string companyId = (string)company["CompanyID"];
                string companyName = (string)company["CompanyName"];

                decimal taxLiability =
                    dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Employer");
                decimal penaltyLiability =
                    dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Penalty");
                decimal interestLiability =
                    dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Interest");
                decimal installmentFeeLiability =
                    dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Installment Fee");
                // The amount due is the sum of the four buckets fetched above and excludes payment
                // history. It feeds both the Total Amount Due row and the payment check.
                decimal totalAmountDue = taxLiability + penaltyLiability + interestLiability + installmentFeeLiability;

                // Fetched for every company but used only inside the payment branch below.
                decimal paymentHistory =
                    dataProvider.TotalPaymentHistory(companyId, jurisdiction, "Unemployment");

                // The employee count is taken over the QuarterlySutaWages column, while each of
                // the three monthly counts reads its own WorkedOn12th column.
                totalsForAllEins.Add(new EFPTotal("Total Employees",
                    dataProvider.CountEmployeesForStateColumn(companyId, stateCode, "QuarterlySutaWages"), companyId, TotalType.TotalNumberOfEmployees));
                totalsForAllEins.Add(new EFPTotal("Worked On 12th of Month 1",
                    dataProvider.CountEmployeesForStateColumn(companyId, stateCode, "WorkedOn12th1"), companyId, TotalType.TotalEmployeesWorkedOn12th_1));
                totalsForAllEins.Add(new EFPTotal("Worked On 12th of Month 2",
                    dataProvider.CountEmployeesForStateColumn(companyId, stateCode, "WorkedOn12th2"), companyId, TotalType.TotalEmployeesWorkedOn12th_2));
                totalsForAllEins.Add(new EFPTotal("Worked On 12th of Month 3",
                    dataProvider.CountEmployeesForStateColumn(companyId, stateCode, "WorkedOn12th3"), companyId, TotalType.TotalEmployeesWorkedOn12th_3));
                totalsForAllEins.Add(new EFPTotal("Gross Wages Paid",
                        dataProvider.TotalEmployeesForStateColumn(companyId, stateCode, "QuarterlySutaWages"),
                        companyId, TotalType.TotalGrossWages));
                totalsForAllEins.Add(new EFPTotal("Excess Wages Paid",
                    dataProvider.TotalEmployeesForStateColumn(companyId, stateCode, "QuarterlySutaExcessWages"),
                    companyId, TotalType.TotalExcessWages));
                totalsForAllEins.Add(new EFPTotal("Taxable Wages Paid",
                    dataProvider.TotalEmployeesForStateColumn(companyId, stateCode, "QuarterlyTaxableWages"),
                    companyId, TotalType.TotalTaxableWages));
                totalsForAllEins.Add(new EFPTotal("Reemployment Tax Rate",
                    company.GetDecimal("SutaTaxRate"), companyId, TotalType.CurrentRate));
                totalsForAllEins.Add(new EFPTotal("Reemployment Tax Due",
                    taxLiability, companyId, TotalType.CurrentTax));
                totalsForAllEins.Add(new EFPTotal("Penalty",
                    penaltyLiability, companyId, TotalType.Penalty));
                totalsForAllEins.Add(new EFPTotal("Interest",
                    interestLiability, companyId, TotalType.Interest));
                // The installment fee and the total amount due have no dedicated TotalType, so
                // both are tagged AdditionalHeader.
                totalsForAllEins.Add(new EFPTotal("Installment Fee",
                    installmentFeeLiability, companyId, TotalType.AdditionalHeader));
                totalsForAllEins.Add(new EFPTotal("Total Amount Due",
                    totalAmountDue, companyId, TotalType.AdditionalHeader));

                // Reset for each company so one company's scan does not carry into the next.
                bool hasEducationalWagesParameter = false;
                decimal quarterlyEducationalWages = 0m;
                // Scans every e-parameter. Entries lacking Name or Value, with another name, or
                // whose Value does not parse as a boolean are skipped. A "false" value leaves the
                // flag unchanged, so any single "true" match turns it on.
                foreach (var eParameter in dataProvider.EParameters)
                {
                    if (eParameter.ContainsKey("Name") && eParameter.ContainsKey("Value")
                        && (string)eParameter["Name"] == "EducationalWagesIndicator"
                        && bool.TryParse((string)eParameter["Value"], out var isEducationalWagesIndicator))
                    {
                        if (isEducationalWagesIndicator)
                        {
                            hasEducationalWagesParameter = true;
                            // Re-reads the same column for the current company on each true match,
                            // so duplicate parameters only repeat the query.
                            quarterlyEducationalWages =
                                dataProvider.TotalEmployeesForStateColumn(companyId, stateCode, "QuarterlyEducationalWages");
                        }
                    }
                }
                if (hasEducationalWagesParameter)
                {
                    // Zero or negative educational wages with the indicator set yields a warning
                    // with code 3025. The row is still added with that value.
                    if (quarterlyEducationalWages <= 0)
                    {
                        additionalErrors.Add(new EFPError(
                            "You have indicated that your organization is a for-profit company that has employees currently contracting with educational not-for-profit organizations.  Accordingly, it is likely that some of your employees should have educational wages to report.  Currently no employees are being reported with educational wages.",
                            EFPErrorType.EFPSpecific,
                            EFPErrorSeverity.Warning,
                            companyId,
                            null,
                            companyName,
                            "QuarterlyEducationalWages",
                            null,
                            3025));
                    }
                    totalsForAllEins.Add(new EFPTotal("Quarterly Educational Wages",
                        quarterlyEducationalWages, companyId, TotalType.AdditionalHeader));
                }

                // Without payment support the return carries no Payments Made row and no payment
                // check.
                if (EFPCore.SupportsPayments(sourceWorkspaceType))
                {
                    totalsForAllEins.Add(new EFPTotal("Payments Made", paymentHistory, companyId, TotalType.PaymentsMade));

                    // Hands the full amount due and all unemployment payments on record to the
                    // payment check, which reports into additionalErrors under the company name.
                    ValidationHelper.ValidatePaymentsEqualLiabilities(totalAmountDue, paymentHistory,
                        additionalErrors, companyName);
                }
            }

            return totalsForAllEins;
        }
    }
}
