/*
 * Builds per-company summary totals for five US 1099 information-return types: B, PATR, OID, DIV
 * and INT. Each type has its own IEFPTotaler class. Each class accepts a request only when the
 * submission type is Original, the atlas type string is exactly its form name and the jurisdiction
 * is exactly "US", and all five report the same Priority of 1. GetTotals first resolves the box
 * codes once through EFPCore.GetBoxCodeFromAtlasType for the reporting period's end year. It then
 * walks dataProvider.Companies and appends a vendor count followed by one summed column per box.
 * No state is kept between calls, and each call builds and returns a new list.
 */
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;
using System;
using System.Collections.Generic;

namespace Syvetix.EFP
{
    /// <summary>
    /// Totaler for 1099-B. Per company it emits eleven rows: the vendor count, nine rows labelled
    /// with looked-up box codes, and a state withholding row whose label uses a fixed box number.
    /// </summary>
    public class Ten99BTotaler : IEFPTotaler
    {
        /// <summary>
        /// Only SubmissionType.Original is accepted. For any other submission type this returns
        /// false, so this totaler does not apply to that request.
        /// </summary>
        public bool SupportsSubmissionType(SubmissionType submissionType)
        {
            return submissionType == SubmissionType.Original;
        }

        /// <summary>
        /// Matching uses string ==, an ordinal, case-sensitive comparison. So "1099-b" or "1099-B "
        /// returns false, and a null argument returns false rather than throwing.
        /// </summary>
        public bool SupportsAtlasType(string atlasType)
        {
            return atlasType == "1099-B";
        }

        /// <summary>
        /// This uses the same exact comparison as the atlas check. Only the string "US" qualifies;
        /// "us" or an empty string does not.
        /// </summary>
        public bool SupportsJurisdiction(string jurisdiction)
        {
            return jurisdiction == "US";
        }

        /// <summary>
        /// Fixed at 1, the same value as the other four totalers in this file, so Priority alone
        /// does not separate them. Each of their atlas type checks accepts a different form name,
        /// so no two of them accept the same request.
        /// </summary>
        public int Priority
        {
            get { return 1; }
        }

        /// <summary>
        /// Rows come grouped by company in the order Companies enumerates them, and each group
        /// starts with "Total Vendors". With no companies the list is empty. With two companies the
        /// result holds 22 rows: company one's eleven, then company two's eleven.
        /// </summary>
        public List<EFPTotal> GetTotals(IDataProvider dataProvider, FilingInfo eFiling, DateTime reportingPeriodStart, DateTime reportingPeriodEnd, List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType)
        {
            List<EFPTotal> totals = new List<EFPTotal>();
            // Box codes are resolved once, before the company loop, so every company's labels
            // share the same codes. The year passed is reportingPeriodEnd.Year, so a period ending
            // 2023-12-31 uses the 2023 codes even if it started in 2022. Each code is concatenated
            // into a label: a returned code X yields "Box X: Proceeds".
            var proceedsBox1099B = EFPCore.GetBoxCodeFromAtlasType("Proceeds", "1099-B", reportingPeriodEnd.Year);
            var costOrOtherBasis = EFPCore.GetBoxCodeFromAtlasType("CostOrOtherBasis", "1099-B", reportingPeriodEnd.Year);
            // This lookup passes two atlas field names in one array rather than a single string.
            // The Adjustments label therefore carries whatever code that overload produces for the
            // pair, while the column totalled below is only "Adjustments".
            var adjustments = EFPCore.GetBoxCodeFromAtlasType(new string[] { "Adjustments", "WashSalesLossDisallowed" }, "1099-B", reportingPeriodEnd.Year);
            var federalIncomeTaxWithheld = EFPCore.GetBoxCodeFromAtlasType("FederalIncomeTaxWithheld", "1099-B", reportingPeriodEnd.Year);
            var realizedProfit = EFPCore.GetBoxCodeFromAtlasType("RealizedProfit", "1099-B", reportingPeriodEnd.Year);
            var unrealizedProfit = EFPCore.GetBoxCodeFromAtlasType("UnrealizedProfitPreviousYear", "1099-B", reportingPeriodEnd.Year);
            var unrealizedProfit2 = EFPCore.GetBoxCodeFromAtlasType("UnrealizedProfitCurrentYear", "1099-B", reportingPeriodEnd.Year);
            var aggregateProfit = EFPCore.GetBoxCodeFromAtlasType("AggregateProfit", "1099-B", reportingPeriodEnd.Year);
            var Bartering = EFPCore.GetBoxCodeFromAtlasType("Bartering", "1099-B", reportingPeriodEnd.Year);
            var stateTaxWithheld = EFPCore.GetBoxCodeFromAtlasType("StateTaxWithheld", "1099-B", reportingPeriodEnd.Year);
            // One pass per company. The ID read here is reused for every total of that company, so
            // all rows in a group carry the same identifier.
            foreach (var company in dataProvider.Companies)
            {
                // The explicit string cast needs the "CompanyID" value to be a string or null. If
                // the indexer yields another type at run time, the cast throws and the exception
                // leaves GetTotals, discarding the rows already built in the local list.
                string companyID = (string)company["CompanyID"];

                // The vendor count comes first in each company's group. It is a count from
                // TotalVendors, not a sum of a 1099-B column.
                totals.Add(new EFPTotal("Total Vendors", dataProvider.TotalVendors(companyID), companyID, TotalType.TotalVendors, false));
                // Each box row sums one named column through Total1099BColumn, passing null as the
                // second argument in every call. The column name is passed as plain text, so it
                // must match what the provider expects.
                totals.Add(new EFPTotal("Box " + proceedsBox1099B + ": Proceeds", dataProvider.Total1099BColumn(companyID, null, "Proceeds"), companyID, TotalType.Proceeds, false));
                totals.Add(new EFPTotal("Box " + costOrOtherBasis + ": Cost Or Other Basis", dataProvider.Total1099BColumn(companyID, null, "CostOrOtherBasis"), companyID, TotalType.CostOrOtherBasis, false));
                totals.Add(new EFPTotal("Box " + adjustments + ": Adjustments", dataProvider.Total1099BColumn(companyID, null, "Adjustments"), companyID, TotalType.Adjustments, false));
                totals.Add(new EFPTotal("Box " + federalIncomeTaxWithheld + ": Federal Income Tax Withheld", dataProvider.Total1099BColumn(companyID, null, "FederalIncomeTaxWithheld"), companyID, TotalType.FederalIncomeTaxWithheld, false));
                totals.Add(new EFPTotal("Box " + realizedProfit + ": Realized Profit", dataProvider.Total1099BColumn(companyID, null, "RealizedProfit"), companyID, TotalType.RealizedProfit, false));
                totals.Add(new EFPTotal("Box " + unrealizedProfit + ": Unrealized Profit Previous Year,", dataProvider.Total1099BColumn(companyID, null, "UnrealizedProfitPreviousYear"), companyID, TotalType.UnrealizedProfitPreviousYear, false));
                totals.Add(new EFPTotal("Box " + unrealizedProfit2 + ": Unrealized Profit Current Year", dataProvider.Total1099BColumn(companyID, null, "UnrealizedProfitCurrentYear"), companyID, TotalType.UnrealizedProfitCurrentYear, false));
                totals.Add(new EFPTotal("Box " + aggregateProfit + ": Aggregate Profit", dataProvider.Total1099BColumn(companyID, null, "AggregateProfit"), companyID, TotalType.AggregateProfit, false));
                totals.Add(new EFPTotal("Box " + Bartering + ": Bartering", dataProvider.Total1099BColumn(companyID, null, "Bartering"), companyID, TotalType.Bartering, false));
                // The state withholding label uses a literal box number rather than a code looked
                // up for the year. So this label stays the same whatever year reportingPeriodEnd
                // falls in.
                totals.Add(new EFPTotal("Box 16: State Tax Withheld", dataProvider.Total1099BColumn(companyID, null, "StateTaxWithheld"), companyID, TotalType.StateTaxWithheld, false));
            }
            // The list is returned as built, so the caller sees rows in insertion order.
            return totals;
        }
    }

    /// <summary>
    /// Totaler for 1099-PATR, built like the 1099-B one. It emits eleven rows per company: the
    /// vendor count plus ten boxes whose labels all come from year-specific lookups.
    /// </summary>
    public class Ten99PatrTotaler : IEFPTotaler
    {
        public bool SupportsSubmissionType(SubmissionType submissionType)
        {
            return submissionType == SubmissionType.Original;
        }

        public bool SupportsAtlasType(string atlasType)
        {
            // Exact, case-sensitive match on "1099-PATR". This is the only check that tells this
            // class apart from the other four in this file.
            return atlasType == "1099-PATR";
        }

        public bool SupportsJurisdiction(string jurisdiction)
        {
            return jurisdiction == "US";
        }

        public int Priority
        {
            get { return 1; }
        }


        /// <summary>
        /// Same shape as the 1099-B totals: codes first, then per company a vendor count and ten
        /// column sums from Total1099PatrColumn. For three companies the list holds 33 rows.
        /// </summary>
        public List<EFPTotal> GetTotals(IDataProvider dataProvider, FilingInfo eFiling, DateTime reportingPeriodStart, DateTime reportingPeriodEnd, List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType)
        {
            List<EFPTotal> totals = new List<EFPTotal>();
            // Ten lookups, each against "1099-PATR" and the end year of the reporting period. They
            // run once per call, regardless of how many companies follow.
            var patronageDividends = EFPCore.GetBoxCodeFromAtlasType("PatronageDividends", "1099-PATR", reportingPeriodEnd.Year);
            var nonPatronageDividends = EFPCore.GetBoxCodeFromAtlasType("NonPatronageDividends", "1099-PATR", reportingPeriodEnd.Year);
            var perUnitRetainAllocations = EFPCore.GetBoxCodeFromAtlasType("PerUnitRetainAllocations", "1099-PATR", reportingPeriodEnd.Year);
            var federalIncomeTaxWithheld = EFPCore.GetBoxCodeFromAtlasType("FederalIncomeTaxWithheld", "1099-PATR", reportingPeriodEnd.Year);
            var redemptionOfNonqualifiedNotices = EFPCore.GetBoxCodeFromAtlasType("RedemptionOfNonqualifiedNotices", "1099-PATR", reportingPeriodEnd.Year);
            var domesticProductionActivities = EFPCore.GetBoxCodeFromAtlasType("DomesticProductionActivitiesDeduction", "1099-PATR", reportingPeriodEnd.Year);
            var investmentCredit = EFPCore.GetBoxCodeFromAtlasType("InvestmentCredit", "1099-PATR", reportingPeriodEnd.Year);
            var workOpporunityCredit = EFPCore.GetBoxCodeFromAtlasType("WorkOpportunityCredit", "1099-PATR", reportingPeriodEnd.Year);
            var patronsAMT = EFPCore.GetBoxCodeFromAtlasType("PatronsAMTAdjustment", "1099-PATR", reportingPeriodEnd.Year);
            var otherCreditsAndDeductions = EFPCore.GetBoxCodeFromAtlasType("OtherCreditsAndDeductions", "1099-PATR", reportingPeriodEnd.Year);

            foreach (var company in dataProvider.Companies)
            {
                // The same cast rule applies here: the stored CompanyID must be a string or null.
                string companyID = (string)company["CompanyID"];
                totals.Add(new EFPTotal("Total Vendors", dataProvider.TotalVendors(companyID), companyID, TotalType.TotalVendors, false));
                // Each label joins "Box ", the looked-up code and a readable name. The third
                // argument is the atlas column name handed to Total1099PatrColumn, again with a
                // null second argument.
                totals.Add(new EFPTotal("Box " + patronageDividends + ": Patronage Dividends", dataProvider.Total1099PatrColumn(companyID, null, "PatronageDividends"), companyID, TotalType.PatronageDividends, false));
                totals.Add(new EFPTotal("Box " + nonPatronageDividends + ": Non Patronage Dividends", dataProvider.Total1099PatrColumn(companyID, null, "NonPatronageDividends"), companyID, TotalType.NonPatronageDividends, false));
                totals.Add(new EFPTotal("Box " + perUnitRetainAllocations + ": Per Unit Retain Allocations", dataProvider.Total1099PatrColumn(companyID, null, "PerUnitRetainAllocations"), companyID, TotalType.PerUnitRetainAllocations, false));
                totals.Add(new EFPTotal("Box " + federalIncomeTaxWithheld + ": FederalIncomeTaxWithheld", dataProvider.Total1099PatrColumn(companyID, null, "FederalIncomeTaxWithheld"), companyID, TotalType.FederalIncomeTaxWithheld, false));
                totals.Add(new EFPTotal("Box " + redemptionOfNonqualifiedNotices + ": Redemption Of Nonqualified Notices", dataProvider.Total1099PatrColumn(companyID, null, "RedemptionOfNonqualifiedNotices"), companyID, TotalType.RedemptionOfNonqualifiedNotices, false));
                totals.Add(new EFPTotal("Box " + domesticProductionActivities + ": Domestic Production Activities Deduction", dataProvider.Total1099PatrColumn(companyID, null, "DomesticProductionActivitiesDeduction"), companyID, TotalType.DomesticProductionActivitiesDeduction, false));
                totals.Add(new EFPTotal("Box " + investmentCredit + ": Investment Credit", dataProvider.Total1099PatrColumn(companyID, null, "InvestmentCredit"), companyID, TotalType.InvestmentCredit, false));
                totals.Add(new EFPTotal("Box " + workOpporunityCredit + ": Work Opportunity Credit", dataProvider.Total1099PatrColumn(companyID, null, "WorkOpportunityCredit"), companyID, TotalType.WorkOpportunityCredit, false));
                totals.Add(new EFPTotal("Box " + patronsAMT + ": Patrons AMT Adjustment", dataProvider.Total1099PatrColumn(companyID, null, "PatronsAMTAdjustment"), companyID, TotalType.PatronsAMTAdjustment, false));
                totals.Add(new EFPTotal("Box " + otherCreditsAndDeductions + ": Other Credits And Deductions", dataProvider.Total1099PatrColumn(companyID, null, "OtherCreditsAndDeductions"), companyID, TotalType.OtherCreditsAndDeductions, false));
            }
            return totals;
        }
    }

    /// <summary>
    /// Totaler for 1099-OID. It emits eleven rows per company: the vendor count, nine boxes
    /// labelled from year lookups, and a state withholding row with a literal box number in its
    /// label.
    /// </summary>
    public class Ten99OidTotaler : IEFPTotaler
    {
        public bool SupportsSubmissionType(SubmissionType submissionType)
        {
            // As with the other totalers, only an Original submission is accepted.
            return submissionType == SubmissionType.Original;
        }

        public bool SupportsAtlasType(string atlasType)
        {
            return atlasType == "1099-OID";
        }

        public bool SupportsJurisdiction(string jurisdiction)
        {
            return jurisdiction == "US";
        }

        public int Priority
        {
            get { return 1; }
        }

        /// <summary>
        /// Builds the OID list in the same order as the other totalers: all lookups up front, then
        /// one group of rows per company, each ending with the state row.
        /// </summary>
        public List<EFPTotal> GetTotals(IDataProvider dataProvider, FilingInfo eFiling, DateTime reportingPeriodStart, DateTime reportingPeriodEnd, List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType)
        {
            List<EFPTotal> totals = new List<EFPTotal>();
            // Nine lookups keyed on "1099-OID" and reportingPeriodEnd.Year. The state withholding
            // row below gets no lookup here.
            var discountForThisYear = EFPCore.GetBoxCodeFromAtlasType("DiscountForThisYear", "1099-OID", reportingPeriodEnd.Year);
            var otherPeriodicInterest = EFPCore.GetBoxCodeFromAtlasType("OtherPeriodicInterest", "1099-OID", reportingPeriodEnd.Year);
            var earlyWithdrawlPenalty = EFPCore.GetBoxCodeFromAtlasType("EarlyWithdrawalPenalty", "1099-OID", reportingPeriodEnd.Year);
            var federalIncomeTaxWithheld = EFPCore.GetBoxCodeFromAtlasType("FederalIncomeTaxWithheld", "1099-OID", reportingPeriodEnd.Year);
            var marketDiscount = EFPCore.GetBoxCodeFromAtlasType("MarketDiscount", "1099-OID", reportingPeriodEnd.Year);
            var aquisitionPremium = EFPCore.GetBoxCodeFromAtlasType("AquisitionPremium", "1099-OID", reportingPeriodEnd.Year);
            var discountUSTreasury = EFPCore.GetBoxCodeFromAtlasType("DiscountUSTreasury", "1099-OID", reportingPeriodEnd.Year);
            var investmentExpenses = EFPCore.GetBoxCodeFromAtlasType("InvestmentExpenses", "1099-OID", reportingPeriodEnd.Year);
            var bondPremium = EFPCore.GetBoxCodeFromAtlasType("BondPremium", "1099-OID", reportingPeriodEnd.Year);

            foreach (var company in dataProvider.Companies)
            {
                // Each company's ID is read once and reused for its eleven rows.
                string companyID = (string)company["CompanyID"];
                totals.Add(new EFPTotal("Total Vendors", dataProvider.TotalVendors(companyID), companyID, TotalType.TotalVendors, false));
                // The label text and the atlas column name differ here. The label reads "Original
                // Issue Discount Current Year" while the summed column is "DiscountForThisYear",
                // so editing one string does not change the other.
                totals.Add(new EFPTotal("Box " + discountForThisYear + ": Original Issue Discount Current Year", dataProvider.Total1099OidColumn(companyID, null, "DiscountForThisYear"), companyID, TotalType.DiscountForThisYear, false));
                totals.Add(new EFPTotal("Box " + otherPeriodicInterest + ": Other Periodic Interest", dataProvider.Total1099OidColumn(companyID, null, "OtherPeriodicInterest"), companyID, TotalType.OtherPeriodicInterest, false));
                totals.Add(new EFPTotal("Box " + earlyWithdrawlPenalty + ": Early Withdrawal Penalty", dataProvider.Total1099OidColumn(companyID, null, "EarlyWithdrawalPenalty"), companyID, TotalType.EarlyWithdrawalPenalty, false));
                totals.Add(new EFPTotal("Box " + federalIncomeTaxWithheld + ": Federal Income Tax Withheld", dataProvider.Total1099OidColumn(companyID, null, "FederalIncomeTaxWithheld"), companyID, TotalType.FederalIncomeTaxWithheld, false));
                totals.Add(new EFPTotal("Box " + marketDiscount + ": Market Discount", dataProvider.Total1099OidColumn(companyID, null, "MarketDiscount"), companyID, TotalType.MarketDiscount, false));
                totals.Add(new EFPTotal("Box " + aquisitionPremium + ": Aquisition Premium", dataProvider.Total1099OidColumn(companyID, null, "AquisitionPremium"), companyID, TotalType.AquisitionPremium, false));
                totals.Add(new EFPTotal("Box " + discountUSTreasury + ": Original Issue Discount", dataProvider.Total1099OidColumn(companyID, null, "DiscountUSTreasury"), companyID, TotalType.DiscountUSTreasury, false));
                totals.Add(new EFPTotal("Box " + investmentExpenses + ": Investment Expenses", dataProvider.Total1099OidColumn(companyID, null, "InvestmentExpenses"), companyID, TotalType.InvestmentExpenses, false));
                totals.Add(new EFPTotal("Box " + bondPremium + ": Bond Premium", dataProvider.Total1099OidColumn(companyID, null, "BondPremium"), companyID, TotalType.BondPremium, false));
                // The label uses a fixed "Box 14", so this row's box number does not vary with the
                // year as the looked-up ones can.
                totals.Add(new EFPTotal("Box 14: State Tax Withheld", dataProvider.Total1099OidColumn(companyID, null, "StateTaxWithheld"), companyID, TotalType.StateTaxWithheld, false));
            }
            // The result is empty when Companies yields nothing.
            return totals;
        }
    }

    /// <summary>
    /// Totaler for 1099-DIV, the largest here. It emits seventeen rows per company: the vendor
    /// count, fifteen boxes labelled from year lookups, and a state row with a literal box number.
    /// </summary>
    public class Ten99DivTotaler : IEFPTotaler
    {
        public bool SupportsSubmissionType(SubmissionType submissionType)
        {
            return submissionType == SubmissionType.Original;
        }

        public bool SupportsAtlasType(string atlasType)
        {
            // Exact match on "1099-DIV". Any other casing or spacing makes this totaler decline
            // the request.
            return atlasType == "1099-DIV";
        }

        public bool SupportsJurisdiction(string jurisdiction)
        {
            return jurisdiction == "US";
        }

        public int Priority
        {
            get { return 1; }
        }

        /// <summary>
        /// Returns 17 rows per company in a fixed order. With two companies the list holds 34 rows;
        /// with none it is empty.
        /// </summary>
        public List<EFPTotal> GetTotals(IDataProvider dataProvider, FilingInfo eFiling, DateTime reportingPeriodStart, DateTime reportingPeriodEnd, List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType)
        {
            List<EFPTotal> totals = new List<EFPTotal>();
            // Fifteen lookups against "1099-DIV" for the period's end year. They are resolved once
            // and shared by every company in the loop below.
            var ordinaryDividends = EFPCore.GetBoxCodeFromAtlasType("OrdinaryDividends", "1099-DIV", reportingPeriodEnd.Year);
            var qualifiedDividends = EFPCore.GetBoxCodeFromAtlasType("QualifiedDividends", "1099-DIV", reportingPeriodEnd.Year);
            var capitalGainDistribution = EFPCore.GetBoxCodeFromAtlasType("CapitalGainDistribution", "1099-DIV", reportingPeriodEnd.Year);
            var unrecaptured = EFPCore.GetBoxCodeFromAtlasType("UnrecapturedSection1250Gain", "1099-DIV", reportingPeriodEnd.Year);
            var section1202 = EFPCore.GetBoxCodeFromAtlasType("Section1202Gain", "1099-DIV", reportingPeriodEnd.Year);
            var collectiblesGain = EFPCore.GetBoxCodeFromAtlasType("CollectiblesGain", "1099-DIV", reportingPeriodEnd.Year);
            var nonDividendDistributions = EFPCore.GetBoxCodeFromAtlasType("NondividendDistributions", "1099-DIV", reportingPeriodEnd.Year);
            var federalIncomeTaxWithheld = EFPCore.GetBoxCodeFromAtlasType("FederalIncomeTaxWithheld", "1099-DIV", reportingPeriodEnd.Year);
            var section199Dividends = EFPCore.GetBoxCodeFromAtlasType("Section199ADividends", "1099-DIV", reportingPeriodEnd.Year);
            var investmentExpenses = EFPCore.GetBoxCodeFromAtlasType("InvestmentExpenses", "1099-DIV", reportingPeriodEnd.Year);
            var foreignTaxPaid = EFPCore.GetBoxCodeFromAtlasType("ForeignTaxPaid", "1099-DIV", reportingPeriodEnd.Year);
            var cashLiquidationDistributions = EFPCore.GetBoxCodeFromAtlasType("CashLiquidationDistributions", "1099-DIV", reportingPeriodEnd.Year);
            var nonCashLiquidationDistributions = EFPCore.GetBoxCodeFromAtlasType("NonCashLiquidationDistributions", "1099-DIV", reportingPeriodEnd.Year);
            var exemptInterestDistributions = EFPCore.GetBoxCodeFromAtlasType("ExemptInterestDividends", "1099-DIV", reportingPeriodEnd.Year);
            var specifiedPrivateActivityBond = EFPCore.GetBoxCodeFromAtlasType("SpecifiedPrivateActivityBondInterestDividends", "1099-DIV", reportingPeriodEnd.Year);



            // Each iteration reads the company ID once and emits its full group before moving to
            // the next company, so groups never interleave.
            foreach (var company in dataProvider.Companies)
            {
                string companyID = (string)company["CompanyID"];
                totals.Add(new EFPTotal("Total Vendors", dataProvider.TotalVendors(companyID), companyID, TotalType.TotalVendors, false));
                // Every box row sums one column via Total1099DivColumn, with null as its second
                // argument. In each row the TotalType passed alongside has the same name as the
                // column summed.
                totals.Add(new EFPTotal("Box " + ordinaryDividends + ": Ordinary Dividends", dataProvider.Total1099DivColumn(companyID, null, "OrdinaryDividends"), companyID, TotalType.OrdinaryDividends, false));
                totals.Add(new EFPTotal("Box " + qualifiedDividends + ": Qualified Dividends", dataProvider.Total1099DivColumn(companyID, null, "QualifiedDividends"), companyID, TotalType.QualifiedDividends, false));
                totals.Add(new EFPTotal("Box " + capitalGainDistribution + ": Capital Gain Distribution", dataProvider.Total1099DivColumn(companyID, null, "CapitalGainDistribution"), companyID, TotalType.CapitalGainDistribution, false));
                totals.Add(new EFPTotal("Box " + unrecaptured + ": Unrecaptured Section 1250 Gain", dataProvider.Total1099DivColumn(companyID, null, "UnrecapturedSection1250Gain"), companyID, TotalType.UnrecapturedSection1250Gain, false));
                totals.Add(new EFPTotal("Box " + section1202 + ": Section 1202 Gain", dataProvider.Total1099DivColumn(companyID, null, "Section1202Gain"), companyID, TotalType.Section1202Gain, false));
                totals.Add(new EFPTotal("Box " + collectiblesGain + ": Collectibles Gain", dataProvider.Total1099DivColumn(companyID, null, "CollectiblesGain"), companyID, TotalType.CollectiblesGain, false));
                totals.Add(new EFPTotal("Box " + nonDividendDistributions + ": Nondividend Distributions", dataProvider.Total1099DivColumn(companyID, null, "NondividendDistributions"), companyID, TotalType.NondividendDistributions, false));
                totals.Add(new EFPTotal("Box " + federalIncomeTaxWithheld + ": Federal Income Tax Withheld", dataProvider.Total1099DivColumn(companyID, null, "FederalIncomeTaxWithheld"), companyID, TotalType.FederalIncomeTaxWithheld, false));
                totals.Add(new EFPTotal("Box " + section199Dividends + ": Section 199A Dividends", dataProvider.Total1099DivColumn(companyID, null, "Section199ADividends"), companyID, TotalType.Section199ADividends, false));
                totals.Add(new EFPTotal("Box " + investmentExpenses + ": Investment Expenses", dataProvider.Total1099DivColumn(companyID, null, "InvestmentExpenses"), companyID, TotalType.InvestmentExpenses, false));
                totals.Add(new EFPTotal("Box " + foreignTaxPaid + ": Foreign Tax Paid", dataProvider.Total1099DivColumn(companyID, null, "ForeignTaxPaid"), companyID, TotalType.ForeignTaxPaid, false));
                totals.Add(new EFPTotal("Box " + cashLiquidationDistributions + ": Cash Liquidation Distributions", dataProvider.Total1099DivColumn(companyID, null, "CashLiquidationDistributions"), companyID, TotalType.CashLiquidationDistributions, false));
                totals.Add(new EFPTotal("Box " + nonCashLiquidationDistributions + ": Non Cash Liquidation Distributions", dataProvider.Total1099DivColumn(companyID, null, "NonCashLiquidationDistributions"), companyID, TotalType.NonCashLiquidationDistributions, false));
                totals.Add(new EFPTotal("Box " + exemptInterestDistributions + ": Exempt Interest Dividends", dataProvider.Total1099DivColumn(companyID, null, "ExemptInterestDividends"), companyID, TotalType.ExemptInterestDividends, false));
                totals.Add(new EFPTotal("Box " + specifiedPrivateActivityBond + ": Specified Private Activity Bond Interest Dividends", dataProvider.Total1099DivColumn(companyID, null, "SpecifiedPrivateActivityBondInterestDividends"), companyID, TotalType.SpecifiedPrivateActivityBondInterestDividends, false));
                // The label is built from two literals joined by +, giving "Box 15: State Tax
                // Withheld". No lookup supplies this box number.
                totals.Add(new EFPTotal("Box 15: " + "State Tax Withheld", dataProvider.Total1099DivColumn(companyID, null, "StateTaxWithheld"), companyID, TotalType.StateTaxWithheld, false));

            }
            return totals;
        }
    }

    /// <summary>
    /// Totaler for 1099-INT. It emits fourteen rows per company: the vendor count plus thirteen box
    /// rows, one of which has a literal box number in its label.
    /// </summary>
    public class Ten99IntTotaler : IEFPTotaler
    {
        public bool SupportsSubmissionType(SubmissionType submissionType)
        {
            return submissionType == SubmissionType.Original;
        }

        public bool SupportsAtlasType(string atlasType)
        {
            // Exact, case-sensitive match on "1099-INT".
            return atlasType == "1099-INT";
        }

        public bool SupportsJurisdiction(string jurisdiction)
        {
            return jurisdiction == "US";
        }

        public int Priority
        {
            // Same constant priority as its sibling totalers.
            get { return 1; }
        }

        /// <summary>
        /// Same pattern as the other totalers; for one company the list holds 14 rows. Here the
        /// state row comes before the two bond-premium rows rather than last.
        /// </summary>
        public List<EFPTotal> GetTotals(IDataProvider dataProvider, FilingInfo eFiling, DateTime reportingPeriodStart, DateTime reportingPeriodEnd, List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType)
        {
            List<EFPTotal> totals = new List<EFPTotal>();
            // Thirteen lookups keyed on "1099-INT" and the end year, made once before the loop.
            var interestIncome = EFPCore.GetBoxCodeFromAtlasType("InterestIncome", "1099-INT", reportingPeriodEnd.Year);
            var earlyWithdrawalPenalty = EFPCore.GetBoxCodeFromAtlasType("EarlyWithdrawalPenalty", "1099-INT", reportingPeriodEnd.Year);
            var interestOnBonds = EFPCore.GetBoxCodeFromAtlasType("InterestOnBonds", "1099-INT", reportingPeriodEnd.Year);
            var federalIncomeTaxWithheld = EFPCore.GetBoxCodeFromAtlasType("FederalIncomeTaxWithheld", "1099-INT", reportingPeriodEnd.Year);
            var investmentExpenses = EFPCore.GetBoxCodeFromAtlasType("InvestmentExpenses", "1099-INT", reportingPeriodEnd.Year);
            var foreignTaxPaid = EFPCore.GetBoxCodeFromAtlasType("ForeignTaxPaid", "1099-INT", reportingPeriodEnd.Year);
            var taxExemptInterest = EFPCore.GetBoxCodeFromAtlasType("TaxExemptInterest", "1099-INT", reportingPeriodEnd.Year);
            var specifiedPrivateActivityBondInterest = EFPCore.GetBoxCodeFromAtlasType("SpecifiedPrivateActivityBondInterest", "1099-INT", reportingPeriodEnd.Year);
            var marketDiscount = EFPCore.GetBoxCodeFromAtlasType("MarketDiscount", "1099-INT", reportingPeriodEnd.Year);
            var bondPremium = EFPCore.GetBoxCodeFromAtlasType("BondPremium", "1099-INT", reportingPeriodEnd.Year);
            var stateTaxWithheld = EFPCore.GetBoxCodeFromAtlasType("StateTaxWithheld", "1099-INT", reportingPeriodEnd.Year);
            var premiumBondExemptBond = EFPCore.GetBoxCodeFromAtlasType("BondPremiumOnTaxExempt", "1099-INT", reportingPeriodEnd.Year);
            var bondPremiumTreasuryObligations = EFPCore.GetBoxCodeFromAtlasType("BondPremiumTreasuryObligations", "1099-INT", reportingPeriodEnd.Year);


            // One group per company, in the order Companies yields them.
            foreach (var company in dataProvider.Companies)
            {
                string companyID = (string)company["CompanyID"];
                totals.Add(new EFPTotal("Total Vendors", dataProvider.TotalVendors(companyID), companyID, TotalType.TotalVendors, false));
                // Rows sum columns through Total1099IntColumn with null as the second argument.
                // Each row writes its label name and its column name as separate strings, so they
                // must be kept in step by hand.
                totals.Add(new EFPTotal("Box " + interestIncome + ": Interest Income", dataProvider.Total1099IntColumn(companyID, null, "InterestIncome"), companyID, TotalType.InterestIncome, false));
                totals.Add(new EFPTotal("Box " + earlyWithdrawalPenalty + ": Early Withdrawal Penalty", dataProvider.Total1099IntColumn(companyID, null, "EarlyWithdrawalPenalty"), companyID, TotalType.EarlyWithdrawalPenalty, false));
                totals.Add(new EFPTotal("Box " + interestOnBonds + ": Interest On Bonds", dataProvider.Total1099IntColumn(companyID, null, "InterestOnBonds"), companyID, TotalType.InterestOnBonds, false));
                totals.Add(new EFPTotal("Box " + federalIncomeTaxWithheld + ": Federal Income Tax Withheld", dataProvider.Total1099IntColumn(companyID, null, "FederalIncomeTaxWithheld"), companyID, TotalType.FederalIncomeTaxWithheld, false));
                totals.Add(new EFPTotal("Box " + investmentExpenses + ": Investment Expenses", dataProvider.Total1099IntColumn(companyID, null, "InvestmentExpenses"), companyID, TotalType.InvestmentExpenses, false));
                totals.Add(new EFPTotal("Box " + foreignTaxPaid + ": Foreign Tax Paid", dataProvider.Total1099IntColumn(companyID, null, "ForeignTaxPaid"), companyID, TotalType.ForeignTaxPaid, false));
                totals.Add(new EFPTotal("Box " + taxExemptInterest + ": Tax Exempt Interest", dataProvider.Total1099IntColumn(companyID, null, "TaxExemptInterest"), companyID, TotalType.TaxExemptInterest, false));
                totals.Add(new EFPTotal("Box " + specifiedPrivateActivityBondInterest + ": Specified Private Bond Interest", dataProvider.Total1099IntColumn(companyID, null, "SpecifiedPrivateActivityBondInterest"), companyID, TotalType.SpecifiedPrivateActivityBondInterest, false));
                totals.Add(new EFPTotal("Box " + marketDiscount + ": Market Discount", dataProvider.Total1099IntColumn(companyID, null, "MarketDiscount"), companyID, TotalType.MarketDiscount, false));
                totals.Add(new EFPTotal("Box " + bondPremium + ": Bond Premium", dataProvider.Total1099IntColumn(companyID, null, "BondPremium"), companyID, TotalType.BondPremium, false));
                // The label uses a fixed "Box 17" rather than a code looked up for the year.
                totals.Add(new EFPTotal("Box 17: State Tax Withheld", dataProvider.Total1099IntColumn(companyID, null, "StateTaxWithheld"), companyID, TotalType.StateTaxWithheld, false));
                totals.Add(new EFPTotal("Box " + premiumBondExemptBond + ": Bond premium on tax exempt bond", dataProvider.Total1099IntColumn(companyID, null, "BondPremiumOnTaxExemptBond"), companyID, TotalType.BondPremiumOnTaxExemptBond, false));
                // This is the last row of each company's group; the next company's totals begin
                // with another "Total Vendors" row.
                totals.Add(new EFPTotal("Box " + bondPremiumTreasuryObligations + ": Bond Premium on Treasury Obligations", dataProvider.Total1099IntColumn(companyID, null, "BondPremiumTreasuryObligations"), companyID, TotalType.BondPremiumTreasuryObligations, false));
            }
            return totals;
        }
    }
}
