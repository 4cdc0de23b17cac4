/*
 * Strips correction pairs whose original and corrected amounts are equal from W2RCW and W2RCT
 * records, and keeps the removed amounts in RCWOffsetTotals so that validation can add them back.
 * Each pair's TotalName names the RCWOffsetTotals property to update, found by reflection.
 * RemoveUncorrectedRCWFields outputs the totals that did change, and RemoveUncorrectedRCTFields
 * takes such a list and keeps the RCT pairs for those totals. Offsets persist until
 * ResetTotalsModifierForNewCompany is called.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Syvetix.EFP.W2CClasses;
using Syvetix.EFP.W2CClasses.Iterators;

namespace Syvetix.EFP.W2CClasses.TotalsAdjustment
{
	public class AdjustmentAccumulator
	{
		#region constructors
		public AdjustmentAccumulator()
		{
			this.ResetTotalsModifierForNewCompany();
		}
		#endregion

		#region properties

		public RCWOffsetTotals RCWTotalsModifier { get; private set; }
		#endregion

		#region methods
		public void RemoveUncorrectedRCWFields(W2RCW rcw, out List<string> correctedFields)
		{
			CorrectedFieldIterator correctableFieldsIterator = new CorrectedFieldIterator(rcw);
			correctedFields = new List<string>();

			// Example: a pair holding 100.00 and 100.00 with TotalName FederalWages adds 100.00 to
			// FederalWages.EmployeeOffset and nulls both fields. A pair holding 100.00 and 120.00
			// keeps its fields and adds FederalWages to correctedFields once per differing pair,
			// so duplicates are possible.
			foreach (FieldPair fieldPair in correctableFieldsIterator.GetMonetaryCorrectableFields())
			{
				var original = (decimal?)fieldPair.OriginalField.GetValue(rcw);
				var corrected = (decimal?)fieldPair.CorrectedField.GetValue(rcw);

				// Equal values are treated as unchanged. Two nulls, and values like 5.0 and 5.00,
				// count as equal.
				if (original == corrected)
				{
					//we add the corrected amount to a running tally so we know how much to subtract off the RCT
					if (corrected != null)
						this.IncrementTotalModification(fieldPair.TotalName, (decimal)corrected);

					// Both fields are cleared even when both were already null; in that case no
					// total is looked up, and TotalName may be null.
					fieldPair.OriginalField.SetValue(rcw, null);
					fieldPair.CorrectedField.SetValue(rcw, null);
				}
				else
					correctedFields.Add(fieldPair.TotalName);
			}
		}


		public void RemoveUncorrectedRCTFields(W2RCT rct, List<string> correctedFields)
		{
			CorrectedFieldIterator correctableFieldsIterator = new CorrectedFieldIterator(rct);

			foreach (FieldPair fieldPair in correctableFieldsIterator.GetMonetaryCorrectableFields())
			{
				var original = (decimal?)fieldPair.OriginalField.GetValue(rct);
				var corrected = (decimal?)fieldPair.CorrectedField.GetValue(rct);

				// An RCT pair is kept when its total appears in correctedFields, even if its own
				// amounts are equal; for example, equal 500.00 amounts under SocialSecurityWages
				// stay when that name is in the list.
				if (original == corrected && correctedFields.Contains(fieldPair.TotalName) == false)
				{
					// Unlike the RCW path, this replaces CompanyOffset rather than adding to it,
					// so when there are several RCTs the last cleared one sets the value.
					if (corrected != null)
						this.OverrideTotalModification(fieldPair.TotalName, (decimal)corrected);

					fieldPair.OriginalField.SetValue(rct, null);
					fieldPair.CorrectedField.SetValue(rct, null);
				}
			}
		}

		public void ResetTotalsModifierForNewCompany()
		{
			RCWTotalsModifier = new RCWOffsetTotals();
		}

		private void IncrementTotalModification(string fieldName, decimal modifiedAmount)
		{
			// GetProperty is case-sensitive and returns null for an unknown name, which makes
			// GetValue throw, and a null TotalName throws; so every non-null equal pair needs a
			// TotalName that matches an RCWOffsetTotals property.
			OffsetTotal offsetTotal = (OffsetTotal)this.RCWTotalsModifier.GetType().GetProperty(fieldName).GetValue(this.RCWTotalsModifier);
			offsetTotal.EmployeeOffset += modifiedAmount;
		}

		private void OverrideTotalModification(string fieldName, decimal overrideAmount)
		{
			OffsetTotal offsetTotal = (OffsetTotal)this.RCWTotalsModifier.GetType().GetProperty(fieldName).GetValue(this.RCWTotalsModifier);
			offsetTotal.CompanyOffset = overrideAmount;
		}
		#endregion
	}

	public class OffsetTotal
	{
		#region override
		public override string ToString()
		{
			// C2 formats with the current culture's currency symbol and separators, so the output
			// varies by culture.
			return "E:" + EmployeeOffset.ToString("C2") + ", C:" + CompanyOffset.ToString("C2");
		}
		#endregion

		#region properties

		public decimal EmployeeOffset { get; set; }
		public decimal CompanyOffset { get; set; }
		#endregion
	}

	public class RCWOffsetTotals
	{
		#region constructors
		/// <summary>
		/// Every property gets an instance, so reflection lookups find an OffsetTotal to update
		/// instead of null.
		/// </summary>
		public RCWOffsetTotals()
		{
			FederalWages = new OffsetTotal();
			FederalTaxWithheld = new OffsetTotal();
			SocialSecurityWages = new OffsetTotal();
			SocialSecurityTaxWithheld = new OffsetTotal();
			MedicareWages = new OffsetTotal();
			MedicareTaxWithheld = new OffsetTotal();
			SocialSecurityTips = new OffsetTotal();
			DependentCareBenefits = new OffsetTotal();
			Box12D = new OffsetTotal();
			Box12E = new OffsetTotal();
			Box12F = new OffsetTotal();
			Box12G = new OffsetTotal();
			Box12H = new OffsetTotal();
			TotalDefferedCompensationContributions = new OffsetTotal();
			NonQualifiedPlan457 = new OffsetTotal();
			Box12W = new OffsetTotal();
			NonQualifiedPlanNot457 = new OffsetTotal();
			Box12Q = new OffsetTotal();
			Box12C = new OffsetTotal();
			Box12V = new OffsetTotal();
			Box12Y = new OffsetTotal();
			Box12AA = new OffsetTotal();
			Box12BB = new OffsetTotal();
			Box12DD = new OffsetTotal();
		}
		#endregion

		#region properties

		public OffsetTotal FederalWages { get; set; }
		public OffsetTotal FederalTaxWithheld { get; set; }
		public OffsetTotal SocialSecurityWages { get; set; }
		public OffsetTotal SocialSecurityTaxWithheld { get; set; }
		public OffsetTotal MedicareWages { get; set; }
		public OffsetTotal MedicareTaxWithheld { get; set; }
		public OffsetTotal SocialSecurityTips { get; set; }
		public OffsetTotal DependentCareBenefits { get; set; }
		public OffsetTotal Box12D { get; set; }
		public OffsetTotal Box12E { get; set; }
		public OffsetTotal Box12F { get; set; }
		public OffsetTotal Box12G { get; set; }
		public OffsetTotal Box12H { get; set; }
		public OffsetTotal TotalDefferedCompensationContributions { get; set; }
		public OffsetTotal NonQualifiedPlan457 { get; set; }
		public OffsetTotal Box12W { get; set; }
		public OffsetTotal NonQualifiedPlanNot457 { get; set; }
		public OffsetTotal Box12Q { get; set; }
		public OffsetTotal Box12C { get; set; }
		public OffsetTotal Box12V { get; set; }
		public OffsetTotal Box12Y { get; set; }
		public OffsetTotal Box12AA { get; set; }
		public OffsetTotal Box12BB { get; set; }
		public OffsetTotal Box12DD { get; set; }
		#endregion
	}
}
