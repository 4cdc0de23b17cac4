/*
 * Builds the Louisiana unemployment return summary. For each company the data provider lists under
 * LA, it gathers employee counts, wage totals, the company's tax rate and the unemployment
 * liabilities by category. Each of these becomes an EFPTotal row tagged with the company ID, and
 * all rows go into one list. The Supports methods and Priority describe when this totaler applies,
 * and GetTotals does the work. Each company also gets an informational rounding notice, and when
 * the workspace supports payments, its amount due is passed to the payment validator.
 */
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;
using System;
using System.Collections.Generic;

namespace Syvetix.EFP
{
    class LA_UnemploymentTotaler : IEFPTotaler
    {
        /// <summary>
        /// Only Filing and FilingAndPayment submissions are accepted; every other value returns
        /// false.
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
        /// Exact, case-sensitive comparison, so null or "unemployment" returns false.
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
        /// Matches the prefixed code only; the bare "LA" used inside GetTotals would return false
        /// here.
        /// </summary>
        public bool SupportsJurisdiction(String jurisdiction)
        {
            if (jurisdiction == "US-LA")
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
            List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType)
        {
            // Liability and payment lookups use the prefixed code, while company and employee
            // lookups use the bare abbreviation, so the two must be changed together.
            string jurisdiction = "US-LA";
            String stateAbbr = "LA";
            // One flat list holds the rows of every company, told apart only by companyId. With no
            // companies, the method returns an empty list and adds no notices.
            List<EFPTotal> totals = new List<EFPTotal>();
            foreach (Dictionary<string, object> companyInfo in dataProvider.CompaniesForState(stateAbbr))
            {
                // The Dictionary indexer throws if the key is missing, and the cast throws if the
                // stored value is not a string.
                string companyId = (string)companyInfo["CompanyID"];
                string companyName = (string)companyInfo["CompanyName"];
                decimal sutaTaxRate = companyInfo.GetDecimal("SutaTaxRate");
                var contributionsDue = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Employer");
                var interest = dataProvider.TotalLiability(companyId,   jurisdiction, "Unemployment", "Interest");
                var penalty = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Penalty");
                // Negating the credit category turns it into a positive deduction: a provider
                // value of -100 gives priorPayments 100.
                var priorPayments = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Credit") * -1;
                // Example: 1000 contributions + 20 penalty + 5 interest - 100 credit gives 925.
                var totalAmountDue = contributionsDue + penalty + interest - priorPayments;
                var totalPayments = dataProvider.TotalPaymentHistory(companyId, jurisdiction, "Unemployment");
                // Headcount is taken over the SUTA wage column, and this row is added without a
                // total type.
                totals.Add(new EFPTotal("Total Employees",      dataProvider.CountEmployeesForStateColumn(companyId, stateAbbr, "QuarterlySutaWages"), companyId));
                totals.Add(new EFPTotal("Worked On 12th of Month 1", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbr, "WorkedOn12th1"), companyId, TotalType.JurisdictionLevel9));
                totals.Add(new EFPTotal("Worked On 12th of Month 2", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbr, "WorkedOn12th2"), companyId, TotalType.JurisdictionLevel10));
                totals.Add(new EFPTotal("Worked On 12th of Month 3", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbr, "WorkedOn12th3"), companyId, TotalType.JurisdictionLevel11));
                totals.Add(new EFPTotal("Total Wages Paid",     dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbr, "QuarterlySutaWages"), companyId, TotalType.WagesTotal));
                totals.Add(new EFPTotal("Quarterly Excess Wages",         dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbr, "QuarterlySutaExcessWages"), companyId, TotalType.ExemptTotal));                
                totals.Add(new EFPTotal("Quarterly Taxable Wages",        dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbr, "QuarterlyTaxableWages"), companyId, TotalType.TaxableTotal));                
                totals.Add(new EFPTotal("Unemployment Tax Rate",        sutaTaxRate, companyId, TotalType.RateTotal));
                totals.Add(new EFPTotal("Quarterly Suta Tax Liability",    contributionsDue, companyId, TotalType.DueTotal));
                // The credit row is shown only when positive, but priorPayments is subtracted in
                // totalAmountDue in every case, so a negative value raises the amount due without
                // appearing as a row.
                if(priorPayments > 0)
                {
                    totals.Add(new EFPTotal("Credit",   priorPayments, companyId, TotalType.JurisdictionLevel30));
                }
                // Interest, penalty and the amount due share one total type and are distinguished
                // only by their labels.
                totals.Add(new EFPTotal("Interest",     interest, companyId, TotalType.JurisdictionLevel304));
                totals.Add(new EFPTotal("Penalty",     penalty, companyId, TotalType.JurisdictionLevel304));
                totals.Add(new EFPTotal("Total Amount Due",   totalAmountDue, companyId, TotalType.JurisdictionLevel304));
                // Added once per company, whether or not payments are checked.
                additionalErrors.Add(new EFPError("Louisiana rounds wage totals upon submission, which is reflected in the summary above.", EFPErrorType.Informational, EFPErrorSeverity.Warning, companyId, null, companyName, null, null, 0, null));
                // Payment rows and payment checks happen only for workspace types that support
                // payments.
                if (EFPCore.SupportsPayments(sourceWorkspaceType))
                {
                    totals.Add(new EFPTotal("Payments Made",      totalPayments, companyId, TotalType.PaymentsMade));
                    // Receives the net amount due after the credit, and the same error list, so
                    // any findings sit beside the rounding notice for this company.
                    ValidationHelper.ValidatePaymentsEqualLiabilities(totalAmountDue, totalPayments, additionalErrors, companyName);
                }
            }
            return totals;
        }
    }
}
