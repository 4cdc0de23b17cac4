/*
 * Produces the totals for a US 1095-B filing: one row per company from the data provider, giving
 * its slip count under Total_1095_B. A private helper also tallies, month by month, how many of
 * the company's federal employees have an offer-of-coverage code from 1A to 1F. Only plain filing
 * submissions, the TEN95B atlas type and the US jurisdiction select it.
 */
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;
using System;
using System.Collections.Generic;

namespace Syvetix.EFP
{
    public class Ten95BTotaler : IEFPTotaler
    {
        public bool SupportsSubmissionType(SubmissionType submissionType)
        {
            if (submissionType == SubmissionType.Filing) return true;
            return false;
        }

        public bool SupportsAtlasType(string atlasType)
        {
            if (atlasType == AtlasType.TEN95B) return true;
            return false;
        }

        public bool SupportsJurisdiction(string jurisdiction)
        {
            if (jurisdiction == EFPCommon.Jurisdiction.US) return true;
            return false;
        }

        public int Priority
        {
            get
            {
                return 1;
            }
        }

        public List<EFPTotal> GetTotals(IDataProvider dataProvider, EFPWebServiceSpace.FilingInfo eFiling, 
            DateTime reportingPeriodStart, DateTime reportingPeriodEnd, List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType)
        {
            List<EFPTotal> returnList = new List<EFPTotal>();
            foreach (Dictionary<string, object> company in dataProvider.Companies)
            {
                // The company ID is cast directly, so the CompanyID entry must hold a string.
                string companyID = (string)company["CompanyID"];
                Dictionary<int, int> mecCountsByMonths = this.GetMECCountsByMonth(companyID, dataProvider);
                returnList.Add(new EFPTotal("Total 1095-Bs", dataProvider.Total1095Cs(companyID), companyID, TotalType.Total_1095_B));

            }
            return returnList;
        }

        /// <summary>
        /// Returns a map from month number (1 to 12) to the count of employees whose
        /// OfferOfCoverageCodeMonth entry for that month is one of the strings 1A through 1F. Once
        /// there is at least one employee, every month has an entry starting at 0. With no
        /// employees the dictionary comes back empty.
        /// </summary>
        private Dictionary<int, int> GetMECCountsByMonth(string companyID, IDataProvider dataProvider)
        {
            Dictionary<int, int> returnDictionary = new Dictionary<int, int>();            
            foreach (Dictionary<string, object> employee in dataProvider.FederalEmployees(companyID))
            {
                for (int i =1; i <= 12; i++)
                {
                    if (!returnDictionary.ContainsKey(i)) returnDictionary[i] = 0;
                    string key = string.Format("OfferOfCoverageCodeMonth{0}", i);
                    // Missing keys and non-string values, such as a null entry, are skipped rather
                    // than counted. For example, Month3 = "1E" adds one to month 3, while Month4 =
                    // "1H" leaves month 4 unchanged.
                    if (employee.ContainsKey(key) && employee[key] is string)
                    {
                        string code = (string)employee[key];
                        // The match is exact and case-sensitive, so "1a" or " 1A" does not count.
                        if (code == "1A" || code == "1B" ||
                            code == "1C" || code == "1D" ||
                             code == "1E" || code == "1F")
                        {
                            returnDictionary[i]++ ;
                        }
                    }
                }
            }
            return returnDictionary;
        }
    }
}
