/*
 * Produces West Virginia annual withholding totals for each company in the state: employee count,
 * state wages, state tax withheld, and the tax due for each calendar quarter. The quarterly
 * amounts come from liability entries within fixed quarter date windows. It produces no payment
 * total and adds nothing to additionalErrors.
 */
using System.Collections.Generic;
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;

namespace Syvetix.EFP
{
    public class WVAnnualWithholdingTotaler : IEFPTotaler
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
            // Only the exact state code "US-WV" matches.
            if (jurisdiction == "US-WV")
                return true;
            return false;
        }

        public int Priority { get { return 1; } }


        public List<EFPTotal> GetTotals(IDataProvider dataProvider, EFPCommon.EFPWebServiceSpace.FilingInfo eFiling, System.DateTime reportingPeriodStart, System.DateTime reportingPeriodEnd, List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType)
        {
            List<EFPTotal> totals = new List<EFPTotal>();
            // "US-WV" becomes "WV" for the provider's state queries.
            string state = eFiling.Jurisdiction.Substring(3, 2);

            foreach (Dictionary<string, object> companyRow in dataProvider.CompaniesForState(state))
            {
                string companyID = companyRow.GetString("CompanyID");
                string companyName = companyRow.GetString("CompanyName");
                int totalEmployees = dataProvider.TotalEmployeesForState(companyID, state);
                decimal stateWages = dataProvider.TotalEmployeesForStateColumn(companyID, state, "AnnualStateWages");
                decimal totalTaxWithheld = dataProvider.TotalEmployeesForStateColumn(companyID, state, "AnnualStateTaxWithheld");

                // The quarter windows are built from the reporting start date's year and ignore
                // the end date. A start in 2021 gives January 1 to March 31, 2021 for the first
                // quarter. An empty string is passed as the last filter, where the other totalers
                // pass null.
                decimal q1TaxDue = dataProvider.TotalLiabilityBetweenDates(companyID, eFiling.Jurisdiction, "Withholding", "", new System.DateTime(reportingPeriodStart.Year, 1, 1), new System.DateTime(reportingPeriodStart.Year, 3, 31));
                decimal q2TaxDue = dataProvider.TotalLiabilityBetweenDates(companyID, eFiling.Jurisdiction, "Withholding", "", new System.DateTime(reportingPeriodStart.Year, 4, 1), new System.DateTime(reportingPeriodStart.Year, 6, 30));
                // The third quarter runs from July 1 to September 30, and the fourth from October
                // 1 to December 31.
                decimal q3TaxDue = dataProvider.TotalLiabilityBetweenDates(companyID, eFiling.Jurisdiction, "Withholding", "", new System.DateTime(reportingPeriodStart.Year, 7, 1), new System.DateTime(reportingPeriodStart.Year, 9, 30));
                decimal q4TaxDue = dataProvider.TotalLiabilityBetweenDates(companyID, eFiling.Jurisdiction, "Withholding", "", new System.DateTime(reportingPeriodStart.Year, 10, 1), new System.DateTime(reportingPeriodStart.Year, 12, 31));

                totals.Add(new EFPTotal("Total Employees", totalEmployees, companyID, TotalType.Unspecified, false));
                totals.Add(new EFPTotal("Annual State Wages", stateWages, companyID, TotalType.Total_Annual_State_Wages, false));
                totals.Add(new EFPTotal("Annual State Tax Withheld", totalTaxWithheld, companyID, TotalType.Total_Annual_State_Tax_Withheld, false));
                // Each quarter gets its own owed type, Quarter_1_Owed through Quarter_4_Owed, and
                // they are appended in quarter order.
                totals.Add(new EFPTotal("Quarter 1 Tax Due", q1TaxDue, companyID, TotalType.Quarter_1_Owed, false));
                totals.Add(new EFPTotal("Quarter 2 Tax Due", q2TaxDue, companyID, TotalType.Quarter_2_Owed, false));
                totals.Add(new EFPTotal("Quarter 3 Tax Due", q3TaxDue, companyID, TotalType.Quarter_3_Owed, false));
                totals.Add(new EFPTotal("Quarter 4 Tax Due", q4TaxDue, companyID, TotalType.Quarter_4_Owed, false));
            }

            // The list holds seven totals per company, or is empty when no companies are returned.
            return totals;
        }

        #endregion
    }
}
