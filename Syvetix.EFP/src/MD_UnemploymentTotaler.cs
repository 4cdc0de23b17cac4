/*
 * Builds the Maryland unemployment return summary. For each company the provider lists under MD,
 * it reads employee counts, wage totals, the company rate and several liability categories,
 * including a previous underpayment. These are appended as EFPTotal rows keyed by company ID. The
 * Supports methods and Priority state when the totaler applies, and GetTotals produces the rows.
 * Every company gets a rounding notice in the caller's error list, and payment rows and the
 * payment check are added only for workspaces that support payments.
 */
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;
using System;
using System.Collections.Generic;

namespace Syvetix.EFP
{
    class MD_UnemploymentTotaler : IEFPTotaler
    {
        /// <summary>
        /// Returns true only for Filing and FilingAndPayment; all other submission types are
        /// rejected.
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
        /// Case-sensitive exact match; any other spelling or null gives false.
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
        /// Requires the prefixed "US-MD" form, not the bare abbreviation.
        /// </summary>
        public bool SupportsJurisdiction(String jurisdiction)
        {
            if (jurisdiction == "US-MD")
            {
                return true;
            }
            return false;
        }

        public int Priority
        {
            get { return 1; }
        }

        public List<EFPTotal> GetTotals(IDataProvider dataProvider,
            FilingInfo eFiling,
            DateTime reportingPeriodStart,
            DateTime reportingPeriodEnd,
            List<EFPTotal> totalsFromCreator,
            List<EFPError> additionalErrors,
            SourceWorkspaceType sourceWorkspaceType)
        {
            // The prefixed code feeds liability and payment lookups, and the bare abbreviation
            // feeds company and employee lookups; both must name the same state.
            string jurisdiction = "US-MD";
            String stateAbbr = "MD";
            // Rows for all companies accumulate here in company order. An empty company list
            // yields an empty result and no notices.
            List<EFPTotal> totals = new List<EFPTotal>();
            foreach (Dictionary<string, object> companyInfo in dataProvider.CompaniesForState(stateAbbr))
            {
                // Throws if the key is absent or its value is not a string.
                string companyId = (string)companyInfo["CompanyID"];
                string companyName = (string)companyInfo["CompanyName"];
                decimal sutaTaxRate = companyInfo.GetDecimal("SutaTaxRate");
                var contributionsDue = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Employer");
                var penalty = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Penalty");
                var interest = dataProvider.TotalLiability(companyId,   jurisdiction, "Unemployment", "Interest");
                // The credit category is negated so it can be subtracted: a provider value of -100
                // becomes 100.
                var priorPayments = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Credit") * -1;
                // Unlike the plain charges, this category is part of the Maryland sum and has its
                // own row.
                var priorUnderpayment = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Previous Underpayment");
                // Example: 1000 contributions + 20 penalty + 50 underpayment + 5 interest - 100
                // credit = 975.
                var totalAmountDue = contributionsDue + penalty + priorUnderpayment + interest - priorPayments;
                var totalPayments = dataProvider.TotalPaymentHistory(companyId, jurisdiction, "Unemployment");

                // Employee count over the SUTA wage column, added with no total type argument.
                totals.Add(new EFPTotal("Total Employees",      dataProvider.CountEmployeesForStateColumn(companyId, stateAbbr, "QuarterlySutaWages"), companyId));
                totals.Add(new EFPTotal("Worked On 12th of Month 1", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbr, "WorkedOn12th1"), companyId, TotalType.JurisdictionLevel9));
                totals.Add(new EFPTotal("Worked On 12th of Month 2", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbr, "WorkedOn12th2"), companyId, TotalType.JurisdictionLevel10));
                totals.Add(new EFPTotal("Worked On 12th of Month 3", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbr, "WorkedOn12th3"), companyId, TotalType.JurisdictionLevel11));
                totals.Add(new EFPTotal("Total Wages Paid",     dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbr, "QuarterlySutaWages"), companyId, TotalType.WagesTotal));
                totals.Add(new EFPTotal("Excess Wages",         dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbr, "QuarterlySutaExcessWages"), companyId, TotalType.ExemptTotal));
                totals.Add(new EFPTotal("Taxable Wages",        dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbr, "QuarterlyTaxableWages"), companyId, TotalType.TaxableTotal));
                totals.Add(new EFPTotal("Employer Tax Rate",        sutaTaxRate, companyId, TotalType.RateTotal));
                totals.Add(new EFPTotal("Employer Tax",    contributionsDue, companyId, TotalType.DueTotal));
                // Interest and penalty get distinct misc total types here, whereas the
                // underpayment and the amount due share JurisdictionLevel304.
                totals.Add(new EFPTotal("Interest",     interest, companyId, TotalType.MiscTotal28));
                totals.Add(new EFPTotal("Penalty",     penalty, companyId, TotalType.MiscTotal27));
                totals.Add(new EFPTotal("Previous Underpayment",     priorUnderpayment, companyId, TotalType.JurisdictionLevel304));
                // The credit row is emitted for every company, even when priorPayments is zero or
                // negative.
                totals.Add(new EFPTotal("Credit",   priorPayments, companyId, TotalType.JurisdictionLevel30));
                totals.Add(new EFPTotal("Total Amount Due",     totalAmountDue, companyId, TotalType.JurisdictionLevel304));
                // Informational notice added unconditionally, once per company.
                additionalErrors.Add(new EFPError("Maryland rounds wage totals upon submission, which is reflected in the summary above.", EFPErrorType.Informational, EFPErrorSeverity.Warning, companyId, null, companyName, null, null, 0, null));
                // Payments are reported and validated only when the workspace type supports them.
                if (EFPCore.SupportsPayments(sourceWorkspaceType))
                {
                    totals.Add(new EFPTotal("Payments Made",      totalPayments, companyId, TotalType.PaymentsMade));
                    // The validator is given the net amount due after credit and the shared error
                    // list, so its findings join the rounding notice.
                    ValidationHelper.ValidatePaymentsEqualLiabilities(totalAmountDue, totalPayments, additionalErrors, companyName);
                }
            }
            return totals;
        }
    }
}
