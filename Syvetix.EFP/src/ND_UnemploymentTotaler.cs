/*
 * Builds the North Dakota unemployment return summary. For each company under ND, it reads
 * employee counts, wage totals, the company rate and the contribution, penalty, interest and
 * credit liabilities. It appends these, plus a total amount due, as EFPTotal rows keyed by company
 * ID to one list. The credit is always reported, labelled as an adjustment for prior balance. No
 * rounding notice is added, and payments are reported and validated only when the workspace type
 * supports them.
 */
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;
using System;
using System.Collections.Generic;

namespace Syvetix.EFP
{
    class ND_UnemploymentTotaler : IEFPTotaler
    {
        /// <summary>
        /// Any submission type other than Filing or FilingAndPayment is rejected.
        /// </summary>
        public bool SupportsSubmissionType(SubmissionType submissionType)
        {
            if (submissionType == SubmissionType.Filing || submissionType == SubmissionType.FilingAndPayment)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Exact, case-sensitive comparison; null returns false.
        /// </summary>
        public bool SupportsAtlasType(String atlasType)
        {
            if(atlasType == "Unemployment")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Matches only the prefixed "US-ND" code.
        /// </summary>
        public bool SupportsJurisdiction(String jurisdiction)
        {
            if (jurisdiction == "US-ND")
            {
                return true;
            }
            return false;
        }

        public int Priority
        {
            get { return 4; }
        }

        public List<EFPTotal> GetTotals(IDataProvider dataProvider,
            FilingInfo eFiling,
            DateTime reportingPeriodStart,
            DateTime reportingPeriodEnd,
            List<EFPTotal> totalsFromCreator,
            List<EFPError> additionalErrors,
            SourceWorkspaceType sourceWorkspaceType)
        {
            // Liability and payment lookups take the prefixed code, and company and employee
            // lookups take the bare abbreviation.
            string jurisdiction = "US-ND";
            String stateAbbr = "ND";
            // All companies' rows accumulate here; an empty company list gives an empty result.
            List<EFPTotal> totals = new List<EFPTotal>();
            foreach (Dictionary<string, object> companyInfo in dataProvider.CompaniesForState(stateAbbr))
            {
                // The indexer throws on a missing key, and the cast throws on a non-string value.
                string companyId = (string)companyInfo["CompanyID"];
                string companyName = (string)companyInfo["CompanyName"];
                decimal sutaTaxRate = companyInfo.GetDecimal("SutaTaxRate");
                var contributionsDue = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Employer");
                var penalty = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Penalty");
                var interest = dataProvider.TotalLiability(companyId,   jurisdiction, "Unemployment", "Interest");
                // Negated so that a provider value of -100 is subtracted as 100.
                var priorPayments = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Credit") * -1;
                // Example: 1000 contributions + 20 penalty + 5 interest - 100 credit = 925.
                var totalAmountDue = contributionsDue + penalty + interest - priorPayments;
                var totalPayments = dataProvider.TotalPaymentHistory(companyId, jurisdiction, "Unemployment");
                // Headcount over the SUTA wage column, with no total type argument.
                totals.Add(new EFPTotal("Total Employees",      dataProvider.CountEmployeesForStateColumn(companyId, stateAbbr, "QuarterlySutaWages"), companyId));
                totals.Add(new EFPTotal("Worked On 12th of Month 1", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbr, "WorkedOn12th1"), companyId, TotalType.JurisdictionLevel9));
                totals.Add(new EFPTotal("Worked On 12th of Month 2", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbr, "WorkedOn12th2"), companyId, TotalType.JurisdictionLevel10));
                totals.Add(new EFPTotal("Worked On 12th of Month 3", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbr, "WorkedOn12th3"), companyId, TotalType.JurisdictionLevel11));
                totals.Add(new EFPTotal("Total Wages Paid",     dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbr, "QuarterlySutaWages"), companyId, TotalType.WagesTotal));
                totals.Add(new EFPTotal("Excess Wages",         dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbr, "QuarterlySutaExcessWages"), companyId, TotalType.ExemptTotal));                
                totals.Add(new EFPTotal("Taxable Wages",        dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbr, "QuarterlyTaxableWages"), companyId, TotalType.TaxableTotal));                
                totals.Add(new EFPTotal("Unemployment Tax Rate",        sutaTaxRate, companyId, TotalType.RateTotal));
                totals.Add(new EFPTotal("Contribution Due",    contributionsDue, companyId, TotalType.DueTotal));
                // The negated credit is reported under this label and is always emitted, even at
                // zero.
                totals.Add(new EFPTotal("Adjustments for Prior Balance",   priorPayments, companyId, TotalType.JurisdictionLevel30));
                totals.Add(new EFPTotal("Penalty",     penalty, companyId, TotalType.MiscTotal27));
                totals.Add(new EFPTotal("Interest",     interest, companyId, TotalType.MiscTotal28));
                totals.Add(new EFPTotal("Total Amount Due",     totalAmountDue, companyId, TotalType.JurisdictionLevel304));
                // Payment rows and validation occur only for workspace types that support
                // payments.
                if (EFPCore.SupportsPayments(sourceWorkspaceType))
                {
                    totals.Add(new EFPTotal("Payments Made",      totalPayments, companyId, TotalType.PaymentsMade));
                    // Validated against the after-credit total, with findings added to the
                    // caller's error list.
                    ValidationHelper.ValidatePaymentsEqualLiabilities(totalAmountDue, totalPayments, additionalErrors, companyName);
                }
            }
            return totals;
        }
    }
}
