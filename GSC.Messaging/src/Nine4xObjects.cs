/*
 * Plain property bags that carry one 941 return: the employer, the base 941 lines, the lines added
 * for the second to fourth quarters of 2020, and Schedule B's daily liabilities, gathered under
 * Form941CollectionTwenty20Q234. They hold values only and compute nothing; every tax, sum and
 * balance is worked out from them by the PDF field mapper, which reads them in the order of the
 * form. A separate per-client record for Schedule R lives in its own namespace.
 */
using System;

namespace GSC.Messaging.Objects.Nine4x
{
	/// <summary>The employer of a 94x return as the return and its PDF show it.</summary>
	public class Form94xEmployerInfo
	{
		/// <summary>
		/// May carry dashes; the mapper strips them before filling the EIN field.
		/// </summary>
		public string Ein { get; set; }
		public string CompanyName { get; set; }
		public string TradeName { get; set; }
		public string CompanyAddress { get; set; }
		public string CompanyCity { get; set; }
		public string CompanyState { get; set; }
		public string CompanyZip { get; set; }
		/// <summary>
		/// Null, empty or "US" count as domestic; any other value makes the mapper write it
		/// together with the foreign province and postal code.
		/// </summary>
		public string CountryCode { get; set; }
		public string ForeignState { get; set; }
		public string ForeignPostal { get; set; }
		/// <summary>
		/// Decides which designee box the mapper marks; the three designee fields below are written
		/// only when it is true.
		/// </summary>
		public bool ThirdPartyDesigneeIndicator { get; set; }
		public string ThirdPartyDesigneeName { get; set; }
		public string ThirdPartyDesigneePhone { get; set; }
		public string ThirdPartyDesigneePin { get; set; }
		/// <summary>
		/// The three contact fields fill the signer's name, title and phone.
		/// </summary>
		public string ContactName { get; set; }
		public string ContactTitle { get; set; }
		public string ContactPhone { get; set; }
	}
}

namespace GSC.Messaging.Objects.Nine4x.Nine41
{
	/// <summary>The lines of a Form 941.</summary>
	public class Form941Info
	{
		/// <summary>
		/// Joined to "Quarter" to name the check box to mark, so 2 marks "Quarter2".
		/// </summary>
		public int FilingQuarter { get; set; }
		public int FilingYear { get; set; }
		public int Total941Employees { get; set; }
		public decimal Total941Wages { get; set; }
		public decimal Total941IncomeTaxWithheld { get; set; }
		public bool NotSubjectToIndicator { get; set; }
		public decimal TaxableSocialSecurityWages { get; set; }
		public decimal TaxableSocialSecurityTips { get; set; }
		public decimal TaxableMedicareWagesTips { get; set; }
		public decimal AdditionalTaxableMedicareWagesTips { get; set; }
		public decimal TaxDueOnUnreportedTips { get; set; }
		public decimal FractionOfCentsAdjustment { get; set; }
		public decimal SickPayAdjustment { get; set; }
		public decimal OtherAdjustment { get; set; }
		public decimal ResearchCredits { get; set; }
		public decimal Total941Deposits { get; set; }
		/// <summary>
		/// Each of these two flags is marked only when true; neither is derived from the balance.
		/// </summary>
		public bool ApplyToNextIndicator { get; set; }
		public bool RefundIndicator { get; set; }
		public bool MinimusExceptionIndicator { get; set; }
		/// <summary>
		/// Gates the three monthly liabilities below; when false they are never read.
		/// </summary>
		public bool MonthlyDepositorIndicator { get; set; }
		public bool SemiweeklyDepositorIndicator { get; set; }
		public decimal FirstMonthLiability { get; set; }
		public decimal SecondMonthLiability { get; set; }
		public decimal ThirdMonthLiability { get; set; }
		/// <summary>
		/// Gates FinalWagesPaidDate, so a default date is never printed when this is false.
		/// </summary>
		public bool Final941ReturnIndicator { get; set; }
		public DateTime FinalWagesPaidDate { get; set; }
		public bool SeasonalEmployerIndicator { get; set; }
	}

	/// <summary>The tax liability of each day of a month (Schedule B).</summary>
	public class ScheduleBMonthlyAmounts
	{
		/// <summary>
		/// The mapper reads Day1Amount through Day31Amount by building these names at run time, so
		/// renaming or retyping any of them fails only when a Schedule B is mapped.
		/// </summary>
		public decimal Day1Amount { get; set; }
		public decimal Day2Amount { get; set; }
		public decimal Day3Amount { get; set; }
		public decimal Day4Amount { get; set; }
		public decimal Day5Amount { get; set; }
		public decimal Day6Amount { get; set; }
		public decimal Day7Amount { get; set; }
		public decimal Day8Amount { get; set; }
		public decimal Day9Amount { get; set; }
		public decimal Day10Amount { get; set; }
		public decimal Day11Amount { get; set; }
		public decimal Day12Amount { get; set; }
		public decimal Day13Amount { get; set; }
		public decimal Day14Amount { get; set; }
		public decimal Day15Amount { get; set; }
		public decimal Day16Amount { get; set; }
		public decimal Day17Amount { get; set; }
		public decimal Day18Amount { get; set; }
		public decimal Day19Amount { get; set; }
		public decimal Day20Amount { get; set; }
		public decimal Day21Amount { get; set; }
		public decimal Day22Amount { get; set; }
		public decimal Day23Amount { get; set; }
		public decimal Day24Amount { get; set; }
		public decimal Day25Amount { get; set; }
		public decimal Day26Amount { get; set; }
		public decimal Day27Amount { get; set; }
		public decimal Day28Amount { get; set; }
		public decimal Day29Amount { get; set; }
		public decimal Day30Amount { get; set; }
		public decimal Day31Amount { get; set; }
	}

	/// <summary>Schedule B (Form 941): the daily liabilities of the three months of the quarter.</summary>
	public class Form941ScheduleBInfo
	{
		/// <summary>
		/// Each month may be null, in which case that month contributes no fields and no total.
		/// </summary>
		public ScheduleBMonthlyAmounts Month1 { get; set; }
		public ScheduleBMonthlyAmounts Month2 { get; set; }
		public ScheduleBMonthlyAmounts Month3 { get; set; }
	}
}

namespace GSC.Messaging.Objects.Nine4x.Nine41.Twenty20
{
	/// <summary>The lines that the 941 of the second to fourth quarters of 2020 adds (the COVID-19 credits).</summary>
	public class Form941InfoTwenty20Q234
	{
		public decimal QualifiedSickLeaveWages { get; set; }
		public decimal QualifiedFamilyLeaveWages { get; set; }
		public decimal NonrefundableSickAndFamilyLeaveCredit { get; set; }
		public decimal NonrefundableEmployeeRetentionCredit { get; set; }
		public decimal DeferredEmployerShareSocialSecurityTax { get; set; }
		public decimal RefundableSickAndFamilyLeaveCredit { get; set; }
		public decimal RefundableEmployeeRetentionCredit { get; set; }
		public decimal Form7200TotalQuarterlyAdvancesReceived { get; set; }
		public decimal QualifiedHealthPlanExpensesAndSickLeaveWages { get; set; }
		public decimal QualifiedHealthPlanExpensesAndFamilyLeaveWages { get; set; }
		public decimal QualifiedEmployeeRetentionCreditWages { get; set; }
		public decimal QualifiedHealthPlanExpensesFromEmployeeRetentionCreditWages { get; set; }
		public decimal Form5884CQuarterlyCredit { get; set; }
		public decimal QualifiedMarchEmployeeRetentionCreditWages { get; set; }
		public decimal QualifiedHealthPlanExpensesFromMarchEmployeeRetentionCreditWages { get; set; }
	}

	/// <summary>Everything a 941 of the second to fourth quarters of 2020 shows.</summary>
	public class Form941CollectionTwenty20Q234
	{
		/// <summary>
		/// CompanyInfo, Data941 and Extra941Data are read on every mapping and need to be set;
		/// DataScheduleB alone may be null.
		/// </summary>
		public Form94xEmployerInfo CompanyInfo { get; set; }
		public Form941Info Data941 { get; set; }
		public Form941InfoTwenty20Q234 Extra941Data { get; set; }
		public Form941ScheduleBInfo DataScheduleB { get; set; }
	}
}

namespace TORVORIO.Messaging.Objects.Nine4x.Nine41
{
	/// <summary>One client (or the filer's own employees) of an aggregate filer's Schedule R, with its 941 amounts.</summary>
	public class Form941ScheduleRInfo
	{
		public string ClientCompanyID { get; set; }
		public string ClientEIN { get; set; }
		public string TypeOfWages { get; set; }
		public int ClientTotalEmployees { get; set; }
		public bool YourEmployee { get; set; }
		public decimal ClientTotalWages { get; set; }
		public decimal ClientTotalWithheld { get; set; }
		public decimal TotalQualifiedSickLeaveWages { get; set; }
		public decimal TotalQualifiedFamilyLeaveWages { get; set; }
		public decimal ClientTotalSSMCTaxes { get; set; }
		public decimal TotalTaxOnUnreportedTips { get; set; }
		public decimal TotalPayrollTaxCreditAmount { get; set; }
		public decimal TotalNonrefundableSickAndFamilyLeaveCredit { get; set; }
		public decimal TotalNonrefundableEmployeeRetentionCredit { get; set; }
		public decimal ClientTotalLiability { get; set; }
		public decimal ClientTotalPayments { get; set; }
		public decimal TotalRefundableSickAndFamilyLeaveCredit { get; set; }
		public decimal TotalRefundableEmployeeRetentionCredit { get; set; }
		public decimal TotalForm7200TotalQuarterlyAdvancesReceived { get; set; }
		public decimal TotalQualifiedHealthPlanExpensesAndSickLeaveWages { get; set; }
		public decimal TotalQualifiedHealthPlanExpensesAndFamilyLeaveWages { get; set; }
		public decimal TotalQualifiedEmployeeRetentionCreditWages { get; set; }
		public decimal TotalQualifiedHealthPlanExpensesFromEmployeeRetentionCreditWages { get; set; }
		public decimal Total941Lines5a5bColumn2 { get; set; }
	}
}
