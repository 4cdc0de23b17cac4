using System;
using System.Collections.Generic;

using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;

namespace Syvetix.EFP
{
	/// <summary>
	/// Class that provides totals processing for Indiana Unemployment State Specific Atlas.
	/// </summary>
	internal class IN_UnemploymentTotaler : IEFPTotaler
	{
		/// <summary>
		/// Indicates which submission types are supported by this data provider
		/// </summary>
		/// <param name="submissionType">Enter the submission type</param>
		/// <returns>True or false depending on if the type is supported or not </returns>
		public bool SupportsSubmissionType(SubmissionType submissionType)
		{
			// Both plain returns and filing-with-payment submissions use this totaler; other types
			// return false.
			if (submissionType == SubmissionType.Return || submissionType == SubmissionType.FilingAndPayment)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Indicates which Atlas types are supported by this data provider
		/// </summary>
		/// <param name="atlasType">Enter the atlas type name</param>
		/// <returns>True or false depending on if the type is supported or not </returns>
		public bool SupportsAtlasType(string atlasType)
		{
			// The match is exact and case-sensitive.
			if (atlasType == "Unemployment")
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// Indicates which jurisdictions are supported.  Mostly based on state, but could be beyond that.
		/// </summary>
		/// <param name="jurisdiction">Enter the jurisdiction name</param>
		/// <returns>True or false depending on if the type is supported or not </returns>
		public bool SupportsJurisdiction(string jurisdiction)
		{
			// Only the full jurisdiction code matches; the short code used for lookups would not.
			if (jurisdiction == "US-IN")
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Priority for applying the totaler.  This is useful when multiple totals providers have the same ability to support a request.  An example might be tax withholding totaler that has an override for a specific state that takes priority over a more generic provider.
		/// </summary>
		public int Priority => 4;

		/// <summary>
		/// Process data into the object that we will send to the Syvetix to be checked and submitted.
		/// </summary>
		/// <param name="dataProvider">Data provider that contains the companies we need to supply notice totals for. </param>
		/// <param name="eFiling">Filing information pertaining to this given submission. </param>
		/// <param name="reportingPeriodStart">Beginning reporting period based on filing information.</param>
		/// <param name="reportingPeriodEnd">Ending reporting period based on filing information.</param>
		/// <param name="totalsFromCreator">Total amounts computed by creator.</param>
		/// <param name="additionalErrors">List to populate in the event of errors.</param>
		/// <param name="sourceWorkspaceType">Contains information about the source of the data where this request was made from.</param>
		/// <returns>The list of totals built.</returns>
		public List<EFPTotal> GetTotals(IDataProvider dataProvider, FilingInfo eFiling, DateTime reportingPeriodStart, DateTime reportingPeriodEnd, List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType)
		{
			// The long form feeds liability and payment lookups; the short form feeds company and
			// employee lookups.
			string state = "US-IN";
			string stateShort = "IN";

			List<EFPTotal> totals = new List<EFPTotal>();

			foreach (Dictionary<string, object> company in dataProvider.CompaniesForState(stateShort))
			{
				// Each company row must hold both fields as strings, or this throws.
				string companyID = (string)company["CompanyID"];
				string companyName = (string)company["CompanyName"];
				decimal sutaRate = company.GetDecimal("SutaTaxRate");
				decimal employer = dataProvider.TotalLiability(companyID, state, "Unemployment", "Employer");
				decimal penalty = dataProvider.TotalLiability(companyID, state, "Unemployment", "Penalty");
				// Previous underpayment is added to the total amount due but not reported on its own.
				decimal previousUnderpayment = dataProvider.TotalLiability(companyID, state, "Unemployment", "Previous Underpayment");
				decimal interest = dataProvider.TotalLiability(companyID, state, "Unemployment", "Interest");
				// No credit is subtracted here. Example: employer 500, penalty 10, interest 5,
				// no previous underpayment gives 515.
				decimal totalAmountDue = employer + penalty + previousUnderpayment + interest;
				decimal payments = dataProvider.TotalPaymentHistory(companyID, state, "Unemployment");

				// Totals list
				totals.Add(new EFPTotal("Total Employees", dataProvider.CountEmployeesForStateColumn(companyID, stateShort, "QuarterlySutaWages"), companyID));
				totals.Add(new EFPTotal("Worked On 12th of Month 1", dataProvider.CountEmployeesForStateColumn(companyID, stateShort, "WorkedOn12th1"), companyID, TotalType.WorkedOn12th1));
				totals.Add(new EFPTotal("Worked On 12th of Month 2", dataProvider.CountEmployeesForStateColumn(companyID, stateShort, "WorkedOn12th2"), companyID, TotalType.WorkedOn12th2));
				totals.Add(new EFPTotal("Worked On 12th of Month 3", dataProvider.CountEmployeesForStateColumn(companyID, stateShort, "WorkedOn12th3"), companyID, TotalType.WorkedOn12th3));
				totals.Add(new EFPTotal("Total Wages Paid", dataProvider.TotalEmployeesForStateColumn(companyID, stateShort, "QuarterlySutaWages"), companyID, TotalType.WagesTotal));
				// Taxable wages are listed before excess wages here, which is the reverse of the
				// other states.
				totals.Add(new EFPTotal("Quarterly Taxable Wages", dataProvider.TotalEmployeesForStateColumn(companyID, stateShort, "QuarterlyTaxableWages"), companyID, TotalType.WagesTaxable));
				totals.Add(new EFPTotal("Quarterly Excess Wages", dataProvider.TotalEmployeesForStateColumn(companyID, stateShort, "QuarterlySutaExcessWages"), companyID, TotalType.WagesExcess));
				totals.Add(new EFPTotal("Unemployment Tax Rate", sutaRate, companyID, TotalType.TaxRate));
				totals.Add(new EFPTotal("Quarterly Suta Tax Liability", employer, companyID, TotalType.QuarterlySutaTaxLiability));
				totals.Add(new EFPTotal("Interest", interest, companyID, TotalType.TaxDue));
				totals.Add(new EFPTotal("Penalty", penalty, companyID, TotalType.TaxDue));
				totals.Add(new EFPTotal("Total Amount Due", totalAmountDue, companyID, TotalType.TaxDue));

				// If we have FilingAndPayment - display payment info
				if (EFPCore.SupportsPayments(sourceWorkspaceType))
				{
					// Payments are only reported and checked when the workspace supports payments.
					totals.Add(new EFPTotal("Payments Made", payments, companyID, TotalType.PaymentsMade));

					// Ensure T/P match if FilingAndPayment
					ValidationHelper.ValidatePaymentsEqualLiabilities(totalAmountDue, payments, additionalErrors, companyName);
				}
			}

			return totals;
		}
	}
}
