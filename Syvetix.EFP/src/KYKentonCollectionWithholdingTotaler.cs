/*
 * Builds per-company withholding totals for the Kenton County collection filing in Kentucky, with
 * a row count and earnings, rate and fee figures grouped by jurisdiction name. GetTotals takes
 * each company for the state code cut from the filing's jurisdiction and processes it once. For
 * each company it reads the rows from
 * LoopingMethodHelper.ForEachSpecialKentonCountyWithholdingWithLocalInfo and folds them into five
 * dictionaries keyed by jurisdiction. It then emits one employee-count total and five Custom
 * totals for each jurisdiction found in the nested AllOtherJurs data. The three Supports methods
 * and Priority describe which filings this totaler handles.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;


namespace Syvetix.EFP
{
    public class KYKentonCollectionWithholdingTotaler : IEFPTotaler
    {
        /// <summary>
        /// Only Filing and FilingAndPayment return true; every other SubmissionType returns false.
        /// </summary>
        public bool SupportsSubmissionType(SubmissionType submissionType)
        {
            
            if (submissionType == SubmissionType.Filing || submissionType == SubmissionType.FilingAndPayment)
                return true;
            else
                return false;
        }

        /// <summary>
        /// This and SupportsJurisdiction use an exact, case-sensitive string comparison, so any
        /// difference in spelling or casing is rejected.
        /// </summary>
        public bool SupportsAtlasType(string atlasType)
        {
            if (atlasType == "Withholding")
                return true;
            else
                return false;
        }

        public bool SupportsJurisdiction(string jurisdiction)
        {
            if (jurisdiction == "US-KY-KentonCountyCollection")
                return true;
            else
                return false;
        }
        public int Priority => 2;

        public List<EFPTotal> GetTotals(IDataProvider dataProvider, FilingInfo eFiling, DateTime reportingPeriodStart, DateTime reportingPeriodEnd, List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType)
        {
            var ret = new List<EFPTotal>();
            var authority = eFiling.Jurisdiction;
            // Characters 3 and 4 of the jurisdiction give the state code, so
            // "US-KY-KentonCountyCollection" yields "KY". A jurisdiction shorter than five
            // characters makes Substring throw.
            var state = eFiling.Jurisdiction.Substring(3, 2);
            var companyIDsInTotalsList = new List<string>();
            foreach (var company in dataProvider.CompaniesForLocal(state))
            {
                var CompanyID = company.GetString("CompanyID");
                var companyName = company.GetString("CompanyName");
                // A company ID that CompaniesForLocal returns more than once is totaled only the
                // first time, so its totals are not added twice.
                if (!companyIDsInTotalsList.Contains(CompanyID))
                {
                    companyIDsInTotalsList.Add(CompanyID);

                    // All five dictionaries are rebuilt for each company and keyed by jurisdiction
                    // name, so amounts never carry over between companies.
                    var totalEarningsDictionary = new Dictionary<string, decimal>();
                    var excludedEarningsDictionary = new Dictionary<string, decimal>();
                    var subjectEarningsDictionary = new Dictionary<string, decimal>();
                    var taxRateDictionary = new Dictionary<string, decimal>();
                    var feeDueDictionary = new Dictionary<string, decimal>();


                    var specialData = LoopingMethodHelper.ForEachSpecialKentonCountyWithholdingWithLocalInfo(dataProvider, CompanyID);
                    foreach (var row in specialData)
                    {
                        var employeeID = row["EmployeeID"].ToString();
                        var localJur = row["ReadableJurisdiction"].ToString();

                        // The row's own CityTaxRate is used only when it is boxed as a decimal.
                        // Only the first rate seen for each ReadableJurisdiction is kept; later
                        // rows for the same jurisdiction do not replace it.
                        if(row.ContainsKey("CityTaxRate") && row["CityTaxRate"] is decimal && !taxRateDictionary.ContainsKey(localJur))
                        {
                            taxRateDictionary.Add(localJur, (Decimal)row["CityTaxRate"]);
                        }
                        // FeeDue, unlike the rate, is summed across rows. For example, two rows
                        // for the same jurisdiction with fees 5 and 7 store 12.
                        if (row.ContainsKey("FeeDue") && row["FeeDue"] is decimal)
                        {
                            if (!feeDueDictionary.ContainsKey(localJur))
                                feeDueDictionary.Add(localJur, (Decimal)row["FeeDue"]);
                            else
                                feeDueDictionary[localJur] += (Decimal)row["FeeDue"];
                        }

                        if (row.ContainsKey("AllOtherJurs"))
                        {
                            // AllOtherJurs must hold a Dictionary<string, Dictionary<string,
                            // decimal>>, or the cast throws. Each inner dictionary is read by the
                            // keys TotalEarnings, ExcludedEarnings, SubjectEarnings, CityTaxRate
                            // and FeeDue, and a missing key throws.
                            foreach (var otherJurRow in (Dictionary<string, Dictionary<string, decimal>>)row["AllOtherJurs"])
                            {
                                // summing the earnings for KY-LRC-EARNINGS(TOTAL EARNINGS LINE)
                                if (!totalEarningsDictionary.ContainsKey(otherJurRow.Key))
                                    totalEarningsDictionary.Add(otherJurRow.Key, otherJurRow.Value["TotalEarnings"]);
                                else
                                    totalEarningsDictionary[otherJurRow.Key] += otherJurRow.Value["TotalEarnings"];

                                // summing the earnings for KY-LRC-EARNINGS(EXCLUDED EARNINGS LINE)
                                if (!excludedEarningsDictionary.ContainsKey(otherJurRow.Key))
                                    excludedEarningsDictionary.Add(otherJurRow.Key, otherJurRow.Value["ExcludedEarnings"]);
                                else
                                    excludedEarningsDictionary[otherJurRow.Key] += otherJurRow.Value["ExcludedEarnings"];

                                // summing the earnings for KY-LRC-EARNINGS(SUBJECT EARNINGS)
                                if (!subjectEarningsDictionary.ContainsKey(otherJurRow.Key))
                                    subjectEarningsDictionary.Add(otherJurRow.Key, otherJurRow.Value["SubjectEarnings"]);
                                else
                                    subjectEarningsDictionary[otherJurRow.Key] += otherJurRow.Value["SubjectEarnings"];

                                // A nested rate is stored only when the jurisdiction has no rate
                                // yet. A rate already taken from a row's own CityTaxRate column
                                // for that name therefore takes precedence.
                                if (!taxRateDictionary.ContainsKey("CityTaxRate") && !taxRateDictionary.ContainsKey(otherJurRow.Key))
                                {
                                    taxRateDictionary.Add(otherJurRow.Key, otherJurRow.Value["CityTaxRate"]);
                                }
                                // Nested fees add into the same per-jurisdiction sums as the
                                // row-level FeeDue values. A jurisdiction that appears both ways
                                // accumulates both amounts.
                                if (!feeDueDictionary.ContainsKey("FeeDue"))
                                {
                                    if (!feeDueDictionary.ContainsKey(otherJurRow.Key))
                                        feeDueDictionary.Add(otherJurRow.Key, otherJurRow.Value["FeeDue"]);
                                    else
                                        feeDueDictionary[otherJurRow.Key] += otherJurRow.Value["FeeDue"];
                                }
                            }
                        }
                    }

                    // Total Employees needs to be a count of employees who have KY-KEMPLOYEE and withholding, so that should be equal to employees listed in the special KY*CITYTAXES columns (CityTax(city)TaxWth columns not personal)
                    ret.Add(new EFPTotal($"{specialData.Count()} Total Employees", specialData.Count(), CompanyID, TotalType.Total_Employees, false));

                    // Per-jurisdiction totals come only from keys gathered through AllOtherJurs. A
                    // jurisdiction seen only in a row's own CityTaxRate or FeeDue columns gets no
                    // lines here.
                    foreach (var jurs in totalEarningsDictionary)
                    {
                        ret.Add(new EFPTotal($"{jurs.Key} Total Earnings",
                            jurs.Value,
                            CompanyID,
                            TotalType.Custom, false));
                        // Excluded and subject earnings are added under the same key in the same
                        // pass as total earnings, so these lookups always find the jurisdiction.
                        ret.Add(new EFPTotal($"{jurs.Key} Total Excluded Earnings",
                            excludedEarningsDictionary[jurs.Key],
                            CompanyID,
                            TotalType.Custom, false));
                        ret.Add(new EFPTotal($"{jurs.Key} Total Subject Earnings",
                            subjectEarningsDictionary[jurs.Key],
                            CompanyID,
                            TotalType.Custom, false));
                        ret.Add(new EFPTotal($"{jurs.Key} Tax Rate",
                            taxRateDictionary[jurs.Key],
                            CompanyID,
                            TotalType.Custom, false));
                        ret.Add(new EFPTotal($"{jurs.Key} Fee Due",
                            feeDueDictionary[jurs.Key],
                            CompanyID,
                            TotalType.Custom, false));

                    }
                }
            }
            return ret;
        }

    }
}
