/*
 * Produces the Nebraska unemployment totals for each company the data provider returns for NE.
 * Each company's block covers employee counts, summed wages, the tax rate, each liability category
 * and the resulting amount due. Unlike Maine, the jurisdiction and state code are fixed constants,
 * and all employee and wage figures are aggregated from employee columns by the data provider.
 * When the workspace supports payments, the payment history is reported and compared with the
 * computed total due.
 */
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;
using System;
using System.Collections.Generic;

namespace Syvetix.EFP
{
    class NE_UnemploymentTotaler : IEFPTotaler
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
            // Exact match only, so any other spelling or suffix is rejected.
            return (jurisdiction == "US-NE");
        }

        public int Priority { get { return 4; } }

        /// <summary>
        /// Returns a list of all totals needed for the Export to Nebraska Unemployment.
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
			// Fixed values rather than eFiling.Jurisdiction; they equal the only jurisdiction
			// SupportsJurisdiction accepts, so eFiling and the period dates are never consulted.
			string jurisdiction = "US-NE";
			string stateAbbreviation = "NE";

			List<EFPTotal> totals = new List<EFPTotal>();

			foreach (var employer in dataProvider.CompaniesForState(stateAbbreviation))
            {
                string companyId = (string)employer["CompanyID"];
                string companyName = (string)employer["CompanyName"];
                decimal sutaRate = employer.GetDecimal("SutaTaxRate");
                decimal taxDue = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Employer");
                decimal penalty = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Penalty");
                decimal intrest = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Interest");
                // The Credit category is negated into creditDue and then subtracted below, so the
                // Credit liability's own value is effectively added back: if it totals -50,
                // creditDue is 50 and the total falls by 50.
                decimal creditDue = -dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Credit");
                decimal adjustment = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Adjustment");
                // Worked example: Employer 500, Penalty 10, Interest 5, Adjustment 0 and Credit
                // -50 give 500 + 10 + 5 + 0 - 50 = 465. This figure is both the Total Amount Due
                // line and the amount checked against payments.
                decimal totalDue = taxDue + penalty + intrest + adjustment - creditDue;
				decimal paymentsMade = dataProvider.TotalPaymentHistory(companyId, jurisdiction, "Unemployment", null); 

                // Counts use CountEmployeesForStateColumn on the named column, while the wage
                // lines sum columns with TotalEmployeesForStateColumn, so Total Employees and
                // Total Wages Paid both derive from QuarterlySutaWages.
                totals.Add(new EFPTotal("Total Employees", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "QuarterlySutaWages", null), companyId, TotalType.TotalEmployeesAppearingForUnemploymentCompensation, false));
                totals.Add(new EFPTotal("Worked On 12th of Month 1", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "WorkedOn12th1", null), companyId, TotalType.WorkedOnThe12thForAnyPartOfOnePayrollPeriodOfTheMonth1, false));
                totals.Add(new EFPTotal("Worked On 12th of Month 2", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "WorkedOn12th2", null), companyId, TotalType.WorkedOnThe12thForAnyPartOfOnePayrollPeriodOfTheMonth2, false));
                totals.Add(new EFPTotal("Worked On 12th of Month 3", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "WorkedOn12th3", null), companyId, TotalType.WorkedOnThe12thForAnyPartOfOnePayrollPeriodOfTheMonth3, false));
                totals.Add(new EFPTotal("Total Wages Paid", dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbreviation, "QuarterlySutaWages"), companyId, TotalType.TotalWagesPaidInQuarter, false));
                totals.Add(new EFPTotal("Excess Wages", dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbreviation, "QuarterlySutaExcessWages"), companyId, TotalType.ExcessWages, false));
                totals.Add(new EFPTotal("Taxable Wages", dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbreviation, "QuarterlyTaxableWages"), companyId, TotalType.TaxableWages, false));
                // sutaRate is already decimal, so the cast leaves it unchanged; unlike Maine, no
                // fund rate is subtracted from it.
                totals.Add(new EFPTotal("Unemployment Tax Rate", (decimal)sutaRate, companyId, TotalType.TaxRate, false));
                totals.Add(new EFPTotal("Contribution Due", taxDue, companyId, TotalType.AmountDue, false));
                // Previous Overpayment carries the negated Credit value, so in the example above
                // it shows 50.
                totals.Add(new EFPTotal("Previous Overpayment", creditDue, companyId, TotalType.Credit, false));
                // Adjustment is tagged TotalLiability, the same type as the final total, so only
                // the label tells these two lines apart.
                totals.Add(new EFPTotal("Adjustment", adjustment, companyId, TotalType.TotalLiability, false));
                totals.Add(new EFPTotal("Penalty", penalty, companyId, TotalType.Penalty, false));
                totals.Add(new EFPTotal("Interest", intrest, companyId, TotalType.Interest, false));
                totals.Add(new EFPTotal("Total Amount Due", totalDue, companyId, TotalType.TotalLiability, false));

                // The payment line and the validation share one guard, so workspaces without
                // payment support get neither.
                if (EFPCore.SupportsPayments(sourceWorkspaceType))
                {
                    totals.Add(new EFPTotal("Payments Made", paymentsMade, companyId, TotalType.TotalPaymentAmount, false));
                    ValidationHelper.ValidatePaymentsEqualLiabilities(totalDue, paymentsMade, additionalErrors, companyName);
                }
            }

			return totals;
        }
	}
}
