/*
 * Defines fixed text labels for the schedule's totals, and ScheduleRValidationTotal, which pairs a
 * total's name with its value and holds both as strings. There is no logic here. Because the
 * labels are const, their text is copied into each assembly that references them when that
 * assembly compiles, so callers must be rebuilt to see a changed label.
 */
using System.Linq;
using System.Xml.Serialization;

namespace Syvetix.EFP.Nine41Classes.ScheduleR
{
	/// <summary>
	/// The exact text, including case, spacing and punctuation, is the value, so an ordinal
	/// comparison against any of these labels must match character for character.
	/// </summary>
	public class ScheduleRTotals
	{
		public const string NumberOfEmployees = "Number of employees";
		public const string Total941Wages = "Total 941 Wages";
		public const string Total941IncomeTaxWithheld = "Total Income Tax Withheld";
		public const string QualifiedSickLeaveWages = "Qualified sick leave wages";
		public const string QualifiedFamilyLeaveWages = "Qualified family leave wages";
		public const string TotalTaxOnSocialSecurityAndMedicare = "Total social security and Medicare taxes";
		public const string TaxDueOnUnreportedTips = "Tax due on unreported tips";
		public const string ResearchCredits = "Research Credits";
		public const string NonrefundableSickAndFamilyLeaveCredit = "Nonrefundable portion of credit for qualified sick and family leave wages";
		public const string NonrefundableEmployeeRetentionCredit = "Nonrefundable portion of employee retention credit";
		public const string TotalTaxesAfterAdjustmentsAndNonrefundableCredits = "Total taxes after adjustments and nonrefundable credits";
		public const string Total941Deposits = "Total 941 Deposits";
		public const string DeferredEmployerShareSocialSecurityTax = "Deferred amount of the employer share of social security tax";
		public const string RefundableSickAndFamilyLeaveCredit = "Refundable portion of credit for qualified sick and family leave wages";
		public const string RefundableEmployeeRetentionCredit = "Refundable portion of employee retention credit";
		public const string Form7200TotalQuarterlyAdvancesReceived = "Total advances received from filing Form(s) 7200";
		public const string QualifiedHealthPlanExpensesAndSickLeaveWages = "Qualified health plan expenses allocable to qualified sick leave wages";
		public const string QualifiedHealthPlanExpensesAndFamilyLeaveWages = "Qualified health plan expenses allocable to qualified family leave wages";
		public const string QualifiedEmployeeRetentionCreditWages = "Qualified wages for the employee retention credit";
		public const string QualifiedHealthPlanExpensesFromEmployeeRetentionCreditWages = "Qualified health plan expenses allocable to wages reported on line 21";
		public const string Form5884CQuarterlyCredit = "Credit from Form 5884-C, line 11";
		public const string Lines5a5bColumn2 = "Total amounts of social security tax on wages and tips, Lines 5a and 5b, column 2";
		public const string QualifiedMarchEmployeeRetentionCreditWages = "Qualified wages paid March 13 through March 31, 2020, for the employee retention credit";
		public const string QualifiedHealthPlanExpensesFromMarchEmployeeRetentionCreditWages = "Qualified health plan expenses allocable to wages reported on line 24";
	}
	/// <summary>
	/// Holds one named total for validation with both the name and the value as strings, so a
	/// caller must parse TotalValue itself before doing arithmetic and must format numbers when
	/// filling it.
	/// </summary>
	public class ScheduleRValidationTotal
	{

		/// <summary>
		/// Nothing here restricts this to the ScheduleRTotals labels, so any string is accepted.
		/// </summary>
		public string TotalName { get; set; }

		public string TotalValue { get; set; }
	}

}
