/*
 * Shared filing helpers: whether a source workspace takes payments, the filing frequency a
 * reporting period implies, the information-return box a column is reported in for a given year, a
 * company's state record, monthly counts of coverage offers, and a check that payroll columns hold
 * any amounts. The box lookup parses the BoxCodes table once into a static cache. The other
 * helpers read rows through IDataProvider and the DictionaryExtensions readers, and the payroll
 * check returns what it finds as EFPError entries instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Syvetix.EFP
{
	/// <summary>Helpers the totalers and validators share.</summary>
	public static class EFPCore
	{
		/// <summary>Payments are made (and so totalled) only from the workspaces that take them.</summary>
		public static bool SupportsPayments(SourceWorkspaceType sourceWorkspaceType)
		{
			// Every other workspace type gives false, so payment totals are skipped for it.
			return sourceWorkspaceType == SourceWorkspaceType.GSC || sourceWorkspaceType == SourceWorkspaceType.Payment;
		}

		/// <summary>The filing frequency that a reporting period's length shows; Kentucky names its short periods its own way.</summary>
		public static string GetFilingFrequencyFromReportingDates(DateTime reportingPeriodStart, DateTime reportingPeriodEnd, string jurisdiction = null)
		{
			// Both dates are cut to midnight and the count includes both ends. So 1 Jan to 7 Jan
			// is 7 days (Weekly, or Quarter-Monthly for a jurisdiction starting with "US-KY"), 1
			// Jan to 31 Mar is 90 or 91 days (Quarterly), and a full year is 365 or 366 days
			// (Annual).
			int days = (reportingPeriodEnd.Date - reportingPeriodStart.Date).Days + 1;
			bool kentucky = jurisdiction != null && jurisdiction.StartsWith("US-KY");
			// The thresholds are tested from the smallest up, so an end date before the start
			// gives zero or negative days and falls into Semi-Weekly.
			if (days <= 4)
				return "Semi-Weekly";
			if (days <= 8)
				return kentucky ? "Quarter-Monthly" : "Weekly";
			if (days <= 16)
				return kentucky ? "Twice-Monthly" : "Semi-Monthly";
			if (days <= 31)
				return "Monthly";
			if (days <= 92)
				return "Quarterly";
			if (days <= 184)
				return "Semi-Annual";
			return "Annual";
		}

		// form, column, first year, box: the box a column is reported in on an information return, from that year on.
		private const string BoxCodes =
			"1099-MISC,Rents,1900,1;1099-MISC,Royalties,1900,2;1099-MISC,OtherIncome,1900,3;1099-MISC,FederalIncomeTaxWithheld,1900,4;" +
			"1099-MISC,FishingBoatProceeds,1900,5;1099-MISC,MedicalAndHealthCarePayments,1900,6;1099-MISC,NonEmployeeCompensation,1900,7;" +
			"1099-MISC,NonEmployeeCompensation,2020,;1099-MISC,SubstitutePaymentsInLieuOfDividends,1900,8;1099-MISC,CropInsuranceProceeds,1900,10;" +
			"1099-MISC,CropInsuranceProceeds,2020,9;1099-MISC,GrossProceedsPaidToAttorney,1900,14;1099-MISC,GrossProceedsPaidToAttorney,2020,10;" +
			"1099-MISC,ExcessGoldenParachutePayments,1900,13;1099-MISC,ExcessGoldenParachutePayments,2022,14;1099-MISC,Section409ADeferrals,1900,15a;" +
			"1099-MISC,Section409ADeferrals,2020,12;1099-MISC,Section409AIncome,1900,15b;1099-MISC,Section409AIncome,2020,14;1099-MISC,Section409AIncome,2022,15;" +
			"1099-NEC,NonEmployeeCompensation,2020,1;1099-NEC,FederalIncomeTaxWithheld,2020,4;1099-NEC,StateTaxWithheld,2020,5;" +
			"1099-INT,InterestIncome,1900,1;1099-INT,EarlyWithdrawalPenalty,1900,2;1099-INT,InterestOnBonds,1900,3;1099-INT,FederalIncomeTaxWithheld,1900,4;" +
			"1099-INT,InvestmentExpenses,1900,5;1099-INT,ForeignTaxPaid,1900,6;1099-INT,TaxExemptInterest,1900,8;1099-INT,SpecifiedPrivateActivityBondInterest,1900,9;" +
			"1099-INT,MarketDiscount,1900,10;1099-INT,BondPremium,1900,11;1099-INT,BondPremiumTreasuryObligations,1900,12;1099-INT,BondPremiumOnTaxExempt,1900,13;" +
			"1099-INT,StateTaxWithheld,1900,17;" +
			"1099-DIV,OrdinaryDividends,1900,1a;1099-DIV,QualifiedDividends,1900,1b;1099-DIV,CapitalGainDistribution,1900,2a;1099-DIV,UnrecapturedSection1250Gain,1900,2b;" +
			"1099-DIV,Section1202Gain,1900,2c;1099-DIV,CollectiblesGain,1900,2d;1099-DIV,NondividendDistributions,1900,3;1099-DIV,FederalIncomeTaxWithheld,1900,4;" +
			"1099-DIV,Section199ADividends,2018,5;1099-DIV,InvestmentExpenses,1900,5;1099-DIV,InvestmentExpenses,2018,6;1099-DIV,ForeignTaxPaid,1900,6;" +
			"1099-DIV,ForeignTaxPaid,2018,7;1099-DIV,CashLiquidationDistributions,1900,8;1099-DIV,CashLiquidationDistributions,2018,9;" +
			"1099-DIV,NonCashLiquidationDistributions,1900,9;1099-DIV,NonCashLiquidationDistributions,2018,10;1099-DIV,ExemptInterestDividends,1900,10;" +
			"1099-DIV,ExemptInterestDividends,2018,11;1099-DIV,ExemptInterestDividends,2021,12;1099-DIV,SpecifiedPrivateActivityBondInterestDividends,1900,11;" +
			"1099-DIV,SpecifiedPrivateActivityBondInterestDividends,2018,12;1099-DIV,SpecifiedPrivateActivityBondInterestDividends,2021,13;" +
			"1099-B,Proceeds,1900,1d;1099-B,CostOrOtherBasis,1900,1e;1099-B,Adjustments,1900,1g;1099-B,WashSalesLossDisallowed,1900,1g;" +
			"1099-B,FederalIncomeTaxWithheld,1900,4;1099-B,RealizedProfit,1900,8;1099-B,UnrealizedProfitPreviousYear,1900,9;1099-B,UnrealizedProfitCurrentYear,1900,10;" +
			"1099-B,AggregateProfit,1900,11;1099-B,Bartering,1900,13;1099-B,StateTaxWithheld,1900,16;" +
			"1099-K,GrossMerchantPayments,1900,1a;1099-K,CardNotPresentTransactions,1900,1b;1099-K,NumberOfPurchaseTransactions,1900,3;1099-K,FederalIncomeTaxWithheld,1900,4;" +
			"1099-K,JanuaryGrossPayments,1900,5a;1099-K,FebruaryGrossPayments,1900,5b;1099-K,MarchGrossPayments,1900,5c;1099-K,AprilGrossPayments,1900,5d;" +
			"1099-K,MayGrossPayments,1900,5e;1099-K,JuneGrossPayments,1900,5f;1099-K,JulyGrossPayments,1900,5g;1099-K,AugustGrossPayments,1900,5h;" +
			"1099-K,SeptemberGrossPayments,1900,5i;1099-K,OctoberGrossPayments,1900,5j;1099-K,NovemberGrossPayments,1900,5k;1099-K,DecemberGrossPayments,1900,5l;" +
			"1099-OID,DiscountForThisYear,1900,1;1099-OID,OtherPeriodicInterest,1900,2;1099-OID,EarlyWithdrawalPenalty,1900,3;1099-OID,FederalIncomeTaxWithheld,1900,4;" +
			"1099-OID,MarketDiscount,1900,5;1099-OID,AquisitionPremium,1900,6;1099-OID,DiscountUSTreasury,1900,8;1099-OID,InvestmentExpenses,1900,9;1099-OID,BondPremium,1900,10;" +
			"1099-PATR,PatronageDividends,1900,1;1099-PATR,NonPatronageDividends,1900,2;1099-PATR,PerUnitRetainAllocations,1900,3;1099-PATR,FederalIncomeTaxWithheld,1900,4;" +
			"1099-PATR,RedemptionOfNonqualifiedNotices,1900,5;1099-PATR,DomesticProductionActivitiesDeduction,1900,6;1099-PATR,InvestmentCredit,1900,7;" +
			"1099-PATR,InvestmentCredit,2018,8;1099-PATR,WorkOpportunityCredit,1900,8;1099-PATR,WorkOpportunityCredit,2018,9;1099-PATR,PatronsAMTAdjustment,1900,9;" +
			"1099-PATR,PatronsAMTAdjustment,2018,10;1099-PATR,OtherCreditsAndDeductions,1900,10;1099-PATR,OtherCreditsAndDeductions,2018,11;" +
			"1099-R,GrossDistribution,1900,1;1099-R,TaxableAmount,1900,2a;1099-R,CapitalGain,1900,3;1099-R,FederalIncomeTaxWithheld,1900,4;" +
			"1099-R,EmployeeContributions,1900,5;1099-R,NetUnrealizedAppreciation,1900,6;1099-R,Other,1900,8;1099-R,TotalEmployeeContributions,1900,9b;" +
			"1099-R,AmountAllocableToIRR,1900,10;1099-R,StateTaxWithheld,1900,14;" +
			"1099-C,AmountOfDebtDischarged,1900,2;1099-C,InterestIfIncluded,1900,3;1099-C,FairMarketValue,1900,7;" +
			"1099-S,GrossProceeds,1900,2;1099-S,BuyersPartOfRealEstateTax,1900,5;1099-S,BuyersPartOfRealEstateTax,2021,6;" +
			"1098,MortgageInterestReceivedFromBorrower,1900,1;1098,RefundOfOverpaidInterest,1900,3;1098,RefundOfOverpaidInterest,2017,4;" +
			"1098,PointsPaidOnPurchaseOfPrincipalResidence,1900,2;1098,PointsPaidOnPurchaseOfPrincipalResidence,2017,6;" +
			"1098-E,StudentLoanInterest,1900,1;1098-C,GrossProceedsFromSales,1900,4c;1098-C,ValueOfGoodsAndServiceProvided,1900,6b;" +
			"W-2G,ReportableWinnings,1900,1;W-2G,FederalIncomeTaxWithheld,1900,4;W-2G,WinningsFromIdenticalWagers,1900,7;W-2G,StateTaxWithheld,1900,15;" +
			"W-2G,LocalTaxWithheld,1900,17;" +
			"1042-S,GrossIncome,1900,2;1042-S,NetIncome,1900,2;1042-S,FederalTaxWithheld,1900,9;1042-S,FederalTaxWithheld,2017,7a;1042-S,WithholdingByOtherAgents,1900,8;" +
			"1042-S,AmountRepaid,1900,9;1042-S,TotalWithholdingCredit,1900,10;1042-S,StateTaxWithheld,1900,16b";

		/// <summary>
		/// The parsed rows of BoxCodes (form, column, first year, box), filled on the first lookup
		/// and reused after that.
		/// </summary>
		private static List<string[]> _boxCodes;

		/// <summary>The box of a form (atlas type) that a column is reported in for the year; empty when the form has no such box.</summary>
		public static string GetBoxCodeFromAtlasType(string column, string atlasType, int year)
		{
			if (_boxCodes == null)
				_boxCodes = BoxCodes.Split(';').Select(r => r.Split(',')).ToList();
			// Of the rows for this form and column whose first year is at or before year, the
			// latest one wins. For example, NonEmployeeCompensation on 1099-MISC has rows for 1900
			// (box 7) and 2020 (empty box), so 2019 gives "7" and 2021 gives "". A year before
			// every row, or an unknown form or column, also gives "".
			return _boxCodes.Where(r => r[0] == atlasType && r[1] == column && int.Parse(r[2]) <= year)
				.OrderByDescending(r => int.Parse(r[2])).Select(r => r[3]).FirstOrDefault() ?? "";
		}

		/// <summary>The box of the first of the columns that the form has.</summary>
		public static string GetBoxCodeFromAtlasType(string[] columns, string atlasType, int year)
		{
			// The columns are tried in the given order, and a column whose box is empty for that
			// year is skipped. The result is the first non-empty box, or "" when no column has
			// one.
			return columns.Select(c => GetBoxCodeFromAtlasType(c, atlasType, year)).FirstOrDefault(b => b != "") ?? "";
		}

		/// <summary>The company's record for the state, or null when it has none there.</summary>
		public static Dictionary<string, object> GetStateCompany(IDataProvider dataProvider, string companyID, string state)
		{
			// The match compares CompanyID as GetString reads it, so a numeric ID in the row is
			// matched through its invariant text.
			return dataProvider.CompaniesForState(state).FirstOrDefault(c => c.GetString("CompanyID") == companyID);
		}

		/// <summary>For each month, how many employees were offered minimum essential coverage (offer codes 1A to 1F).</summary>
		public static Dictionary<int, int> GetMECCountsByMonth(string companyID, IDataProvider dataProvider)
		{
			var counts = new Dictionary<int, int>();
			foreach (Dictionary<string, object> employee in dataProvider.FederalEmployees(companyID))
			{
				for (int month = 1; month <= 12; month++)
				{
					// A month key is added only while an employee is being visited, so with no
					// federal employees the dictionary is empty instead of holding twelve zeros.
					if (!counts.ContainsKey(month))
						counts[month] = 0;
					string code = employee.GetString("OfferOfCoverageCodeMonth" + month);
					// The codes are compared exactly as stored, with no trimming or case folding,
					// so " 1A" or "1a" is not counted.
					if (code == "1A" || code == "1B" || code == "1C" || code == "1D" || code == "1E" || code == "1F")
						counts[month]++;
				}
			}
			return counts;
		}

		/// <summary>
		/// Checks that the payroll holds amounts for the filing: some employee of the company must have a value in one
		/// of the columns (state or local level). With includeLocalColumns the state's local columns count as well.
		/// A filing without payroll is an error, or a notice when the agency wants zero-wage returns.
		/// </summary>
		public static List<EFPError> CheckPayrollColumns(string companyID, string companyName, string stateCode, string level, string localJurisdiction,
			IDataProvider dataProvider, List<string> columns, bool zeroWageFilingRequired, bool includeLocalColumns, List<string> localColumns = null)
		{
			var errors = new List<EFPError>();
			int employeesWithAmounts = 0;
			// The counts of all the columns are added together, so an employee with amounts in two
			// columns counts twice; only whether the sum is zero matters below. With level "Local"
			// each count is taken for localJurisdiction, otherwise for the state.
			foreach (string column in columns)
			{
				if (level == "Local")
					employeesWithAmounts += dataProvider.CountEmployeesForLocalColumn(companyID, stateCode, localJurisdiction, null, column);
				else
					employeesWithAmounts += dataProvider.CountEmployeesForStateColumn(companyID, stateCode, column);
			}
			// The extra local columns are counted with no local jurisdiction or municipality
			// given, and only when includeLocalColumns is set and the list is supplied.
			if (includeLocalColumns && localColumns != null)
			{
				foreach (string column in localColumns)
					employeesWithAmounts += dataProvider.CountEmployeesForLocalColumn(companyID, stateCode, null, null, column);
			}
			// At most one entry is returned: a Notice with Info severity when zero-wage returns
			// are required, otherwise a MustFix Data error, with the first column named as the
			// field. An empty columns list with no local columns always ends up here.
			if (employeesWithAmounts == 0)
			{
				// The message names the local jurisdiction only for a local check that has one;
				// otherwise it names the state code.
				string where = level == "Local" && localJurisdiction != null ? localJurisdiction : stateCode;
				if (zeroWageFilingRequired)
					errors.Add(new EFPError(string.Format("No {0} payroll amounts ({1}) were found for {2}; a zero-wage return will be filed.", level.ToLower(), string.Join(", ", columns), where),
						EFPErrorType.Notice, EFPErrorSeverity.Info, companyID, null, companyName, columns.FirstOrDefault(), null, EFPErrorCode.GENERAL_VALIDATION));
				else
					errors.Add(new EFPError(string.Format("No {0} payroll amounts ({1}) were found for {2}. Please run the payroll reports for this period in your accounting package and export again.", level.ToLower(), string.Join(", ", columns), where),
						EFPErrorType.Data, EFPErrorSeverity.MustFix, companyID, null, companyName, columns.FirstOrDefault(), null, EFPErrorCode.GENERAL_VALIDATION));
			}
			return errors;
		}
	}
}
