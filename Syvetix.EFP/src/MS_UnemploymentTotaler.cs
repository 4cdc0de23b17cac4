/*
 * Builds the Mississippi unemployment return summary. For each company under MS, it gathers
 * counts, wages and liabilities, including a process cost and a training contribution. It reads a
 * training tax rate and a flag from the provider's parameters; when the flag is set, the training
 * rate is taken out of the reported SUTA rate. Two sums are derived, one before and one after the
 * credit, and rows are appended per company to a single list. Process cost and credit rows appear
 * only when positive. Payments are reported and validated only for workspaces that support them.
 */
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;
using System;
using System.Collections.Generic;

namespace Syvetix.EFP
{
    class MS_UnemploymentTotaler : IEFPTotaler
    {
        /// <summary>
        /// True only for Filing and FilingAndPayment.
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
        /// Case-sensitive exact comparison; null yields false.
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
        /// Only the prefixed form "US-MS" is accepted.
        /// </summary>
        public bool SupportsJurisdiction(String jurisdiction)
        {
            if (jurisdiction == "US-MS")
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
            string jurisdiction = "US-MS";
            String stateAbbr = "MS";
            // Holds rows for every company in turn. An empty company list returns an empty list.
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
                // The credit category is negated, so a provider value of -100 becomes a 100
                // deduction.
                var priorPayments = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Credit") * -1;
                var processCost = dataProvider.TotalLiability(companyId,   jurisdiction, "Unemployment", "Process Cost");
                var trainingContribution = dataProvider.TotalLiability(companyId,   jurisdiction, "Unemployment", "Training Contribution");
                // Sum of all charges before the credit; reported as Total Contributions Due.
                var totalContributionsDue = contributionsDue + penalty + processCost + trainingContribution + interest;
                // Same sum minus the credit. Example: 1000 + 20 penalty + 10 process + 30 training
                // + 5 interest = 1065, and with a credit of 100 this gives 965.
                var totalBalanceDue = contributionsDue + penalty + processCost + trainingContribution + interest - priorPayments;
                var totalPayments = dataProvider.TotalPaymentHistory(companyId, jurisdiction, "Unemployment");
                // The parameter values do not depend on the company, but they are read again on
                // each iteration.
                var trainingTaxRate = dataProvider.GetEParameterDecimal("TrainingTaxRate");
                var trainingTaxRateIncluded = dataProvider.GetEParameterBoolean("IsTTRateIncludedInSutaTaxRate");
                // Only the reported rate changes; the liability sums above are untouched. Example:
                // a SUTA rate of 2.7 and a training rate of 0.2 with the flag set reports 2.5.
                if (trainingTaxRateIncluded)
                {
                    sutaTaxRate = sutaTaxRate - trainingTaxRate;
                }
                // Headcount over the SUTA wage column, with no total type given.
                totals.Add(new EFPTotal("Total Employees",      dataProvider.CountEmployeesForStateColumn(companyId, stateAbbr, "QuarterlySutaWages"), companyId));
                totals.Add(new EFPTotal("Worked On 12th of Month 1", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbr, "WorkedOn12th1"), companyId, TotalType.JurisdictionLevel9));
                totals.Add(new EFPTotal("Worked On 12th of Month 2", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbr, "WorkedOn12th2"), companyId, TotalType.JurisdictionLevel10));
                totals.Add(new EFPTotal("Worked On 12th of Month 3", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbr, "WorkedOn12th3"), companyId, TotalType.JurisdictionLevel11));
                totals.Add(new EFPTotal("Total Wages Paid",     dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbr, "QuarterlySutaWages"), companyId, TotalType.WagesTotal));
                totals.Add(new EFPTotal("Excess Wages",         dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbr, "QuarterlySutaExcessWages"), companyId, TotalType.ExemptTotal));                
                totals.Add(new EFPTotal("Taxable Wages",        dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbr, "QuarterlyTaxableWages"), companyId, TotalType.TaxableTotal));                
                totals.Add(new EFPTotal("Unemployment Tax Rate",        sutaTaxRate, companyId, TotalType.RateTotal));
                totals.Add(new EFPTotal("Unemployment Contributions Due",    contributionsDue, companyId, TotalType.DueTotal));
                // The training rate is reported as its own row, so the SUTA rate row above
                // excludes it whenever the flag is set.
                totals.Add(new EFPTotal("Training Tax Rate",   trainingTaxRate, companyId, TotalType.JurisdictionLevel304));
                totals.Add(new EFPTotal("Training Contributions Due",   trainingContribution, companyId, TotalType.JurisdictionLevel304));
                totals.Add(new EFPTotal("Total Contributions Due",   totalContributionsDue, companyId, TotalType.JurisdictionLevel304));

                // The process cost row is omitted when zero or negative, but processCost is still
                // part of both sums.
                if (processCost > 0)
                {
                    totals.Add(new EFPTotal("Process Cost",   processCost, companyId, TotalType.MiscTotal28));
                }
                totals.Add(new EFPTotal("Interest",     interest, companyId, TotalType.MiscTotal28));
                totals.Add(new EFPTotal("Penalty",     penalty, companyId, TotalType.MiscTotal27));
                // The credit row is shown only when positive; totalBalanceDue subtracts
                // priorPayments in every case.
                if (priorPayments > 0)
                {
                    totals.Add(new EFPTotal("Credit",   priorPayments, companyId, TotalType.JurisdictionLevel30));
                }
                totals.Add(new EFPTotal("Total Amount Due",     totalBalanceDue, companyId, TotalType.JurisdictionLevel304));
                // Payment rows and validation are limited to workspace types that support
                // payments.
                if (EFPCore.SupportsPayments(sourceWorkspaceType))
                {
                    totals.Add(new EFPTotal("Payments Made",      totalPayments, companyId, TotalType.PaymentsMade));
                    // Validated against totalBalanceDue, the after-credit figure, not
                    // totalContributionsDue.
                    ValidationHelper.ValidatePaymentsEqualLiabilities(totalBalanceDue, totalPayments, additionalErrors, companyName);
                }
            }
            return totals;
        }
    }
}
