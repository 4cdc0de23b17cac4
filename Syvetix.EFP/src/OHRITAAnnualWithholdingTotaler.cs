/*
 * Builds RITA annual withholding totals per company. The three Supports methods and Priority
 * describe which filings it serves, and GetTotals does the work. It takes the state code from the
 * jurisdiction and walks the state's companies once each. For each company it reads that company's
 * RITA employee rows and adds positive wages, positive withheld tax and qualifying row counts into
 * dictionaries keyed by municipality code. It then appends company-wide totals, followed by one
 * set of entries per code in sorted order, to a single list shared across companies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text;

namespace Syvetix.EFP
{
    /// <summary>
    /// Totals for the RITA annual withholding filing, grouped by the MunicipalityCode on each
    /// employee row.
    /// </summary>
    public class OHRITAAnnualWithholdingTotaler : IEFPTotaler
    {
        /// <summary>
        /// Accepts filing-only and filing-with-payment submissions. Any other value returns false.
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
        /// The match is exact and case-sensitive.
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
        /// Only this exact string matches. There is no prefix match as in the PA totaler.
        /// </summary>
        public bool SupportsJurisdiction(string jurisdiction)
        {
            switch (jurisdiction)
            {
                case "US-OH-RITA":
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Same value as the Cincinnati and school board totalers.
        /// </summary>
        public int Priority => 2;
        /// <summary>
        /// Emits one block per distinct company, with overall totals followed by per-municipality
        /// sets. The date range and additionalErrors are not used.
        /// </summary>
        public List<EFPTotal> GetTotals(IDataProvider dataProvider, Syvetix.EFP.EFPCommon.EFPWebServiceSpace.FilingInfo eFiling, DateTime reportingPeriodStart, DateTime reportingPeriodEnd, List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType)
        {
            // One list collects every company's block, in the order the provider returns
            // companies.
            List<EFPTotal> totals = new List<EFPTotal>();

            var filingJurisdiction = eFiling.Jurisdiction;
            // For example, "US-OH-RITA" gives "OH".
            string stateAlphaCode = eFiling.Jurisdiction.Substring(3, 2);

            List<string> seenCompanyIds = new List<string>();

            // Companies are chosen by state only, with a null jurisdiction. A company with no
            // qualifying RITA rows still gets the three overall totals, all 0, and no per-code
            // entries.
            foreach (var company in dataProvider.CompaniesForLocal(stateAlphaCode, null))
            {
                var currentCompanyId = company.GetString("CompanyID");

                var currentCompanyName = company.GetString("CompanyName");

                // Skips a company the provider lists more than once.
                if (seenCompanyIds.Contains(currentCompanyId)) continue;
                seenCompanyIds.Add(currentCompanyId);

                // These dictionaries are created fresh for each company, so buckets never carry
                // over between companies.
                var totalEmployeesByMuniCode = new Dictionary<string, int>();
                var totalLocalWagesByMuniCode = new Dictionary<string, decimal>();
                var totalLocalTaxWithheldByMuniCode = new Dictionary<string, decimal>();
                // The jurisdiction here is a fixed string rather than eFiling.Jurisdiction. The
                // two agree only because SupportsJurisdiction accepts just this value.
                var allEmployeeAnnualWages = dataProvider.EmployeesForLocal(currentCompanyId, "OH", "US-OH-RITA", null);

                foreach (var taxInfo in allEmployeeAnnualWages)
                {
                    var muniCode = "Unkown";
                    // A missing or null code is grouped as "Unkown" rather than dropped.
                    if (taxInfo.ContainsKey("MunicipalityCode") && taxInfo["MunicipalityCode"] != null)
                    {
                        // Codes become dictionary keys with ordinal, case-sensitive comparison, so
                        // "0101" and "101" are separate buckets.
                        muniCode = taxInfo["MunicipalityCode"].ToString();
                    } else
                    {
                        muniCode = "Unkown";
                    }

                    decimal annualLocalTaxWithheld = 0;
                    // Only positive decimal values are summed. Anything else counts as zero.
                    if (taxInfo.ContainsKey("AnnualLocalTaxWithheld") && taxInfo["AnnualLocalTaxWithheld"] is decimal)
                    {
                        annualLocalTaxWithheld = (decimal)taxInfo["AnnualLocalTaxWithheld"];
                        if (annualLocalTaxWithheld > 0)
                        {
                            if (!totalLocalTaxWithheldByMuniCode.ContainsKey(muniCode))
                            {
                                totalLocalTaxWithheldByMuniCode[muniCode] = 0;
                            }
                            // For example, rows of 120 and 80 in code "0101" leave 200 under
                            // "0101".
                            totalLocalTaxWithheldByMuniCode[muniCode] += annualLocalTaxWithheld;
                        }
                    }
                    decimal annualLocalWages = 0;
                    if (taxInfo.ContainsKey("AnnualLocalWages") && taxInfo["AnnualLocalWages"] is decimal)
                    {
                        // A negative or zero value stays in annualLocalWages but fails the > 0
                        // tests, so it adds nothing and cannot make the row count.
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
                    // One count per qualifying row, not per distinct employee.
                    if (annualLocalTaxWithheld > 0 || annualLocalWages > 0)
                    {
                        // A bucket gets a count whenever it receives any positive amount. The
                        // count keys therefore cover every wage and tax key used in the per-code
                        // loop.
                        if (!totalEmployeesByMuniCode.ContainsKey(muniCode))
                        {
                            totalEmployeesByMuniCode[muniCode] = 0;
                        }
                        totalEmployeesByMuniCode[muniCode] += 1;
                    }
                }

                // Sums run over all buckets, including "Unkown". For example, buckets of 3 and 2
                // rows give 5, and an empty dictionary sums to 0.
                totals.Add(new EFPTotal($"Total Employees", totalEmployeesByMuniCode.Values.Sum(), currentCompanyId, TotalType.Employees));

                // The overall entries carry the LocalWages and LocalTaxWithheld types, while the
                // per-code entries below are all Other.
                totals.Add(new EFPTotal($"Total Local Wages", totalLocalWagesByMuniCode.Values.Sum(), currentCompanyId, TotalType.LocalWages));

                totals.Add(new EFPTotal($"Total Local Tax Withheld", totalLocalTaxWithheldByMuniCode.Values.Sum(), currentCompanyId, TotalType.LocalTaxWithheld));


                // The per-municipality sets are sorted by code with the default string comparer,
                // so the output order is stable whatever the row order.
                foreach (var localCode in totalEmployeesByMuniCode.Keys.OrderBy(k => k))
                {
                    totals.Add(new EFPTotal($"({localCode}) Total Employees", totalEmployeesByMuniCode[localCode], currentCompanyId, TotalType.Other));

                    // A bucket can have wages but no tax, or the reverse. The missing side is
                    // reported as 0.
                    decimal totalLocalForWages = 0;
                    if (totalLocalWagesByMuniCode.ContainsKey(localCode))
                        totalLocalForWages = totalLocalWagesByMuniCode[localCode];

                    decimal totalLocalForTax = 0;
                    if (totalLocalTaxWithheldByMuniCode.ContainsKey(localCode))
                        totalLocalForTax = totalLocalTaxWithheldByMuniCode[localCode];

                    // The code is placed in parentheses in the label, giving for example "(0101)
                    // Total Local Wages".
                    totals.Add(new EFPTotal($"({localCode}) Total Local Wages", totalLocalForWages, currentCompanyId, TotalType.Other));

                    totals.Add(new EFPTotal($"({localCode}) Total Local Tax Withheld", totalLocalForTax, currentCompanyId, TotalType.Other));
                }
            }
            
            // Returns an empty list when the provider yields no companies.
            return totals;
        }
    }
}
