/*
 * Builds the Georgia unemployment totals: for each company the data provider lists for GA,
 * GetTotals reads the SUTA rate and the shared administrative assessment rate, sums five liability
 * categories into the amount due, and appends a fixed sequence of EFPTotal rows tagged with the
 * company ID to one list. The three Supports methods and Priority describe which requests the
 * class answers: Georgia, unemployment, filing or filing-and-payment. When the workspace type
 * supports payments, a payments row is added and the amount due is checked against payment
 * history.
 */
using System;
using System.Collections.Generic;
using Syvetix.EFP.EFPCommon;

namespace Syvetix.EFP
{
	/// <summary>
	/// Georgia layout, which splits the amount due into contribution, administrative assessment,
	/// interest, penalty and credit.
	/// </summary>
	internal class GA_UnemploymentTotaler : IEFPTotaler
	{
		/// <summary>
		/// Only Filing and FilingAndPayment return true; every other submission type is refused.
		/// </summary>
		public bool SupportsSubmissionType(SubmissionType submissionType)
		{
			if(submissionType == SubmissionType.Filing || submissionType == SubmissionType.FilingAndPayment)
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// Ordinal, case-sensitive match, so "unemployment" or a null string returns false.
		/// </summary>
		public bool SupportsAtlasType(string atlasType)
		{
			if(atlasType == "Unemployment")
			{
				return true;
			}
			return false;
		}
		public bool SupportsJurisdiction(string jurisdiction)
		{
			if(jurisdiction == "US-GA")
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// A fixed priority of 1, the same value the North Carolina and Texas totalers return.
		/// </summary>
		public int Priority { get { return 1; } }

		/// <summary>
		/// Returns rows for all Georgia companies in one flat list, in company order and then in
		/// the fixed row order below; with no Georgia companies the list is empty.
		/// </summary>
		public List<EFPTotal> GetTotals(IDataProvider dataProvider, EFPWebServiceSpace.FilingInfo eFiling, DateTime reportingPeriodStart, DateTime reportingPeriodEnd, List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType)
		{
			var jurisdiction = "US-GA";
			var stateAbbreviation = "GA";
			var ret = new List<EFPTotal>();

			foreach(var company in dataProvider.CompaniesForState(stateAbbreviation))
			{
				var companyId = (string)company["CompanyID"];
				var entityName = (string)company["CompanyName"];

				var taxRate = company.GetDecimal("SutaTaxRate");
				// Read again on every pass of the loop, though the value does not depend on the
				// company.
				var aariPercentage = dataProvider.GetEParameterDecimal("AdministrativeAssesmentRate");
				// When the stored SUTA rate already includes the administrative assessment, it is
				// taken out so the two rates are reported separately. For example, a stored rate
				// of 2.7 with an assessment of 0.06 reports a contribution rate of 2.64.
				if(dataProvider.GetEParameterBoolean("IsAARateIncludedInSutaTaxRate"))
				{
					// No lower bound is applied, so a stored rate of 0.05 with an assessment of
					// 0.06 reports -0.01.
					taxRate = taxRate - aariPercentage;
				}

				var liabilityContribution = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Employer");
				var liabilityAdminAssessment = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Administrative Assessment Fee");
				var liabilityInterest = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Interest");
				var liabilityPenalty = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Penalty");
				// The credit liability is negated to give a positive credit amount, which is then
				// subtracted. For example, a stored credit of -50 becomes 50, so contribution 1000
				// + assessment 20 + interest 5 + penalty 10 - 50 = 985.
				var liabilityCredit = -dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Credit");
				// This one figure feeds both the Total Amount Due row and the payment check below.
				var totalTaxLiability = liabilityContribution + liabilityAdminAssessment + liabilityInterest + liabilityPenalty - liabilityCredit;
				var totalPayments = dataProvider.TotalPaymentHistory(companyId, jurisdiction, "Unemployment");

				ret.Add(new EFPTotal("Total Employees", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "QuarterlySutaWages"), companyId, TotalType.TotalEmployees, false));
				ret.Add(new EFPTotal("Worked On 12th of Month 1", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "WorkedOn12th1"), companyId, TotalType.WorkedOn12thMonth1, false));
				ret.Add(new EFPTotal("Worked On 12th of Month 2", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "WorkedOn12th2"), companyId, TotalType.WorkedOn12thMonth2, false));
				ret.Add(new EFPTotal("Worked On 12th of Month 3", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "WorkedOn12th3"), companyId, TotalType.WorkedOn12thMonth3, false));
				// Gross, non-taxable and taxable wages are three separate column totals; taxable
				// wages are not computed here as gross minus non-taxable.
				ret.Add(new EFPTotal("Total Gross Wages", dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbreviation, "QuarterlySutaWages"), companyId, TotalType.TotalWages, false));
				ret.Add(new EFPTotal("Non-Taxable Wages", dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbreviation, "QuarterlySutaExcessWages"), companyId, TotalType.TotalExcessWages, false));
				ret.Add(new EFPTotal("Taxable Wages", dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbreviation, "QuarterlyTaxableWages"), companyId, TotalType.TotalTaxableWages, false));

				// Reports the adjusted rate from above, not the raw SutaTaxRate column.
				ret.Add(new EFPTotal("Contribution Tax Rate", taxRate, companyId, TotalType.TaxRate_Only_GA_UC_PRE, false));
				ret.Add(new EFPTotal("Contribution Tax Due", liabilityContribution, companyId, TotalType.ContributionTaxDue_GA_UC_PRE, false));
				// The assessment rate comes from an e-parameter rather than the company, so every
				// Georgia company reports the same rate.
				ret.Add(new EFPTotal("Administrative Assessment Tax Rate", aariPercentage, companyId, TotalType.AdministrativeAssessment_GA_UC_PRE, false));
				ret.Add(new EFPTotal("Administrative Assessment Due", liabilityAdminAssessment, companyId, TotalType.AdministrativeAssessment_GA_UC_PRE, false));
				ret.Add(new EFPTotal("Interest", liabilityInterest, companyId, TotalType.InterestLate_GA_UC_PRE, false));
				ret.Add(new EFPTotal("Penalty", liabilityPenalty, companyId, TotalType.PenaltyLate_GA_UC_PRE, false));
				// Shown as the positive amount, the same figure that was subtracted from the
				// total.
				ret.Add(new EFPTotal("Credit", liabilityCredit, companyId, TotalType.Credit_GA_UC_PRE, false));
				ret.Add(new EFPTotal("Total Amount Due", totalTaxLiability, companyId, TotalType.TaxDue, false));

				if(EFPCore.SupportsPayments(sourceWorkspaceType))
				{
					ret.Add(new EFPTotal("Payments Made", totalPayments, companyId, TotalType.PaymentsMade, false));
					// Receives the caller's additionalErrors list and the company name alongside
					// the amount due and the payments total.
					ValidationHelper.ValidatePaymentsEqualLiabilities(totalTaxLiability, totalPayments, additionalErrors, entityName);
				}
			}
			return ret;
		}
	}
}
