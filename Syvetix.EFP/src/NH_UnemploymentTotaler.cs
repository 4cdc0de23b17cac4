/*
 * Produces the New Hampshire unemployment totals for each company the data provider returns for
 * NH. Besides the employer contribution, it handles an administrative contribution whose rate
 * comes from a filing-wide parameter rather than the company record. That rate is subtracted from
 * the company's SUTA rate when a second parameter says it is bundled in. Liabilities by category
 * feed a tax subtotal and a total due, and the total due is compared with payment history when the
 * workspace supports payments.
 */
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;
using System;
using System.Collections.Generic;

namespace Syvetix.EFP
{
    class NH_UnemploymentTotaler : IEFPTotaler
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
            return (jurisdiction == "US-NH");
        }

        public int Priority { get { return 1; } }

        /// <summary>
        /// Returns a list of all totals needed for the Export to New Hampshire Unemployment.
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
			string jurisdiction = "US-NH";
			string stateAbbreviation = "NH";

			List<EFPTotal> totals = new List<EFPTotal>();

			foreach (var employer in dataProvider.CompaniesForState(stateAbbreviation))
            {
                string companyId = (string)employer["CompanyID"];
                string companyName = (string)employer["CompanyName"];
                decimal sutaRate = employer.GetDecimal("SutaTaxRate");
                decimal colTaxDue = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Employer");
                decimal penalty = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Penalty");
                decimal intrest = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Interest");
                // Negated here and subtracted below, so a Credit total of -30 lowers the total due
                // by 30; it has no line of its own among the totals.
                decimal creditDue = -dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Credit");
                decimal acTaxDue = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Administrative Contribution");
                decimal priorUnderpayment = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Previous Underpayment");
                // Contribution plus administrative contribution only; penalty, interest and credit
                // are left out, so this subtotal is for display and is not the validated figure.
                decimal totalTaxDue = colTaxDue + acTaxDue;
                // Worked example: contribution 900, administrative contribution 60, penalty 0,
                // interest 4 and Credit -30 give 900 + 0 + 4 + 60 - 30 = 934, while Total Tax Due
                // shows 960.
                decimal totalDue = colTaxDue + penalty + intrest + acTaxDue - creditDue;
				decimal paymentsMade = dataProvider.TotalPaymentHistory(companyId, jurisdiction, "Unemployment", null); 

                // Read from the e-parameters, so every company in the loop gets the same
                // administrative rate, and the lookup repeats on each pass.
                decimal acRate = dataProvider.GetEParameterDecimal("AdministrativeContributionRate");
                // When this filing-wide flag is set, the stored SUTA rate is taken to include the
                // administrative rate: SutaTaxRate 1.70 with an administrative rate of 0.20
                // reports 1.50 as the Unemployment Tax Rate.
                if (dataProvider.GetEParameterBoolean("IsACRateIncludedInSutaTaxRate"))
                {
                    sutaRate -= acRate;
                }

                totals.Add(new EFPTotal("Total Employees", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "QuarterlySutaWages", null), companyId, TotalType.TotalEmployeesAppearingForUnemploymentCompensation, false));
                totals.Add(new EFPTotal("Worked On 12th of Month 1", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "WorkedOn12th1", null), companyId, TotalType.WorkedOnThe12thForAnyPartOfOnePayrollPeriodOfTheMonth1, false));
                totals.Add(new EFPTotal("Worked On 12th of Month 2", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "WorkedOn12th2", null), companyId, TotalType.WorkedOnThe12thForAnyPartOfOnePayrollPeriodOfTheMonth2, false));
                totals.Add(new EFPTotal("Worked On 12th of Month 3", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "WorkedOn12th3", null), companyId, TotalType.WorkedOnThe12thForAnyPartOfOnePayrollPeriodOfTheMonth3, false));
                totals.Add(new EFPTotal("Total Wages Paid", dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbreviation, "QuarterlySutaWages"), companyId, TotalType.TotalWagesPaidInQuarter, false));
                totals.Add(new EFPTotal("Excess Wages", dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbreviation, "QuarterlySutaExcessWages"), companyId, TotalType.ExcessWages, false));
                totals.Add(new EFPTotal("Taxable Wages", dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbreviation, "QuarterlyTaxableWages"), companyId, TotalType.TaxableWages, false));
                totals.Add(new EFPTotal("Unemployment Tax Rate", (decimal)sutaRate, companyId, TotalType.TaxRate, false));
                totals.Add(new EFPTotal("Contribution Due", colTaxDue, companyId, TotalType.AmountDue, false));
                // The administrative rate and amount are tagged TotalLiability, the same type as
                // Total Tax Due and Total Amount Due; only the labels distinguish them.
                totals.Add(new EFPTotal("Administrative Contribution Rate", acRate, companyId, TotalType.TotalLiability, false));
                totals.Add(new EFPTotal("Administrative Contribution Due", acTaxDue, companyId, TotalType.TotalLiability, false));
                totals.Add(new EFPTotal("Total Tax Due", totalTaxDue, companyId, TotalType.TotalLiability, false));
                totals.Add(new EFPTotal("Penalty", penalty, companyId, TotalType.Penalty, false));
                totals.Add(new EFPTotal("Interest", intrest, companyId, TotalType.Interest, false));
                totals.Add(new EFPTotal("Total Amount Due", totalDue, companyId, TotalType.TotalLiability, false));

                // The payments line and the validation share this guard, so both appear together
                // or not at all.
                if (EFPCore.SupportsPayments(sourceWorkspaceType))
                {
                    totals.Add(new EFPTotal("Payments Made", paymentsMade, companyId, TotalType.TotalPaymentAmount, false));
                    ValidationHelper.ValidatePaymentsEqualLiabilities(totalDue, paymentsMade, additionalErrors, companyName);
                }
            }

			// One block per company, in CompaniesForState order.
			return totals;
		}
    }
}
