/*
 * Builds Form W-2G totals per company: a vendor count and five amounts summed by
 * dataProvider.TotalW2GColumn. The amounts cover reportable winnings, federal tax withheld,
 * winnings from identical wagers, state tax withheld and local tax withheld. Box codes in the
 * labels are looked up once per call from EFPCore.GetBoxCodeFromAtlasType for the year of
 * reportingPeriodEnd. The totaler applies to Filing submissions of atlas type "W-2G" in "US", so
 * each company yields six rows.
 */
using System;
using System.Collections.Generic;
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;

namespace Syvetix.EFP
{
    public class W2GTotaler : IEFPTotaler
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
            if (atlasType == "W-2G")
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
            // Five lookups, one per amount row; each key is the same column name passed to
            // TotalW2GColumn below.
            string boxReportableWinnings = EFPCore.GetBoxCodeFromAtlasType("ReportableWinnings", "W-2G", reportingPeriodEnd.Year);
            string boxFederalIncomeTaxWithheld = EFPCore.GetBoxCodeFromAtlasType("FederalIncomeTaxWithheld", "W-2G", reportingPeriodEnd.Year);
            string boxWinningsFromIdenticalWagers = EFPCore.GetBoxCodeFromAtlasType("WinningsFromIdenticalWagers", "W-2G", reportingPeriodEnd.Year);
            string boxStateTaxWithheld = EFPCore.GetBoxCodeFromAtlasType("StateTaxWithheld", "W-2G", reportingPeriodEnd.Year);
            string boxLocalTaxWithheld = EFPCore.GetBoxCodeFromAtlasType("LocalTaxWithheld", "W-2G", reportingPeriodEnd.Year);
            foreach (Dictionary<string, object> companyRow in dataProvider.Companies)
            {
                string companyId = (string)companyRow["CompanyID"];
                totals.Add(new EFPTotal("Total Vendors", dataProvider.TotalVendors(companyId), companyId, TotalType._1096_Totals_1099_Forms));
                // The second argument to TotalW2GColumn is null on every row here; the column name
                // is the third.
                totals.Add(new EFPTotal("Box " + boxReportableWinnings + ": Reportable Winnings", dataProvider.TotalW2GColumn(companyId, null, "ReportableWinnings"), companyId, TotalType._W_2G));
                totals.Add(new EFPTotal("Box " + boxFederalIncomeTaxWithheld + ": Federal Income Tax Withheld", dataProvider.TotalW2GColumn(companyId, null, "FederalIncomeTaxWithheld"), companyId, TotalType._W_2G_1));
                totals.Add(new EFPTotal("Box " + boxWinningsFromIdenticalWagers + ": Winnings From Identical Wagers", dataProvider.TotalW2GColumn(companyId, null, "WinningsFromIdenticalWagers"), companyId, TotalType._W_2G_2));
                totals.Add(new EFPTotal("Box " + boxStateTaxWithheld + ": State Tax Withheld", dataProvider.TotalW2GColumn(companyId, null, "StateTaxWithheld"), companyId, TotalType._W_2G_6));
                // This row uses TotalType.Newtons, the same type the West Virginia local totalers
                // use for their city service fee.
                totals.Add(new EFPTotal("Box " + boxLocalTaxWithheld + ": Local Tax Withheld", dataProvider.TotalW2GColumn(companyId, null, "LocalTaxWithheld"), companyId, TotalType.Newtons));
            }

            return totals;
        }

        #endregion
    }
}
