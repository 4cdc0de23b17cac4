/*
 * Builds the totals for a federal Canadian T5 filing. For each company from CompaniesForCanada it
 * adds a count of T5 recipient slips followed by fourteen column sums, fifteen rows in a fixed
 * order with no filtering on value. Most amounts come from named columns. Six come from columns
 * made of an InfoAmountT5 prefix and a two-digit suffix from 14 to 20. Only the T5 atlas type, the
 * CA jurisdiction and plain filing submissions select it.
 */
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;
using System;
using System.Collections.Generic;

namespace Syvetix.EFP
{
    public class T5Totaler : IEFPTotaler
    {

        public bool SupportsSubmissionType(SubmissionType submissionType)
        {
            if (submissionType == SubmissionType.Filing) return true;
            return false;
        }

        public bool SupportsAtlasType(string atlasType)
        {
            if (atlasType == AtlasType.T5) return true;
            return false;
        }

        public bool SupportsJurisdiction(string jurisdiction)
        {
            if (jurisdiction == EFPCommon.Jurisdiction.CA) return true;
            return false;
        }

        /// <summary>
        /// The rank is fixed at 1, the same as the T4 and T4A totalers, which also match the CA
        /// jurisdiction but differ in atlas type.
        /// </summary>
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
            // Each company yields exactly fifteen rows. A result for N companies has 15 × N
            // entries, grouped by company in provider order.
            foreach (Dictionary<string, object> company in dataProvider.CompaniesForCanada)
            {
                // The ID is converted with ToString, so the stored value need not already be a
                // string.
                string companyID = company["CompanyID"].ToString();
                // The slip count comes from TotalRecipientT5s rather than from a column, and it
                // always leads the block.
                returnList.Add(new EFPTotal("Total T5s", dataProvider.TotalRecipientT5s(companyID), companyID, TotalType.Total_T5s));                                      
                // Eligible dividends and other-than-eligible dividends each take three rows: the
                // actual amount, the taxable amount and the tax credit. Each row reads its own
                // column, and nothing here derives one row from another.
                returnList.Add(new EFPTotal("Interest From Canadian Sources", dataProvider.TotalRecipientT5Column(companyID, "CanadianInterest"), companyID, TotalType.Interest_From_Canadian_Sources));
                returnList.Add(new EFPTotal("Actual Amount Of Eligible Dividends", dataProvider.TotalRecipientT5Column(companyID, "EligibleActualDividends"), companyID, TotalType.Actual_Amount_Of_Eligible_Dividends));
                returnList.Add(new EFPTotal("Taxable Amount Of Eligible Dividends", dataProvider.TotalRecipientT5Column(companyID, "EligibleTaxableDividends"), companyID, TotalType.Taxable_Amount_Of_Eligible_Dividends));
                returnList.Add(new EFPTotal("Dividend Tax Credit For Eligible Dividends", dataProvider.TotalRecipientT5Column(companyID, "EligibleDividendTaxCredit"), companyID, TotalType.Dividend_Tax_Credit_For_Eligible_Dividends));
                returnList.Add(new EFPTotal("Actual Amount Of Dividends Other Than Eligible Dividends", dataProvider.TotalRecipientT5Column(companyID, "ActualDividends"), companyID, TotalType.Actual_Amount_Of_Dividends_Other_Than_Eligible_Dividends));
                returnList.Add(new EFPTotal("Taxable Amount Of Dividends Other Than Eligible Dividends", dataProvider.TotalRecipientT5Column(companyID, "TaxableDividends"), companyID, TotalType.Taxable_Amount_Of_Dividends_Other_Than_Eligible_Dividends));
                returnList.Add(new EFPTotal("Dividend Tax Credit For Dividends Other Than Eligible Dividends", dataProvider.TotalRecipientT5Column(companyID, "DividendTaxCredit"), companyID, TotalType.Dividend_Tax_Credit_For_Dividends_Other_Than_Eligible_Dividends));
                // The InfoAmountT5 rows run from suffix 14 to 20. The row in the place between 17
                // and 19 reads the named CapitalGainsDividends column instead.
                returnList.Add(new EFPTotal("Income From Canadian Sources", dataProvider.TotalRecipientT5Column(companyID, "InfoAmountT514"), companyID, TotalType.Income_From_Canadian_Sources));
                returnList.Add(new EFPTotal("Foreign Income", dataProvider.TotalRecipientT5Column(companyID, "InfoAmountT515"), companyID, TotalType.Foreign_Income));
                returnList.Add(new EFPTotal("Foreign Tax Paid", dataProvider.TotalRecipientT5Column(companyID, "InfoAmountT516"), companyID, TotalType.Foreign_Tax_Paid));
                returnList.Add(new EFPTotal("Royalties From Canadian Sources", dataProvider.TotalRecipientT5Column(companyID, "InfoAmountT517"), companyID, TotalType.Royalties_From_Canadian_Sources));
                returnList.Add(new EFPTotal("Capital Gains Dividends", dataProvider.TotalRecipientT5Column(companyID, "CapitalGainsDividends"), companyID, TotalType.Capital_Gains_Dividends));
                returnList.Add(new EFPTotal("Accrued Income Annuities", dataProvider.TotalRecipientT5Column(companyID, "InfoAmountT519"), companyID, TotalType.Accrued_Income_Annuities));
                // The last row reads the suffix-20 column, so the block ends in the same order the
                // suffixes run.
                returnList.Add(new EFPTotal("Amount Eligible For Resource Allowance Deduction", dataProvider.TotalRecipientT5Column(companyID, "InfoAmountT520"), companyID, TotalType.Amount_Eligible_For_Resource_Allowance_Deduction));
            }
            return returnList;
        }
    }
}
