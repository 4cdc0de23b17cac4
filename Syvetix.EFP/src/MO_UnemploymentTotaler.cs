/*
 * Builds the Missouri unemployment return summary. For each company under MO, it reads counts,
 * wages, the company rate and seven liability categories from the provider. From these it derives
 * two sums: an outstanding amount without the automation surcharge or credit, and a total amount
 * due with both. All rows are appended to one list keyed by company ID. The Supports methods and
 * Priority say when the totaler applies. No rounding notice is added, and payments are listed and
 * validated only for workspaces that support them.
 */
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;
using System;
using System.Collections.Generic;

namespace Syvetix.EFP
{
    class MO_UnemploymentTotaler : IEFPTotaler
    {
        /// <summary>
        /// Accepts Filing and FilingAndPayment only.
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
        /// Exact, case-sensitive match; null returns false.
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
        /// Only the prefixed "US-MO" code matches.
        /// </summary>
        public bool SupportsJurisdiction(String jurisdiction)
        {
            if (jurisdiction == "US-MO")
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
            List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType)
        {
            // The prefixed code goes to liability and payment lookups, and the bare abbreviation
            // goes to company and employee lookups.
            string jurisdiction = "US-MO";
            String stateAbbr = "MO";
            // Shared across companies; rows are distinguished only by companyId, and no companies
            // means an empty list.
            List<EFPTotal> totals = new List<EFPTotal>();
            foreach (Dictionary<string, object> companyInfo in dataProvider.CompaniesForState(stateAbbr))
            {
                // Missing keys or non-string values make the indexer or the cast throw.
                string companyId = (string)companyInfo["CompanyID"];
                string companyName = (string)companyInfo["CompanyName"];
                decimal sutaTaxRate = companyInfo.GetDecimal("SutaTaxRate");
                var contributionsDue = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Employer");
                var penalty = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Penalty");
                var interest = dataProvider.TotalLiability(companyId,   jurisdiction, "Unemployment", "Interest");
                // Negated so that a credit value of -100 is carried as a deduction of 100.
                var priorPayments = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Credit") * -1;
                var automationSurcharge = dataProvider.TotalLiability(companyId,   jurisdiction, "Unemployment", "Automation Surcharge");
                var priorUnderpayment = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Previous Underpayment");
                // The category text is passed to the provider exactly as written, so its spelling
                // must not be changed on one side only.
                var federalInterestAssesment = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Federal Interest Assesment");
                // Excludes the automation surcharge and the credit. Example: 1000 + 0 penalty + 50
                // underpayment + 10 federal + 5 interest = 1065.
                var totalOutstandingAmount = contributionsDue + penalty + priorUnderpayment + federalInterestAssesment + interest;
                // Adds the surcharge and subtracts the credit. Continuing the example with a
                // surcharge of 20 and a credit of 100 gives 1065 + 20 - 100 = 985.
                var totalAmountDue = contributionsDue + penalty + priorUnderpayment + federalInterestAssesment + automationSurcharge + interest  - priorPayments;
                var totalPayments = dataProvider.TotalPaymentHistory(companyId, jurisdiction, "Unemployment");
                // Headcount over the SUTA wage column, added without a total type.
                totals.Add(new EFPTotal("Total Employees",      dataProvider.CountEmployeesForStateColumn(companyId, stateAbbr, "QuarterlySutaWages"), companyId));
                totals.Add(new EFPTotal("Worked On 12th of Month 1", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbr, "WorkedOn12th1"), companyId, TotalType.JurisdictionLevel9));
                totals.Add(new EFPTotal("Worked On 12th of Month 2", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbr, "WorkedOn12th2"), companyId, TotalType.JurisdictionLevel10));
                totals.Add(new EFPTotal("Worked On 12th of Month 3", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbr, "WorkedOn12th3"), companyId, TotalType.JurisdictionLevel11));
                totals.Add(new EFPTotal("Total Wages Paid",     dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbr, "QuarterlySutaWages"), companyId, TotalType.WagesTotal));
                totals.Add(new EFPTotal("Excess Wages",         dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbr, "QuarterlySutaExcessWages"), companyId, TotalType.ExemptTotal));
                totals.Add(new EFPTotal("Taxable Wages",        dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbr, "QuarterlyTaxableWages"), companyId, TotalType.TaxableTotal));
                totals.Add(new EFPTotal("Unemployment Tax Rate",        sutaTaxRate, companyId, TotalType.RateTotal));
                totals.Add(new EFPTotal("Contributions Due",    contributionsDue, companyId, TotalType.DueTotal));
                // Federal assessment and interest share MiscTotal28 and differ only by label.
                totals.Add(new EFPTotal("Federal Advances Interest Assesment", federalInterestAssesment, companyId, TotalType.MiscTotal28));
                totals.Add(new EFPTotal("Interest",     interest, companyId, TotalType.MiscTotal28));
                totals.Add(new EFPTotal("Penalty",     penalty, companyId, TotalType.MiscTotal27));
                // Reported separately from the total due so the surcharge and credit appear as
                // their own lines between the two sums.
                totals.Add(new EFPTotal("Outstanding Amount",   totalOutstandingAmount, companyId, TotalType.JurisdictionLevel304));
                totals.Add(new EFPTotal("Automation Surcharge",   automationSurcharge, companyId, TotalType.JurisdictionLevel304));
                // The credit row appears only when positive, yet priorPayments is subtracted in
                // totalAmountDue regardless.
                if (priorPayments > 0)
                {
                    totals.Add(new EFPTotal("Credit",   priorPayments, companyId, TotalType.JurisdictionLevel30));
                }
                totals.Add(new EFPTotal("Total Amount Due",     totalAmountDue, companyId, TotalType.JurisdictionLevel304));
                // Payment rows and validation apply only to workspace types that support payments.
                if (EFPCore.SupportsPayments(sourceWorkspaceType))
                {
                    totals.Add(new EFPTotal("Payments Made",      totalPayments, companyId, TotalType.PaymentsMade));
                    // Checks against the full total, including the surcharge and minus the credit,
                    // rather than the outstanding amount.
                    ValidationHelper.ValidatePaymentsEqualLiabilities(totalAmountDue, totalPayments, additionalErrors, companyName);
                }
            }
            return totals;
        }
    }
}
