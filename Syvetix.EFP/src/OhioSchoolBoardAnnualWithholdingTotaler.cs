/*
 * Builds per-company totals for the Ohio school board annual withholding filing, grouped by
 * municipality code. For each distinct company listed for the state, it fetches employee rows for
 * "US-OH-OhioSchoolBoard". Positive decimal wages and tax are added to per-code sums, and each row
 * with either amount positive is counted. Each company gets company-wide employee, wage and tax
 * totals, followed by one employee/wages/tax group per code. Rows with no municipality code are
 * grouped under "Unkown".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text;

namespace Syvetix.EFP
{
    /// <summary>
    /// Chosen for "Annual Withholding" filings in "US-OH-OhioSchoolBoard", on both listed
    /// submission types, at priority 2.
    /// </summary>
    public class OhioSchoolBoardAnnualWithholdingTotaler : IEFPTotaler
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
        public bool SupportsJurisdiction(string jurisdiction)
        {
            switch (jurisdiction)
            {
                case "US-OH-OhioSchoolBoard":
                    return true;
            }
            return false;
        }
        public int Priority => 2;
        public List<EFPTotal> GetTotals(IDataProvider dataProvider, Syvetix.EFP.EFPCommon.EFPWebServiceSpace.FilingInfo eFiling, DateTime reportingPeriodStart, DateTime reportingPeriodEnd, List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType)
        {
            List<EFPTotal> totals = new List<EFPTotal>();
            var filingJurisdiction = eFiling.Jurisdiction;
            // "US-OH-OhioSchoolBoard" yields "OH". The jurisdiction string that fetches employees
            // below is a literal rather than eFiling.Jurisdiction.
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

                var totalEmployeesByMuniCode = new Dictionary<string, int>();
                var totalLocalWagesByMuniCode = new Dictionary<string, decimal>();
                var totalLocalTaxWithheldByMuniCode = new Dictionary<string, decimal>();
                // Employee rows are requested for the fixed school board jurisdiction, with the
                // last filter argument null.
                var allEmployeeAnnualWages = dataProvider.EmployeesForLocal(currentCompanyId, "OH", "US-OH-OhioSchoolBoard", null);

                foreach (var taxInfo in allEmployeeAnnualWages)
                {
                    var muniCode = "Unkown";
                    // A missing key or null value files the row under the literal "Unkown". Such
                    // rows still add to the company totals and appear as their own district group.
                    if (taxInfo.ContainsKey("MunicipalityCode") && taxInfo["MunicipalityCode"] != null)
                    {
                        muniCode = taxInfo["MunicipalityCode"].ToString();
                    }
                    else
                    {
                        muniCode = "Unkown";
                    }

                    decimal annualLocalTaxWithheld = 0;
                    // Only positive amounts boxed as decimal add to the code's sum. Other types,
                    // zero and negatives contribute nothing.
                    if (taxInfo.ContainsKey("AnnualLocalTaxWithheld") && taxInfo["AnnualLocalTaxWithheld"] is decimal)
                    {
                        annualLocalTaxWithheld = (decimal)taxInfo["AnnualLocalTaxWithheld"];
                        if (annualLocalTaxWithheld > 0)
                        {
                            if (!totalLocalTaxWithheldByMuniCode.ContainsKey(muniCode))
                            {
                                totalLocalTaxWithheldByMuniCode[muniCode] = 0;
                            }
                            totalLocalTaxWithheldByMuniCode[muniCode] += annualLocalTaxWithheld;
                        }
                    }
                    decimal annualLocalWages = 0;
                    if (taxInfo.ContainsKey("AnnualLocalWages") && taxInfo["AnnualLocalWages"] is decimal)
                    {
                        annualLocalWages = (decimal)taxInfo["AnnualLocalWages"];
                        if (annualLocalWages > 0)
                        {
                            if (!totalLocalWagesByMuniCode.ContainsKey(muniCode))
                            {
                                totalLocalWagesByMuniCode[muniCode] = 0;
                            }
                            totalLocalWagesByMuniCode[muniCode] += annualLocalWages;
                        }
                    }
                    // Each row with a positive amount adds 1 to its code. An employee on two
                    // qualifying rows of one code therefore counts twice.
                    if (annualLocalTaxWithheld > 0 || annualLocalWages > 0)
                    {
                        if (!totalEmployeesByMuniCode.ContainsKey(muniCode))
                        {
                            totalEmployeesByMuniCode[muniCode] = 0;
                        }
                        totalEmployeesByMuniCode[muniCode] += 1;
                    }
                }

                // Company-wide figures are sums over all codes. A company with no qualifying rows
                // still gets these three totals at 0.
                totals.Add(new EFPTotal($"Total Employees", totalEmployeesByMuniCode.Values.Sum(), currentCompanyId, TotalType.Employees));

                totals.Add(new EFPTotal($"Total Local Wages", totalLocalWagesByMuniCode.Values.Sum(), currentCompanyId, TotalType.LocalWages));

                totals.Add(new EFPTotal($"Total Local Tax Withheld", totalLocalTaxWithheldByMuniCode.Values.Sum(), currentCompanyId, TotalType.LocalTaxWithheld));


                // Every code with positive wages or tax also has an employee count, so iterating
                // the count keys reaches every code. Example: a code with wages 30000 and no tax
                // reports wages 30000 and tax 0 through the fallbacks.
                foreach (var localCode in totalEmployeesByMuniCode.Keys)
                {
                    totals.Add(new EFPTotal($"District {localCode} Total Employees", totalEmployeesByMuniCode[localCode], currentCompanyId, TotalType.Other));

                    decimal totalLocalForWages = 0;
                    if (totalLocalWagesByMuniCode.ContainsKey(localCode))
                        totalLocalForWages = totalLocalWagesByMuniCode[localCode];

                    decimal totalLocalForTax = 0;
                    if (totalLocalTaxWithheldByMuniCode.ContainsKey(localCode))
                        totalLocalForTax = totalLocalTaxWithheldByMuniCode[localCode];

                    totals.Add(new EFPTotal($"({localCode}) Total Local Wages", totalLocalForWages, currentCompanyId, TotalType.Other));

                    totals.Add(new EFPTotal($"({localCode}) Total Local Tax Withheld", totalLocalForTax, currentCompanyId, TotalType.Other));
                }
            }

            return totals;
        }
    }
}
