/*
 * Produces the Utah unemployment totals for each company the data provider returns for UT. Each
 * block holds employee counts, summed wages, the stored SUTA rate, one combined liability,
 * payments when supported, hours and weeks worked, and the worked-on-the-12th counts. Each company
 * also gets an informational warning about Utah rounding wage totals. The single liability figure
 * is what gets checked against payment history.
 */
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;
using System;
using System.Collections.Generic;

namespace Syvetix.EFP
{
    class UT_UnemploymentTotaler : IEFPTotaler
	{
        public bool SupportsSubmissionType(SubmissionType submissionType)
        {
            return (submissionType == SubmissionType.Filing || submissionType == SubmissionType.FilingAndPayment);
        }

        public bool SupportsAtlasType(string atlasType)
        {
            return (atlasType == "Unemployment");
        }

        public bool SupportsJurisdiction(string jurisdiction)
        {
            return (jurisdiction == "US-UT");
        }

        public int Priority { get { return 1; } }

        /// <summary>
        /// Returns a list of all totals needed for the Export to Utah Unemployment.
        /// Every state that uses the Export totalers as part of their filing process must provide an implementation for GetTotals.
        /// The output of GetTotals should not modify the data in the database, instead this method should return a list of calculated totals.
        /// </summary>
        /// <param name="dataProvider">Class that gives access the the ATLAS database.</param>
        /// <returns>List of totals that will be displayed on the preview and included in the electronic filing.</returns>
        public List<EFPTotal> GetTotals(IDataProvider dataProvider,
                                        FilingInfo eFiling,
                                        DateTime reportingPeriodStart,
                                        DateTime reportingPeriodEnd,
                                        List<EFPTotal> totalsFromCreator,
                                        List<EFPError> additionalErrors,
                                        SourceWorkspaceType sourceWorkspaceType)
		{
			// Fixed to the one jurisdiction SupportsJurisdiction accepts, so eFiling and the
			// reporting dates are not read.
			string jurisdiction = "US-UT";
			string stateAbbreviation = "UT";

			List<EFPTotal> totals = new List<EFPTotal>();

			foreach (var employer in dataProvider.CompaniesForState(stateAbbreviation))
            {
                string companyId = (string)employer["CompanyID"];
                string companyName = (string)employer["CompanyName"];
                // Passes null in the category slot instead of a named category, so this one lookup
                // supplies the only liability figure that is reported and validated.
                decimal taxDue = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", null);
                decimal paymentsMade = dataProvider.TotalPaymentHistory(companyId, jurisdiction, "Unemployment", null);

                totals.Add(new EFPTotal("Total Employees", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "QuarterlySutaWages", null), companyId, TotalType.TotalEmployeesAppearingForUnemploymentCompensation, false));
                totals.Add(new EFPTotal("Quarterly Suta Wages", dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbreviation, "QuarterlySutaWages"), companyId, TotalType.TotalWagesPaidInQuarter, false));
                totals.Add(new EFPTotal("Quarterly Suta Excess Wages", dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbreviation, "QuarterlySutaExcessWages"), companyId, TotalType.ExcessWages, false));
                totals.Add(new EFPTotal("Quarterly Suta Taxable Wages", dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbreviation, "QuarterlyTaxableWages"), companyId, TotalType.TaxableWages, false));
                // The rate is read directly from the company record with no adjustment.
                totals.Add(new EFPTotal("Unemployment Tax Rate", employer.GetDecimal("SutaTaxRate"), companyId, TotalType.TaxRate, false));
                totals.Add(new EFPTotal("Quarterly Suta Tax Liability", taxDue, companyId, TotalType.AmountDue, false));

                // This guard is repeated below for validation, so the payment line and the check
                // appear together or not at all.
                if (EFPCore.SupportsPayments(sourceWorkspaceType))
                {
                    totals.Add(new EFPTotal("Quarterly Suta Payments Made", paymentsMade, companyId, TotalType.Payment, false));
                }

				// Hours are summed across employees and passed as double; weeks are cast to int,
				// which drops any fractional part.
				totals.Add(new EFPTotal("Hours Worked", (double)dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbreviation, "HoursWorked"), companyId, TotalType.HoursWorked, false));
				totals.Add(new EFPTotal("Weeks Worked", (int)dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbreviation, "WeeksWorked"), companyId, TotalType.WeeksWorked, false));

				// Each month's count comes from CountEmployeesForStateColumn on its WorkedOn12th
				// column.
				totals.Add(new EFPTotal("Worked On 12th 1", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "WorkedOn12th1", null), companyId, TotalType.WorkedOnThe12thForAnyPartOfOnePayrollPeriodOfTheMonth1, false));
                totals.Add(new EFPTotal("Worked On 12th 2", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "WorkedOn12th2", null), companyId, TotalType.WorkedOnThe12thForAnyPartOfOnePayrollPeriodOfTheMonth2, false));
                totals.Add(new EFPTotal("Worked On 12th 3", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "WorkedOn12th3", null), companyId, TotalType.WorkedOnThe12thForAnyPartOfOnePayrollPeriodOfTheMonth3, false));

                if (EFPCore.SupportsPayments(sourceWorkspaceType))
                {
                    ValidationHelper.ValidatePaymentsEqualLiabilities(taxDue, paymentsMade, additionalErrors, companyName);
                }

                // Added for every company on every call, whether or not payments are supported, so
                // additionalErrors grows by one Warning entry of Informational severity per
                // company.
                additionalErrors.Add(new EFPError("Utah rounds wage totals upon submission, which is reflected in the summary above.", EFPErrorType.Warning, EFPErrorSeverity.Informational, companyId, null, companyName, null, null, 0, null));
            }

			// One block per company, in CompaniesForState order.
			return totals;
        }
	}
}
