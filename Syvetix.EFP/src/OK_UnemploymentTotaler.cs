/*
 * Produces the Oklahoma unemployment totals for each company the data provider returns for OK.
 * Each block holds employee counts and summed wages, the stored contribution rate unchanged, and
 * each liability category, including a previous underpayment. The categories are combined into a
 * total due that is reported and, when the workspace supports payments, checked against payment
 * history.
 */
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;
using System;
using System.Collections.Generic;

namespace Syvetix.EFP
{
    class OK_UnemploymentTotaler : IEFPTotaler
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
            return (jurisdiction == "US-OK");
        }

        public int Priority { get { return 4; } }

        /// <summary>
        /// Returns a list of all totals needed for the Export to Oklahoma Unemployment.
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
            // Fixed to the one jurisdiction SupportsJurisdiction accepts; eFiling and the
            // reporting dates are not read.
            string jurisdiction = "US-OK";
            string stateAbbreviation = "OK";

            List<EFPTotal> totals = new List<EFPTotal>();

            foreach (var employer in dataProvider.CompaniesForState(stateAbbreviation))
            {
                string companyId = (string)employer["CompanyID"];
                string companyName = (string)employer["CompanyName"];
                decimal sutaTaxRate = employer.GetDecimal("SutaTaxRate");
                decimal colTaxDue = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Employer");
                // okiiTaxDue holds the Interest category total and feeds the Interest line.
                decimal okiiTaxDue = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Interest");
                // Negated here and subtracted in totalDue, so a Credit total of -100 lowers the
                // total due by 100.
                decimal okCreditDue = -dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Credit");
                // Previous Underpayment is added to the total due and reported as
                // AdditionalLiability.
                decimal okPriorUnderpayment = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Previous Underpayment");
                decimal okPenaltyDue = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Penalty");
                // Worked example: contributions 1200, penalty 25, interest 8, previous
                // underpayment 40 and Credit -100 give 1200 + 25 + 8 + 40 - 100 = 1173.
                decimal totalDue = colTaxDue + okPenaltyDue + okiiTaxDue + okPriorUnderpayment - okCreditDue;
                decimal paymentsMade = dataProvider.TotalPaymentHistory(companyId, jurisdiction, "Unemployment", null);
               
                // Counts use CountEmployeesForStateColumn per column, while the wage lines sum
                // employee columns with TotalEmployeesForStateColumn.
                totals.Add(new EFPTotal("Total Employees", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "QuarterlySutaWages", null), companyId, TotalType.TotalEmployeesAppearingForUnemploymentCompensation, false));
                totals.Add(new EFPTotal("Worked On 12th of Month 1", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "WorkedOn12th1", null), companyId, TotalType.WorkedOnThe12thForAnyPartOfOnePayrollPeriodOfTheMonth1, false));
                totals.Add(new EFPTotal("Worked On 12th of Month 2", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "WorkedOn12th2", null), companyId, TotalType.WorkedOnThe12thForAnyPartOfOnePayrollPeriodOfTheMonth2, false));
                totals.Add(new EFPTotal("Worked On 12th of Month 3", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "WorkedOn12th3", null), companyId, TotalType.WorkedOnThe12thForAnyPartOfOnePayrollPeriodOfTheMonth3, false));
                totals.Add(new EFPTotal("Total Wages Paid", dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbreviation, "QuarterlySutaWages"), companyId, TotalType.TotalWagesPaidInQuarter, false));
                totals.Add(new EFPTotal("Excess Wages", dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbreviation, "QuarterlySutaExcessWages"), companyId, TotalType.ExcessWages, false));
                totals.Add(new EFPTotal("Taxable Wages", dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbreviation, "QuarterlyTaxableWages"), companyId, TotalType.TaxableWages, false));
                // The rate is reported as stored; no component is subtracted from it.
                totals.Add(new EFPTotal("Contribution Tax Rate", sutaTaxRate, companyId, TotalType.TaxRate, false));
                totals.Add(new EFPTotal("Contributions Due", colTaxDue, companyId, TotalType.AmountDue, false));
                totals.Add(new EFPTotal("Interest", okiiTaxDue, companyId, TotalType.Interest, false));
                totals.Add(new EFPTotal("Penalty", okPenaltyDue, companyId, TotalType.Penalty, false));
                // Shows the negated Credit value, 100 in the example above.
                totals.Add(new EFPTotal("Credit", okCreditDue, companyId, TotalType.Credit, false));
                totals.Add(new EFPTotal("Previous Underpayment", okPriorUnderpayment, companyId, TotalType.AdditionalLiability, false));
                totals.Add(new EFPTotal("Total Amount Due", totalDue, companyId, TotalType.TotalLiability, false));

                // The payments line and the validation share this guard, so both appear together
                // or not at all.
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
