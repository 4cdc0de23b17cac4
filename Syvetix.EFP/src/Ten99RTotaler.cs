/*
 * Builds 1099-R totals in the same two phases as the 1099-K totaler. Nine box numbers are looked
 * up by field name for the year of reportingPeriodEnd. Then each company in dataProvider.Companies
 * gets a vendor count and eleven column sums from dataProvider.Total1099RColumn, labelled with
 * those box numbers. The lookups happen once per call and are reused for every company, while the
 * state and local rows carry fixed box numbers. The Supports methods accept only US IRS form
 * submissions of the 1099-R type.
 */
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;
using System;
using System.Collections.Generic;

namespace Syvetix.EFP
{
    public class Ten99RTotaler : IEFPTotaler
    {
        public bool SupportsSubmissionType(SubmissionType submissionType)
        {
            if (submissionType == SubmissionType.IRSForm)
                return true;

            return false;
        }

        public bool SupportsAtlasType(string atlasType)
        {
            if (atlasType == "1099-R")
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
            // Each lookup field name is the same string passed as the column to Total1099RColumn
            // below. That ties a label's box number to the column it sums, so renaming one side
            // means renaming the other.
            string box1099RAmtCode = EFPCore.GetBoxCodeFromAtlasType("GrossDistribution", "1099-R", reportingPeriodEnd.Year);
            string box1099RTaxableAmount = EFPCore.GetBoxCodeFromAtlasType("TaxableAmount", "1099-R", reportingPeriodEnd.Year);
            string box1099RCapitalGain = EFPCore.GetBoxCodeFromAtlasType("CapitalGain", "1099-R", reportingPeriodEnd.Year);
            string box1099RFederalWithheld = EFPCore.GetBoxCodeFromAtlasType("FederalIncomeTaxWithheld", "1099-R", reportingPeriodEnd.Year);
            string box1099REmployeeContributions = EFPCore.GetBoxCodeFromAtlasType("EmployeeContributions", "1099-R", reportingPeriodEnd.Year);
            string box1099RNetUnrealizedAppreciation = EFPCore.GetBoxCodeFromAtlasType("NetUnrealizedAppreciation", "1099-R", reportingPeriodEnd.Year);
            string box1099ROther = EFPCore.GetBoxCodeFromAtlasType("Other", "1099-R", reportingPeriodEnd.Year);
            string box1099RTotalEmployeContributions = EFPCore.GetBoxCodeFromAtlasType("TotalEmployeeContributions", "1099-R", reportingPeriodEnd.Year);
            string box1099RAmountAllocableToIRR = EFPCore.GetBoxCodeFromAtlasType("AmountAllocableToIRR", "1099-R", reportingPeriodEnd.Year);



            // There is no presence check, so every company adds twelve entries in the order
            // written below, even if it has no 1099-R data.
            foreach (Dictionary<string, object> companyInformation in dataProvider.Companies)
            {
                string company = (string)companyInformation["CompanyID"];

                totals.Add(new EFPTotal("Total Vendors", dataProvider.TotalVendors(company), company, TotalType.Filer1099R));
                // Total1099RColumn receives null as its second argument on every call here; only
                // the company and the column name vary between rows.
                totals.Add(new EFPTotal("Box " + box1099RAmtCode + ": Gross Distribution,", dataProvider.Total1099RColumn(company, null, "GrossDistribution"), company, TotalType.RecipientGrossDistribution));
                totals.Add(new EFPTotal("Box " + box1099RTaxableAmount + ": Taxable Amount", dataProvider.Total1099RColumn(company, null, "TaxableAmount"), company, TotalType.RecipientTaxableAmount));
                totals.Add(new EFPTotal("Box " + box1099RCapitalGain + ": Capital Gain", dataProvider.Total1099RColumn(company, null, "CapitalGain"), company, TotalType.RecipientCapitalGain));
                totals.Add(new EFPTotal("Box " + box1099RFederalWithheld + ": Federal Income Tax Withheld", dataProvider.Total1099RColumn(company, null, "FederalIncomeTaxWithheld"), company, TotalType.FederalTaxesWithheld));
                totals.Add(new EFPTotal("Box " + box1099REmployeeContributions + ": Employee Contributions", dataProvider.Total1099RColumn(company, null, "EmployeeContributions"), company, TotalType.RecipientEmployeeContributions));
                totals.Add(new EFPTotal("Box " + box1099RNetUnrealizedAppreciation + ": Net Unrealized Appreciation", dataProvider.Total1099RColumn(company, null, "NetUnrealizedAppreciation"), company, TotalType.RecipientNetUnrealizedAppreciation));
                totals.Add(new EFPTotal("Box " + box1099ROther + ": Other", dataProvider.Total1099RColumn(company, null, "Other"), company, TotalType.W2AnnualWithholding));
                totals.Add(new EFPTotal("Box " + box1099RTotalEmployeContributions + ": Total Employee Contributions", dataProvider.Total1099RColumn(company, null, "TotalEmployeeContributions"), company, TotalType.RecipientTotalEmployeeContributions));
                totals.Add(new EFPTotal("Box " + box1099RAmountAllocableToIRR + ": Amount Allocable To IRR", dataProvider.Total1099RColumn(company, null, "AmountAllocableToIRR"), company, TotalType.RecipientAmountAllocableToIRR));
                // The state and local rows use hard-coded Box 12 and Box 15, so unlike the rows
                // above, their labels do not follow the year's lookup.
                totals.Add(new EFPTotal("Box 12: State Tax Withheld", dataProvider.Total1099RColumn(company, null, "StateTaxWithheld"), company, TotalType.StateTaxesWithheld));
                totals.Add(new EFPTotal("Box 15: Local Tax Withheld", dataProvider.Total1099RColumn(company, null, "LocalTaxWithheld"), company, TotalType.LocalTaxWithheld));
            }

            return totals;
        }
    }
}
