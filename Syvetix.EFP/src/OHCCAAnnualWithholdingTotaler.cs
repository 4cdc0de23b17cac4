/*
 * Produces annual withholding totals for the Ohio CCA jurisdiction, both per company and per
 * municipality code. For each distinct company in the state, it walks the employees returned for
 * US-OH-CCA and groups positive annual wages and positive tax withheld by each employee's
 * MunicipalityCode. An employee is counted under a code only if at least one of those amounts is
 * positive. The method emits three company-wide sums, then three Custom totals for each code that
 * has counted employees.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;

namespace Syvetix.EFP
{
    public class OHCCAAnnualWithholdingTotaler : IEFPTotaler
    {
        /// <summary>
        /// Filing and FilingAndPayment are supported. The atlas type and jurisdiction checks are
        /// exact, case-sensitive matches against "Annual Withholding" and "US-OH-CCA".
        /// </summary>
        public bool SupportsSubmissionType(SubmissionType submissionType)
        {
            
            if (submissionType == SubmissionType.Filing || submissionType == SubmissionType.FilingAndPayment)
                return true;
            else
                return false;
        }

        public bool SupportsAtlasType(string atlasType)
        {
            if (atlasType == "Annual Withholding")
                return true;
            else
                return false;
        }

        public bool SupportsJurisdiction(string jurisdiction)
        {
            if (jurisdiction == "US-OH-CCA")
                return true;
            else
                return false;
        }

        public int Priority => 2;

        public List<EFPTotal> GetTotals(IDataProvider dataProvider, FilingInfo eFiling, DateTime reportingPeriodStart, DateTime reportingPeriodEnd, List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType)
        {
            var ret = new List<EFPTotal>();
            var authority = eFiling.Jurisdiction;
            // For "US-OH-CCA" this yields "OH", which selects the companies. The employee lookup
            // below passes "OH" directly.
            var state = eFiling.Jurisdiction.Substring(3, 2);
            var companyIDsInTotalsList = new List<string>();
            foreach(var company in dataProvider.CompaniesForLocal(state))
            {
                var CompanyID = company.GetString("CompanyID");
                var companyName = company.GetString("CompanyName");
                // A company ID that repeats is skipped, so each company's totals appear once.
                if(!companyIDsInTotalsList.Contains(CompanyID))
                {
                    companyIDsInTotalsList.Add(CompanyID);

                    var employeeCountDictionary = new Dictionary<string, int>();
                    var localWagesDictionary = new Dictionary<string, decimal>();
                    var localTaxWithheldDictionary = new Dictionary<string, decimal>();

                    var employeesForLocal = dataProvider.EmployeesForLocal(CompanyID, "OH", "US-OH-CCA");
                    foreach (var emp in employeesForLocal)
                    {
                        // Employees with no MunicipalityCode key, or a null value, are grouped
                        // under the literal key "Unkown". That key then appears in the per-code
                        // labels.
                        string localCode = "Unkown";

                        if(emp.ContainsKey("MunicipalityCode") && emp["MunicipalityCode"] != null)
                        {
                            localCode = emp["MunicipalityCode"].ToString();
                        }
                        else
                        {
                            localCode = "Unkown";
                        }

                        decimal localTaxWithheldValue = 0m;
                        // A value counts only when it is boxed as a decimal and is greater than
                        // zero. Other types, zero and negative amounts leave the dictionaries
                        // unchanged.
                        if(emp.ContainsKey("AnnualLocalTaxWithheld") && emp["AnnualLocalTaxWithheld"] is decimal)
                        {
                            localTaxWithheldValue = (decimal)emp["AnnualLocalTaxWithheld"];
                            if(localTaxWithheldValue > 0)
                            {
                                if (!localTaxWithheldDictionary.ContainsKey(localCode))
                                {
                                    localTaxWithheldDictionary[localCode] = 0m;
                                }
                                localTaxWithheldDictionary[localCode] += localTaxWithheldValue;
                            }
                        }

                        decimal localWages = 0m;
                        if (emp.ContainsKey("AnnualLocalWages") && emp["AnnualLocalWages"] is decimal)
                        {
                            localWages = (decimal)emp["AnnualLocalWages"];
                            if (localWages > 0)
                            {
                                if (!localWagesDictionary.ContainsKey(localCode))
                                {
                                    localWagesDictionary[localCode] = 0m;
                                }
                                localWagesDictionary[localCode] += localWages;
                            }
                        }

                        // Both the wage and tax amounts remain 0 unless they were read as
                        // decimals, so this test follows the positive checks above. For example,
                        // an employee with wages 1000 and tax 0 is counted, while one with 0 and 0
                        // is not.
                        if (localTaxWithheldValue > 0 || localWages > 0)
                        {
                            if (!employeeCountDictionary.ContainsKey(localCode))
                            {
                                employeeCountDictionary[localCode] = 0;
                            }
                            employeeCountDictionary[localCode] += 1;
                        }
                    }

                    // Company-wide figures are sums over all municipality codes. With no
                    // qualifying employees, each sum is 0.
                    ret.Add(new EFPTotal("Total Employees", employeeCountDictionary.Values.Sum(), CompanyID, TotalType.Total_Employees, false));
                    ret.Add(new EFPTotal("Total Local Wages", localWagesDictionary.Values.Sum(), CompanyID, TotalType.Total_Annual_Local_Wages, false));
                    ret.Add(new EFPTotal("Total Local Tax Withheld", localTaxWithheldDictionary.Values.Sum(), CompanyID, TotalType.Total_Annual_Local_Tax_Withheld, false));
                    // Iterating the count keys covers every code that has wages or tax, because
                    // amounts are recorded only for employees who are also counted. A code with
                    // only one kind of amount reports 0 for the other.
                    foreach (var local in employeeCountDictionary.Keys)
                    {
                        ret.Add(new EFPTotal($"({local}) Total Employees", employeeCountDictionary[local], CompanyID, TotalType.Custom, false));

                        decimal localWage = 0m;
                        if(localWagesDictionary.ContainsKey(local))
                        {
                            localWage = localWagesDictionary[local];
                        }

                        decimal localTaxWH = 0m;
                        if (localTaxWithheldDictionary.ContainsKey(local))
                        {
                            localTaxWH = localTaxWithheldDictionary[local];
                        }

                        ret.Add(new EFPTotal($"({local}) Total Local Wages", localWage, CompanyID, TotalType.Custom, false));
                        ret.Add(new EFPTotal($"({local}) Total Local Tax Withheld", localTaxWH, CompanyID, TotalType.Custom, false));
                    }
                }
            }
            return ret;
        }
    }
}
