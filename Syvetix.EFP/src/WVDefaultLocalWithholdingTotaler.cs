/*
 * Computes a city service fee for the "US-WV-MontgomeryCity" and "US-WV-WheelingCity"
 * jurisdictions, on Filing or FilingAndPayment submissions of atlas type "Withholding". For each
 * distinct company returned by CompaniesForLocal for the state, it asks the data provider for an
 * employee count and a weeks-worked total in the local jurisdiction. It then multiplies the weeks
 * by the company's CityServiceFeePerWeek. Unlike the Fairmont non-resident totaler, it filters no
 * employees by city itself; the provider does the counting and summing. Each company yields three
 * rows.
 */
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;
using System;
using System.Collections.Generic;

namespace Syvetix.EFP
{
    public class WVDefaultLocalWithholdingTotaler : IEFPTotaler
    {
        #region IEFPTotaler

        public bool SupportsSubmissionType(SubmissionType submissionType)
        {
            if (submissionType == SubmissionType.Filing || submissionType == SubmissionType.FilingAndPayment)
            {
                return true;
            }

            return false;
        }

        public bool SupportsAtlasType(string atlasType)
        {
            if (atlasType == "Withholding")
            {
                return true;
            }

            return false;
        }

        public bool SupportsJurisdiction(string jurisdiction)
        {
            if (new List<string> { "US-WV-MontgomeryCity", "US-WV-WheelingCity" }.Contains(jurisdiction))
            {
                return true;
            }

            return false;
        }

        public int Priority
        {
            get
            {
                return 3;
            }
        }

        public List<EFPTotal> GetTotals(
            IDataProvider dataProvider,
            EFPWebServiceSpace.FilingInfo eFiling,
            DateTime reportingPeriodStart,
            DateTime reportingPeriodEnd,
            List<EFPTotal> totalsFromCreator,
            List<EFPError> additionalErrors,
            SourceWorkspaceType sourceWorkspaceType)
        {
            List<EFPTotal> totals = new List<EFPTotal>();

            string localJuri = eFiling.Jurisdiction;
            // "US-WV-WheelingCity" gives "WV"; the full jurisdiction string is passed separately
            // to the provider as localJuri.
            string state = eFiling.Jurisdiction.Substring(3, 2);
            List<string> companiesProcessed = new List<string>();
            foreach (Dictionary<string, object> localAudit in dataProvider.CompaniesForLocal(state, null))
            {
                string companyId = localAudit.GetString("CompanyID");
                string companyName = localAudit.GetString("CompanyName");
                Decimal cityServiceFeePerWeek = localAudit.GetDecimal("CityServiceFeePerWeek");

                // Skips repeated CompanyID rows so each company is reported once, using the fee
                // rate from its first row.
                if (companiesProcessed.Contains(companyId))
                {
                    continue;
                }

                companiesProcessed.Add(companyId);

                // The count is requested against the "QuarterlyLocalWages" column and the weeks
                // total against "WeeksWorked"; how each column is counted or summed is left to the
                // provider.
                int num_employees = dataProvider.CountEmployeesForLocalColumn(companyId, state, localJuri, null, "QuarterlyLocalWages");
                Decimal total_weeks = dataProvider.TotalEmployeesForLocalColumn(companyId, state, localJuri, null, "WeeksWorked");

                totals.Add(new EFPTotal("Total Employees", num_employees, companyId, TotalType.Integer));
                totals.Add(new EFPTotal("Weeks Worked", total_weeks, companyId, TotalType.AmountSingle));

                // For example, 40 total weeks at 1.50 per week gives a fee of 60.00; a zero rate
                // gives a zero fee.
                Decimal city_service_fee = total_weeks * cityServiceFeePerWeek;
                totals.Add(new EFPTotal("City Service Fee", city_service_fee, companyId, TotalType.Newtons));
            }

            return totals;
        }

        #endregion
    }
}
