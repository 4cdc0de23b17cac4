/*
 * Builds per-company totals for 1095-C filings in the jurisdictions listed in supportedJurs. For
 * each company it reports one count of 1095-C forms. Then, for each month 1 through 12, it reports
 * total employees, full-time employees, and full-time employees offered minimum essential
 * coverage. The Supports* members and Priority describe when the totaler applies. GetTotals walks
 * dataProvider.Companies and returns a new list, so each company yields 37 rows (1 + 12 × 3).
 * Monthly coverage counts come from EFPCore.GetMECCountsByMonth, while the other monthly figures
 * are read straight from the company row.
 */
using System;
using System.Collections.Generic;
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;
using System.Linq;

namespace Syvetix.EFP
{
    public class DefaultStateTen95CTotaler : IEFPTotaler
    {
        /// <summary>
        /// Codes compared by SupportsJurisdiction with List.Contains, so a match must be exact and
        /// case-sensitive.
        /// </summary>
        private readonly List<string> supportedJurs = new List<string> { "US-DC", "US-MA", "US-NJ", "US-RI" };

        #region IEFPTotaler

        public bool SupportsSubmissionType(SubmissionType submissionType)
        {
            if (submissionType == SubmissionType.Filing)
            {
                return true;
            }

            return false;
        }

        public bool SupportsAtlasType(string atlasType)
        {
            if (atlasType == "1095-C")
            {
                return true;
            }

            return false;
        }

        public bool SupportsJurisdiction(string jurisdiction)
        {
            return supportedJurs.Contains(jurisdiction);
        }

        public int Priority
        {
            get
            {
                return 1;
            }
        }

        public List<EFPTotal> GetTotals(
            IDataProvider dataProvider,
            EFPWebServiceSpace.FilingInfo eFiling,
            DateTime reportingPeriodStart,
            DateTime reportingPeriodEnd,
            List<EFPTotal> totalsFromCreator,
            List<EFPError> additionalErrors,
            SourceWorkspaceType sourceWorkspaceType)
        {
            List<EFPTotal> totals = new List<EFPTotal>();
            foreach (Dictionary<string, object> companyRow in dataProvider.Companies)
            {
                string companyId = (string)companyRow["CompanyID"];

                // Fetched once per company before the month loop; an empty dictionary makes every
                // coverage row below report 0.
                Dictionary<int, int> mecCountsByMonth = EFPCore.GetMECCountsByMonth(companyId, dataProvider);
                totals.Add(new EFPTotal("Total 1095-Cs", dataProvider.Total1095Cs(companyId), companyId, TotalType._1094C_Totals_1095C_Forms));
                for (int i = 1; i <= 12; i++)
                {
                    // Each TotalType is found by name, e.g. i = 4 gives "Month_4_Total_Employees";
                    // Enum.Parse throws ArgumentException if a month has no matching enum member.
                    totals.Add(new EFPTotal("Total Employees Month " + i.ToString(), companyRow.GetInt("TotalEmployeeCountMonth" + i.ToString()), companyId, (TotalType)Enum.Parse(typeof(TotalType), "Month_" + i.ToString() + "_Total_Employees")));
                    totals.Add(new EFPTotal("Full-Time Employees Month " + i.ToString(), companyRow.GetInt("FullTimeEmployeeCountMonth" + i.ToString()), companyId, (TotalType)Enum.Parse(typeof(TotalType), "Month_" + i.ToString() + "_Full_Time_Employees")));

                    int count = 0;
                    // When the dictionary has entries it is indexed by month directly, so a
                    // non-empty result must hold keys 1 through 12.
                    if (mecCountsByMonth.Count > 0)
                    {
                        count = mecCountsByMonth[i];
                    }
                    totals.Add(new EFPTotal("Full-Time Employees Offered Minimum Essential Coverage Month " + i.ToString(), count, companyId, (TotalType)Enum.Parse(typeof(TotalType), "Month_" + i.ToString() + "_Full_Time_Employees_Offered_Minimum_Essential_Coverage")));
                }
            }

            return totals;
        }

        #endregion
    }
}
