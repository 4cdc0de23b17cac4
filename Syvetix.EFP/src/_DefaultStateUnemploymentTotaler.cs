using System;
using System.Collections.Generic;
using Syvetix.EFP.EFPCommon;

namespace Syvetix.EFP
{
	internal class _DefaultStateUnemploymentTotaler : IEFPTotaler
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
			// Works for states only. If a client wants to add FUTA they can create their own totaler class
			if(jurisdiction.StartsWith("US-") && jurisdiction.Length == 5)
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// Reports 3; this totaler also matches the jurisdictions handled by the CO, IL and OH
		/// totalers, which report 1.
		/// </summary>
		public int Priority { get { return 3; } }

		public List<EFPTotal> GetTotals(IDataProvider dataProvider, EFPWebServiceSpace.FilingInfo eFiling, DateTime reportingPeriodStart, DateTime reportingPeriodEnd, List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType)
		{
			var jurisdiction = eFiling.Jurisdiction;
			// Takes the two characters after "US-", so "US-TX" yields "TX". A jurisdiction shorter
			// than five characters makes Substring throw.
			var stateAbbreviation = eFiling.Jurisdiction.Substring(3, 2);
			var ret = new List<EFPTotal>();

			foreach(var company in dataProvider.CompaniesForState(stateAbbreviation))
			{
				var companyId = (string)company["CompanyID"];
				var entityName = (string)company["CompanyName"];

				// Called without a liability type, unlike the state totalers, so one figure stands
				// for the whole amount due.
				var totalTaxLiability = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment");
				var totalPayments = dataProvider.TotalPaymentHistory(companyId, jurisdiction, "Unemployment");

				ret.Add(new EFPTotal("Total Employees", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "QuarterlySutaWages"), companyId, TotalType.TotalEmployees, false));
				ret.Add(new EFPTotal("Quarterly Suta Wages", dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbreviation, "QuarterlySutaWages"), companyId, TotalType.TotalWages, false));
				ret.Add(new EFPTotal("Quarterly Suta Excess Wages", dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbreviation, "QuarterlySutaExcessWages"), companyId, TotalType.TotalExcessWages, false));
				ret.Add(new EFPTotal("Quarterly Suta Taxable Wages", dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbreviation, "QuarterlyTaxableWages"), companyId, TotalType.TotalTaxableWages, false));
				ret.Add(new EFPTotal("Unemployment Tax Rate", company.GetDecimal("SutaTaxRate"), companyId, TotalType.TaxRate, false));
				ret.Add(new EFPTotal("Quarterly Suta Tax Liability", totalTaxLiability, companyId, TotalType.TaxDue, false));
				if (EFPCore.SupportsPayments(sourceWorkspaceType))
					ret.Add(new EFPTotal("Quarterly Suta Payments Made", totalPayments, companyId, TotalType.TotalPayments, false));
				// Hours are cast to double and weeks to int before they are stored.
				ret.Add(new EFPTotal("Hours Worked", (double)dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbreviation, "HoursWorked"), companyId, TotalType.HoursWorked, false));
				ret.Add(new EFPTotal("Weeks Worked", (int)dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbreviation, "WeeksWorked"), companyId, TotalType.WeeksWorked, false));
				ret.Add(new EFPTotal("Worked On 12th 1", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "WorkedOn12th1"), companyId, TotalType.WorkedOn12thMonth1, false));
				ret.Add(new EFPTotal("Worked On 12th 2", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "WorkedOn12th2"), companyId, TotalType.WorkedOn12thMonth2, false));
				ret.Add(new EFPTotal("Worked On 12th 3", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "WorkedOn12th3"), companyId, TotalType.WorkedOn12thMonth3, false));

				// Tests the same condition as the payments row, so the check runs only when that
				// row was added.
				if(EFPCore.SupportsPayments(sourceWorkspaceType))
					ValidationHelper.ValidatePaymentsEqualLiabilities(totalTaxLiability, totalPayments, additionalErrors, entityName);
			}
			return ret;
		}
	}
}
