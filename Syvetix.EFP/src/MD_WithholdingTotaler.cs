/*
 * Computes Maryland withholding totals per company. State tax comes from the liability store, and
 * local tax from an employee column chosen by the company's payment frequency. The combined figure
 * is reported as both the subtotal and the amount due. Payments made within the reporting period
 * appear as a separate row and do not reduce that amount.
 */
using System;
using System.Collections.Generic;
using Syvetix.EFP.EFPCommon;
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;

namespace Syvetix.EFP
{
    public class MD_WithholdingTotaler : IEFPTotaler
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
                return (atlasType == "Withholding");
        }

        public bool SupportsJurisdiction(string jurisdiction) => jurisdiction == "US-MD";

        public int Priority => 1;

        public List<EFPTotal> GetTotals(
            IDataProvider dataProvider,
            FilingInfo eFiling,
            DateTime reportingPeriodStart,
            DateTime reportingPeriodEnd,
            List<EFPTotal> totalsFromCreator,
            List<EFPError> additionalErrors,
            SourceWorkspaceType sourceWorkspaceType
        )
        {
            string stateCode = "MD";
            List<EFPTotal> totals = new List<EFPTotal>();

            foreach (var company in dataProvider.CompaniesForState(stateCode))
            {
                string companyId = (string)company["CompanyID"];
                // Used only to build the local column name; for instance, "Quarterly" selects
                // QuarterlyLocalTaxWithheld. A null value yields just "LocalTaxWithheld", since C#
                // concatenation treats null as empty.
                string paymentFrequency = (string)company["PaymentFrequency"];

                decimal stateTaxLiability = dataProvider.TotalLiability(companyId, "US-MD", "Withholding", "State Income Tax");
                decimal localTaxLiability = dataProvider.TotalEmployeesForLocalColumn(
                    companyId, stateCode, null, null, paymentFrequency + "LocalTaxWithheld");
                decimal subtotalTaxWithheld = stateTaxLiability + localTaxLiability;
                // No credits, penalties or payments are applied, so the amount due always equals
                // the subtotal.
                decimal totalAmountDue = subtotalTaxWithheld;

                totals.Add(new EFPTotal("Maryland State Tax Withheld", stateTaxLiability, companyId, TotalType.CurrentStateTax));
                totals.Add(new EFPTotal("Maryland Local Tax Withheld", localTaxLiability, companyId, TotalType.CurrentLocalTax));
                totals.Add(new EFPTotal("Subtotal Tax Withheld", subtotalTaxWithheld, companyId));
                totals.Add(new EFPTotal("Total Amount Due", totalAmountDue, companyId));
                // Payment history is limited to the reporting-period dates, unlike the liability
                // totals above, which take no dates.
                totals.Add(new EFPTotal("Withholding Payments Made",
                    dataProvider.TotalPaymentHistoryBetweenDates(
                        companyId, "US-MD", "Withholding", null,
                        reportingPeriodStart, reportingPeriodEnd)
                    , companyId));
            }

            return totals;
        }
    }
}
