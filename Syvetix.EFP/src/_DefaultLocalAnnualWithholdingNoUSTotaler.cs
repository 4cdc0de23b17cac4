/*
 * Gives annual local withholding totals for the jurisdictions in validJurs, which currently holds
 * only US-MI-Lansing. For each distinct company in the filing's state and jurisdiction, it reads
 * employee count, annual wages and annual tax withheld from employee columns. It also reads
 * payment history and recorded withholding liability for each calendar quarter of the reporting
 * year. Payments are reported and checked against withheld tax only when the source workspace type
 * supports payments. It advertises Priority 3, while the other totalers shown advertise 2.
 */
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Syvetix.EFP
{
    public class _DefaultLocalAnnualWithholdingNoUSTotaler : IEFPTotaler
    {
        public bool SupportsSubmissionType(SubmissionType submissionType)
        {
            
            if (submissionType == SubmissionType.Filing || submissionType == SubmissionType.FilingAndPayment)
                return true;
            else
                return false;
        }
        /// <summary>
        /// This list is the sole allow-list for SupportsJurisdiction. Adding a jurisdiction here
        /// also requires it to start with "US-" and be longer than five characters.
        /// </summary>
        List<string> validJurs = new List<string>() { "US-MI-Lansing"};
        public bool SupportsAtlasType(string atlasType)
        {
            if (atlasType == "Annual Withholding")
                return true;
            else
                return false;
        }

        public bool SupportsJurisdiction(string jurisdiction)
        {
            // Any jurisdiction that passes the list check also meets the prefix and length checks,
            // so list membership decides the result.
            if (jurisdiction.StartsWith("US-") && jurisdiction.Length > 5 && validJurs.Contains(jurisdiction))
                return true;
            else
                return false;
        }
        public int Priority => 3;

        public List<EFPTotal> GetTotals(IDataProvider dataProvider, FilingInfo eFiling, DateTime reportingPeriodStart, DateTime reportingPeriodEnd, List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType)
        {
            var ret = new List<EFPTotal>();
            var authority = eFiling.Jurisdiction;
            // For "US-MI-Lansing" the state is "MI". Both the state and the full jurisdiction
            // filter the companies and employee lookups.
            var state = eFiling.Jurisdiction.Substring(3, 2);
            var companyIDsInTotalsList = new List<string>();
            foreach (var company in dataProvider.CompaniesForLocal(state, authority))
            {
                var CompanyID = company.GetString("CompanyID");
                var companyName = company.GetString("CompanyName");
                if (!companyIDsInTotalsList.Contains(CompanyID))
                {
                    companyIDsInTotalsList.Add(CompanyID);



                    var employeeCount = dataProvider.TotalEmployeesForLocal(CompanyID, state, authority, null);
                    var wagesTotal = dataProvider.TotalEmployeesForLocalColumn(CompanyID, state, authority, null, "AnnualLocalWages");
                    var localTaxTotal = dataProvider.TotalEmployeesForLocalColumn(CompanyID, state, authority, null, "AnnualLocalTaxWithheld");
                    var paymentHistory = dataProvider.TotalPaymentHistory(CompanyID, authority);
                    // The quarters are the four calendar quarters of reportingPeriodEnd's year,
                    // built regardless of reportingPeriodStart. A period ending in 2024 always
                    // queries January through March 2024 and so on.
                    var firstQuarterWithholding = dataProvider.TotalLiabilityBetweenDates(CompanyID, authority, "Withholding", null, new DateTime(reportingPeriodEnd.Year, 1, 1), new DateTime(reportingPeriodEnd.Year, 3, 31));
                    var secondQuarterLocalTaxWithheldTotal = dataProvider.TotalLiabilityBetweenDates(CompanyID, authority, "Withholding", null, new DateTime(reportingPeriodEnd.Year, 4, 1), new DateTime(reportingPeriodEnd.Year, 6, 30));
                    var thirdQuarterLocalTaxWithheldTotal = dataProvider.TotalLiabilityBetweenDates(CompanyID, authority, "Withholding", null, new DateTime(reportingPeriodEnd.Year, 7, 1), new DateTime(reportingPeriodEnd.Year, 9, 30));
                    var fourthQuarterLocalTaxWithheldTotal = dataProvider.TotalLiabilityBetweenDates(CompanyID, authority, "Withholding", null, new DateTime(reportingPeriodEnd.Year, 10, 1), new DateTime(reportingPeriodEnd.Year, 12, 31));



                    ret.Add(new EFPTotal("Total Employees", employeeCount, CompanyID, TotalType.Total_Employees, false));

                    ret.Add(new EFPTotal("Annual Local Wages", wagesTotal, CompanyID, TotalType.Total_Annual_Local_Wages, false));
                    ret.Add(new EFPTotal("First Quarter Tax Withheld", firstQuarterWithholding, CompanyID, TotalType.Custom, false));
                    ret.Add(new EFPTotal("Second Quarter Tax Withheld", secondQuarterLocalTaxWithheldTotal, CompanyID, TotalType.Custom, false));
                    ret.Add(new EFPTotal("Third Quarter Tax Withheld", thirdQuarterLocalTaxWithheldTotal, CompanyID, TotalType.Custom, false));
                    ret.Add(new EFPTotal("Fourth Quarter Tax Withheld", fourthQuarterLocalTaxWithheldTotal, CompanyID, TotalType.Custom, false));
                    // This annual figure is summed from the employees' AnnualLocalTaxWithheld
                    // column, not from the four quarterly liability totals.
                    ret.Add(new EFPTotal("Total Annual Local Tax Withheld", localTaxTotal, CompanyID, TotalType.Total_Annual_Local_Tax_Withheld, false));

                    // Payment history is fetched for every company, but it is reported only for
                    // workspace types that support payments. The payments-versus-withholding check
                    // runs only then, adding any errors to additionalErrors under the company
                    // name.
                    if (EFPCore.SupportsPayments(sourceWorkspaceType))
                    {
                        ret.Add(new EFPTotal("Annual Local Payments Made", paymentHistory, CompanyID, TotalType.Custom, false));

                        ValidationHelper.ValidatePaymentsEqualLiabilities(localTaxTotal, paymentHistory, additionalErrors, companyName);
                    }
                }
            }

            return ret;
        }

    }
}
