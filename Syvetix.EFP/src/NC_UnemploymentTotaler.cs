/*
 * Builds the North Carolina unemployment totals: for each company the data provider lists for NC,
 * GetTotals sums employer contributions, interest, late-filing penalty and late-payment penalty
 * into a remittance due and appends a fixed sequence of EFPTotal rows tagged with the company ID.
 * The Supports methods and Priority limit the class to North Carolina unemployment filings of type
 * Filing or FilingAndPayment. When the workspace type supports payments, a payments row is added
 * and the remittance is checked against payment history.
 */
using System;
using System.Collections.Generic;
using Syvetix.EFP.EFPCommon;

namespace Syvetix.EFP
{
	/// <summary>
	/// North Carolina layout, with separate late-filing and late-payment penalties and no credit
	/// line.
	/// </summary>
	internal class NC_UnemploymentTotaler : IEFPTotaler
	{
		/// <summary>
		/// Accepts only Filing and FilingAndPayment; any other submission type returns false.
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
		/// <summary>
		/// Exact, case-sensitive match on "US-NC"; other spellings and null return false.
		/// </summary>
		public bool SupportsJurisdiction(string jurisdiction)
		{
			if(jurisdiction == "US-NC")
			{
				return true;
			}
			return false;
		}
		public int Priority { get { return 1; } }

		/// <summary>
		/// Rows for every North Carolina company go into one list, company by company; if the
		/// provider returns no companies the result is empty.
		/// </summary>
		public List<EFPTotal> GetTotals(IDataProvider dataProvider, EFPWebServiceSpace.FilingInfo eFiling, DateTime reportingPeriodStart, DateTime reportingPeriodEnd, List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType)
		{
			var jurisdiction = "US-NC";
			var stateAbbreviation = "NC";
			var ret = new List<EFPTotal>();

			foreach(var company in dataProvider.CompaniesForState(stateAbbreviation))
			{
				var companyId = (string)company["CompanyID"];
				var entityName = (string)company["CompanyName"];

				var totalContributions = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Employer");
				var totalInterest = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Interest");
				// The "Penalty" category is the one reported below as the late-filing penalty.
				var totalPenalty = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Penalty");
				// The late-payment penalty is read from the "Undefined" liability category, so
				// entries booked there count toward the remittance.
				var totalPenaltyLP = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Undefined");
				// No credit is subtracted here, unlike Georgia, Illinois and Ohio. For example,
				// 800 + 5 + 25 + 15 = 845.
				var totalTaxLiability = totalContributions + totalInterest + totalPenalty + totalPenaltyLP;
				// Payment history is read for every company, though it is only used when the
				// workspace supports payments.
				var totalPayments = dataProvider.TotalPaymentHistory(companyId, jurisdiction, "Unemployment");

				ret.Add(new EFPTotal("Total Employees", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "QuarterlySutaWages"), companyId, TotalType.TotalEmployees, false));
				ret.Add(new EFPTotal("Worked On 12th of Month 1", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "WorkedOn12th1"), companyId, TotalType.WorkedOn12thMonth1, false));
				ret.Add(new EFPTotal("Worked On 12th of Month 2", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "WorkedOn12th2"), companyId, TotalType.WorkedOn12thMonth2, false));
				ret.Add(new EFPTotal("Worked On 12th of Month 3", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "WorkedOn12th3"), companyId, TotalType.WorkedOn12thMonth3, false));
				// Wages paid, excess wages and wages subject to tax come from three separate
				// column totals; none is derived from the others here.
				ret.Add(new EFPTotal("Wages Paid This Quarter", dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbreviation, "QuarterlySutaWages"), companyId, TotalType.TotalWages, false));
				ret.Add(new EFPTotal("Less Excess Wages", dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbreviation, "QuarterlySutaExcessWages"), companyId, TotalType.TotalExcessWages, false));
				ret.Add(new EFPTotal("Wages Subject To Tax", dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbreviation, "QuarterlyTaxableWages"), companyId, TotalType.TotalTaxableWages, false));
				// The company's SutaTaxRate is reported as stored, with no administrative
				// assessment taken out as in the Georgia totaler.
				ret.Add(new EFPTotal("Tax Rate", company.GetDecimal("SutaTaxRate"), companyId, TotalType.TaxRate_Only_NC_UC_PRE, false));
				ret.Add(new EFPTotal("Tax Due This Quarter", totalContributions, companyId, TotalType.ContributionTaxDue_NC_UC_PRE, false));
				ret.Add(new EFPTotal("Interest", totalInterest, companyId, TotalType.InterestLate_NC_UC_PRE, false));
				ret.Add(new EFPTotal("Late Filing Penalty", totalPenalty, companyId, TotalType.PenaltyLate_NC_UC_PRE, false));
				ret.Add(new EFPTotal("Late Payment Penalty", totalPenaltyLP, companyId, TotalType.PenaltyLatePayment_NC_UC_PRE, false));
				// Remittance Due carries the same sum that is validated against payments, e.g. 845
				// in the example above.
				ret.Add(new EFPTotal("Remittance Due", totalTaxLiability, companyId, TotalType.TaxDue, false));

				if(EFPCore.SupportsPayments(sourceWorkspaceType))
				{
					ret.Add(new EFPTotal("Payments Made", totalPayments, companyId, TotalType.PaymentsMade, false));
					// Gets the remittance, the payment history total, the caller's
					// additionalErrors list and the company name.
					ValidationHelper.ValidatePaymentsEqualLiabilities(totalTaxLiability, totalPayments, additionalErrors, entityName);
				}
			}
			return ret;
		}
	}
}
