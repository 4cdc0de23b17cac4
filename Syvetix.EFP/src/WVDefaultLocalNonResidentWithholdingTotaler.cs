/*
 * Computes a city service fee for non-resident employees in the "US-WV-Fairmont" jurisdiction, on
 * Filing or FilingAndPayment submissions of atlas type "Withholding". For each distinct company
 * returned for the state, it walks the company's local employees. It counts those whose city
 * differs from the jurisdiction's city, sums their weeks worked, and multiplies that sum by the
 * company's CityServiceFeePerWeek. Each company yields three rows: employee count, weeks worked
 * and fee. The state code and city name are both derived from eFiling.Jurisdiction.
 */
using System;
using System.Collections.Generic;
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;

namespace Syvetix.EFP
{
    public class WVDefaultLocalNonResidentWithholdingTotaler : IEFPTotaler
    {
        #region IEFPTotaler

        public bool SupportsSubmissionType(SubmissionType submissionType)
        {
            if (submissionType == SubmissionType.Filing || submissionType == SubmissionType.FilingAndPayment)
            {
                return true;
            }

            return false;
        }

        public bool SupportsAtlasType(string atlasType)
        {
            if (atlasType == "Withholding")
            {
                return true;
            }

            return false;
        }

        public bool SupportsJurisdiction(string jurisdiction)
        {
            if (new List<string> { "US-WV-Fairmont" }.Contains(jurisdiction))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns 3, as WVDefaultLocalWithholdingTotaler does, against 1 for the form-level
        /// totalers.
        /// </summary>
        public int Priority
        {
            get
            {
                return 3;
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

            string localJuri = eFiling.Jurisdiction;
            // Takes the two characters after the "US-" prefix, so "US-WV-Fairmont" gives "WV"; a
            // jurisdiction shorter than five characters makes Substring throw
            // ArgumentOutOfRangeException.
            string state = eFiling.Jurisdiction.Substring(3, 2);
            // Guards against repeated CompanyID values from CompaniesForLocal: only the first row
            // for a company is used, so its CityServiceFeePerWeek is the rate applied.
            List<string> companiesProcessed = new List<string>();
            foreach (Dictionary<string, object> localAudit in dataProvider.CompaniesForLocal(state, null))
            {
                string companyId = localAudit.GetString("CompanyID");
                string companyName = localAudit.GetString("CompanyName");
                Decimal cityServiceFeePerWeek = localAudit.GetDecimal("CityServiceFeePerWeek");
                if (companiesProcessed.Contains(companyId))
                {
                    continue;
                }
                companiesProcessed.Add(companyId);

                int numEmployees = 0;
                Decimal totalWeeksWorked = 0.0M;
                foreach (Dictionary<string, object> dict in dataProvider.EmployeeForLocal(companyId, null, state, localJuri, null))
                {
                    string eCity = dict.GetString("eCity");
                    // The indexer throws KeyNotFoundException for a jurisdiction missing from
                    // cityNameForJurisdiction.
                    string city = cityNameForJurisdiction[localJuri];
                    // Ordinal, case-insensitive comparison, so "FAIRMONT" counts as resident and
                    // is excluded; every other city counts toward the non-resident totals.
                    if (!eCity.Equals(city, StringComparison.OrdinalIgnoreCase))
                    {
                        numEmployees++;
                        Decimal weeksWorked = dict.GetDecimal("WeeksWorked");
                        totalWeeksWorked += weeksWorked;
                    }
                }
                totals.Add(new EFPTotal("Non-Resident Employees", numEmployees, companyId, TotalType.Integer));
                totals.Add(new EFPTotal("Non-Resident Weeks Worked", totalWeeksWorked, companyId, TotalType.AmountSingle));
                // Worked example: three non-residents with 10, 12 and 8 weeks give 30 weeks; at
                // 2.00 per week the fee is 60.00.
                Decimal cityServiceFee = totalWeeksWorked * cityServiceFeePerWeek;
                totals.Add(new EFPTotal("Non-Resident City Service Fee", cityServiceFee, companyId, TotalType.Newtons));
            }

            return totals;
        }

        #endregion

        /// <summary>
        /// Maps each jurisdiction to the city name compared against eCity; it needs an entry for
        /// every jurisdiction SupportsJurisdiction accepts.
        /// </summary>
        readonly Dictionary<string, string> cityNameForJurisdiction = new Dictionary<string, string>
        {
            { "US-WV-Fairmont", "Fairmont" }
        };
    }
}
