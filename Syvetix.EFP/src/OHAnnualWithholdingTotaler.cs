/*
 * Produces Ohio annual withholding totals for each company in the state: employee count, state
 * wages and state tax withheld. School district wages and tax come from the local columns. When
 * the workspace type supports payments, state payment history is added and compared with state tax
 * withheld. Payment totals sit between the state totals and the school district totals in the
 * list.
 */
using System.Collections.Generic;
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;
using System.Linq;

namespace Syvetix.EFP
{
    public class OHAnnualWithholdingTotaler : IEFPTotaler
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
            // Only the exact state code "US-OH" matches.
            if (jurisdiction == "US-OH")
                return true;
            return false;
        }

        public int Priority { get { return 1; } }


        public List<EFPTotal> GetTotals(IDataProvider dataProvider, EFPCommon.EFPWebServiceSpace.FilingInfo eFiling, System.DateTime reportingPeriodStart, System.DateTime reportingPeriodEnd, List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType)
        {
            List<EFPTotal> totals = new List<EFPTotal>();
            // "US-OH" becomes "OH" for the provider's state queries.
            string state = eFiling.Jurisdiction.Substring(3, 2);

            

            foreach (Dictionary<string, object> companyRow in dataProvider.CompaniesForState(state))
            {
                string companyID = companyRow.GetString("CompanyID");
                string companyName = companyRow.GetString("CompanyName");
                int totalEmployees = dataProvider.TotalEmployeesForState(companyID, state);
                decimal stateWages = dataProvider.TotalEmployeesForStateColumn(companyID, state, "AnnualStateWages");
                decimal totalTaxWithheld = dataProvider.TotalEmployeesForStateColumn(companyID, state, "AnnualStateTaxWithheld");
                // Both local filters are null, so no specific district is given when the school
                // district columns are summed.
                decimal districtWages = dataProvider.TotalEmployeesForLocalColumn(companyID, state, null, null, "AnnualLocalWages");
                decimal districtTaxWithheld = dataProvider.TotalEmployeesForLocalColumn(companyID, state, null, null, "AnnualLocalTaxWithheld");

                totals.Add(new EFPTotal("Total Employees", totalEmployees, companyID, TotalType.Unspecified, false));
                totals.Add(new EFPTotal("Annual State Wages", stateWages, companyID, TotalType.Total_Annual_State_Wages, false));
                totals.Add(new EFPTotal("Annual State Tax Withheld", totalTaxWithheld, companyID, TotalType.Total_Annual_State_Tax_Withheld, false));

                // The payment total and the check are added only for workspace types that support
                // payments.
                if (EFPCore.SupportsPayments(sourceWorkspaceType))
                {
                    decimal totalTaxWithheldPayments = dataProvider.TotalPaymentHistory(companyID, eFiling.Jurisdiction, "Withholding");

                    totals.Add(new EFPTotal("Annual State Payments Made", totalTaxWithheldPayments, companyID, TotalType.Total_State_Payments_Made, false));

                    // Only state tax withheld is compared with payments. School district
                    // withholding is not part of this check.
                    ValidationHelper.ValidatePaymentsEqualLiabilities(totalTaxWithheld, totalTaxWithheldPayments, additionalErrors, companyName);
                }

                // The district totals are appended after the optional payment total, so each
                // company's order is: employees, state wages, state tax, optional payments,
                // district wages, district tax. They reuse the general local wage and local
                // withheld total types.
                totals.Add(new EFPTotal("OH School District Wages", districtWages, companyID, TotalType.Total_Annual_Local_Wages, false));
                totals.Add(new EFPTotal("OH School District Tax Withheld", districtTaxWithheld, companyID, TotalType.Total_Annual_Local_Tax_Withheld, false));

            }

            // The list holds five totals per company, or six with payments. It is empty when no
            // companies are returned.
            return totals;
        }

        #endregion
    }
}
