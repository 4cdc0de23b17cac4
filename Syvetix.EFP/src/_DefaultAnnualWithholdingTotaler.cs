/*
 * Builds annual state withholding totals for two-letter US jurisdictions other than Guam and
 * Puerto Rico. For each company in the state it reports the employee count, annual state wages and
 * annual tax withheld. When the workspace supports payments, it also reports withholding payments
 * and checks them against the tax withheld.
 */
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;
using System;
using System.Collections.Generic;
using System.Text;

namespace Syvetix.EFP
{
    public class _DefaultAnnualWithholdingTotaler : IEFPTotaler
    {
        /// <summary>
        /// Only plain filings are accepted, so FilingAndPayment returns false here.
        /// </summary>
        public bool SupportsSubmissionType(SubmissionType submissionType)
        {
            return submissionType == SubmissionType.Filing;
        }

        public bool SupportsAtlasType(string atlasType)
        {
            return atlasType == "Annual Withholding";
        }

        /// <summary>
        /// Accepts "US-" followed by exactly two characters. For example, "US-TX" passes, "US-NYC"
        /// fails on length, and "US-GU" and "US-PR" are rejected by name.
        /// </summary>
        public bool SupportsJurisdiction(string jurisdiction) {

            if (jurisdiction == "US-GU")
            {
                return false;
            }
            else
            {
                //Omit US-GU and US-PR
                return jurisdiction.StartsWith("US-") && jurisdiction.Length == 5 && jurisdiction != "US-GU" && jurisdiction != "US-PR";
            }

        }

        public int Priority
        {
            get { return 3; }
        }

        public List<EFPTotal> GetTotals(IDataProvider dataProvider, FilingInfo eFiling, DateTime reportingPeriodStart, DateTime reportingPeriodEnd, List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType)
        {
            List<EFPTotal> result = new List<EFPTotal>();

            // Characters 3 and 4 give the state code, e.g. "US-TX" becomes "TX", which is why
            // SupportsJurisdiction insists on length 5.
            var state = eFiling.Jurisdiction.Substring(3,2); //strip scope off

            foreach (var company in dataProvider.CompaniesForState(state))
            {
                var companyID = company.GetString("CompanyID");
                var companyName = company.GetString("CompanyName");

                // The employee count comes from TotalEmployeesForState, unlike the California
                // totaler, which counts only employees with wages.
                var totalEmployees = dataProvider.TotalEmployeesForState(companyID, state);
                var totalAnnualWages = dataProvider.TotalEmployeesForStateColumn(companyID, state, "AnnualStateWages");
                var totalAnnualTaxWithheld = dataProvider.TotalEmployeesForStateColumn(companyID, state, "AnnualStateTaxWithheld");

                result.Add(new EFPTotal("Total Employees", totalEmployees, companyID, TotalType.TotalEmployees));
                result.Add(new EFPTotal("Annual State Wages", totalAnnualWages, companyID, TotalType.AnnualStateWages));
                result.Add(new EFPTotal("Annual State Tax Withheld", totalAnnualTaxWithheld, companyID, TotalType.AnnualStateTaxWithheld));
                if (EFPCore.SupportsPayments(sourceWorkspaceType))
                {
                    // Payment history is queried only inside this branch. It is passed with the
                    // annual tax withheld to ValidatePaymentsEqualLiabilities, which receives
                    // additionalErrors. For example, 5,000 withheld against 4,800 paid is a
                    // difference of 200.
                    var paymentsMade = dataProvider.TotalPaymentHistory(companyID, eFiling.Jurisdiction, "Withholding");
                    result.Add(new EFPTotal("Annual State Payments Made", paymentsMade, companyID, TotalType.AnnualStatePaymentsMade));
                    ValidationHelper.ValidatePaymentsEqualLiabilities(totalAnnualTaxWithheld, paymentsMade, additionalErrors, companyName);

                }
            }


            return result;
        }
    }
}
