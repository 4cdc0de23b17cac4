/*
 * Produces Form 1098-C totals per company: a vendor count plus two amounts summed by
 * dataProvider.Total1098CColumn. The amounts are gross proceeds from sales and the value of goods
 * and services provided. The box codes in the labels are looked up once from
 * EFPCore.GetBoxCodeFromAtlasType for the year of reportingPeriodEnd and shared by all companies.
 * The totaler applies to Filing submissions of atlas type "1098-C" in "US", giving three rows per
 * company.
 */
using System;
using System.Collections.Generic;
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;

namespace Syvetix.EFP
{
    public class Ten98CTotaler : IEFPTotaler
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
            if (atlasType == "1098-C")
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
            // Resolved before the loop; each first argument is the same column name later passed
            // to Total1098CColumn, which keeps label and amount aligned.
            string boxGrossProceedsFromSales = EFPCore.GetBoxCodeFromAtlasType("GrossProceedsFromSales", "1098-C", reportingPeriodEnd.Year);
            string boxValueOfGoodsAndServiceProvided = EFPCore.GetBoxCodeFromAtlasType("ValueOfGoodsAndServiceProvided", "1098-C", reportingPeriodEnd.Year);
            foreach (Dictionary<string, object> companyRow in dataProvider.Companies)
            {
                string companyId = (string)companyRow["CompanyID"];
                // The vendor count is typed TotalType._1096_Totals_1098_Forms, the same type the
                // 1098 and 1098-E totalers use.
                totals.Add(new EFPTotal("Total Vendors", dataProvider.TotalVendors(companyId), companyId, TotalType._1096_Totals_1098_Forms));

                totals.Add(new EFPTotal("Box " + boxGrossProceedsFromSales + ": Gross Proceeds From Sales", dataProvider.Total1098CColumn(companyId, "GrossProceedsFromSales"), companyId, TotalType._1098_C));
                totals.Add(new EFPTotal("Box " + boxValueOfGoodsAndServiceProvided + ": Value Of Goods And Service Provided", dataProvider.Total1098CColumn(companyId, "ValueOfGoodsAndServiceProvided"), companyId, TotalType._1098_C_1));
            }

            return totals;
        }

        #endregion
    }
}
