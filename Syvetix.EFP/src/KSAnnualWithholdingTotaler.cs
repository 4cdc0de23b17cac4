/*
 * Produces Kansas annual withholding totals. For each company the provider lists for the state, it
 * appends four totals in a fixed order: employee count, state wages, state tax withheld and
 * federal wages. It reads no payment history and adds nothing to additionalErrors. The reporting
 * dates, the creator totals and the workspace type passed in are not used.
 */
using System.Collections.Generic;
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;

namespace Syvetix.EFP
{
    public class KSAnnualWithholdingTotaler : IEFPTotaler
    {
        #region from IEFPTotaler


        /// <summary>
        /// Only the Unspecified submission type is accepted.
        /// </summary>
        public bool SupportsSubmissionType(SubmissionType submissionType)
        {
            switch (submissionType)
            {
                case SubmissionType.Unspecified:
                    return true;
                default:
                    return false;
            }
        }

        public bool SupportsAtlasType(string atlasType)
        {
            switch (atlasType)
            {
                case "Annual Withholding":
                    return true;
                default:
                    return false;
            }
        }

        public bool SupportsJurisdiction(string jurisdiction)
        {
            // Only the exact code "US-KS" matches. A Kansas local code such as "US-KS-..." is
            // longer and fails this test.
            if (jurisdiction == "US-KS")
                return true;
            return false;
        }

        public int Priority { get { return 1; } }


        public List<EFPTotal> GetTotals(IDataProvider dataProvider, EFPCommon.EFPWebServiceSpace.FilingInfo eFiling, System.DateTime reportingPeriodStart, System.DateTime reportingPeriodEnd, List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType)
        {
            List<EFPTotal> totals = new List<EFPTotal>();
            // "US-KS" becomes "KS", which is the form the provider's state queries are given here.
            string state = eFiling.Jurisdiction.Substring(3, 2);

            

            foreach (Dictionary<string, object> companyRow in dataProvider.CompaniesForState(state))
            {
                string companyID = companyRow.GetString("CompanyID");
                string companyName = companyRow.GetString("CompanyName");
                int totalEmployees = dataProvider.TotalEmployeesForState(companyID, state);
                decimal stateWages = dataProvider.TotalEmployeesForStateColumn(companyID, state, "AnnualStateWages");
                decimal totalTaxWithheld = dataProvider.TotalEmployeesForStateColumn(companyID, state, "AnnualStateTaxWithheld");
                // Federal wages are summed from the employees' "FederalWages" column for this
                // state and reported under the label "Federal State Wages".
                decimal federalWages = dataProvider.TotalEmployeesForStateColumn(companyID, state, "FederalWages");

                totals.Add(new EFPTotal("Total Employees", totalEmployees, companyID, TotalType.Unspecified, false));
                totals.Add(new EFPTotal("Annual State Wages", stateWages, companyID, TotalType.Total_Annual_State_Wages, false));
                totals.Add(new EFPTotal("Annual State Tax Withheld", totalTaxWithheld, companyID, TotalType.Total_Annual_State_Tax_Withheld, false));
                totals.Add(new EFPTotal("Federal State Wages", federalWages, companyID, TotalType.Total_Federal_State_Wages, false));
            }

            // The list holds four totals per company, or is empty when the provider returns no
            // companies.
            return totals;
        }

        #endregion
    }
}
