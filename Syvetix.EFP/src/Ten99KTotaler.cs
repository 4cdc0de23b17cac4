/*
 * Builds 1099-K totals in two phases. First, the box number for each reported field is resolved
 * through EFPCore.GetBoxCodeFromAtlasType for the year of reportingPeriodEnd. Then each company in
 * dataProvider.Companies gets a vendor count and seventeen column sums from
 * dataProvider.Total1099KColumn, with labels built from those box numbers. The numbers are
 * resolved once per call and shared by every company, since they depend only on the field, the
 * form and the year. The Supports methods accept only US IRS form submissions of the 1099-K type.
 */
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;
using System;
using System.Collections.Generic;

namespace Syvetix.EFP
{
    public class Ten99KTotaler : IEFPTotaler
    {
        public bool SupportsSubmissionType(SubmissionType submissionType)
        {
            if (submissionType == SubmissionType.IRSForm)
                return true;

            return false;
        }

        public bool SupportsAtlasType(string atlasType)
        {
            if (atlasType == "1099-K")
                return true;

            return false;
        }

        public bool SupportsJurisdiction(string jurisdiction)
        {
            if (jurisdiction == "US")
                return true;
            return false;
        }

        public int Priority => 1;

        public List<EFPTotal> GetTotals(IDataProvider dataProvider, FilingInfo eFiling, DateTime reportingPeriodStart, DateTime reportingPeriodEnd, List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType)
        {
            List<EFPTotal> totals = new List<EFPTotal>();

            // The year comes from reportingPeriodEnd, so a period that spans two years gets the
            // later year's box numbers. Each lookup field name is the same string later passed as
            // the column to Total1099KColumn, which keeps a label and its summed column on the
            // same field. Renaming one means renaming the other.
            string box1099KGrossMerchantCode = EFPCore.GetBoxCodeFromAtlasType("GrossMerchantPayments", "1099-K", reportingPeriodEnd.Year);
            string box1099KCardNotPresent = EFPCore.GetBoxCodeFromAtlasType("CardNotPresentTransactions", "1099-K", reportingPeriodEnd.Year);
            string box1099KNuberOfPurchases = EFPCore.GetBoxCodeFromAtlasType("NumberOfPurchaseTransactions", "1099-K", reportingPeriodEnd.Year);
            string box1099KFederalIncTaxWith = EFPCore.GetBoxCodeFromAtlasType("FederalIncomeTaxWithheld", "1099-K", reportingPeriodEnd.Year);
            // The twelve monthly lookups run in calendar order, and each month's code feeds only
            // its own label below.
            string box1099KJanuaryGross = EFPCore.GetBoxCodeFromAtlasType("JanuaryGrossPayments", "1099-K", reportingPeriodEnd.Year);
            string box1099KFebruaryGross = EFPCore.GetBoxCodeFromAtlasType("FebruaryGrossPayments", "1099-K", reportingPeriodEnd.Year);
            string box1099KMarchGross = EFPCore.GetBoxCodeFromAtlasType("MarchGrossPayments", "1099-K", reportingPeriodEnd.Year);
            string box1099KAprilGross = EFPCore.GetBoxCodeFromAtlasType("AprilGrossPayments", "1099-K", reportingPeriodEnd.Year);
            string box1099KMayGross = EFPCore.GetBoxCodeFromAtlasType("MayGrossPayments", "1099-K", reportingPeriodEnd.Year);
            string box1099KJuneGross = EFPCore.GetBoxCodeFromAtlasType("JuneGrossPayments", "1099-K", reportingPeriodEnd.Year);
            string box1099KJulyGross = EFPCore.GetBoxCodeFromAtlasType("JulyGrossPayments", "1099-K", reportingPeriodEnd.Year);
            string box1099KAugustGross = EFPCore.GetBoxCodeFromAtlasType("AugustGrossPayments", "1099-K", reportingPeriodEnd.Year);
            string box1099KSeptemberGross = EFPCore.GetBoxCodeFromAtlasType("SeptemberGrossPayments", "1099-K", reportingPeriodEnd.Year);
            string box1099KOctoberGross = EFPCore.GetBoxCodeFromAtlasType("OctoberGrossPayments", "1099-K", reportingPeriodEnd.Year);
            string box1099KNovemberGross = EFPCore.GetBoxCodeFromAtlasType("NovemberGrossPayments", "1099-K", reportingPeriodEnd.Year);
            string box1099KDecemberGross = EFPCore.GetBoxCodeFromAtlasType("DecemberGrossPayments", "1099-K", reportingPeriodEnd.Year);

            // Every company is totalled with no presence check, so each one adds eighteen entries
            // in the order written below.
            foreach (Dictionary<string, object> companyInformation in dataProvider.Companies)
            {
                string company = (string)companyInformation["CompanyID"];

                // The vendor count comes from TotalVendors rather than a 1099-K column, and its
                // label carries no box number.
                totals.Add(new EFPTotal("Total Vendors", dataProvider.TotalVendors(company), company, TotalType.Filer1099R));
                // Labels join the resolved code as "Box " + code + ": ...". The null second
                // argument is the same on every Total1099KColumn call in this file; only the
                // column name changes from row to row.
                totals.Add(new EFPTotal("Box " + box1099KGrossMerchantCode + ": Gross Merchant Payments", dataProvider.Total1099KColumn(company, null, "GrossMerchantPayments"), company, TotalType.GrossMerchantPayments));
                totals.Add(new EFPTotal("Box " + box1099KCardNotPresent + ": Card Not Present Transactions", dataProvider.Total1099KColumn(company, null, "CardNotPresentTransactions"), company, TotalType.CardNotPresentTransactions));
                totals.Add(new EFPTotal("Box " + box1099KNuberOfPurchases + ": Number Of Purchase Transactions", dataProvider.Total1099KColumn(company, null, "NumberOfPurchaseTransactions"), company, TotalType.NumberOfPurchaseTransactions));
                totals.Add(new EFPTotal("Box " + box1099KFederalIncTaxWith + ": Federal Income Tax Withheld", dataProvider.Total1099KColumn(company, null, "FederalIncomeTaxWithheld"), company, TotalType.FederalTaxesWithheld));
                totals.Add(new EFPTotal("Box " + box1099KJanuaryGross + ": January Gross Payments", dataProvider.Total1099KColumn(company, null, "JanuaryGrossPayments"), company, TotalType.JanuaryGrossPayments));
                totals.Add(new EFPTotal("Box " + box1099KFebruaryGross + ": February Gross Payments", dataProvider.Total1099KColumn(company, null, "FebruaryGrossPayments"), company, TotalType.FebruaryGrossPayments));
                totals.Add(new EFPTotal("Box " + box1099KMarchGross + ": March Gross Payments", dataProvider.Total1099KColumn(company, null, "MarchGrossPayments"), company, TotalType.MarchGrossPayments));
                totals.Add(new EFPTotal("Box " + box1099KAprilGross + ": April Gross Payments", dataProvider.Total1099KColumn(company, null, "AprilGrossPayments"), company, TotalType.AprilGrossPayments));
                totals.Add(new EFPTotal("Box " + box1099KMayGross + ": May Gross Payments", dataProvider.Total1099KColumn(company, null, "MayGrossPayments"), company, TotalType.MayGrossPayments));
                totals.Add(new EFPTotal("Box " + box1099KJuneGross + ": June Gross Payments", dataProvider.Total1099KColumn(company, null, "JuneGrossPayments"), company, TotalType.JuneGrossPayments));
                totals.Add(new EFPTotal("Box " + box1099KJulyGross + ": July Gross Payments", dataProvider.Total1099KColumn(company, null, "JulyGrossPayments"), company, TotalType.JulyGrossPayments));
                totals.Add(new EFPTotal("Box " + box1099KAugustGross + ": August Gross Payments", dataProvider.Total1099KColumn(company, null, "AugustGrossPayments"), company, TotalType.AugustGrossPayments));
                totals.Add(new EFPTotal("Box " + box1099KSeptemberGross + ": September Gross Payments", dataProvider.Total1099KColumn(company, null, "SeptemberGrossPayments"), company, TotalType.SeptemberGrossPayments));
                totals.Add(new EFPTotal("Box " + box1099KOctoberGross + ": October Gross Payments", dataProvider.Total1099KColumn(company, null, "OctoberGrossPayments"), company, TotalType.OctoberGrossPayments));
                totals.Add(new EFPTotal("Box " + box1099KNovemberGross + ": November Gross Payments", dataProvider.Total1099KColumn(company, null, "NovemberGrossPayments"), company, TotalType.NovemberGrossPayments));
                totals.Add(new EFPTotal("Box " + box1099KDecemberGross + ": December Gross Payments", dataProvider.Total1099KColumn(company, null, "DecemberGrossPayments"), company, TotalType.DecemberGrossPayments));
                // This is the only row whose box number is fixed text instead of a year-based
                // lookup, so its label reads Box 8 whatever the reporting year.
                totals.Add(new EFPTotal("Box 8: State Tax Withheld", dataProvider.Total1099KColumn(company, null, "StateTaxWithheld"), company, TotalType.StateTaxesWithheld));
            }
            return totals;
        }
    }
}
