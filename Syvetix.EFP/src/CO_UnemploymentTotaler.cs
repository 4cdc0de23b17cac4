/*
 * Builds the Colorado unemployment return totals. For each company the data provider lists under
 * CO, it gathers head counts, wage sums, the stored tax rate and liability amounts, and appends
 * them as labeled EFPTotal rows tagged with the company ID. The Support methods and Priority tell
 * the caller when this totaler applies, and GetTotals does the work. When the source workspace
 * supports payments, it also adds a payments row and records a payments-versus-liability check
 * into the caller's error list.
 */
using System;
using System.Collections.Generic;
using Syvetix.EFP.EFPCommon;

namespace Syvetix.EFP
{
	internal class CO_UnemploymentTotaler : IEFPTotaler
	{
		/// <summary>
		/// Accepts only filing submissions, with or without payment; any other submission type is
		/// rejected.
		/// </summary>
		public bool SupportsSubmissionType(SubmissionType submissionType)
		{
			if(submissionType == SubmissionType.Filing || submissionType == SubmissionType.FilingAndPayment)
			{
				return true;
			}
			return false;
		}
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
			if(jurisdiction == "US-CO")
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// Reports 1, while the generic state totaler reports 3 and would also match US-CO.
		/// </summary>
		public int Priority { get { return 1; } }

		/// <summary>
		/// Returns twelve rows per company, or thirteen when payments are supported, in one flat
		/// list in company order. The list is empty when no company is listed for CO.
		/// </summary>
		public List<EFPTotal> GetTotals(IDataProvider dataProvider, EFPWebServiceSpace.FilingInfo eFiling, DateTime reportingPeriodStart, DateTime reportingPeriodEnd, List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType)
		{
			var jurisdiction = "US-CO";
			var stateAbbreviation = "CO";
			var ret = new List<EFPTotal>();

			foreach(var company in dataProvider.CompaniesForState(stateAbbreviation))
			{
				var companyId = (string)company["CompanyID"];
				var entityName = (string)company["CompanyName"];

				// The three liability types are fetched separately so each can fill its own row
				// before they are summed.
				var liabilityAUTaxPremium = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Employer");
				var liabilityPenalty = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Penalty");
				var liabilityInterest = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Interest");
				// For example, employer 1000, penalty 25 and interest 10 give a total due of 1035.
				var totalTaxLiability = liabilityAUTaxPremium + liabilityPenalty + liabilityInterest;
				var totalPayments = dataProvider.TotalPaymentHistory(companyId, jurisdiction, "Unemployment");

				// The count uses the same quarterly wage column that is summed for total wages.
				ret.Add(new EFPTotal("Total Employees", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "QuarterlySutaWages"), companyId, TotalType.TotalEmployees, false));
				ret.Add(new EFPTotal("Worked On 12th of Month 1", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "WorkedOn12th1"), companyId, TotalType.WorkedOn12thMonth1, false));
				ret.Add(new EFPTotal("Worked On 12th of Month 2", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "WorkedOn12th2"), companyId, TotalType.WorkedOn12thMonth2, false));
				ret.Add(new EFPTotal("Worked On 12th of Month 3", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "WorkedOn12th3"), companyId, TotalType.WorkedOn12thMonth3, false));
				ret.Add(new EFPTotal("Total Wages Paid", dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbreviation, "QuarterlySutaWages"), companyId, TotalType.TotalWages, false));
				ret.Add(new EFPTotal("Excess Wages", dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbreviation, "QuarterlySutaExcessWages"), companyId, TotalType.TotalExcessWages, false));
				ret.Add(new EFPTotal("Taxable Wages", dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbreviation, "QuarterlyTaxableWages"), companyId, TotalType.TotalTaxableWages, false));
				// The rate is read from the company record itself, not totaled through the data
				// provider.
				ret.Add(new EFPTotal("Combined Tax Rate", company.GetDecimal("SutaTaxRate"), companyId, TotalType.TaxRate_Only_CO_REG, false));
				ret.Add(new EFPTotal("Premiums Due", liabilityAUTaxPremium, companyId, TotalType.TaxAU_CO_UIPremiumDue, false));
				ret.Add(new EFPTotal("Interest", liabilityInterest, companyId, TotalType.InterestLate_CO_REG, false));
				ret.Add(new EFPTotal("Penalty", liabilityPenalty, companyId, TotalType.PenaltyLate_CO_Late_Fee, false));
				ret.Add(new EFPTotal("Total Amount Due", totalTaxLiability, companyId, TotalType.TaxDue, false));

				// The payments row and the liability check share one condition, so neither appears
				// without the other.
				if(EFPCore.SupportsPayments(sourceWorkspaceType))
				{
					ret.Add(new EFPTotal("Payments Made", totalPayments, companyId, TotalType.PaymentsMade, false));
					ValidationHelper.ValidatePaymentsEqualLiabilities(totalTaxLiability, totalPayments, additionalErrors, entityName); // easy to fix the amount on the Payment Info form so might as well help the employer out
				}
			}
			return ret;
		}
	}
}
