/*
 * Builds W-2 annual totals for each company in dataProvider.Companies. The values come from
 * federal employee column sums, employer liability totals and payment history supplied by the
 * provider. Which rows appear depends on eFiling.Jurisdiction and sourceWorkspaceType: Guam
 * filings omit federal wages, tips and federal tax, and DMF workspaces omit the employer liability
 * and payment rows. Guam or Puerto Rico filings also pick up territory-named totals passed in
 * through totalsFromCreator. SupportsJurisdiction accepts US, US-GU and US-PR.
 */
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Syvetix.EFP
{
    public class W2Totaler : IEFPTotaler
    {
        public bool SupportsSubmissionType(SubmissionType submissionType)
        {
            if (submissionType == SubmissionType.IRSForm)
                return true;
            return false;
        }

        public bool SupportsAtlasType(string atlasType)
        {
            if (atlasType == "Annual Withholding")
                return true;
            return false;
        }

        /// <summary>
        /// Accepts exactly three codes, compared case-sensitively; any other value, including null,
        /// returns false.
        /// </summary>
        public bool SupportsJurisdiction(string jurisdiction)
        {
            if (jurisdiction != "US" && jurisdiction != "US-GU" && jurisdiction != "US-PR")
                return false;
            return true;
        }

        public int Priority => 1;

        public List<EFPTotal> GetTotals(IDataProvider dataProvider, FilingInfo eFiling, DateTime reportingPeriodStart, DateTime reportingPeriodEnd, List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType)
        {
            List<EFPTotal> totals = new List<EFPTotal>();
            foreach (Dictionary<string, object> companyInformation in dataProvider.Companies)
            {
                string company = (string)companyInformation["CompanyID"];
                // These three sums are read before any branch because they feed both their own
                // rows and the combined annual total. For Guam, totalFederalTax still counts
                // toward the annual withholding even though its own row is left out.
                decimal totalFederalTax = dataProvider.TotalFederalEmployeeColumn(company, "FederalTaxWithheld");
                decimal totalMedicareTax = dataProvider.TotalFederalEmployeeColumn(company, "MedicareTaxWithheld");
                decimal totalSSTax = dataProvider.TotalFederalEmployeeColumn(company, "SocialSecurityTaxWithheld");
                decimal totalMedWithheldLiability = dataProvider.TotalLiability(company, "US", "Withholding", "Employer Medicare");
                decimal totalSSWithheldLiability = dataProvider.TotalLiability(company, "US", "Withholding", "Employer Social Security");
                // Worked example: employer Medicare of 145 and employer Social Security of 620
                // give a combined liability of 765.
                decimal totalWithheldLiability = (totalMedWithheldLiability + totalSSWithheldLiability);
                // With 1,000 federal, 145 Medicare and 620 Social Security withheld, annual
                // withholding is 1,765. Adding the 765 employer liability gives 2,530 for the
                // Total Annual Tax Liability row.
                decimal totalAnnualTaxWithheld = (totalFederalTax + totalMedicareTax + totalSSTax);

                totals.Add(new EFPTotal("Total Employees", dataProvider.TotalFederalEmployees(company), company, TotalType.NumberOfForms));

                // The test reads eFiling.Jurisdiction, not the value given to
                // SupportsJurisdiction, so the filing record decides which rows appear.
                if (eFiling.Jurisdiction != "US-GU")
                {
                    totals.Add(new EFPTotal("Federal Wages", dataProvider.TotalFederalEmployeeColumn(company, "FederalWages"), company, TotalType.FederalWages));
                    totals.Add(new EFPTotal("Allocated Tips", dataProvider.TotalFederalEmployeeColumn(company, "AllocatedTips"), company, TotalType.AllocatedTips));
                    totals.Add(new EFPTotal("Federal Tax Withheld", totalFederalTax, company, TotalType.FederalTaxesWithheld));
                }
                totals.Add(new EFPTotal("Social Security Wages", dataProvider.TotalFederalEmployeeColumn(company, "SocialSecurityWages"), company, TotalType.SSWages));
                totals.Add(new EFPTotal("Social Security Tips", dataProvider.TotalFederalEmployeeColumn(company, "SocialSecurityTips"), company, TotalType.SSTips));
                totals.Add(new EFPTotal("Social Security Tax Withheld", totalSSTax, company, TotalType.SSWithheld));
                totals.Add(new EFPTotal("Medicare Wages", dataProvider.TotalFederalEmployeeColumn(company, "MedicareWages"), company, TotalType.MedicareWages));
                totals.Add(new EFPTotal("Medicare Tax Withheld", totalMedicareTax, company, TotalType.MedicareWithheld));
                totals.Add(new EFPTotal("Total Annual Tax Withheld", totalAnnualTaxWithheld, company, TotalType.W2AnnualWithholding));

                // DMF workspaces skip all four employer liability and payment rows, while the
                // withholding rows above are still added.
                if (sourceWorkspaceType != SourceWorkspaceType.DMF)
                {
                    totals.Add(new EFPTotal("Employer Social Security Tax Liability", totalSSWithheldLiability, company, TotalType.W2AnnualWithholding));
                    totals.Add(new EFPTotal("Employer Medicare Tax Liability", totalMedWithheldLiability, company, TotalType.W2AnnualWithholding));
                    totals.Add(new EFPTotal("Total Annual Tax Liability", (totalAnnualTaxWithheld + totalWithheldLiability), company, TotalType.W2AnnualWithholding));
                    totals.Add(new EFPTotal("Annual Withholding Payments Made", dataProvider.TotalPaymentHistory(company, "US", "Withholding"), company, TotalType.W2AnnualWithholding));
                }
                if (eFiling.Jurisdiction == "US-GU" || eFiling.Jurisdiction == "US-PR")
                {
                    // The name snapshot covers every total gathered so far, including earlier
                    // companies, so a territory total already appended for one company is not
                    // appended again for the next. The Guam or Puerto match is a case-sensitive
                    // substring check on each creator total's name.
                    List<string> currentTotalNames = totals.Select(r => r.TotalName).ToList();
                    foreach (EFPTotal total in totalsFromCreator)
                    {
                        if (total.TotalName.Contains("Guam") || total.TotalName.Contains("Puerto"))
                        {
                            if (!currentTotalNames.Contains(total.TotalName))
                                totals.Add(total);
                        }
                    }
                }
            }
            return totals;
        }
    }
}
