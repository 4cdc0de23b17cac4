/*
 * Checks the RCT record's corrected totals by passing each one to creator.ValidateTotal with a
 * TotalType, after adding back the CompanyOffset that AdjustmentAccumulator recorded when it
 * cleared an unchanged pair for that total. Only CompanyOffset is read; EmployeeOffset plays no
 * part here. The record count is parsed from text and gets no offset. Every call passes the same
 * 5015 argument.
 */
using Syvetix.EFP.W2CClasses.TotalsAdjustment;

namespace Syvetix.EFP.W2CClasses.Validators.Implementations
{
	public class RCTValidator : W2CValidator
	{
		#region fields
		private readonly W2RCT row;
		#endregion

		#region constructors
		/// <summary>
		/// The row is held for the validator's lifetime and Validate reads it at call time, so
		/// later changes to its fields are seen.
		/// </summary>
		public RCTValidator(EFileCreator creator, W2RCT row) : base(creator)
		{
			this.row = row;
		}
		#endregion

		#region methods
		/// <summary>
		/// This relies on offsets set by RemoveUncorrectedRCTFields on the same accumulator; before
		/// that call they are all zero, so nothing is added back.
		/// </summary>
		public override void Validate(AdjustmentAccumulator adjustmentTracker)
		{
			// decimal.Parse throws on a null or non-numeric string and follows the current
			// culture's number format.
			creator.ValidateTotal(TotalType.RCTNumberRCWRecords, decimal.Parse(row.NumberOfRCWRecords), 5015);
			// Example: if an unchanged FederalWages pair of 500.00 was cleared from the RCT,
			// CompanyOffset is 500.00 and is added to row.CorrectFederalWages here; if the pair
			// was kept, the offset is zero unless another cleared RCT set it.
			creator.ValidateTotal(TotalType.RCTFederalWages, row.CorrectFederalWages + adjustmentTracker.RCWTotalsModifier.FederalWages.CompanyOffset, 5015);
			creator.ValidateTotal(TotalType.RCTFederalIncomeTaxWithheld, row.CorrectFederalIncomeTaxWithheld + adjustmentTracker.RCWTotalsModifier.FederalTaxWithheld.CompanyOffset, 5015);
			creator.ValidateTotal(TotalType.RCTSocialSecurityWages, row.CorrectSocialSecurityWages + adjustmentTracker.RCWTotalsModifier.SocialSecurityWages.CompanyOffset, 5015);
			creator.ValidateTotal(TotalType.RCTSocialSecurityTaxWithheld, row.CorrectSocialSecurityTaxWithheld + adjustmentTracker.RCWTotalsModifier.SocialSecurityTaxWithheld.CompanyOffset, 5015);
			creator.ValidateTotal(TotalType.RCTMedicareWages, row.CorrectMedicareWages + adjustmentTracker.RCWTotalsModifier.MedicareWages.CompanyOffset, 5015);
			creator.ValidateTotal(TotalType.RCTMedicareTaxWithheld, row.CorrectMedicareTaxWithheld + adjustmentTracker.RCWTotalsModifier.MedicareTaxWithheld.CompanyOffset, 5015);
			creator.ValidateTotal(TotalType.RCTSocialSecurityTips, row.CorrectSocialSecurityTips + adjustmentTracker.RCWTotalsModifier.SocialSecurityTips.CompanyOffset, 5015);
			creator.ValidateTotal(TotalType.RCTDependentCareBenefits, row.CorrectDependentCareBenefits + adjustmentTracker.RCWTotalsModifier.DependentCareBenefits.CompanyOffset, 5015);
			// From here on, the TotalType, the row member and the RCWOffsetTotals property have
			// different names, so the three parts of each line must be kept matched by hand, for
			// example Box12D with CorrectDefferedCompensation401k.
			creator.ValidateTotal(TotalType.RCTBox12D, row.CorrectDefferedCompensation401k + adjustmentTracker.RCWTotalsModifier.Box12D.CompanyOffset, 5015);
			creator.ValidateTotal(TotalType.RCTBox12E, row.CorrectDefferedCompsation403b + adjustmentTracker.RCWTotalsModifier.Box12E.CompanyOffset, 5015);
			creator.ValidateTotal(TotalType.RCTBox12F, row.CorrectDefferedCompensation408k + adjustmentTracker.RCWTotalsModifier.Box12F.CompanyOffset, 5015);
			creator.ValidateTotal(TotalType.RCTBox12G, row.CorrectDefferedCompensation457b + adjustmentTracker.RCWTotalsModifier.Box12G.CompanyOffset, 5015);
			creator.ValidateTotal(TotalType.RCTBox12H, row.CorrectDefferedCompensation501c + adjustmentTracker.RCWTotalsModifier.Box12H.CompanyOffset, 5015);
			creator.ValidateTotal(TotalType.RCTNonQualifiedPlan457, row.CorrectNonQualified457 + adjustmentTracker.RCWTotalsModifier.NonQualifiedPlan457.CompanyOffset, 5015);
			creator.ValidateTotal(TotalType.RCTBox12W, row.CorrectHealthSavingsAccount + adjustmentTracker.RCWTotalsModifier.Box12W.CompanyOffset, 5015);
			creator.ValidateTotal(TotalType.RCTNonQualifiedPlanNot457, row.CorrectNonQualifiedNot457 + adjustmentTracker.RCWTotalsModifier.NonQualifiedPlanNot457.CompanyOffset, 5015);
			creator.ValidateTotal(TotalType.RCTBox12Q, row.CorrectNontaxableCombatPay + adjustmentTracker.RCWTotalsModifier.Box12Q.CompanyOffset, 5015);
			creator.ValidateTotal(TotalType.RCTBox12C, row.CorrectEmployerGroupTermLifeOver50000 + adjustmentTracker.RCWTotalsModifier.Box12C.CompanyOffset, 5015);
			creator.ValidateTotal(TotalType.RCTBox12V, row.CorrectIncomeFromNonstatutoryStockOptions + adjustmentTracker.RCWTotalsModifier.Box12V.CompanyOffset, 5015);
			creator.ValidateTotal(TotalType.RCTBox12Y, row.CorrectNonQualified409a + adjustmentTracker.RCWTotalsModifier.Box12Y.CompanyOffset, 5015);
			creator.ValidateTotal(TotalType.RCTBox12AA, row.CorrectDesignatedRoth401k + adjustmentTracker.RCWTotalsModifier.Box12AA.CompanyOffset, 5015);
			creator.ValidateTotal(TotalType.RCTBox12BB, row.CorrectDesignatedRoth403b + adjustmentTracker.RCWTotalsModifier.Box12BB.CompanyOffset, 5015);
			creator.ValidateTotal(TotalType.RCTBox12DD, row.CorrectEmployerSponsoredHealthCoverage + adjustmentTracker.RCWTotalsModifier.Box12DD.CompanyOffset, 5015);
		}
		#endregion
	}
}
