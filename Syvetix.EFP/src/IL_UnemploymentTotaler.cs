using System;
using System.Collections.Generic;
using Syvetix.EFP.EFPCommon;

namespace Syvetix.EFP
{
	internal class IL_UnemploymentTotaler : IEFPTotaler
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
		public bool SupportsJurisdiction(string jurisdiction)
		{
			if(jurisdiction == "US-IL")
			{
				return true;
			}
			return false;
		}
		public int Priority { get { return 1; } }

		public List<EFPTotal> GetTotals(IDataProvider dataProvider, EFPWebServiceSpace.FilingInfo eFiling, DateTime reportingPeriodStart, DateTime reportingPeriodEnd, List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType)
		{
			var jurisdiction = "US-IL";
			var stateAbbreviation = "IL";
			// This is set on the caller's FilingInfo before the loop, so the caller sees the
			// change, and the value decides every company's branch below.
			eFiling.DefaultFrequency = EFPCore.GetFilingFrequencyFromReportingDates(reportingPeriodStart, reportingPeriodEnd);
			var ret = new List<EFPTotal>();

			foreach(var company in dataProvider.CompaniesForState(stateAbbreviation))
			{
				var companyId = (string)company["CompanyID"];
				var entityName = (string)company["CompanyName"];

				var totalContributionLiability = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Employer");
				var totalInterestLiability = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Interest");
				var totalForfeitureLiability = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Penalty");
				var totalPreviousUnderpaymentLiability = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Previous Underpayment");
				// The negation flips the sign the provider returns, so a credit recorded as -50
				// becomes 50 here.
				var totalCreditLiability = -dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Credit");
				// Subtracting the negated credit adds the provider's raw credit value. For
				// example, contribution 1000, interest 10, penalty 20, previous underpayment 5 and
				// a provider credit of -50 give 1035 - 50 = 985.
				var totalTaxLiability = totalContributionLiability + totalInterestLiability + totalForfeitureLiability + totalPreviousUnderpaymentLiability - totalCreditLiability;
				// Liabilities and payments are computed for every company, although only the
				// quarterly branch uses them.
				var totalPayments = dataProvider.TotalPaymentHistory(companyId, jurisdiction, "Unemployment");

				// A frequency other than "Quarterly" or "Monthly" adds no rows for the company.
				if(eFiling.DefaultFrequency == "Quarterly")
				{
					ret.Add(new EFPTotal("Total Employees", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "QuarterlySutaWages"), companyId, TotalType.TotalEmployees, false));
					ret.Add(new EFPTotal("Worked On 12th of Month 1", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "WorkedOn12th1"), companyId, TotalType.WorkedOn12thMonth1, false));
					ret.Add(new EFPTotal("Worked On 12th of Month 2", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "WorkedOn12th2"), companyId, TotalType.WorkedOn12thMonth2, false));
					ret.Add(new EFPTotal("Worked On 12th of Month 3", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "WorkedOn12th3"), companyId, TotalType.WorkedOn12thMonth3, false));
					ret.Add(new EFPTotal("Total Wages Paid", dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbreviation, "QuarterlySutaWages"), companyId, TotalType.TotalWages, false));
					ret.Add(new EFPTotal("Less Excess Wages", dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbreviation, "QuarterlySutaExcessWages"), companyId, TotalType.TotalExcessWages, false));
					ret.Add(new EFPTotal("Taxable Wages", dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbreviation, "QuarterlyTaxableWages"), companyId, TotalType.TotalTaxableWages, false));
					// The credit feeds only the total; neither branch emits a separate credit row.
					ret.Add(new EFPTotal("Contribution Tax Rate", company.GetDecimal("SutaTaxRate"), companyId, TotalType.TaxRate_Only_IL_PRE, false));
					ret.Add(new EFPTotal("Contribution Due", totalContributionLiability, companyId, TotalType.ContributionTaxDue_IL_UC1010A, false));
					ret.Add(new EFPTotal("Interest", totalInterestLiability, companyId, TotalType.InterestLate_IL_PRE, false));
					ret.Add(new EFPTotal("Penalty", totalForfeitureLiability, companyId, TotalType.PenaltyLate_IL_PRE, false));
					ret.Add(new EFPTotal("Previous Underpayment", totalPreviousUnderpaymentLiability, companyId, TotalType.PreviousUnderpayment_IL_UC44, false));
					ret.Add(new EFPTotal("Total Payment Due", totalTaxLiability, companyId, TotalType.TaxDue, false));

					if(EFPCore.SupportsPayments(sourceWorkspaceType))
					{
						ret.Add(new EFPTotal("Payments Made", totalPayments, companyId, TotalType.PaymentsMade, false));
						ValidationHelper.ValidatePaymentsEqualLiabilities(totalTaxLiability, totalPayments, additionalErrors, entityName); // easy to fix the amount on the Payment Info form so might as well help the employer out
					}
				}
				else if(eFiling.DefaultFrequency == "Monthly")
				{
					// Monthly returns count and sum the monthly wage column instead of the
					// quarterly one. They carry no liability, payment or validation rows.
					ret.Add(new EFPTotal("Total Employees", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "MonthlySutaWages"), companyId, TotalType.TotalEmployees, false));
					ret.Add(new EFPTotal("Total Wages Paid Plus Tips", dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbreviation, "MonthlySutaWages"), companyId, TotalType.TotalWages_IL_REG_M, false));
				}
			}
			return ret;
		}
	}
}
