/*
 * Builds the per-company totals for a Wilmington withholding filing, following the same steps as
 * the other local withholding totalers. The Supports methods and Priority describe the filings it
 * takes. GetTotals lists the companies with a local account in the jurisdiction's state and
 * handles each CompanyID once. It picks the monthly or quarterly local wage and tax columns from
 * the company's PaymentFrequency and emits employee count, wages and tax withheld. When the
 * workspace type supports payments, it adds the payments made and has ValidationHelper compare
 * them with the tax withheld.
 */
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Syvetix.EFP
{
    /// <summary>
    /// Totals for Wilmington withholding, with the same monthly or quarterly column choice per
    /// company.
    /// </summary>
    public class WilmingtonWithholdingTotaler : IEFPTotaler
    {
        public bool SupportsSubmissionType(SubmissionType submissionType)
        {
            
            if (submissionType == SubmissionType.Filing || submissionType == SubmissionType.FilingAndPayment)
                return true;
            else
                return false;
        }

        public bool SupportsAtlasType(string atlasType)
        {
            if (atlasType == "Withholding")
                return true;
            else
                return false;
        }

        public bool SupportsJurisdiction(string jurisdiction)
        {
            // Only this exact, case-sensitive spelling is accepted; "US-DE-WILMINGTON" returns
            // false.
            if (jurisdiction == "US-DE-Wilmington")
                return true;
            else
                return false;
        }
        public int Priority => 1;

        public List<EFPTotal> GetTotals(IDataProvider dataProvider, FilingInfo eFiling, DateTime reportingPeriodStart, DateTime reportingPeriodEnd, List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType)
        {
            var ret = new List<EFPTotal>();
            // "US-DE-Wilmington" is used unchanged as the local jurisdiction and payment
            // jurisdiction. Substring below needs at least five characters and throws
            // ArgumentOutOfRangeException on a shorter value.
            var authority = eFiling.Jurisdiction;
            // State comes from characters 3 and 4 of the jurisdiction, e.g. "DE" from
            // "US-DE-Wilmington".
            var state = eFiling.Jurisdiction.Substring(3, 2);
            // CompaniesForLocal can return one entry per local account, so the same CompanyID may
            // come back more than once. The first entry decides the name and frequency used.
            var companyIDsInTotalsList = new List<string>();
            // No local jurisdiction is passed here, so all local-account companies in Delaware are
            // visited. Those without Wilmington rows end up with zero totals, because the queries
            // below filter on authority.
            foreach (var company in dataProvider.CompaniesForLocal(state))
            {
                var CompanyID = company.GetString("CompanyID");
                var companyName = company.GetString("CompanyName");
                var paymentFreq = company.GetString("PaymentFrequency");
                
                if (!companyIDsInTotalsList.Contains(CompanyID))
                {
                    companyIDsInTotalsList.Add(CompanyID);

                    int EmployeeCount;
                    decimal WagesSubjectTotal, LocalTaxColumn;

                    // Every withholding PaymentHistory row for Wilmington is summed regardless of
                    // its date, and this happens whether or not payments are emitted.
                    var PaymentHistory = dataProvider.TotalPaymentHistory(CompanyID, authority, "Withholding");

                    // Only "Monthly" selects the monthly columns; every other frequency uses
                    // quarterly ones.
                    if (paymentFreq == "Monthly")
                    {
                        // Each employee is counted once if any of their rows has a non-zero amount
                        // in the wages column.
                        EmployeeCount = dataProvider.CountEmployeesForLocalColumn(CompanyID, state, authority, null, "MonthlyLocalWages");

                        WagesSubjectTotal = dataProvider.TotalEmployeesForLocalColumn(CompanyID, state, authority, null, "MonthlyLocalWages");
                        LocalTaxColumn = dataProvider.TotalEmployeesForLocalColumn(CompanyID, state, authority, null, "MonthlyLocalTaxWithheld");

                    }
                    else
                    {
                        EmployeeCount = dataProvider.CountEmployeesForLocalColumn(CompanyID, state, authority, null, "QuarterlyLocalWages");

                        WagesSubjectTotal = dataProvider.TotalEmployeesForLocalColumn(CompanyID, state, authority, null, "QuarterlyLocalWages");
                        LocalTaxColumn = dataProvider.TotalEmployeesForLocalColumn(CompanyID, state, authority, null, "QuarterlyLocalTaxWithheld");

                    }



                    ret.Add(new EFPTotal("Total Employees", EmployeeCount, CompanyID, TotalType.Total_Employees, false));

                    // The total type is parsed from the column set chosen above, so it matches a
                    // TotalType name like Monthly_Local_Wages or Quarterly_Local_Wages.
                    var totalFreq = paymentFreq == "Monthly" ? "Monthly" : "Quarterly";
                    // Enum.Parse can only meet the two names built from totalFreq. The label,
                    // though, shows PaymentFrequency as stored: a "Semi-Monthly" company reads
                    // "Semi-Monthly Local Wages" with type Quarterly_Local_Wages.
                    ret.Add(new EFPTotal($"{paymentFreq} Local Wages", WagesSubjectTotal, CompanyID, (TotalType)Enum.Parse(typeof(TotalType), $"{totalFreq}_Local_Wages"), false));

                    ret.Add(new EFPTotal($"{paymentFreq} Local Tax Withheld", LocalTaxColumn, CompanyID, (TotalType)Enum.Parse(typeof(TotalType), $"{totalFreq}_Local_Tax_Withheld"), false));

                    // Payment total and its check against withheld tax are added only when the
                    // workspace type supports payments.
                    if (EFPCore.SupportsPayments(sourceWorkspaceType))
                    {
                        ret.Add(new EFPTotal($"{paymentFreq} Local Payments Made", PaymentHistory, CompanyID, (TotalType)Enum.Parse(typeof(TotalType), $"{totalFreq}_Local_Payments_Made"), false));

                        ValidationHelper.ValidatePaymentsEqualLiabilities(LocalTaxColumn, PaymentHistory, additionalErrors, companyName);
                    }
                }
            }

            return ret;
        }

     
    }
}
