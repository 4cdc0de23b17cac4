/*
 * Builds Form 1099-C totals per company: a vendor count plus three amounts summed by
 * dataProvider.Total1099CColumn. The amounts are debt discharged, interest if included, and fair
 * market value. Box numbers in the labels come from EFPCore.GetBoxCodeFromAtlasType for the year
 * of reportingPeriodEnd, looked up once before the company loop. The totaler applies to Filing
 * submissions of atlas type "1099-C" in "US", giving four rows per company.
 */
using System;
using System.Collections.Generic;
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;

namespace Syvetix.EFP
{
    public class Ten99CTotaler : IEFPTotaler
    {
        #region IEFPTotaler

        public bool SupportsSubmissionType(SubmissionType submissionType)
        {
            if (submissionType == SubmissionType.Filing)
            {
                return true;
            }

            return false;
        }

        public bool SupportsAtlasType(string atlasType)
        {
            if (atlasType == "1099-C")
            {
                return true;
            }

            return false;
        }

        public bool SupportsJurisdiction(string jurisdiction)
        {
            if (jurisdiction == "US")
            {
                return true;
            }

            return false;
        }

        public int Priority
        {
            get
            {
                return 1;
            }
        }

        public List<EFPTotal> GetTotals(IDataProvider dataProvider, EFPWebServiceSpace.FilingInfo eFiling, DateTime reportingPeriodStart, DateTime reportingPeriodEnd, List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType)
        {
            List<EFPTotal> totals = new List<EFPTotal>();
            // Each lookup key matches the column name summed for that row, so every label and
            // amount refer to the same field.
            string boxAmountOfDebtDischarged = EFPCore.GetBoxCodeFromAtlasType("AmountOfDebtDischarged", "1099-C", reportingPeriodEnd.Year);
            string boxInterestIfIncluded = EFPCore.GetBoxCodeFromAtlasType("InterestIfIncluded", "1099-C", reportingPeriodEnd.Year);
            string boxFairMarketValue = EFPCore.GetBoxCodeFromAtlasType("FairMarketValue", "1099-C", reportingPeriodEnd.Year);
            foreach (Dictionary<string, object> companyRow in dataProvider.Companies)
            {
                string companyId = (string)companyRow["CompanyID"];
                // The vendor count is typed TotalType._1096_Totals_1099_Forms, as in the 1042-S
                // and W-2G totalers.
                totals.Add(new EFPTotal("Total Vendors", dataProvider.TotalVendors(companyId), companyId, TotalType._1096_Totals_1099_Forms));
                totals.Add(new EFPTotal("Box " + boxAmountOfDebtDischarged + ": Amount of Debt Discharged", dataProvider.Total1099CColumn(companyId, "AmountOfDebtDischarged"), companyId, TotalType._1099_C));
                // The label names Box 2 as fixed text rather than a looked-up code, so that part
                // stays the same whatever the year's box numbering.
                totals.Add(new EFPTotal("Box " + boxInterestIfIncluded + ": Interest if Included in Box 2", dataProvider.Total1099CColumn(companyId, "InterestIfIncluded"), companyId, TotalType._1099_C_1));
                totals.Add(new EFPTotal("Box " + boxFairMarketValue + ": Fair Market Value", dataProvider.Total1099CColumn(companyId, "FairMarketValue"), companyId, TotalType._1099_C_2));
            }

            return totals;
        }

        #endregion
    }
}
