/*
 * Builds the Montana unemployment return summary. For each company under MT, it reads counts,
 * wages, the company rate and liability categories, including adjustments to prior periods. It
 * derives a balance due before the credit and a total amount due after it. All rows are appended
 * to one list keyed by company ID, and the credit row is always present. No rounding notice is
 * added, and payments are listed and validated only when the workspace type supports them.
 */
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;
using System;
using System.Collections.Generic;

namespace Syvetix.EFP
{
    class MT_UnemploymentTotaler : IEFPTotaler
    {
        /// <summary>
        /// Only Filing and FilingAndPayment return true.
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
        /// Exact, case-sensitive match on the type name; null gives false.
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
        /// Accepts only "US-MT", not the bare abbreviation.
        /// </summary>
        public bool SupportsJurisdiction(String jurisdiction)
        {
            if (jurisdiction == "US-MT")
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
            // The prefixed code serves liability and payment lookups, and the bare abbreviation
            // serves company and employee lookups.
            string jurisdiction = "US-MT";
            String stateAbbr = "MT";
            // Rows of all companies go into this single list; no companies yields an empty list.
            List<EFPTotal> totals = new List<EFPTotal>();
            foreach (Dictionary<string, object> companyInfo in dataProvider.CompaniesForState(stateAbbr))
            {
                // Throws when the key is missing or the value is not a string.
                string companyId = (string)companyInfo["CompanyID"];
                string companyName = (string)companyInfo["CompanyName"];
                decimal sutaTaxRate = companyInfo.GetDecimal("SutaTaxRate");
                var contributionsDue = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Employer");
                var penalty = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Penalty");
                var interest = dataProvider.TotalLiability(companyId,   jurisdiction, "Unemployment", "Interest");
                // The negation turns a credit of -100 from the provider into a deduction of 100.
                var priorPayments = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Credit") * -1;
                // Adjustments are added, not negated, so a negative adjustment lowers both sums.
                var adjustments = dataProvider.TotalLiability(companyId,   jurisdiction, "Unemployment", "Adjustment");
                // Example: 1000 contributions + 20 penalty + 5 interest + 15 adjustments = 1040.
                var totalBalanceDue = contributionsDue + penalty + interest + adjustments;
                // The balance minus the credit: with a credit of 100, 1040 becomes 940.
                var totalAmountDue = contributionsDue + penalty + interest + adjustments - priorPayments;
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
                totals.Add(new EFPTotal("Total Tax Due",    contributionsDue, companyId, TotalType.DueTotal));
                // Always emitted, even when the credit is zero or negative; it shares
                // JurisdictionLevel30 with the adjustments row.
                totals.Add(new EFPTotal("Credit",   priorPayments, companyId, TotalType.JurisdictionLevel30));
                totals.Add(new EFPTotal("Adjustments to prior Quarters",   adjustments, companyId, TotalType.JurisdictionLevel30));
                // Balance Due and Total Amount Due share JurisdictionLevel304 and are told apart
                // by label.
                totals.Add(new EFPTotal("Balance Due",   totalBalanceDue, companyId, TotalType.JurisdictionLevel304));
                totals.Add(new EFPTotal("Penalty",     penalty, companyId, TotalType.MiscTotal27));
                totals.Add(new EFPTotal("Interest",     interest, companyId, TotalType.MiscTotal28));
                totals.Add(new EFPTotal("Total Amount Due",     totalAmountDue, companyId, TotalType.JurisdictionLevel304));
                // Payments are added and checked only for workspace types that support them.
                if (EFPCore.SupportsPayments(sourceWorkspaceType))
                {
                    totals.Add(new EFPTotal("Payments Made",      totalPayments, companyId, TotalType.PaymentsMade));
                    // The check uses the after-credit total, including adjustments.
                    ValidationHelper.ValidatePaymentsEqualLiabilities(totalAmountDue, totalPayments, additionalErrors, companyName);
                }
            }
            return totals;
        }
    }
}
