/*
 * Builds 1095-C totals for the "US" jurisdiction. For each company it reports a 1095-C form count
 * and, for months 1 to 12, total employees, full-time employees when allowed, and full-time
 * employees offered minimum essential coverage. The company's
 * NinetyEightPercentOfferMethodIndicator decides whether the full-time rows appear. A company
 * yields 37 rows when the indicator is absent or false, and 25 when it is true. Monthly coverage
 * counts come from EFPCore.GetMECCountsByMonth; the other figures are read from the company row.
 */
using System;
using System.Collections.Generic;
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;

namespace Syvetix.EFP
{
    public class Ten95CTotaler : IEFPTotaler
    {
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
            if (jurisdiction == "US")
            {
                return true;
            }

            return false;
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
                // Defaults to true, so a row without the indicator key still reports full-time
                // counts.
                bool fullTimeTotalDetermined = true;
                if (companyRow.ContainsKey("NinetyEightPercentOfferMethodIndicator"))
                {
                    // A direct unboxing cast: the stored value must be a bool, or the cast throws
                    // InvalidCastException, and a null value throws NullReferenceException.
                    fullTimeTotalDetermined = !(bool)companyRow["NinetyEightPercentOfferMethodIndicator"];
                }

                string companyId = (string)companyRow["CompanyID"];
                // Fetched once per company; it is indexed by month below only when non-empty, in
                // which case it must contain keys 1 through 12.
                Dictionary<int, int> mecCountsByMonth = EFPCore.GetMECCountsByMonth(companyId, dataProvider);
                totals.Add(new EFPTotal("Total 1095-Cs", dataProvider.Total1095Cs(companyId), companyId, TotalType._1094C_Totals_1095C_Forms));
                for (int i = 1; i <= 12; i++)
                {
                    totals.Add(new EFPTotal("Total Employees Month " + i.ToString(), companyRow.GetInt("TotalEmployeeCountMonth" + i.ToString()), companyId, (TotalType)Enum.Parse(typeof(TotalType), "Month_" + i.ToString() + "_Total_Employees")));

                    // Skipped when the indicator is true, so such a company gets only the
                    // total-employee and coverage rows for each month.
                    if (fullTimeTotalDetermined)
                    {
                        totals.Add(new EFPTotal("Full-Time Employees Month " + i.ToString(), companyRow.GetInt("FullTimeEmployeeCountMonth" + i.ToString()), companyId, (TotalType)Enum.Parse(typeof(TotalType), "Month_" + i.ToString() + "_Full_Time_Employees")));
                    }

                    int count = 0;
                    if (mecCountsByMonth.Count > 0)
                    {
                        count = mecCountsByMonth[i];
                    }

                    // TotalType is resolved by name, e.g. i = 7 gives
                    // "Month_7_Full_Time_Employees_Offered_Minimum_Essential_Coverage"; Enum.Parse
                    // throws if no member matches.
                    totals.Add(new EFPTotal("Full-Time Employees Offered Minimum Essential Coverage Month " + i.ToString(), count, companyId, (TotalType)Enum.Parse(typeof(TotalType), "Month_" + i.ToString() + "_Full_Time_Employees_Offered_Minimum_Essential_Coverage")));
                }
            }

            return totals;
        }

        #endregion
    }
}
