/*
 * Produces periodic local withholding totals for any local jurisdiction code, labelled by the
 * filing's default frequency. For each company with a local in the state, it counts employees and
 * sums wages and tax withheld for this locality. It uses the monthly columns for Monthly and
 * Semi-Monthly filings and the quarterly columns for anything else. Pennsylvania uses a separate
 * set of provider calls that replace those values. Total type names are built from the frequency
 * text and parsed into TotalType. When the workspace type supports payments, a payment total is
 * added and compared with tax withheld.
 */
using System.Collections.Generic;
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;

namespace Syvetix.EFP
{
    public class _DefaultLocalWithholdingTotaler : IEFPTotaler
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
            // Only the exact text "Withholding" is accepted.
            switch (atlasType)
            {
                case "Withholding":
                    return true;
                default:
                    return false;
            }
        }

        public bool SupportsJurisdiction(string jurisdiction)
        {
            // Any "US-" code longer than five characters matches, Pennsylvania locals included, so
            // "US-PA-Pittsburgh" and "US-OH-Columbus" both pass, while "US-OH" does not.
            if (jurisdiction.StartsWith("US-") && (jurisdiction.Length > 5))
                return true;
            return false;
        }

        /// <summary>
        /// Always 3; the default local annual totaler returns 4.
        /// </summary>
        public int Priority { get { return 3; } }

        public List<EFPTotal> GetTotals(IDataProvider dataProvider, EFPCommon.EFPWebServiceSpace.FilingInfo eFiling, System.DateTime reportingPeriodStart, System.DateTime reportingPeriodEnd, List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType)
        {
            List<EFPTotal> totals = new List<EFPTotal>();

            string localJurisdiction = eFiling.Jurisdiction;
            // Characters 3 and 4 give the state, so "US-PA-Pittsburgh" gives "PA".
            string stateJurisdiction = eFiling.Jurisdiction.Substring(3, 2);
            // A filing without a frequency reads the quarterly columns below, so its totals are
            // named Quarterly.
            string frequency = eFiling.DefaultFrequency ?? "Quarterly";


            // The IDs already handled are kept so that a company listed in several provider rows
            // is totalled only once.
            List<string> companyIDsProcessed = new List<string>();
            // Companies are listed with a null local filter, while the counts and sums below are
            // each given localJurisdiction.
            foreach (Dictionary<string, object> companyRow in dataProvider.CompaniesForLocal(stateJurisdiction, null))
            {
                string companyID = companyRow.GetString("CompanyID");    
                string companyName = companyRow.GetString("CompanyName");     
                if (!companyIDsProcessed.Contains(companyID))
                {
                    companyIDsProcessed.Add(companyID);

                    int totalEmployees;
                    decimal totalPaymentsMade;
                    decimal totalTaxWithheld;
                    // Payments are summed for this local's jurisdiction only.
                    decimal totalTaxWithheldPayments = dataProvider.TotalPaymentHistory(companyID, localJurisdiction, "Withholding", null);
                    // Only the exact text "Semi-Monthly" or "Monthly" selects the monthly columns.
                    // Null, "Quarterly" or any other value falls through to the quarterly columns,
                    // and the labels still use the frequency text.
                    if (eFiling.DefaultFrequency == "Semi-Monthly" || eFiling.DefaultFrequency == "Monthly")
                    {
                        totalEmployees = dataProvider.CountEmployeesForLocalColumn(companyID, stateJurisdiction, localJurisdiction, null, "MonthlyLocalWages");
                        totalPaymentsMade = dataProvider.TotalEmployeesForLocalColumn(companyID, stateJurisdiction, localJurisdiction, null, "MonthlyLocalWages");
                        totalTaxWithheld = dataProvider.TotalEmployeesForLocalColumn(companyID, stateJurisdiction, localJurisdiction, null, "MonthlyLocalTaxWithheld");

                        // For PA, the three values just computed are replaced by the PA-specific
                        // provider calls. In this monthly path the local jurisdiction is passed as
                        // null, whereas the quarterly PA path passes localJurisdiction.
                        if (stateJurisdiction == "PA")
                        {
                            totalEmployees = dataProvider.CountEmployeesForLocalPAColumn(companyID, stateJurisdiction, null, null, "MonthlyLocalWages");
                            totalPaymentsMade = dataProvider.TotalEmployeesForLocalPAColumn(companyID, stateJurisdiction, null, null, "MonthlyLocalWages");
                            totalTaxWithheld = dataProvider.TotalEmployeesForLocalPAColumn(companyID, stateJurisdiction, null, null, "MonthlyLocalTaxWithheld");
                        }
                    }
                    else
                    {
                        totalEmployees = dataProvider.CountEmployeesForLocalColumn(companyID, stateJurisdiction, localJurisdiction, null, "QuarterlyLocalWages");
                        totalPaymentsMade = dataProvider.TotalEmployeesForLocalColumn(companyID, stateJurisdiction, localJurisdiction, null, "QuarterlyLocalWages");
                        totalTaxWithheld = dataProvider.TotalEmployeesForLocalColumn(companyID, stateJurisdiction, localJurisdiction, null, "QuarterlyLocalTaxWithheld");

                        // The quarterly PA override also replaces all three values, this time with
                        // the filing's local jurisdiction.
                        if (stateJurisdiction == "PA")
                        {
                            totalEmployees = dataProvider.CountEmployeesForLocalPAColumn(companyID, stateJurisdiction, localJurisdiction, null, "QuarterlyLocalWages");
                            totalPaymentsMade = dataProvider.TotalEmployeesForLocalPAColumn(companyID, stateJurisdiction, localJurisdiction, null, "QuarterlyLocalWages");
                            totalTaxWithheld = dataProvider.TotalEmployeesForLocalPAColumn(companyID, stateJurisdiction, localJurisdiction, null, "QuarterlyLocalTaxWithheld");
                        }
                    }

                    totals.Add(new EFPTotal("Total Employees", totalEmployees, companyID, TotalType.Unspecified, false));
                    // The type name drops "Semi-", so "Semi-Monthly" gives the label "Semi-Monthly
                    // Local Wages" with type Monthly_Local_Wages, and "Quarterly" gives
                    // Quarterly_Local_Wages. Enum.Parse throws ArgumentException if the built name
                    // is not a TotalType member.
                    totals.Add(new EFPTotal(frequency + " Local Wages", totalPaymentsMade, companyID, (TotalType)System.Enum.Parse(typeof(TotalType), frequency.Replace("Semi-", "") + "_Local_Wages"), false));
                    totals.Add(new EFPTotal(frequency + " Local Tax Withheld", totalTaxWithheld, companyID, (TotalType)System.Enum.Parse(typeof(TotalType), frequency.Replace("Semi-", "") + "_Local_Tax_Withheld"), false));

                    // The payment total and the check are added only for workspace types that
                    // support payments. The payment type is built from the frequency in the same
                    // way as the two totals above.
                    if (EFPCore.SupportsPayments(sourceWorkspaceType))
                    {
                        totals.Add(new EFPTotal(frequency + " Local Payments Made", totalTaxWithheldPayments, companyID, (TotalType)System.Enum.Parse(typeof(TotalType), frequency.Replace("Semi-", "") + "_Local_Payments_Made"), false));

                        // Validate that Payments made equal Tax Withheld
                        ValidationHelper.ValidatePaymentsEqualLiabilities(totalTaxWithheld, totalTaxWithheldPayments, additionalErrors, companyName);
                    }

                }
            }

            // The list holds three totals per company, or four with payments, and is empty when no
            // companies are returned.
            return totals;
        }

        #endregion
    }
}
