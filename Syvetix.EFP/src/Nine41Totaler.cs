/*
 * Produces Form 941 totals for each company in dataProvider.Companies by copying values straight
 * from the company's dictionary into a fixed list of twelve EFPTotal entries, with nothing
 * computed. Counts are read with GetInt and money amounts with GetDecimal. The Supports methods
 * accept only IRS form submissions of the Withholding type in the US jurisdiction, each by exact
 * comparison.
 */
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;
using System;
using System.Collections.Generic;

namespace Syvetix.EFP
{
    public class Nine41Totaler : IEFPTotaler
    {
        public bool SupportsSubmissionType(SubmissionType submissionType)
        {
            if (submissionType == SubmissionType.IRSForm)
                return true;

            return false;
        }

        public bool SupportsAtlasType(string atlasType)
        {
            if (atlasType == "Withholding")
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

        /// <summary>
        /// Totals are appended company by company, in dataProvider.Companies order and twelve per
        /// qualifying company, so each company's rows sit together in the returned list.
        /// </summary>
        public List<EFPTotal> GetTotals(IDataProvider dataProvider, FilingInfo eFiling, DateTime reportingPeriodStart, DateTime reportingPeriodEnd, List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType)
        {
            List<EFPTotal> totals = new List<EFPTotal>();
            foreach (Dictionary<string, object> companyInformation in dataProvider.Companies)
            {
                // The Dictionary indexer throws if a company entry lacks CompanyID, and the cast
                // throws if the value is not a string.
                string company = (string)companyInformation["CompanyID"];

                // Presence of Total941Wages alone decides whether a company gets any totals. The
                // other eleven keys are read without their own presence check, so the company must
                // carry them too.
                if (companyInformation.ContainsKey("Total941Wages"))
                {
                    // Only the employee count and the COBRA recipient count go through GetInt;
                    // every other value here goes through GetDecimal.
                    totals.Add(new EFPTotal("Total Employees", companyInformation.GetInt("Total941Employees"), company, TotalType.NumberOfForms));
                    totals.Add(new EFPTotal("Total 941 Wages", companyInformation.GetDecimal("Total941Wages"), company, TotalType.Wages));
                    totals.Add(new EFPTotal("Total 941 Income Tax Withheld", companyInformation.GetDecimal("Total941IncomeTaxWithheld"), company, TotalType.IncomeTaxWithheld));
                    totals.Add(new EFPTotal("Social Security Wages", companyInformation.GetDecimal("TaxableSocialSecurityWages"), company, TotalType.SSWages));
                    totals.Add(new EFPTotal("Social Security Tips", companyInformation.GetDecimal("TaxableSocialSecurityTips"), company, TotalType.SSTips));
                    totals.Add(new EFPTotal("Medicare Wages", companyInformation.GetDecimal("TaxableMedicareWagesTips"), company, TotalType.MedicareWages));
                    totals.Add(new EFPTotal("Medicare Wages Subject to Additional Tax", companyInformation.GetDecimal("AdditionalTaxableMedicareWagesTips"), company, TotalType.AdditionalMedicareWages));
                    totals.Add(new EFPTotal("Month 1 Liability", companyInformation.GetDecimal("FirstMonthLiability"), company, TotalType.FirstMonthLiability));
                    totals.Add(new EFPTotal("Month 2 Liability", companyInformation.GetDecimal("SecondMonthLiability"), company, TotalType.SecondMonthLiability));
                    totals.Add(new EFPTotal("Month 3 Liability", companyInformation.GetDecimal("ThirdMonthLiability"), company, TotalType.ThirdMonthLiability));
                    totals.Add(new EFPTotal("Cobra Payments", companyInformation.GetDecimal("CobraPayments"), company, TotalType.CobraPremiumPayments));
                    totals.Add(new EFPTotal("Cobra Recipients", companyInformation.GetInt("TotalCobraRecipients"), company, TotalType.TotalCobraPremiumAssistanceRecipients));
                }
            }

            return totals;
        }
    }
}
