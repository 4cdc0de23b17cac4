/*
 * Builds the totals for a federal Canadian T4 filing. For each company from CompaniesForCanada it
 * adds a slip count and nine fixed column sums with TotalTypes. It then walks the company's T4
 * recipients and sums every positive value under an InfoAmountT4-prefixed key into one row per
 * code, labelled like "Code 40" and carrying no TotalType. The fixed rows use the provider's
 * column totals, while the code rows are summed here from the raw recipient dictionaries.
 */
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Syvetix.EFP
{
    public class T4Totaler : IEFPTotaler
    {

        public bool SupportsSubmissionType(SubmissionType submissionType)
        {
            if (submissionType == SubmissionType.Filing) return true;
            return false;
        }

        public bool SupportsAtlasType(string atlasType)
        {
            if (atlasType == AtlasType.T4) return true;
            return false;
        }

        public bool SupportsJurisdiction(string jurisdiction)
        {
            if (jurisdiction == EFPCommon.Jurisdiction.CA) return true;
            return false;
        }

        public int Priority
        {
            get
            {
                return 1;
            }
        }

        public List<EFPTotal> GetTotals(IDataProvider dataProvider, EFPWebServiceSpace.FilingInfo eFiling, 
            DateTime reportingPeriodStart, DateTime reportingPeriodEnd, List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType)
        {
            List<EFPTotal> returnList = new List<EFPTotal>();
            foreach (Dictionary<string, object> company in dataProvider.CompaniesForCanada)
            {
                // The ID is converted with ToString, so it works as the key for both the provider
                // totals and RecipientT4s below.
                string companyID = company["CompanyID"].ToString();
                returnList.Add(new EFPTotal("Total T4s", dataProvider.TotalRecipientT4s(companyID), companyID, TotalType.Total_T4s));
                returnList.Add(new EFPTotal("Employment Income", dataProvider.TotalRecipientT4Column(companyID, "EmploymentIncome"), companyID, TotalType.Employment_Income));
                returnList.Add(new EFPTotal("Canada Pension Plan Contributions", dataProvider.TotalRecipientT4Column(companyID, "CPPContributions"), companyID, TotalType.Canada_Pension_Plan_Contributions));
                returnList.Add(new EFPTotal("Employment Insurance Premiums", dataProvider.TotalRecipientT4Column(companyID, "EIPremiums"), companyID, TotalType.Employment_Insurance_Premiums));
                returnList.Add(new EFPTotal("Registered Pension Plan Contributions", dataProvider.TotalRecipientT4Column(companyID, "RPPContributions"), companyID, TotalType.Registered_Pension_Plan_Contributions));
                returnList.Add(new EFPTotal("Canadian Pension Plan Earnings", dataProvider.TotalRecipientT4Column(companyID, "CPPQPPPensionableEarnings"), companyID, TotalType.Canadian_Pension_Plan_Earnings));
                returnList.Add(new EFPTotal("Income Tax Deducted", dataProvider.TotalRecipientT4Column(companyID, "CanadaIncomeTax"), companyID, TotalType.Income_Tax_Deducted));
                returnList.Add(new EFPTotal("Pension Adjustment", dataProvider.TotalRecipientT4Column(companyID, "PensionAdjustment"), companyID, TotalType.Pension_Adjustment));
                returnList.Add(new EFPTotal("Employer Canada Pension Plan Contributions", dataProvider.TotalRecipientT4Column(companyID, "EmployerCPPContributions"), companyID, TotalType.Employer_Canada_Pension_Plan_Contributions));
                returnList.Add(new EFPTotal("Employer Employment Insurance Premiums", dataProvider.TotalRecipientT4Column(companyID, "EmployerEIPremiums"), companyID, TotalType.Employer_Employment_Insurance_Premiums));
                // This maps each code label to its running sum. It is created anew for each
                // company, so sums never carry over from one company to the next.
                Dictionary<string, decimal> overrideString = new Dictionary<string, decimal>();
                foreach (Dictionary<string, object> recipient in dataProvider.RecipientT4s(companyID))
                {
                    // Any key with the InfoAmountT4 prefix counts. The set of codes is therefore
                    // whatever the recipient rows contain, not a fixed list, and differing keys
                    // across recipients are fine.
                    foreach (string key in recipient.Keys.Where(k => k.StartsWith("InfoAmountT4")))
                    {
                        decimal val = recipient.GetDecimal(key);
                        // Zero and negative amounts are skipped, so a code whose values are never
                        // positive produces no row, and a negative amount never lowers a sum.
                        if (val > 0)
                        {
                            // The label is the key minus its prefix, so InfoAmountT440 becomes
                            // "Code 40". Two recipients holding 100 and 50 under that key give one
                            // "Code 40" row of 150.
                            string desc = "Code " + key.Substring("InfoAmountT4".Length);
                            if (!overrideString.ContainsKey(desc))
                                overrideString[desc] = 0;
                            overrideString[desc] += val;
                        }
                    }
                }
                foreach (string key in overrideString.Keys)
                {
                    // These rows use the constructor without a TotalType. They come after the ten
                    // fixed rows, in the order the dictionary yields its keys.
                    returnList.Add(new EFPTotal(key, overrideString[key], companyID));
                }

            }
            return returnList;
        }
    }
}
