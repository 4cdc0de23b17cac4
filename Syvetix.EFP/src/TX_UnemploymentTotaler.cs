/*
 * Builds the Texas unemployment totals: for each company the data provider lists for TX, GetTotals
 * reports employee counts, wages, the SUTA rate and the employer, penalty and interest liabilities
 * as separate rows tagged with the company ID. The amount checked against payment history is the
 * sum of those three liabilities, and the check and a payments row happen only when the workspace
 * type supports payments. The Supports methods and Priority restrict the class to Texas
 * unemployment filings of type Filing or FilingAndPayment.
 */
using System;
using System.Collections.Generic;
using Syvetix.EFP.EFPCommon;

namespace Syvetix.EFP
{
	/// <summary>
	/// Texas layout, which lists tax, late penalty and interest as separate lines.
	/// </summary>
	internal class TX_UnemploymentTotaler : IEFPTotaler
	{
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
		/// Exact, case-sensitive match on "US-TX"; null or other casing returns false.
		/// </summary>
		public bool SupportsJurisdiction(string jurisdiction)
		{
			if(jurisdiction == "US-TX")
			{
				return true;
			}
			return false;
		}
		public int Priority { get { return 1; } }

		/// <summary>
		/// All Texas companies share one result list, filled company by company in the row order
		/// below; no companies gives an empty list.
		/// </summary>
		public List<EFPTotal> GetTotals(IDataProvider dataProvider, EFPWebServiceSpace.FilingInfo eFiling, DateTime reportingPeriodStart, DateTime reportingPeriodEnd, List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType)
		{
			var jurisdiction = "US-TX";
			var stateAbbreviation = "TX";
			var ret = new List<EFPTotal>();

			foreach(var company in dataProvider.CompaniesForState(stateAbbreviation))
			{
				// Reads the company fields through GetString rather than the cast used by the
				// other totalers.
				var companyId = company.GetString("CompanyID");
				var entityName = company.GetString("CompanyName");

				// The liability checked against payments is the "Employer" category plus late
				// penalty and interest, which are also shown as separate lines below.
				var totalTaxLiability = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Employer")
					+ dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Penalty")
					+ dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Interest");
				var totalPayments = dataProvider.TotalPaymentHistory(companyId, jurisdiction, "Unemployment");

				ret.Add(new EFPTotal("Total Employees", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "QuarterlySutaWages"), companyId, TotalType.TotalEmployees, false));
				ret.Add(new EFPTotal("Worked On 12th of Month 1", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "WorkedOn12th1"), companyId, TotalType.WorkedOn12thMonth1, false));
				ret.Add(new EFPTotal("Worked On 12th of Month 2", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "WorkedOn12th2"), companyId, TotalType.WorkedOn12thMonth2, false));
				ret.Add(new EFPTotal("Worked On 12th of Month 3", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "WorkedOn12th3"), companyId, TotalType.WorkedOn12thMonth3, false));
				// Unlike Georgia and North Carolina, no excess-wage row is emitted; total and
				// taxable wages are separate column totals.
				ret.Add(new EFPTotal("Total Texas Wages", dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbreviation, "QuarterlySutaWages"), companyId, TotalType.TotalWages, false));
				ret.Add(new EFPTotal("Texas Taxable Wages", dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbreviation, "QuarterlyTaxableWages"), companyId, TotalType.TotalTaxableWages, false));
				// Reported as stored in SutaTaxRate, with no assessment adjustment.
				ret.Add(new EFPTotal("Tax Rate", company.GetDecimal("SutaTaxRate"), companyId, TotalType.TaxRate_Only_TX_C1_EMPLOYER, false));
				// This is queried on its own because totalTaxLiability also includes penalty
				// and interest.
				ret.Add(new EFPTotal("Tax", dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Employer"), companyId, TotalType.TaxDue, false));
				// The same penalty and interest categories already summed into totalTaxLiability
				// are queried again here, so the provider is called twice for each.
				ret.Add(new EFPTotal("Late Reporting Penalty", dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Penalty"), companyId, TotalType.PenaltyLate_TX_WF_113, false));
				ret.Add(new EFPTotal("Late Payment Interest", dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Interest"), companyId, TotalType.InterestLate_TX_WF_105, false));

				if(EFPCore.SupportsPayments(sourceWorkspaceType))
				{
					ret.Add(new EFPTotal("Payments Made", totalPayments, companyId, TotalType.PaymentsMade, false));
					// Validates the full liability, not the Tax row: with employer 900, penalty 30
					// and interest 12, the Tax row shows 900 while 942 is compared with payments.
					ValidationHelper.ValidatePaymentsEqualLiabilities(totalTaxLiability, totalPayments, additionalErrors, entityName);
				}
			}

			// Returns the combined rows, with no per-company grouping beyond the company ID
			// carried on each row.
			return ret;
		}
	}
}
