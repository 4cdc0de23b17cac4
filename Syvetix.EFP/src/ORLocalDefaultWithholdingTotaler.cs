/*
 * Produces local withholding totals for an Oregon local jurisdiction, one set per distinct company
 * that the data provider lists for the state taken from the filing's jurisdiction. For each
 * company it counts employees with QuarterlyLocalWages, sums that column, and sums
 * QuarterlyLocalTaxWithheld for the jurisdiction. The wage and tax rows are named after the
 * filing's DefaultFrequency. When the source workspace supports payments, it also adds the
 * payment-history total and hands both amounts, with the caller's additionalErrors list, to
 * ValidationHelper.
 */
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;
using System;
using System.Collections.Generic;

namespace Syvetix.EFP
{
    /// <summary>
    /// Generic totaler for an Oregon Local jurisdiction ("US-ORsip" or "US-OR_STF") in Withholding AtlasType.
    /// </summary>
    public class ORLocalDefaultWithholdingTotaler : IEFPTotaler
    {
        public bool SupportsSubmissionType(SubmissionType submissionType)
        {
            if (submissionType == SubmissionType.Filing || submissionType == SubmissionType.FilingAndPayment) return true;
            return false;
        }

        public bool SupportsAtlasType(string atlasType)
        {
            if (atlasType == AtlasType.WITHHOLDING) return true;
            return false;
        }

        public bool SupportsJurisdiction(string jurisdiction)
        {
            // Something must follow the US-OR prefix. "US-ORsip" (8 characters) matches, while
            // bare "US-OR" (5 characters) does not, so the state-level jurisdiction is left to
            // other totalers.
            if (jurisdiction.StartsWith("US-OR") && jurisdiction.Length > 5) return true;
            return false;
        }

        public int Priority
        {
            get
            {
                return 2; // overrides the default totaler
            }
        }

        public List<EFPTotal> GetTotals(IDataProvider dataProvider, EFPWebServiceSpace.FilingInfo eFiling, 
            DateTime reportingPeriodStart, DateTime reportingPeriodEnd, List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType)
        {
            List<EFPTotal> returnList = new List<EFPTotal>();
            var jurisdiction = eFiling.Jurisdiction;
            // Characters 3 and 4 of the jurisdiction are taken as the state, so "US-ORsip" gives
            // "OR". This value selects the companies and employees, while the full jurisdiction
            // selects the local columns and payments.
            var state = eFiling.Jurisdiction.Substring(3, 2);
            List<string> companyIDs = new List<string>();
            // The rows returned here can repeat a company. companyIDs keeps only the first
            // occurrence, so each company's totals are added exactly once.
            foreach (Dictionary<string, object> employee in dataProvider.CompaniesForLocal(state))
            {
                string companyID = employee.GetString("CompanyID");
                string companyName = employee.GetString("CompanyName");
                if (!companyIDs.Contains(companyID))
                {
                    companyIDs.Add(companyID);
                    // Payment history is read for every company, though it is only reported and
                    // validated below when the workspace supports payments.
                    decimal paymentHistoryTotal = dataProvider.TotalPaymentHistory(companyID, jurisdiction, AtlasType.WITHHOLDING);
                    int quarterlyLocalEmployeesCount = dataProvider.CountEmployeesForLocalColumn(companyID, state, jurisdiction, null, "QuarterlyLocalWages");
                    decimal quarterlyLocalWagesTotal = dataProvider.TotalEmployeesForLocalColumn(companyID, state, jurisdiction, null, "QuarterlyLocalWages");
                    decimal quarterlyLocalTaxWithheldTotal = dataProvider.TotalEmployeesForLocalColumn(companyID, state, jurisdiction, null, "QuarterlyLocalTaxWithheld");
                    // The employee count is stored as an EFPTotal value under the CustomToFillIn
                    // type, and its label does not depend on the frequency.
                    returnList.Add(new EFPTotal($"Total Local Employees", quarterlyLocalEmployeesCount, companyID, TotalType.CustomToFillIn));
                    // The TotalType name is built from DefaultFrequency with any "Semi-" removed.
                    // "Semi-Monthly" maps to Monthly_Local_Wages and "Quarterly" to
                    // Quarterly_Local_Wages, and a frequency with no matching member makes
                    // Enum.Parse throw.
                    returnList.Add(new EFPTotal($"{eFiling.DefaultFrequency} Local Wages", quarterlyLocalWagesTotal, companyID, (TotalType)Enum.Parse(typeof(TotalType), eFiling.DefaultFrequency.Replace("Semi-","") + "_Local_Wages")));
                    returnList.Add(new EFPTotal($"{eFiling.DefaultFrequency} Total Local Tax Withheld", quarterlyLocalTaxWithheldTotal, companyID, (TotalType)Enum.Parse(typeof(TotalType), eFiling.DefaultFrequency.Replace("Semi-", "") + "_Local_Tax_Withheld")));
                    if (EFPCore.SupportsPayments(sourceWorkspaceType))
                    {
                        returnList.Add(new EFPTotal($"{eFiling.DefaultFrequency} Local Payments Made", paymentHistoryTotal, companyID, (TotalType)Enum.Parse(typeof(TotalType), eFiling.DefaultFrequency.Replace("Semi-", "") + "_Local_Payments_Made")));
                        // The withheld tax total is passed first and the payment total second,
                        // together with the caller's additionalErrors list and the company name
                        // rather than its ID.
                        ValidationHelper.ValidatePaymentsEqualLiabilities(quarterlyLocalTaxWithheldTotal, paymentHistoryTotal, additionalErrors, companyName);
                    }
                }
            }
            return returnList;
        }
    }
}
