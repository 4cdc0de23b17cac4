/*
 * Builds 1098-T totals for each company in dataProvider.Companies: a vendor count from
 * dataProvider.TotalVendors and five column sums from dataProvider.Total1098TColumn. Unlike the
 * 1099 totalers in this set, the box numbers here are fixed text in the labels rather than looked
 * up by year. Every company gets all six totals, with no presence check.
 */
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;
using System;
using System.Collections.Generic;

namespace Syvetix.EFP
{
    public class Ten98TTotaler : IEFPTotaler
    {
        public bool SupportsSubmissionType(SubmissionType submissionType)
        {
            if (submissionType == SubmissionType.IRSForm)
                return true;

            return false;
        }

        public bool SupportsAtlasType(string atlasType)
        {
            if (atlasType == "1098-T")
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
            // No filter is applied, so a company with no 1098-T data still adds six rows, carrying
            // whatever the provider returns for it.
            foreach (Dictionary<string, object> companyInformation in dataProvider.Companies)
            {
                string company = (string)companyInformation["CompanyID"];

                // Each row pairs a label, a column name and a TotalType by hand. Changing a box
                // means editing all three on the same line, since nothing ties them together.
                totals.Add(new EFPTotal("Total Vendors", dataProvider.TotalVendors(company), company, TotalType.Filer1099R));
                totals.Add(new EFPTotal("Box 1: Payments Received For Qualified Tuition", dataProvider.Total1098TColumn(company, "PaymentsReceivedForQualifiedTuition"), company, TotalType.Recipient1098T));
                totals.Add(new EFPTotal("Box 4: Adjustments Made For Prior Year", dataProvider.Total1098TColumn(company, "AdjustmentsMadeForPriorYear"), company, TotalType.Indicator1098T));
                totals.Add(new EFPTotal("Box 5: Scholarships Or Grants", dataProvider.Total1098TColumn(company, "ScholarshipsOrGrants"), company, TotalType.Box2IndicatorCode));
                totals.Add(new EFPTotal("Box 6: Adjustments To Scholarships Or Grants For Prior Year", dataProvider.Total1098TColumn(company, "AdjustmentsToScholarshipsOrGrantsForPriorYear"), company, TotalType.Box3IndicatorCode));
                totals.Add(new EFPTotal("Box 10: Reimbursements Of Qualified Tuition From Insurance", dataProvider.Total1098TColumn(company, "ReimbursementsOfQualifiedTuitionFromInsurance"), company, TotalType.Box4IndicatorCode));
            }

            return totals;
        }
    }
}
