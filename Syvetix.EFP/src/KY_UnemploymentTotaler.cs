using System;
using System.Collections.Generic;
using System.Linq;

using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;

namespace Syvetix.EFP
{
	/// <summary>
	/// Class that provides totals processing for Kentucky Unemployment.
	/// </summary>
	internal class KY_UnemploymentTotaler : IEFPTotaler
	{
		/// <summary>
		/// Indicates which submission types are supported by this data provider
		/// </summary>
		/// <param name="submissionType">Enter the submission type</param>
		/// <returns>True or false depending on if the type is supported or not </returns>
		public bool SupportsSubmissionType(SubmissionType submissionType)
		{
			// Both plain returns and filing-with-payment submissions use this totaler; any other
			// submission type falls through to false.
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
			// The match is exact and case-sensitive, so "unemployment" or a padded name is not
			// supported.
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
			// Only the full jurisdiction code is accepted; the short code "KY" used for company
			// lookups below would return false.
			if (jurisdiction == "US-KY")
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Priority for applying the totaler.  This is useful when multiple totals providers have the same ability to support a request.  An example might be tax withholding totaler that has an override for a specific state that takes priority over a more generic provider.
		/// </summary>
		public int Priority => 1;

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
			// The long form is passed to liability and payment lookups, while the short form is
			// used for company and employee lookups; mixing them up would silently find nothing.
			string state = "US-KY";
			string stateShort = "KY";

			List<EFPTotal> totals = new List<EFPTotal>();

			foreach (Dictionary<string, object> company in dataProvider.CompaniesForState(stateShort))
			{
				// A missing key throws, and a non-string value fails the cast, so every company
				// row must carry both fields as strings.
				string companyID = (string) company["CompanyID"];
				string companyName = (string)company["CompanyName"];
				decimal sutaRate = company.GetDecimal("SutaTaxRate");
				// Stays zero unless the date window below applies, so the rate reported outside
				// that window is always zero.
				decimal scufRate = 0.00M;
				decimal employer = dataProvider.TotalLiability(companyID, state, "Unemployment", "Employer");
				decimal interest = dataProvider.TotalLiability(companyID, state, "Unemployment", "Interest");
				decimal penalty = dataProvider.TotalLiability(companyID, state, "Unemployment", "Penalty");
				decimal scuf = 0.00M;

				// The fund liability is only read for companies with a positive SUTA rate; a zero
				// or negative rate leaves it at zero even if the provider holds a value.
				if (sutaRate > 0.00M)
				{
					// scuf rate depreciated on 01/01/2021
					// https://dlrapps.ky.gov/quarterstaxfilings/pdfs/SCF_2018.pdf
					// http://www.lrc.ky.gov/statutes/statute.aspx?id=44086
					// https://kcc.ky.gov/cs/Pages/Prepaid-Wireless-And-PAYGO.aspx
					scuf = dataProvider.TotalLiability(companyID, state, "Unemployment", "Service Capacity Upgrade Fund");
				}

				// Credit is stored as a negative liability and flipped here, so a stored -50
				// becomes 50 and is subtracted below.
				decimal credit = -(dataProvider.TotalLiability(companyID, state, "Unemployment", "Credit"));
				// Example: employer 1000, fund 7.50, penalty 25, interest 10, stored credit -50
				// gives 1000 + 7.50 + 25 + 10 - 50 = 992.50.
				decimal totalAmountDue = employer + scuf + penalty + interest - credit;
				decimal payments = dataProvider.TotalPaymentHistory(companyID, state, "Unemployment");

				// These month/day strings are parsed with the invariant culture, so month comes
				// first on every machine; both bounds are exclusive, so a start on
				// 06/30/2018 or 01/01/2021 gets no rate.
				if (reportingPeriodStart > DateTime.Parse("06/30/2018", System.Globalization.CultureInfo.InvariantCulture) && reportingPeriodStart < DateTime.Parse("01/01/2021", System.Globalization.CultureInfo.InvariantCulture) && sutaRate > 0.00M)
				{
					// from 07/01/2018 to 01/01/2021
					scufRate = 0.00075M;
				}

				// Totals list
				totals.Add(new EFPTotal("Total Employees", dataProvider.CountEmployeesForStateColumn(companyID, stateShort, "QuarterlySutaWages"), companyID));
				totals.Add(new EFPTotal("Worked On 12th of Month 1", dataProvider.CountEmployeesForStateColumn(companyID, stateShort, "WorkedOn12th1"), companyID, TotalType.WorkedOn12th1));
				totals.Add(new EFPTotal("Worked On 12th of Month 2", dataProvider.CountEmployeesForStateColumn(companyID, stateShort, "WorkedOn12th2"), companyID, TotalType.WorkedOn12th2));
				totals.Add(new EFPTotal("Worked On 12th of Month 3", dataProvider.CountEmployeesForStateColumn(companyID, stateShort, "WorkedOn12th3"), companyID, TotalType.WorkedOn12th3));
				totals.Add(new EFPTotal("Total Wages Paid", dataProvider.TotalEmployeesForStateColumn(companyID, stateShort, "QuarterlySutaWages"), companyID, TotalType.WagesTotal));
				totals.Add(new EFPTotal("Quarterly Excess Wages", dataProvider.TotalEmployeesForStateColumn(companyID, stateShort, "QuarterlySutaExcessWages"), companyID, TotalType.WagesExcess));
				totals.Add(new EFPTotal("Quarterly Taxable Wages", dataProvider.TotalEmployeesForStateColumn(companyID, stateShort, "QuarterlyTaxableWages"), companyID, TotalType.WagesTaxable));
				totals.Add(new EFPTotal("Unemployment Tax Rate", sutaRate, companyID, TotalType.TaxRate));
				totals.Add(new EFPTotal("Quarterly Suta Tax Liability", employer, companyID,TotalType.QuarterlySutaTaxLiability));
				totals.Add(new EFPTotal("Service Capacity Upgrade Fund", scuf, companyID, TotalType.TaxDue));
				totals.Add(new EFPTotal("Service Capacity Upgrade Fund Rate", scufRate, companyID, TotalType.TaxDue));
				totals.Add(new EFPTotal("Interest", interest, companyID, TotalType.TaxDue));
				totals.Add(new EFPTotal("Penalty", penalty, companyID, TotalType.TaxDue));
				// The credit line only appears when the flipped value is positive; a zero credit
				// is left off, but the total still subtracts it.
				if (credit > 0)
				{
					totals.Add(new EFPTotal("Credit", credit, companyID, TotalType.Credit));
				}
				totals.Add(new EFPTotal("Total Amount Due", totalAmountDue, companyID, TotalType.TaxDue));

				// If we have FilingAndPayment - display payment info
				if (EFPCore.SupportsPayments(sourceWorkspaceType))
				{
					// Payments are read for every company but only reported and checked when the
					// workspace supports payments.
					totals.Add(new EFPTotal("Payments Made", payments, companyID, TotalType.PaymentsMade));

					// Ensure T/P match if FilingAndPayment
					ValidationHelper.ValidatePaymentsEqualLiabilities(totalAmountDue, payments, additionalErrors, companyName);
				}
			}

			return totals;
		}
	}
}
