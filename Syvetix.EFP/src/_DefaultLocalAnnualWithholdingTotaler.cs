/*
 * Produces annual withholding totals for local jurisdictions. It accepts any "US-" code longer
 * than a state code, except Pennsylvania locals other than Philadelphia. For each company the
 * provider lists for this state and locality, it sums employees, local wages and local tax
 * withheld, and reads payment history and liability for each calendar quarter. Each company is
 * handled once, even if it is listed more than once. For GSC and DMF workspaces the quarterly
 * totals, payment total and payment check are left out. In every case the annual local tax
 * withheld total is appended last.
 */
using System.Collections.Generic;
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;

namespace Syvetix.EFP
{
    public class _DefaultLocalAnnualWithholdingTotaler : IEFPTotaler
    {
        #region from IEFPTotaler

        /// <summary>
        /// Accepts both the Unspecified and FilingAndPayment submission types.
        /// </summary>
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
            // Only the exact text "Annual Withholding" is accepted.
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
            // Examples: "US-OH-Columbus" is accepted. "US-OH" is rejected because its length is 5.
            // "US-PA-Pittsburgh" is rejected. "US-PA-Philadelphia" is accepted through the
            // explicit exception.
            if (jurisdiction.StartsWith("US-") && (jurisdiction.Length > 5) && ((!jurisdiction.StartsWith("US-PA-")) || (jurisdiction == "US-PA-Philadelphia")))
                return true;
            return false;
        }

        /// <summary>
        /// Always 4, compared with 3 for the default local withholding totaler and 1 or 2 for the
        /// other totalers here.
        /// </summary>
        public int Priority { get { return 4; } }
 
        private List<string> nonValidJurs = new List<string>() 
        {"US-MI-Lansing"};



        public List<EFPTotal> GetTotals(IDataProvider dataProvider, EFPCommon.EFPWebServiceSpace.FilingInfo eFiling, System.DateTime reportingPeriodStart, System.DateTime reportingPeriodEnd, List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType)
        {
            List<EFPTotal> totals = new List<EFPTotal>();

            // The full code identifies the locality. Characters 3 and 4 give the state, so
            // "US-OH-Columbus" gives "OH".
            string localJurisdiction = eFiling.Jurisdiction;
            string stateJurisdiction = eFiling.Jurisdiction.Substring(3, 2);


            // The IDs already handled are kept so that a company appearing in several provider
            // rows gets only one set of totals. Contains is a linear scan of this list.
            List<string> companyIDsProcessed = new List<string>();
            foreach (Dictionary<string, object> companyRow in dataProvider.CompaniesForLocal(stateJurisdiction, localJurisdiction))
            {
                string companyID = companyRow.GetString("CompanyID");
                string companyName = companyRow.GetString("CompanyName");
                if (!companyIDsProcessed.Contains(companyID))
                {
                    companyIDsProcessed.Add(companyID);

                    int totalEmployees = dataProvider.TotalEmployeesForLocal(companyID, stateJurisdiction, localJurisdiction, null);
                    decimal totalPaymentsMade = dataProvider.TotalEmployeesForLocalColumn(companyID, stateJurisdiction, localJurisdiction, null, "AnnualLocalWages");
                    decimal totalTaxWithheld = dataProvider.TotalEmployeesForLocalColumn(companyID, stateJurisdiction, localJurisdiction, null, "AnnualLocalTaxWithheld");
                    // Payment history is read for every company, even the GSC and DMF ones, where
                    // it is never reported.
                    decimal totalTaxWithheldPayments = dataProvider.TotalPaymentHistory(companyID, localJurisdiction, "Withholding", null);
                    // The quarter windows use the reporting end date's year; the first quarter is
                    // January 1 to March 31 of that year.
                    decimal q1TaxWithheld = dataProvider.TotalLiabilityBetweenDates(companyID, localJurisdiction, "Withholding", null, new System.DateTime(reportingPeriodEnd.Year, 1, 1), new System.DateTime(reportingPeriodEnd.Year, 3, 31));
                    decimal q2TaxWithheld = dataProvider.TotalLiabilityBetweenDates(companyID, localJurisdiction, "Withholding", null, new System.DateTime(reportingPeriodEnd.Year, 4, 1), new System.DateTime(reportingPeriodEnd.Year, 6, 30));
                    decimal q3TaxWithheld = dataProvider.TotalLiabilityBetweenDates(companyID, localJurisdiction, "Withholding", null, new System.DateTime(reportingPeriodEnd.Year, 7, 1), new System.DateTime(reportingPeriodEnd.Year, 9, 30));
                    decimal q4TaxWithheld = dataProvider.TotalLiabilityBetweenDates(companyID, localJurisdiction, "Withholding", null, new System.DateTime(reportingPeriodEnd.Year, 10, 1), new System.DateTime(reportingPeriodEnd.Year, 12, 31));

                    totals.Add(new EFPTotal("Total Employees", totalEmployees, companyID, TotalType.Unspecified, false));
                    totals.Add(new EFPTotal("Annual Local Wages", totalPaymentsMade, companyID, TotalType.Total_Annual_Local_Wages, false));
                    
                    // The empty branch means GSC and DMF workspaces get no quarterly totals, no
                    // annual payment total and no payment check.
                    if (sourceWorkspaceType == SourceWorkspaceType.GSC || sourceWorkspaceType == SourceWorkspaceType.DMF)
                    {
                        // Quarterlies are excluded for these workspace types
                    }
                    else
                    {
                        // All four quarterly amounts and the annual payment total share the type
                        // Total_Local_Payments_Made; only their labels tell them apart.
                        totals.Add(new EFPTotal("First Quarter Tax Withheld", q1TaxWithheld, companyID, TotalType.Total_Local_Payments_Made, false));
                        totals.Add(new EFPTotal("Second Quarter Tax Withheld", q2TaxWithheld, companyID, TotalType.Total_Local_Payments_Made, false));
                        totals.Add(new EFPTotal("Third Quarter Tax Withheld", q3TaxWithheld, companyID, TotalType.Total_Local_Payments_Made, false));
                        totals.Add(new EFPTotal("Fourth Quarter Tax Withheld", q4TaxWithheld, companyID, TotalType.Total_Local_Payments_Made, false));
                        totals.Add(new EFPTotal("Annual Local Payments Made", totalTaxWithheldPayments, companyID, TotalType.Total_Local_Payments_Made, false));

                        // Local tax withheld is compared with payment history for this
                        // jurisdiction; the quarterly liabilities are not part of the comparison.
                        ValidationHelper.ValidatePaymentsEqualLiabilities(totalTaxWithheld, totalTaxWithheldPayments, additionalErrors, companyName);
                    }
                    // This total is appended after either branch. For GSC and DMF the list holds
                    // employees, wages and tax withheld; otherwise it holds eight totals per
                    // company.
                    totals.Add(new EFPTotal("Total Annual Local Tax Withheld", totalTaxWithheld, companyID, TotalType.Total_Annual_Local_Tax_Withheld, false));

                }
            }

            // The list is empty when the provider returns no companies for the locality.
            return totals;
        }

        #endregion
    }
}
