/*
 * Builds per-company annual totals for Pennsylvania local withholding filings other than
 * Philadelphia. Unless the filing's friendly name contains "Non-Combined", the jurisdiction filter
 * is set to null. In that case the "US" withholding liabilities and payments are subtracted from
 * the amounts queried with the null jurisdiction. For each distinct company it reads the employee
 * count, local wages, withheld tax, the four calendar-quarter liabilities of the reporting year
 * and payments made. When the source workspace supports payments, it also reports payments and
 * checks them against the annual withheld tax.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Syvetix.EFP
{
    public class PALocalAnnualWithholdingTotaler : IEFPTotaler
    {
        public bool SupportsSubmissionType(SubmissionType submissionType)
        {
            switch (submissionType)
            {
                case SubmissionType.FilingOnly:
                    return true;
                case SubmissionType.FilingAndPayment:
                    return true;
            }
            return false;
        }
        public bool SupportsAtlasType(string atlasType)
        {
            switch (atlasType)
            {
                case "Annual Withholding":
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Accepts any jurisdiction starting "US-PA" with more characters after it, except
        /// "US-PA-Philadelphia". Bare "US-PA" is rejected, and a null jurisdiction throws on
        /// StartsWith.
        /// </summary>
        public bool SupportsJurisdiction(string jurisdiction)
        {
            if (jurisdiction.StartsWith("US-PA") && jurisdiction.Length > 5 && jurisdiction != "US-PA-Philadelphia")
                return true;
            return false;
        }
        public int Priority => 3;
        public List<EFPTotal> GetTotals(IDataProvider dataProvider, Syvetix.EFP.EFPCommon.EFPWebServiceSpace.FilingInfo eFiling, DateTime reportingPeriodStart, DateTime reportingPeriodEnd, List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType)
        {
            List<EFPTotal> totals = new List<EFPTotal>();


            string filingJurisdiction = eFiling.Jurisdiction;
            // "US-PA-..." yields "PA", which is passed as the state code to every provider query
            // below.
            string stateAlphaCode = eFiling.Jurisdiction.Substring(3, 2);

            if (filingJurisdiction.StartsWith("US-PA-") && filingJurisdiction != "US-PA-Philadelphia")
            {
                // A null FriendlyName becomes "", so Contains returns false and the filing is
                // treated as combined.
                if (!(eFiling.FriendlyName ?? "").Contains("Non-Combined"))
                {
                    filingJurisdiction = null;
                }
            }

            List<string> seenCompanyIds = new List<string>();

            // filingJurisdiction is null for combined filings and the specific local code for
            // "Non-Combined" ones; every query below uses it.
            foreach (var company in dataProvider.CompaniesForLocal(stateAlphaCode, filingJurisdiction))
            {
                var currentCompanyId = company.GetString("CompanyID");
                var currentCompanyName = company.GetString("CompanyName");

                // Repeated company IDs are skipped so each company gets one block of totals.
                if (seenCompanyIds.Contains(currentCompanyId)) continue;
                seenCompanyIds.Add(currentCompanyId);


                // These stay 0 for "Non-Combined" filings, so the subtractions below leave that
                // jurisdiction's own figures unchanged.
                decimal q1ExpectedAmount = 0.0m;
                decimal q2ExpectedAmount = 0.0m;
                decimal q3ExpectedAmount = 0.0m;
                decimal q4ExpectedAmount = 0.0m;
                decimal totalPaymentsReported = 0.0m;
                // For combined filings, the quarterly "US" liabilities and "US" payments are read
                // so they can be removed from the null-jurisdiction amounts.
                if (filingJurisdiction == null)
                {
                    // Quarters are fixed calendar quarters of reportingPeriodEnd's year, whatever
                    // the reporting period's own bounds.
                    q1ExpectedAmount = dataProvider.TotalLiabilityBetweenDates(currentCompanyId, "US", "Withholding", null, new DateTime(reportingPeriodEnd.Year, 1, 1), new DateTime(reportingPeriodEnd.Year, 3, 31));
                    q2ExpectedAmount = dataProvider.TotalLiabilityBetweenDates(currentCompanyId, "US", "Withholding", null, new DateTime(reportingPeriodEnd.Year, 4, 1), new DateTime(reportingPeriodEnd.Year, 6, 30));
                    q3ExpectedAmount = dataProvider.TotalLiabilityBetweenDates(currentCompanyId, "US", "Withholding", null, new DateTime(reportingPeriodEnd.Year, 7, 1), new DateTime(reportingPeriodEnd.Year, 9, 30));
                    q4ExpectedAmount = dataProvider.TotalLiabilityBetweenDates(currentCompanyId, "US", "Withholding", null, new DateTime(reportingPeriodEnd.Year, 10, 1), new DateTime(reportingPeriodEnd.Year, 12, 31));

                    totalPaymentsReported = dataProvider.TotalPaymentHistory(company.GetString("CompanyID"), "US", "Withholding", null);
                }

                var totalEmployees = dataProvider.TotalEmployeesForLocal(currentCompanyId, stateAlphaCode, filingJurisdiction, null);

                // Wages come from the "AnnualLocalTaxWages" column and tax from
                // "AnnualLocalTaxWithheld", both through the PA-specific column total.
                decimal totalLocalWages = dataProvider.TotalEmployeesForLocalPAColumn(currentCompanyId, stateAlphaCode, filingJurisdiction, null, "AnnualLocalTaxWages");
                decimal totalAnnualLocalTaxWithheld = dataProvider.TotalEmployeesForLocalPAColumn(currentCompanyId, stateAlphaCode, filingJurisdiction, null, "AnnualLocalTaxWithheld");

                // Example: for a combined filing with a null-jurisdiction Q1 liability of 1500 and
                // a "US" Q1 liability of 1000, First Quarter Tax Withheld is 500. Payments are
                // reduced the same way.
                var paymentsMade = dataProvider.TotalPaymentHistory(company.GetString("CompanyID"), filingJurisdiction, "Withholding", null) - totalPaymentsReported;
                var q1ActualAmount = dataProvider.TotalLiabilityBetweenDates(currentCompanyId, filingJurisdiction, "Withholding", null, new DateTime(reportingPeriodEnd.Year, 1, 1), new DateTime(reportingPeriodEnd.Year, 3, 31)) - q1ExpectedAmount;
                var q2ActualAmount = dataProvider.TotalLiabilityBetweenDates(currentCompanyId, filingJurisdiction, "Withholding", null, new DateTime(reportingPeriodEnd.Year, 4, 1), new DateTime(reportingPeriodEnd.Year, 6, 30)) - q2ExpectedAmount;
                var q3ActualAmount = dataProvider.TotalLiabilityBetweenDates(currentCompanyId, filingJurisdiction, "Withholding", null, new DateTime(reportingPeriodEnd.Year, 7, 1), new DateTime(reportingPeriodEnd.Year, 9, 30)) - q3ExpectedAmount;
                var q4ActualAmount = dataProvider.TotalLiabilityBetweenDates(currentCompanyId, filingJurisdiction, "Withholding", null, new DateTime(reportingPeriodEnd.Year, 10, 1), new DateTime(reportingPeriodEnd.Year, 12, 31)) - q4ExpectedAmount;


                totals.Add(new EFPTotal("Total Employees", totalEmployees, currentCompanyId, TotalType.Employees));

                totals.Add(new EFPTotal("Annual Local Wages", totalLocalWages, currentCompanyId, TotalType.LocalWages));

                totals.Add(new EFPTotal("First Quarter Tax Withheld", q1ActualAmount, currentCompanyId, TotalType.Other));

                totals.Add(new EFPTotal("Second Quarter Tax Withheld", q2ActualAmount, currentCompanyId, TotalType.Other));

                totals.Add(new EFPTotal("Third Quarter Tax Withheld", q3ActualAmount, currentCompanyId, TotalType.Other));

                totals.Add(new EFPTotal("Fourth Quarter Tax Withheld", q4ActualAmount, currentCompanyId, TotalType.Other));

                totals.Add(new EFPTotal("Total Annual Local Tax Withheld", totalAnnualLocalTaxWithheld, currentCompanyId, TotalType.LocalTaxWithheld));

                // The payments line and the check run only for workspaces that support payments.
                // The check compares the provider's annual withheld column, not the sum of the
                // four quarters, and adds any errors to additionalErrors under the company name.
                if (EFPCore.SupportsPayments(sourceWorkspaceType)) {
                totals.Add(new EFPTotal("Annual Local Payments Made", paymentsMade, currentCompanyId, TotalType.Other));
                ValidationHelper.ValidatePaymentsEqualLiabilities(totalAnnualLocalTaxWithheld, paymentsMade, additionalErrors, currentCompanyName);
                }
            }

            return totals;
        }
    }
}
