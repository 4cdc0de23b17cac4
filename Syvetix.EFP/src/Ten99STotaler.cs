/*
 * Builds 1099-S totals for each company in dataProvider.Companies: a vendor count from
 * dataProvider.TotalVendors plus sums of the GrossProceeds and BuyersPartOfRealEstateTax columns
 * from dataProvider.Total1099SColumn. Box numbers for the two labels are looked up once per call
 * for the year of reportingPeriodEnd and reused for every company.
 */
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;
using System;
using System.Collections.Generic;

namespace Syvetix.EFP
{
    public class Ten99STotaler : IEFPTotaler
    {
        public bool SupportsSubmissionType(SubmissionType submissionType)
        {
            if (submissionType == SubmissionType.IRSForm)
                return true;

            return false;
        }

        public bool SupportsAtlasType(string atlasType)
        {
            if (atlasType == "1099-S")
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

            // Each lookup field name matches the column summed below, which ties the label's box
            // number to its column.
            string box1099SGrossProceedsCode = EFPCore.GetBoxCodeFromAtlasType("GrossProceeds", "1099-S", reportingPeriodEnd.Year);
            string box1099SBuyerPartOfRETax = EFPCore.GetBoxCodeFromAtlasType("BuyersPartOfRealEstateTax", "1099-S", reportingPeriodEnd.Year);

            // Every company adds exactly three totals, with no check for whether it has any 1099-S
            // data.
            foreach (Dictionary<string, object> companyInformation in dataProvider.Companies)
            {
                string company = (string)companyInformation["CompanyID"];

                totals.Add(new EFPTotal("Total Vendors", dataProvider.TotalVendors(company), company, TotalType.Filer1099R));
                totals.Add(new EFPTotal("Box " + box1099SGrossProceedsCode + ": Gross Proceeds", dataProvider.Total1099SColumn(company, "GrossProceeds"), company, TotalType.GrossProceeds));
                totals.Add(new EFPTotal("Box " + box1099SBuyerPartOfRETax + ": Buyers Part Of Real Estate Tax", dataProvider.Total1099SColumn(company, "BuyersPartOfRealEstateTax"), company, TotalType.BuyerPartOfRealEstateTax));
            }
            return totals;
        }
    }
}
