/*
 * Builds the totals for a federal Canadian T4A filing. For each company from CompaniesForCanada it
 * adds a recipient slip count and twelve column sums, thirteen rows in a fixed order with no
 * filtering on value. Some rows read named columns, and others read columns made of an
 * InfoAmountT4A prefix and a two-digit suffix, such as InfoAmountT4A30 for Patronage Allocations.
 * Only the T4A atlas type, the CA jurisdiction and plain filing submissions select it.
 */
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;
using System;
using System.Collections.Generic;

namespace Syvetix.EFP
{
    public class T4ATotaler : IEFPTotaler
    {
        public bool SupportsSubmissionType(SubmissionType submissionType)
        {
            if (submissionType == SubmissionType.Filing) return true;
            return false;
        }

        public bool SupportsAtlasType(string atlasType)
        {
            if (atlasType == AtlasType.T4A) return true;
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
            // A company with no T4A recipients still gets thirteen rows, holding whatever the
            // provider returns for its empty counts and sums.
            foreach (Dictionary<string, object> company in dataProvider.CompaniesForCanada)
            {
                // The ID is converted with ToString, so a numeric stored ID also works as the key
                // passed to every provider call below.
                string companyID = company["CompanyID"].ToString();
                // The slip count comes from TotalRecipientT4As rather than a column sum, and it
                // always leads the company's block.
                returnList.Add(new EFPTotal("Total T4As", dataProvider.TotalRecipientT4As(companyID), companyID, TotalType.Total_T4As));                                      
                returnList.Add(new EFPTotal("Pension Or Superannuation", dataProvider.TotalRecipientT4AColumn(companyID, "PensionOrSuperannuation"), companyID, TotalType.Pension_Or_Superannuation));
                returnList.Add(new EFPTotal("Lump Sum Payments", dataProvider.TotalRecipientT4AColumn(companyID, "LumpSumPayments"), companyID, TotalType.Lump_Sum_Payments));
                returnList.Add(new EFPTotal("Self Employed Commissions", dataProvider.TotalRecipientT4AColumn(companyID, "SelfEmployedCommissions"), companyID, TotalType.Self_Employed_Commissions));
                // The suffixed columns 30, 32, 28, 34, 40 and 42 are interleaved with named ones,
                // so the row order follows the labels listed here, not the suffix order.
                returnList.Add(new EFPTotal("Patronage Allocations", dataProvider.TotalRecipientT4AColumn(companyID, "InfoAmountT4A30"), companyID, TotalType.Patronage_Allocations));
                returnList.Add(new EFPTotal("Pension Plan Contributions", dataProvider.TotalRecipientT4AColumn(companyID, "InfoAmountT4A32"), companyID, TotalType.Pension_Plan_Contributions));
                returnList.Add(new EFPTotal("Annuities", dataProvider.TotalRecipientT4AColumn(companyID, "Annuities"), companyID, TotalType.Annuities));
                returnList.Add(new EFPTotal("Other Income", dataProvider.TotalRecipientT4AColumn(companyID, "InfoAmountT4A28"), companyID, TotalType.Other_Income));
                // Income_Tax_Deducted and Pension_Adjustment are the same TotalType names that
                // T4Totaler uses. Here they are read from the T4A columns IncomeTaxDeducted and
                // InfoAmountT4A34.
                returnList.Add(new EFPTotal("Income Tax Deducted", dataProvider.TotalRecipientT4AColumn(companyID, "IncomeTaxDeducted"), companyID, TotalType.Income_Tax_Deducted));
                returnList.Add(new EFPTotal("Pension Adjustment", dataProvider.TotalRecipientT4AColumn(companyID, "InfoAmountT4A34"), companyID, TotalType.Pension_Adjustment));
                returnList.Add(new EFPTotal("RESP Accumulated Income Payments", dataProvider.TotalRecipientT4AColumn(companyID, "InfoAmountT4A40"), companyID, TotalType.RESP_Accumulated_Income_Payments));
                returnList.Add(new EFPTotal("RESP Educational Assistance Payments", dataProvider.TotalRecipientT4AColumn(companyID, "InfoAmountT4A42"), companyID, TotalType.RESP_Educational_Assistance_Payments));
                returnList.Add(new EFPTotal("Fees For Services", dataProvider.TotalRecipientT4AColumn(companyID, "FeesForServices"), companyID, TotalType.Fees_For_Services));
             }
            return returnList;
        }


    }
}
