using System;
using System.Collections.Generic;
using Syvetix.EFP.EFPCommon;

namespace Syvetix.EFP
{
	internal class OH_UnemploymentTotaler : IEFPTotaler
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
			if(jurisdiction == "US-OH")
			{
				return true;
			}
			return false;
		}
		public int Priority { get { return 1; } }

		public List<EFPTotal> GetTotals(IDataProvider dataProvider, EFPWebServiceSpace.FilingInfo eFiling, DateTime reportingPeriodStart, DateTime reportingPeriodEnd, List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType)
		{
			var jurisdiction = "US-OH";
			var stateAbbreviation = "OH";
			var ret = new List<EFPTotal>();

			foreach(var company in dataProvider.CompaniesForState(stateAbbreviation))
			{
				var companyId = (string)company["CompanyID"];
				var entityName = (string)company["CompanyName"];

				var totalContributionLiability = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Employer");
				var totalForfeitureLiability = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Penalty");
				var totalInterestLiability = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Interest");
				// The credit is negated once here and reused for both the Credits row and the
				// total, so the row shows the flipped sign.
				var totalCreditLiability = -dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Credit");
				// For example, contribution 800, forfeiture 0, interest 5 and a provider credit of
				// -30 give a credit value of 30 and a total of 805 - 30 = 775.
				var totalTaxLiability = totalContributionLiability + totalForfeitureLiability + totalInterestLiability - totalCreditLiability;
				var totalPayments = dataProvider.TotalPaymentHistory(companyId, jurisdiction, "Unemployment");

				// Unlike the CO and IL totalers, no excess-wage or worked-on-12th rows are
				// produced.
				ret.Add(new EFPTotal("Total Employees", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "QuarterlySutaWages"), companyId, TotalType.TotalEmployees, false));
				// The int cast stores the summed weeks as a whole-number count, while the wage
				// rows keep the provider's value as returned.
				ret.Add(new EFPTotal("Weeks Worked", (int)dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbreviation, "WeeksWorked"), companyId, TotalType.WeeksWorked, false));
				ret.Add(new EFPTotal("Wages Paid", dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbreviation, "QuarterlySutaWages"), companyId, TotalType.TotalWages, false));
				ret.Add(new EFPTotal("Taxable Wages", dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbreviation, "QuarterlyTaxableWages"), companyId, TotalType.TotalTaxableWages, false));
				ret.Add(new EFPTotal("Contribution Rate", company.GetDecimal("SutaTaxRate"), companyId, TotalType.TaxRate_Only_OH_ARF1028, false));
				ret.Add(new EFPTotal("Contribution Due", totalContributionLiability, companyId, TotalType.ContributionTaxDue_OH_C1, false));
				ret.Add(new EFPTotal("Forfeiture Due", totalForfeitureLiability, companyId, TotalType.PenaltyLate_OH_Forfeiture, false));
				ret.Add(new EFPTotal("Interest Due", totalInterestLiability, companyId, TotalType.InterestLate_OH_CFWR_200, false));
				ret.Add(new EFPTotal("Credits", totalCreditLiability, companyId, TotalType.Credit_OH_ARF1028, false));
				ret.Add(new EFPTotal("Total Amount Due", totalTaxLiability, companyId, TotalType.TaxDue, false));

				if(EFPCore.SupportsPayments(sourceWorkspaceType))
				{
					ret.Add(new EFPTotal("Payments Made", totalPayments, companyId, TotalType.PaymentsMade, false));
					ValidationHelper.ValidatePaymentsEqualLiabilities(totalTaxLiability, totalPayments, additionalErrors, entityName);
				}
			}
			return ret;
		}
	}
}
