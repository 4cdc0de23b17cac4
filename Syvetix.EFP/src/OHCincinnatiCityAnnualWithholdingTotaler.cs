/*
 * Builds per-company totals for a Cincinnati city annual withholding filing. For each distinct
 * company the data provider lists for the state, it walks that company's withholding rows and
 * splits them by OHEntityAlphaCode. Rows coded "CINCI" are summed per employee ID, and rows with
 * any other code are summed under that code. A row is also counted as an employee when it has
 * positive wages or tax. Each company then gets an overall employee count, Cincinnati wages and
 * tax, one employee/wages/tax group per other code, and overall wages and tax across both groups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Syvetix.EFP
{
    /// <summary>
    /// Chosen for "Annual Withholding" filings in "US-OH-CincinnatiCity", for filing-only and
    /// filing-with-payment submissions, at priority 2.
    /// </summary>
    public class OHCincinnatiCityAnnualWithholdingTotaler : IEFPTotaler
    {
        /// <summary>
        /// Any SubmissionType other than the two listed falls through to false.
        /// </summary>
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
        /// <summary>
        /// Exact, case-sensitive string match; any other value, including null, returns false.
        /// </summary>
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
        /// Exact match only, so other Ohio jurisdictions and differently cased codes return false.
        /// </summary>
        public bool SupportsJurisdiction(string jurisdiction)
        {
            switch (jurisdiction)
            {
                case "US-OH-CincinnatiCity":
                    return true;
            }
            return false;
        }
        public int Priority => 2;
        public List<EFPTotal> GetTotals(IDataProvider dataProvider, Syvetix.EFP.EFPCommon.EFPWebServiceSpace.FilingInfo eFiling, DateTime reportingPeriodStart, DateTime reportingPeriodEnd, List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType)
        {
            List<EFPTotal> totals = new List<EFPTotal>();

            var filingJurisdiction = eFiling.Jurisdiction;
            // Characters at index 3 and 4 give the state code: "US-OH-CincinnatiCity" yields "OH".
            // A jurisdiction shorter than five characters makes Substring throw.
            string stateAlphaCode = eFiling.Jurisdiction.Substring(3, 2);

            // Records companies already totaled, so a company the provider returns more than once
            // gets only one block of totals.
            List<string> seenCompanyIds = new List<string>();

            foreach (var company in dataProvider.CompaniesForLocal(stateAlphaCode, null))
            {
                var currentCompanyId = company.GetString("CompanyID");

                var currentCompanyName = company.GetString("CompanyName");

                // A repeated company ID is skipped before any totals are built for it.
                if (seenCompanyIds.Contains(currentCompanyId)) continue;
                seenCompanyIds.Add(currentCompanyId);

                // These three dictionaries are keyed by employee ID and only receive rows whose
                // OHEntityAlphaCode is "CINCI".
                var totalEmployeesByMuniCode = new Dictionary<string, int>();
                var totalLocalWagesByMuniCode = new Dictionary<string, decimal>();
                var totalLocalTaxWithheldByMuniCode = new Dictionary<string, decimal>();

                //CINCI wage tax residents
                var totalEmployeesByCinciResidency = new Dictionary<string, int>();
                // The residency dictionaries are keyed by OHEntityAlphaCode instead, and gather
                // every row whose code is not "CINCI".
                var totalLocalWagesByCinciResidency = new Dictionary<string, decimal>();
                var totalLocalTaxWithheldByCinciResidency = new Dictionary<string, decimal>();

                // Rows are fetched per company and read as key/value maps by EmployeeID,
                // OHEntityAlphaCode and the two annual amounts.
                var all = LoopingMethodHelper.ForEachSpecialCincinnatiAnnualWithholdingWithLocalInfo(dataProvider, currentCompanyId);

                foreach (var taxInfo in all)
                {
                    decimal annualLocalTaxWithheld = 0;
                    string employeeId = taxInfo["EmployeeID"].ToString();
                    // An amount counts only if its key exists and the value is boxed as decimal. A
                    // missing key or any other numeric type leaves it at 0. Zero or negative
                    // amounts are not added and do not make the row count as an employee.
                    if (taxInfo.ContainsKey("AnnualLocalTaxWithheld") && taxInfo["AnnualLocalTaxWithheld"] is decimal)
                    {
                        annualLocalTaxWithheld = (decimal)taxInfo["AnnualLocalTaxWithheld"];
                        if (annualLocalTaxWithheld > 0)
                        {
                            // "CINCI" rows accumulate under the employee ID; every other code gets
                            // its own bucket, created at 0 on first use.
                            if (taxInfo["OHEntityAlphaCode"].ToString() == "CINCI")
                            {
                                if (!totalLocalTaxWithheldByMuniCode.ContainsKey(employeeId))
                                {
                                    totalLocalTaxWithheldByMuniCode[employeeId] = 0;
                                }
                                totalLocalTaxWithheldByMuniCode[employeeId] += annualLocalTaxWithheld;
                            }
                            else
                            {
                                if (!totalLocalTaxWithheldByCinciResidency.ContainsKey(taxInfo["OHEntityAlphaCode"].ToString()))
                                {
                                    totalLocalTaxWithheldByCinciResidency[taxInfo["OHEntityAlphaCode"].ToString()] = 0;
                                }
                                totalLocalTaxWithheldByCinciResidency[taxInfo["OHEntityAlphaCode"].ToString()] += annualLocalTaxWithheld;
                            }
                        }
                    }
                    // Wages follow the same type check, positive-only filter and CINCI/other split
                    // as the tax above.
                    decimal annualLocalWages = 0;
                    if (taxInfo.ContainsKey("AnnualLocalWages") && taxInfo["AnnualLocalWages"] is decimal)
                    {
                        annualLocalWages = (decimal)taxInfo["AnnualLocalWages"];
                        if (annualLocalWages > 0)
                        {
                            if (taxInfo["OHEntityAlphaCode"].ToString() == "CINCI")
                            {
                                if (!totalLocalWagesByMuniCode.ContainsKey(employeeId))
                                {
                                    totalLocalWagesByMuniCode[employeeId] = 0;
                                }
                                totalLocalWagesByMuniCode[employeeId] += annualLocalWages;
                            }
                            else
                            {
                                if (!totalLocalWagesByCinciResidency.ContainsKey(taxInfo["OHEntityAlphaCode"].ToString()))
                                {
                                    totalLocalWagesByCinciResidency[taxInfo["OHEntityAlphaCode"].ToString()] = 0;
                                }
                                totalLocalWagesByCinciResidency[taxInfo["OHEntityAlphaCode"].ToString()] += annualLocalWages;
                            }
                        }
                    }

                    // Each row with either amount positive adds 1. The count is therefore of rows:
                    // an employee with two qualifying "CINCI" rows adds 2.
                    if (annualLocalTaxWithheld > 0 || annualLocalWages > 0)
                    {
                        if (taxInfo["OHEntityAlphaCode"].ToString() == "CINCI")
                        {
                            if (!totalEmployeesByMuniCode.ContainsKey(employeeId))
                            {
                                totalEmployeesByMuniCode[employeeId] = 0;
                            }
                            totalEmployeesByMuniCode[employeeId] += 1;
                        }
                        else
                        {
                            if (!totalEmployeesByCinciResidency.ContainsKey(taxInfo["OHEntityAlphaCode"].ToString()))
                            {
                                totalEmployeesByCinciResidency[taxInfo["OHEntityAlphaCode"].ToString()] = 0;
                            }
                            totalEmployeesByCinciResidency[taxInfo["OHEntityAlphaCode"].ToString()] += 1;
                        }
                    }
                }

                // Overall figures add the Cincinnati sums to every other code's sums. A company
                // with no qualifying rows gets 0 for each.
                var totalLocalWages = totalLocalWagesByMuniCode.Values.Sum() + totalLocalWagesByCinciResidency.Values.Sum();

                var totalLocalTaxWithheld = totalLocalTaxWithheldByMuniCode.Values.Sum() + totalLocalTaxWithheldByCinciResidency.Values.Sum();

                // Example: two CINCI rows with positive tax plus one row under another code with
                // positive wages give Total Employees 3.
                totals.Add(new EFPTotal($"Total Employees", totalEmployeesByMuniCode.Values.Sum() + totalEmployeesByCinciResidency.Values.Sum(), currentCompanyId, TotalType.Employees));

                // Example: CINCI wages of 40000 and 10000 give 50000 here. If another code adds
                // 5000, Overall Local Wages becomes 55000.
                totals.Add(new EFPTotal($"Total Cincinnati Local Wages", totalLocalWagesByMuniCode.Values.Sum(), currentCompanyId, TotalType.Other));

                totals.Add(new EFPTotal($"Total Cincinnati Local Tax Withheld", totalLocalTaxWithheldByMuniCode.Values.Sum(), currentCompanyId, TotalType.Other));

                // Any code with positive wages or tax also received a count, so iterating the
                // count keys reaches every code. The fallbacks below give 0 when a code had only
                // positive wages or only positive tax.
                foreach (var localCode in totalEmployeesByCinciResidency.Keys)
                {
                    totals.Add(new EFPTotal($"({localCode}) Total Employees", totalEmployeesByCinciResidency[localCode], currentCompanyId, TotalType.Other));

                    decimal totalLocalForWagesRes = 0;
                    if (totalLocalWagesByCinciResidency.ContainsKey(localCode))
                        totalLocalForWagesRes = totalLocalWagesByCinciResidency[localCode];

                    decimal totalLocalForTaxRes = 0;
                    if (totalLocalTaxWithheldByCinciResidency.ContainsKey(localCode))
                        totalLocalForTaxRes = totalLocalTaxWithheldByCinciResidency[localCode];

                    totals.Add(new EFPTotal($"({localCode}) Total Local Wages", totalLocalForWagesRes, currentCompanyId, TotalType.Other));

                    totals.Add(new EFPTotal($"({localCode}) Total Local Tax Withheld", totalLocalForTaxRes, currentCompanyId, TotalType.Other));
                }

                // The overall lines come after the per-code groups and include both Cincinnati and
                // all other codes.
                totals.Add(new EFPTotal($"Overall Local Wages", totalLocalWages, currentCompanyId, TotalType.Other));

                totals.Add(new EFPTotal($"Overall Local Tax Withheld", totalLocalTaxWithheld, currentCompanyId, TotalType.Other));
            }

            return totals;
        }
    }
}
