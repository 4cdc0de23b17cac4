/*
 * Produces Missouri annual withholding totals for each company in the state: employee count, state
 * wages, state tax withheld and a timely compensation deduction. The deduction comes from
 * liability entries dated inside the reporting period. It is negated and rounded to a whole amount
 * before it is added. When the workspace type supports payments, payment history is also added,
 * and the check counts the deduction as if it had been paid.
 */
using System.Collections.Generic;
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;


namespace Syvetix.EFP
{
    public class MOAnnualWithholdingTotaler : IEFPTotaler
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
            // Only the exact state code "US-MO" matches.
            if (jurisdiction == "US-MO")
                return true;
            return false;
        }

        public int Priority { get { return 1; } }

        public List<EFPTotal> GetTotals(IDataProvider dataProvider, EFPCommon.EFPWebServiceSpace.FilingInfo eFiling, System.DateTime reportingPeriodStart, System.DateTime reportingPeriodEnd, List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType)
        {
            List<EFPTotal> totals = new List<EFPTotal>();
            // "US-MO" becomes "MO" for the provider's state queries.
            string state = eFiling.Jurisdiction.Substring(3, 2);

            

            foreach (Dictionary<string, object> companyRow in dataProvider.CompaniesForState(state))
            {
                string companyID = companyRow.GetString("CompanyID");
                string companyName = companyRow.GetString("CompanyName");
                int totalEmployees = dataProvider.TotalEmployeesForState(companyID, state);
                decimal stateWages = dataProvider.TotalEmployeesForStateColumn(companyID, state, "AnnualStateWages");
                decimal totalTaxWithheld = dataProvider.TotalEmployeesForStateColumn(companyID, state, "AnnualStateTaxWithheld");
                // The liability total for "Timely Compensation Deduction" entries between the
                // reporting start and end dates is negated, so a total of -12.50 becomes 12.50.
                decimal compensationDeduction = -(dataProvider.TotalLiabilityBetweenDates(companyID, eFiling.Jurisdiction, "Withholding", "Timely Compensation Deduction", reportingPeriodStart, reportingPeriodEnd));
                // This rounds to zero decimal places with halves moving away from zero: 12.50
                // becomes 13 and -2.5 becomes -3, where the default to-even rounding would give 12
                // and -2.
                compensationDeduction = System.Math.Round(compensationDeduction, 0, System.MidpointRounding.AwayFromZero);

                totals.Add(new EFPTotal("Total Employees", totalEmployees, companyID, TotalType.Unspecified, false));
                totals.Add(new EFPTotal("Annual State Wages", stateWages, companyID, TotalType.Total_Annual_State_Wages, false));
                totals.Add(new EFPTotal("Annual State Tax Withheld", totalTaxWithheld, companyID, TotalType.Total_Annual_State_Tax_Withheld, false));
                totals.Add(new EFPTotal("Compensation Deduction", compensationDeduction, companyID, TotalType.Compensation_Deduction, false));

                // The payment total and the check are added only for workspace types that support
                // payments.
                if (EFPCore.SupportsPayments(sourceWorkspaceType))
                {
                    decimal totalTaxWithheldPayments = dataProvider.TotalPaymentHistory(companyID, eFiling.Jurisdiction, "Withholding");

                    totals.Add(new EFPTotal("Annual State Payments Made", totalTaxWithheldPayments, companyID, TotalType.Total_State_Payments_Made, false));

                    // The deduction is added to payments before they are compared with
                    // withholding. For example, 1000 withheld matches 987 paid plus a deduction of
                    // 13.
                    ValidationHelper.ValidatePaymentsEqualLiabilities(totalTaxWithheld, totalTaxWithheldPayments + compensationDeduction, additionalErrors, companyName);
                }

            }

            // The list holds four totals per company, or five with payments. It is empty when no
            // companies are returned.
            return totals;
        }

        #endregion
    }
}
