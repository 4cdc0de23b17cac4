/*
 * Produces Pennsylvania local services totals for any jurisdiction code beginning "US-PA-", for
 * Unspecified and FilingAndPayment submissions. It lists companies with PA locals and, for each
 * one, counts employees and sums quarterly local services wages and tax withheld. The counts and
 * sums are narrowed to the filing's jurisdiction. No payment totals are produced, and
 * additionalErrors is never written.
 */
using System.Collections.Generic;
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;

namespace Syvetix.EFP
{
    public class PA_LocalServicesTotaler : IEFPTotaler
    {
        #region from IEFPTotaler

        public bool SupportsSubmissionType(SubmissionType submissionType)
        {
            switch (submissionType)
            {
                case SubmissionType.Unspecified:
                case SubmissionType.FilingAndPayment:
                    return true;
                default:
                    return false;
            }
        }

        public bool SupportsAtlasType(string atlasType)
        {
            // This is an exact, case-sensitive comparison.
            return atlasType == "Local Services";
        }

        public bool SupportsJurisdiction(string jurisdiction)
        {
            // Requires the trailing dash, so the state-level code "US-PA" is rejected. Every PA
            // local, Philadelphia included, is accepted.
            return jurisdiction.StartsWith("US-PA-");
        }

        /// <summary>
        /// Always 2; the single-state annual totalers return 1 and the default local totalers
        /// return 3 and 4.
        /// </summary>
        public int Priority { get { return 2; } }


        public List<EFPTotal> GetTotals(IDataProvider dataProvider, EFPCommon.EFPWebServiceSpace.FilingInfo eFiling, System.DateTime reportingPeriodStart, System.DateTime reportingPeriodEnd, List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType)
        {
            List<EFPTotal> totals = new List<EFPTotal>();
            // The state is fixed at "PA" instead of being read from the jurisdiction. The calls
            // below also pass a literal "PA".
            string state = "PA";

            // The local filter is null here. There is no processed-ID list, so if the provider
            // returns a company more than once, its totals are repeated.
            IEnumerable<Dictionary<string, object>> companies = dataProvider.CompaniesForLocal(state, null);
            foreach (Dictionary<string, object> companyRow in companies)
            {
                // The key is read by indexer and cast: a missing key throws KeyNotFoundException,
                // and a non-string value throws InvalidCastException.
                string companyID = (string)companyRow["CompanyID"];
                // The employee count and the sums all filter by eFiling.Jurisdiction and
                // "Local Services".
                int totalEmployees = dataProvider.CountEmployeesForLocalOtherColumn(companyID, "PA", eFiling.Jurisdiction, null, "Local Services", "QuarterlyOtherLocalWages");
                // Despite its name, this variable holds summed quarterly local services wages,
                // which are reported as "Quarterly Local Wages".
                decimal totalPaymentsMade = dataProvider.TotalEmployeesForLocalOtherColumn(companyID, "PA", eFiling.Jurisdiction, null, "Local Services", "QuarterlyOtherLocalWages");
                decimal totalTaxWithheld = dataProvider.TotalEmployeesForLocalOtherColumn(companyID, "PA", eFiling.Jurisdiction, null, "Local Services", "QuarterlyOtherLocalTaxWithheld");

                totals.Add(new EFPTotal("Total Employees", totalEmployees, companyID, TotalType.Unspecified, false));
                totals.Add(new EFPTotal("Quarterly Local Wages", totalPaymentsMade, companyID, TotalType.Local_Services_Quarterly_Wages, false));
                totals.Add(new EFPTotal("Quarterly Local Tax Withheld", totalTaxWithheld, companyID, TotalType.Local_Services_Quarterly_Tax_Withheld, false));
            }//end for
            // The list holds exactly three totals per company.
            return totals;
        }

        #endregion
    }
}
