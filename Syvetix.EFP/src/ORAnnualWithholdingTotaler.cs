/*
 * Produces Oregon annual withholding totals for each company in the state: employee count, state
 * wages, state tax withheld and transit tax withheld. How transit tax is found depends on the
 * reporting period's end year. For 2018 it is computed from subject wages earned in the second
 * half of the year. For later years it is read from a stored column. Earlier years report zero.
 * When the workspace type supports payments, payment history is added and compared with state tax
 * withheld only.
 */
using System.Collections.Generic;
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;

namespace Syvetix.EFP
{
    public class ORAnnualWithholdingTotaler : IEFPTotaler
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
            // Only the exact state code "US-OR" matches.
            if (jurisdiction == "US-OR")
                return true;
            return false;

        }

        public int Priority { get { return 1; } }


        public List<EFPTotal> GetTotals(IDataProvider dataProvider, EFPCommon.EFPWebServiceSpace.FilingInfo eFiling, System.DateTime reportingPeriodStart, System.DateTime reportingPeriodEnd, List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType)
        {
            List<EFPTotal> totals = new List<EFPTotal>();
            // "US-OR" becomes "OR" for the provider's state queries.
            string state = eFiling.Jurisdiction.Substring(3, 2);

            foreach (Dictionary<string, object> companyRow in dataProvider.CompaniesForState(state))
            {
                string companyID = companyRow.GetString("CompanyID");
                string companyName = companyRow.GetString("CompanyName");
                int totalEmployees = dataProvider.TotalEmployeesForState(companyID, state);
                decimal stateWages = dataProvider.TotalEmployeesForStateColumn(companyID, state, "AnnualStateWages");
                decimal totalTaxWithheld = dataProvider.TotalEmployeesForStateColumn(companyID, state, "AnnualStateTaxWithheld");
                // The value stays zero for any end year before 2018, because neither branch below
                // runs.
                decimal transitTaxWithheld = 0.0m;
                // Only the end date's year selects the branch; the reporting start date is not
                // consulted.
                if (reportingPeriodEnd.Year == 2018)//Transit tax reporting starts in 2018
                {
                    // The second half of the year is split into two windows, July 1 to September
                    // 30 and October 1 to December 31. The subject wages from the two windows are
                    // added together.
                    System.DateTime julyFirst = new System.DateTime(reportingPeriodEnd.Year, 7, 1);
                    System.DateTime sept30th = new System.DateTime(reportingPeriodEnd.Year, 9, 30);
                    System.DateTime octoberFirst = new System.DateTime(reportingPeriodEnd.Year, 10, 1);
                    System.DateTime december31st = new System.DateTime(reportingPeriodEnd.Year, 12, 31);

                    // This uses subject wages under the "Withholding" tax type with no further
                    // filter, not the state wage column read above.
                    decimal incomeEarnedJulyToSept = dataProvider.TotalSubjectWagesBetweenDates(companyID, state, "Withholding", null, julyFirst, sept30th);
                    decimal incomeEarnedOctToDec = dataProvider.TotalSubjectWagesBetweenDates(companyID, state, "Withholding", null, octoberFirst, december31st);
                    decimal incomeEarned = incomeEarnedJulyToSept + incomeEarnedOctToDec;
                    
                    //Tax Due = Income Earned * 0.001 
                    //       = Income Earned * 0.1% 
                    transitTaxWithheld =  System.Math.Truncate(100 * System.Math.Round(incomeEarned * 0.001M, 2)) / 100;//round to 2 places, then truncate to 2
                }
                else if (reportingPeriodEnd.Year > 2018)
                {
                    // From 2019 on, the transit amount is read directly from the employees'
                    // "AnnualTransitTaxWithheld" column.
                    transitTaxWithheld = dataProvider.TotalEmployeesForStateColumn(companyID, state, "AnnualTransitTaxWithheld");
                }

                totals.Add(new EFPTotal("Total Employees", totalEmployees, companyID, TotalType.Unspecified, false));
                totals.Add(new EFPTotal("Annual State Wages", stateWages, companyID, TotalType.Total_Annual_State_Wages, false));
                totals.Add(new EFPTotal("Annual State Tax Withheld", totalTaxWithheld, companyID, TotalType.Total_Annual_State_Tax_Withheld, false));
                // The transit total is added for every company, even when it is zero.
                totals.Add(new EFPTotal("Annual Transit Tax Withheld", transitTaxWithheld, companyID, TotalType.Transit_Amount, false));

                if (EFPCore.SupportsPayments(sourceWorkspaceType))
                {
                    decimal totalTaxWithheldPayments = dataProvider.TotalPaymentHistory(companyID, eFiling.Jurisdiction, "Withholding");

                    totals.Add(new EFPTotal("Annual State Payments Made", totalTaxWithheldPayments, companyID, TotalType.Total_State_Payments_Made, false));

                    // Transit tax is not part of this comparison; only state tax withheld is
                    // compared with payments.
                    ValidationHelper.ValidatePaymentsEqualLiabilities(totalTaxWithheld, totalTaxWithheldPayments, additionalErrors, companyName);
                }
            }

            // The list holds four totals per company, or five with payments.
            return totals;
        }

        #endregion
    }
}
