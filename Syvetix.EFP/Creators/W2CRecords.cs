/*
 * Models the corrected W-2 records as pairs of nullable amounts, one as first reported and one as
 * corrected, which the employee record and the totals record share through W2CAmounts. Only the
 * Original side of each pair carries attributes, and these name its Corrected partner and a totals
 * field as strings and give it a label. W2RCW adds who the employee is. W2RCT adds the record
 * count and read-only views that turn a missing corrected amount into zero. W2CValidator is the
 * base of checks that are built around an EFileCreator and run against an AdjustmentAccumulator.
 */
using Syvetix.EFP.W2CClasses.Attributes;
using Syvetix.EFP.W2CClasses.TotalsAdjustment;

namespace Syvetix.EFP.W2CClasses
{
	/// <summary>
	/// The amounts of a W-2c record, each as originally reported and as corrected. A pair whose two values are equal
	/// is no correction; AdjustmentAccumulator clears it (null) before the record is written.
	/// </summary>
	public abstract class W2CAmounts
	{
		/// <summary>
		/// The string in the first attribute must equal the name of the Corrected field it pairs
		/// with, and the compiler does not catch a rename of either field. The third attribute
		/// gives, also as a plain string, the name of the totals field this amount belongs to.
		/// </summary>
		[CorrectedValueToCompareForW2C("CorrectedFederalWages")]
		[DisplayName("Federal wages")]
		[TotalField("FederalWages")]
		public decimal? OriginalFederalWages;
		/// <summary>
		/// Carries no attributes of its own and is reached only through the name given on the
		/// Original field above, so the two must be declared and renamed together.
		/// </summary>
		public decimal? CorrectedFederalWages;

		[CorrectedValueToCompareForW2C("CorrectedFederalIncomeTaxWithheld")]
		[DisplayName("Federal income tax withheld")]
		[TotalField("FederalTaxWithheld")]
		public decimal? OriginalFederalIncomeTaxWithheld;
		public decimal? CorrectedFederalIncomeTaxWithheld;

		[CorrectedValueToCompareForW2C("CorrectedSocialSecurityWages")]
		[DisplayName("Social security wages")]
		[TotalField("SocialSecurityWages")]
		public decimal? OriginalSocialSecurityWages;
		public decimal? CorrectedSocialSecurityWages;

		[CorrectedValueToCompareForW2C("CorrectedSocialSecurityTaxWithheld")]
		[DisplayName("Social security tax withheld")]
		[TotalField("SocialSecurityTaxWithheld")]
		public decimal? OriginalSocialSecurityTaxWithheld;
		public decimal? CorrectedSocialSecurityTaxWithheld;

		[CorrectedValueToCompareForW2C("CorrectedMedicareWages")]
		[DisplayName("Medicare wages and tips")]
		[TotalField("MedicareWages")]
		public decimal? OriginalMedicareWages;
		public decimal? CorrectedMedicareWages;

		[CorrectedValueToCompareForW2C("CorrectedMedicareTaxWithheld")]
		[DisplayName("Medicare tax withheld")]
		[TotalField("MedicareTaxWithheld")]
		public decimal? OriginalMedicareTaxWithheld;
		public decimal? CorrectedMedicareTaxWithheld;

		[CorrectedValueToCompareForW2C("CorrectedSocialSecurityTips")]
		[DisplayName("Social security tips")]
		[TotalField("SocialSecurityTips")]
		public decimal? OriginalSocialSecurityTips;
		public decimal? CorrectedSocialSecurityTips;

		[CorrectedValueToCompareForW2C("CorrectedDependentCareBenefits")]
		[DisplayName("Dependent care benefits")]
		[TotalField("DependentCareBenefits")]
		public decimal? OriginalDependentCareBenefits;
		public decimal? CorrectedDependentCareBenefits;

		[CorrectedValueToCompareForW2C("CorrectedDeferredCompensation401k")]
		[DisplayName("401(k) deferrals (box 12 D)")]
		[TotalField("Box12D")]
		public decimal? OriginalDeferredCompensation401k;
		public decimal? CorrectedDeferredCompensation401k;

		[CorrectedValueToCompareForW2C("CorrectedDeferredCompensation403b")]
		[DisplayName("403(b) deferrals (box 12 E)")]
		[TotalField("Box12E")]
		public decimal? OriginalDeferredCompensation403b;
		public decimal? CorrectedDeferredCompensation403b;

		[CorrectedValueToCompareForW2C("CorrectedDeferredCompensation408k")]
		[DisplayName("408(k)(6) deferrals (box 12 F)")]
		[TotalField("Box12F")]
		public decimal? OriginalDeferredCompensation408k;
		public decimal? CorrectedDeferredCompensation408k;

		[CorrectedValueToCompareForW2C("CorrectedDeferredCompensation457b")]
		[DisplayName("457(b) deferrals (box 12 G)")]
		[TotalField("Box12G")]
		public decimal? OriginalDeferredCompensation457b;
		public decimal? CorrectedDeferredCompensation457b;

		[CorrectedValueToCompareForW2C("CorrectedDeferredCompensation501c")]
		[DisplayName("501(c)(18)(D) deferrals (box 12 H)")]
		[TotalField("Box12H")]
		public decimal? OriginalDeferredCompensation501c;
		public decimal? CorrectedDeferredCompensation501c;

		/// <summary>
		/// The total of deferred compensation is a pair of its own. Nothing in this class derives
		/// it from the box 12 D to H pairs above, so correcting one box leaves this total as the
		/// caller set it.
		/// </summary>
		[CorrectedValueToCompareForW2C("CorrectedDeferredCompensationContributions")]
		[DisplayName("Total deferred compensation contributions")]
		[TotalField("TotalDefferedCompensationContributions")]
		public decimal? OriginalDeferredCompensationContributions;
		public decimal? CorrectedDeferredCompensationContributions;

		[CorrectedValueToCompareForW2C("CorrectedNonQualifiedPlan457")]
		[DisplayName("Nonqualified plan section 457 distributions")]
		[TotalField("NonQualifiedPlan457")]
		public decimal? OriginalNonQualifiedPlan457;
		public decimal? CorrectedNonQualifiedPlan457;

		[CorrectedValueToCompareForW2C("CorrectedHealthSavingsAccount")]
		[DisplayName("Health savings account contributions (box 12 W)")]
		[TotalField("Box12W")]
		public decimal? OriginalHealthSavingsAccount;
		public decimal? CorrectedHealthSavingsAccount;

		[CorrectedValueToCompareForW2C("CorrectedNonQualifiedPlanNot457")]
		[DisplayName("Nonqualified plan not section 457 distributions")]
		[TotalField("NonQualifiedPlanNot457")]
		public decimal? OriginalNonQualifiedPlanNot457;
		public decimal? CorrectedNonQualifiedPlanNot457;

		[CorrectedValueToCompareForW2C("CorrectedNontaxableCombatPay")]
		[DisplayName("Nontaxable combat pay (box 12 Q)")]
		[TotalField("Box12Q")]
		public decimal? OriginalNontaxableCombatPay;
		public decimal? CorrectedNontaxableCombatPay;

		[CorrectedValueToCompareForW2C("CorrectedEmployerGroupTermLifeOver50000")]
		[DisplayName("Group-term life insurance over $50,000 (box 12 C)")]
		[TotalField("Box12C")]
		public decimal? OriginalEmployerGroupTermLifeOver50000;
		public decimal? CorrectedEmployerGroupTermLifeOver50000;

		[CorrectedValueToCompareForW2C("CorrectedIncomeFromNonstatutoryStockOptions")]
		[DisplayName("Income from nonstatutory stock options (box 12 V)")]
		[TotalField("Box12V")]
		public decimal? OriginalIncomeFromNonstatutoryStockOptions;
		public decimal? CorrectedIncomeFromNonstatutoryStockOptions;

		[CorrectedValueToCompareForW2C("CorrectedNonQualified409a")]
		[DisplayName("Section 409A deferrals (box 12 Y)")]
		[TotalField("Box12Y")]
		public decimal? OriginalNonQualified409a;
		public decimal? CorrectedNonQualified409a;

		[CorrectedValueToCompareForW2C("CorrectedDesignatedRoth401k")]
		[DisplayName("Designated Roth 401(k) contributions (box 12 AA)")]
		[TotalField("Box12AA")]
		public decimal? OriginalDesignatedRoth401k;
		public decimal? CorrectedDesignatedRoth401k;

		[CorrectedValueToCompareForW2C("CorrectedDesignatedRoth403b")]
		[DisplayName("Designated Roth 403(b) contributions (box 12 BB)")]
		[TotalField("Box12BB")]
		public decimal? OriginalDesignatedRoth403b;
		public decimal? CorrectedDesignatedRoth403b;

		/// <summary>
		/// A new pair needs three things: the three attributes on its Original field, a Corrected
		/// field of the same decimal? type, and, for the totals record to expose it, a Correct
		/// property written by hand in W2RCT.
		/// </summary>
		[CorrectedValueToCompareForW2C("CorrectedEmployerSponsoredHealthCoverage")]
		[DisplayName("Employer-sponsored health coverage (box 12 DD)")]
		[TotalField("Box12DD")]
		public decimal? OriginalEmployerSponsoredHealthCoverage;
		public decimal? CorrectedEmployerSponsoredHealthCoverage;
	}

	/// <summary>The employee record of a W-2c (RCW).</summary>
	public class W2RCW : W2CAmounts
	{
		/// <summary>
		/// EmployeeID and SSN are plain strings, and nothing here checks their format or that
		/// either is set.
		/// </summary>
		public string EmployeeID;
		public string SSN;
	}

	/// <summary>The totals record of a W-2c (RCT): the number of RCW records and the originally reported and corrected totals.</summary>
	public class W2RCT : W2CAmounts
	{
		/// <summary>
		/// Kept as text and set by whoever builds the totals; it is not counted from any list of
		/// W2RCW records here.
		/// </summary>
		public string NumberOfRCWRecords;

		/// <summary>
		/// Each Correct property reads its Corrected field and returns zero when that field is
		/// null: CorrectedFederalWages of 1250.00 gives 1250.00, and null gives 0. A pair cleared
		/// by AdjustmentAccumulator as no correction therefore reads as 0 here. These views never
		/// expose the Original side.
		/// </summary>
		public decimal CorrectFederalWages { get { return CorrectedFederalWages.GetValueOrDefault(); } }
		public decimal CorrectFederalIncomeTaxWithheld { get { return CorrectedFederalIncomeTaxWithheld.GetValueOrDefault(); } }
		public decimal CorrectSocialSecurityWages { get { return CorrectedSocialSecurityWages.GetValueOrDefault(); } }
		public decimal CorrectSocialSecurityTaxWithheld { get { return CorrectedSocialSecurityTaxWithheld.GetValueOrDefault(); } }
		public decimal CorrectMedicareWages { get { return CorrectedMedicareWages.GetValueOrDefault(); } }
		public decimal CorrectMedicareTaxWithheld { get { return CorrectedMedicareTaxWithheld.GetValueOrDefault(); } }
		public decimal CorrectSocialSecurityTips { get { return CorrectedSocialSecurityTips.GetValueOrDefault(); } }
		public decimal CorrectDependentCareBenefits { get { return CorrectedDependentCareBenefits.GetValueOrDefault(); } }
		public decimal CorrectDefferedCompensation401k { get { return CorrectedDeferredCompensation401k.GetValueOrDefault(); } }
		public decimal CorrectDefferedCompsation403b { get { return CorrectedDeferredCompensation403b.GetValueOrDefault(); } }
		public decimal CorrectDefferedCompensation408k { get { return CorrectedDeferredCompensation408k.GetValueOrDefault(); } }
		public decimal CorrectDefferedCompensation457b { get { return CorrectedDeferredCompensation457b.GetValueOrDefault(); } }
		public decimal CorrectDefferedCompensation501c { get { return CorrectedDeferredCompensation501c.GetValueOrDefault(); } }
		/// <summary>
		/// The property names do not follow the field names letter for letter, and each reads only
		/// the field named in its own body; for example, CorrectNonQualified457 reads
		/// CorrectedNonQualifiedPlan457.
		/// </summary>
		public decimal CorrectNonQualified457 { get { return CorrectedNonQualifiedPlan457.GetValueOrDefault(); } }
		public decimal CorrectHealthSavingsAccount { get { return CorrectedHealthSavingsAccount.GetValueOrDefault(); } }
		public decimal CorrectNonQualifiedNot457 { get { return CorrectedNonQualifiedPlanNot457.GetValueOrDefault(); } }
		public decimal CorrectNontaxableCombatPay { get { return CorrectedNontaxableCombatPay.GetValueOrDefault(); } }
		public decimal CorrectEmployerGroupTermLifeOver50000 { get { return CorrectedEmployerGroupTermLifeOver50000.GetValueOrDefault(); } }
		public decimal CorrectIncomeFromNonstatutoryStockOptions { get { return CorrectedIncomeFromNonstatutoryStockOptions.GetValueOrDefault(); } }
		public decimal CorrectNonQualified409a { get { return CorrectedNonQualified409a.GetValueOrDefault(); } }
		public decimal CorrectDesignatedRoth401k { get { return CorrectedDesignatedRoth401k.GetValueOrDefault(); } }
		public decimal CorrectDesignatedRoth403b { get { return CorrectedDesignatedRoth403b.GetValueOrDefault(); } }
		public decimal CorrectEmployerSponsoredHealthCoverage { get { return CorrectedEmployerSponsoredHealthCoverage.GetValueOrDefault(); } }
	}
}

namespace Syvetix.EFP.W2CClasses.Validators
{
	/// <summary>A check of a W-2c record against the totals that the creator keeps.</summary>
	public abstract class W2CValidator
	{
		/// <summary>
		/// Set by the constructor and visible to subclasses, which reach the totals they compare
		/// against through it. It is not readonly, so a subclass can replace it.
		/// </summary>
		protected EFileCreator creator;

		/// <summary>
		/// Protected, so only subclasses build a validator. The creator is stored as given with no
		/// null check, so a null one only surfaces when a subclass first uses it.
		/// </summary>
		protected W2CValidator(EFileCreator creator)
		{
			this.creator = creator;
		}

		/// <summary>
		/// Each subclass does its whole check inside this call. It returns nothing, so a result can
		/// only leave through the accumulator, the creator's state or an exception.
		/// </summary>
		public abstract void Validate(AdjustmentAccumulator adjustmentTracker);
	}
}
