/*
 * Builds per-company totals for Philadelphia withholding filings. For each distinct company listed
 * for Pennsylvania, it asks the data provider for an employee count and for quarterly wages and
 * withheld tax under "US-PA-Philadelphia". Wages and tax are split into resident and non-resident
 * amounts by two sub-jurisdiction codes. It also reads payments made. When the source workspace
 * supports payments, it reports them and checks them against resident plus non-resident tax.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Syvetix.EFP
{
    /// <summary>
    /// Handles "Withholding" filings rather than "Annual Withholding", only for
    /// "US-PA-Philadelphia", at priority 1.
    /// </summary>
    public class PhiladelphiaWithholdingTotaler : IEFPTotaler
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
                case "Withholding":
                    return true;
            }
            return false;
        }
        public bool SupportsJurisdiction(string jurisdiction)
        {
            switch (jurisdiction)
            {
                case "US-PA-Philadelphia":
                    return true;
            }
            return false;
        }
        public int Priority => 1;
        public List<EFPTotal> GetTotals(IDataProvider dataProvider, Syvetix.EFP.EFPCommon.EFPWebServiceSpace.FilingInfo eFiling, DateTime reportingPeriodStart, DateTime reportingPeriodEnd, List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType)
        {
            List<EFPTotal> totals = new List<EFPTotal>();

            var filingJurisdiction = eFiling.Jurisdiction;
            // "US-PA-Philadelphia" yields "PA", which is used both for the company list and for
            // every column query.
            string stateAlphaCode = eFiling.Jurisdiction.Substring(3, 2);

            List<string> seenCompanyIds = new List<string>();

            foreach (var company in dataProvider.CompaniesForLocal(stateAlphaCode, null))
            {
                var currentCompanyId = company.GetString("CompanyID");
                var currentCompanyName = company.GetString("CompanyName");

                // A company returned more than once by the provider is totaled only the first
                // time.
                if (seenCompanyIds.Contains(currentCompanyId)) continue;
                seenCompanyIds.Add(currentCompanyId);

                // The employee count is filtered by the Philadelphia jurisdiction, like the sums below.
                int totalEmployeesWages = dataProvider.CountEmployeesForLocalColumn(currentCompanyId, stateAlphaCode, "US-PA-Philadelphia", null, "QuarterlyLocalWages");

                // The resident and non-resident queries differ only in the fourth argument, the
                // sub-jurisdiction code. Wages read "QuarterlyLocalWages" and tax reads
                // "QuarterlyLocalTaxWithheld".
                decimal quarterlyLocalWagesResident = dataProvider.TotalEmployeesForLocalColumn(currentCompanyId, stateAlphaCode, "US-PA-Philadelphia", "US-PA-PhiladelphiaCitySchoolDistrict/PhiladlephiaCity", "QuarterlyLocalWages");

                decimal quarterlyLocalWagesNonResident = dataProvider.TotalEmployeesForLocalColumn(currentCompanyId, stateAlphaCode, "US-PA-Philadelphia", "US-PA-Philadelphia(PhilCounty)", "QuarterlyLocalWages");

                decimal quarterlyLocalTaxWithheldResident = dataProvider.TotalEmployeesForLocalColumn(currentCompanyId, stateAlphaCode, "US-PA-Philadelphia", "US-PA-PhiladelphiaCitySchoolDistrict/PhiladlephiaCity", "QuarterlyLocalTaxWithheld");
                decimal quarterlyLocalTaxWithheldNonResident = dataProvider.TotalEmployeesForLocalColumn(currentCompanyId, stateAlphaCode, "US-PA-Philadelphia", "US-PA-Philadelphia(PhilCounty)", "QuarterlyLocalTaxWithheld");

                // Payments are summed for "Withholding" in the filing jurisdiction only.
                decimal quarterlyLocalPaymentsMade = dataProvider.TotalPaymentHistory(currentCompanyId, filingJurisdiction, "Withholding", null);

                // Only the employee count and, below, the payments carry specific TotalTypes; the
                // four wage and tax lines are Other.
                totals.Add(new EFPTotal("Total Employees", totalEmployeesWages, currentCompanyId, TotalType.Employees));
                totals.Add(new EFPTotal("Quarterly Local Wages (Resident)", quarterlyLocalWagesResident, currentCompanyId, TotalType.Other));
                totals.Add(new EFPTotal("Quarterly Local Wages (Non-Resident)", quarterlyLocalWagesNonResident, currentCompanyId, TotalType.Other));
                totals.Add(new EFPTotal("Quarterly Local Tax Withheld (Resident)", quarterlyLocalTaxWithheldResident, currentCompanyId, TotalType.Other));
                totals.Add(new EFPTotal("Quarterly Local Tax Withheld (Non-Resident)", quarterlyLocalTaxWithheldNonResident, currentCompanyId, TotalType.Other));

                // Example: resident tax 800 and non-resident tax 200 reach the validator as a
                // liability of 1000, next to the payments total, additionalErrors and the company
                // name.
                if (EFPCore.SupportsPayments(sourceWorkspaceType)) {
                totals.Add(new EFPTotal("Quarterly Local Payments Made", quarterlyLocalPaymentsMade, currentCompanyId, TotalType.LocalPaymentsMade));
                ValidationHelper.ValidatePaymentsEqualLiabilities(quarterlyLocalTaxWithheldNonResident + quarterlyLocalTaxWithheldResident, quarterlyLocalPaymentsMade, additionalErrors, currentCompanyName);
                }
            }

            return totals;
        }
    }
}
