/*
 * Builds Form 1042-S totals per company: a vendor count followed by seven amount rows, each summed
 * by dataProvider.Total1042SColumn over a named column. The box numbers shown in the labels are
 * looked up once per call from EFPCore.GetBoxCodeFromAtlasType, using the year of
 * reportingPeriodEnd. They are then reused for every company, so all companies in one call share
 * the same box numbering. Each row carries its own TotalType, drawn from more than one form
 * family, including 1096 and W-2G members. The totaler applies to Filing submissions of atlas type
 * "1042-S" in the "US" jurisdiction.
 */
using System;
using System.Collections.Generic;
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;

namespace Syvetix.EFP
{
    public class Ten42STotaler : IEFPTotaler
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
            if (atlasType == "1042-S")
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
            // The year comes from reportingPeriodEnd, not reportingPeriodStart, so a period
            // spanning two years uses the later year's box codes.
            string boxGrossIncome = EFPCore.GetBoxCodeFromAtlasType("GrossIncome", "1042-S", reportingPeriodEnd.Year);
            string boxNetIncome = EFPCore.GetBoxCodeFromAtlasType("NetIncome", "1042-S", reportingPeriodEnd.Year);
            string boxFederalTaxWithheld = EFPCore.GetBoxCodeFromAtlasType("FederalTaxWithheld", "1042-S", reportingPeriodEnd.Year);
            string boxWithholdingByOtherAgents = EFPCore.GetBoxCodeFromAtlasType("WithholdingByOtherAgents", "1042-S", reportingPeriodEnd.Year);
            string boxAmountRepaid = EFPCore.GetBoxCodeFromAtlasType("AmountRepaid", "1042-S", reportingPeriodEnd.Year);
            string boxTotalWithholdingCredit = EFPCore.GetBoxCodeFromAtlasType("TotalWithholdingCredit", "1042-S", reportingPeriodEnd.Year);
            string boxStateTaxWithheld = EFPCore.GetBoxCodeFromAtlasType("StateTaxWithheld", "1042-S", reportingPeriodEnd.Year);
            foreach (Dictionary<string, object> companyRow in dataProvider.Companies)
            {
                string companyId = (string)companyRow["CompanyID"];
                // Eight rows per company, in this order; the vendor count uses
                // TotalType._1096_Totals_1099_Forms.
                totals.Add(new EFPTotal("Total Vendors", dataProvider.TotalVendors(companyId), companyId, TotalType._1096_Totals_1099_Forms));
                // The label is built as "Box " + code + ": Gross Income", so if the lookup
                // returned "2" the label reads "Box 2: Gross Income"; the column name summed
                // matches the lookup key.
                totals.Add(new EFPTotal("Box " + boxGrossIncome + ": Gross Income", dataProvider.Total1042SColumn(companyId, "GrossIncome"), companyId, TotalType._1042_S));
                totals.Add(new EFPTotal("Box " + boxNetIncome + ": Net Income", dataProvider.Total1042SColumn(companyId, "NetIncome"), companyId, TotalType._1042_S_1));
                // Only this row passes an extra true argument to EFPTotal, and it is typed
                // TotalType._W_2G_1 rather than a 1042-S type.
                totals.Add(new EFPTotal("Box " + boxFederalTaxWithheld + ": Federal Income Tax Withheld", dataProvider.Total1042SColumn(companyId, "FederalTaxWithheld"), companyId, TotalType._W_2G_1, true));
                totals.Add(new EFPTotal("Box " + boxWithholdingByOtherAgents + ": Withholding by Other Agents", dataProvider.Total1042SColumn(companyId, "WithholdingByOtherAgents"), companyId, TotalType._1042_S_2));
                totals.Add(new EFPTotal("Box " + boxAmountRepaid + ": Amount Repaid", dataProvider.Total1042SColumn(companyId, "AmountRepaid"), companyId, TotalType._1042_S_4));
                totals.Add(new EFPTotal("Box " + boxTotalWithholdingCredit + ": Total Withholding Credit", dataProvider.Total1042SColumn(companyId, "TotalWithholdingCredit"), companyId, TotalType._1042_S_3));
                totals.Add(new EFPTotal("Box " + boxStateTaxWithheld + ": State Tax Withheld", dataProvider.Total1042SColumn(companyId, "StateTaxWithheld"), companyId, TotalType._W_2G_6));
            }

            return totals;
        }

        #endregion
    }
}
