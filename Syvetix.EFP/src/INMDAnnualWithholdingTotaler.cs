/*
 * Builds annual withholding totals for Indiana and Maryland filings, with one group of totals for
 * each company the data provider lists for the filing's state. The Supports methods and Priority
 * describe which filings this class accepts. GetTotals takes the two-letter state code from the
 * jurisdiction and sums each company's employee state and local columns into a new list. When the
 * workspace type supports payments, it also adds payment history and passes any mismatch with
 * total liability into additionalErrors.
 */
using System.Collections.Generic;
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;


namespace Syvetix.EFP
{
    public class INMDAnnualWithholdingTotaler : IEFPTotaler
    {
        #region from IEFPTotaler

        /// <summary>
        /// Only the Unspecified submission type is accepted; every other value returns false.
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

        /// <summary>
        /// The match is exact and case-sensitive, so any other spelling or casing of the atlas type
        /// is rejected.
        /// </summary>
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

        /// <summary>
        /// SupportsJurisdiction checks these full state codes by exact match, so a local code that
        /// starts with "US-IN-" is not accepted.
        /// </summary>
        private List<string> supportedJurs = new List<string>() 
        {"US-IN", "US-MD"};

        public bool SupportsJurisdiction(string jurisdiction)
        {
            if (supportedJurs.Contains(jurisdiction))
                return true;
            return false;
        }

        /// <summary>
        /// Always 1, the same value as the other single-state annual totalers in this document.
        /// </summary>
        public int Priority { get { return 1; } }

        public List<EFPTotal> GetTotals(IDataProvider dataProvider, EFPCommon.EFPWebServiceSpace.FilingInfo eFiling, System.DateTime reportingPeriodStart, System.DateTime reportingPeriodEnd, List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType)
        {
            List<EFPTotal> totals = new List<EFPTotal>();
            // Characters 3 and 4 of the jurisdiction give the state code, so "US-MD" becomes "MD".
            // A jurisdiction shorter than five characters makes Substring throw.
            string state = eFiling.Jurisdiction.Substring(3, 2);

            

            foreach (Dictionary<string, object> companyRow in dataProvider.CompaniesForState(state))            
            {
                string companyID = companyRow.GetString("CompanyID");
                string companyName = companyRow.GetString("CompanyName");
                int totalEmployees = dataProvider.TotalEmployeesForState(companyID, state);
                decimal stateWages = dataProvider.TotalEmployeesForStateColumn(companyID, state, "AnnualStateWages");
                decimal totalTaxWithheld = dataProvider.TotalEmployeesForStateColumn(companyID, state, "AnnualStateTaxWithheld");
                // Both local filters are null here, so no specific locality is given when the
                // county columns are summed.
                decimal countyWages = dataProvider.TotalEmployeesForLocalColumn(companyID, state, null, null, "AnnualLocalWages");
                decimal countyTaxWithheld = dataProvider.TotalEmployeesForLocalColumn(companyID, state, null, null, "AnnualLocalTaxWithheld");

                totals.Add(new EFPTotal("Total Employees", totalEmployees, companyID, TotalType.Unspecified , false));
                totals.Add(new EFPTotal("Annual State Wages", stateWages, companyID,  TotalType.Total_Annual_State_Wages, false));
                totals.Add(new EFPTotal("Annual State Tax Withheld", totalTaxWithheld, companyID, TotalType.Total_Annual_State_Tax_Withheld, false));
                totals.Add(new EFPTotal("Annual Local Wages", countyWages, companyID, TotalType.Total_Annual_Local_Wages, false));
                totals.Add(new EFPTotal("Annual Local Tax Withheld", countyTaxWithheld, companyID, TotalType.Total_Annual_Local_Tax_Withheld, false));

                // For workspace types that EFPCore reports as not supporting payments, the payment
                // total and the payment check are both skipped.
                if (EFPCore.SupportsPayments(sourceWorkspaceType))
                {
                    // Payment history is filtered by the full jurisdiction code ("US-IN"), not by
                    // the two-letter state code used above.
                    decimal totalTaxWithheldPayments = dataProvider.TotalPaymentHistory(companyID, eFiling.Jurisdiction, "Withholding");
                    // The check that follows compares payments with TotalLiability for the
                    // jurisdiction, not with the summed state tax withheld column.
                    totals.Add(new EFPTotal("Annual State & Local Payments Made", totalTaxWithheldPayments, companyID, TotalType.Total_State_Payments_Made, false));

                    // Validate that Payments made equal Tax Withheld
                    ValidationHelper.ValidatePaymentsEqualLiabilities(dataProvider.TotalLiability(companyID, eFiling.Jurisdiction, null, null), totalTaxWithheldPayments, additionalErrors, companyName);
                }

            }

            // The list holds five totals per company, or six when payments are supported. It is
            // empty when the provider returns no companies.
            return totals;
        }

        #endregion
    }
}
