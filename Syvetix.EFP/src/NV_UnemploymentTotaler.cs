/*
 * Produces the Nevada unemployment totals for each company the data provider returns for NV. These
 * include a Career Enhancement Program charge, whose rate is a filing-wide parameter, and two
 * separate late-filing penalties. Unlike the other totalers here, it supports only plain Filing
 * submissions. It also reads the prior credit from payment history under a Credit type instead of
 * from a liability category. The computed total due is reported and, when payments are supported,
 * validated against the unemployment payment history.
 */
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;
using System;
using System.Collections.Generic;

namespace Syvetix.EFP
{
    class NV_UnemploymentTotaler : IEFPTotaler
	{
        public bool SupportsSubmissionType(SubmissionType submissionType)
        {
            // FilingAndPayment is not accepted, unlike the other totalers in this document.
            return (submissionType == SubmissionType.Filing);
        }

        public bool SupportsAtlasType(string atlasType)
        {
            return (atlasType == "Unemployment");
        }
        
        public bool SupportsJurisdiction(string jurisdiction)
        {
            return (jurisdiction == "US-NV");
        }

        public int Priority { get { return 1; } }

        /// <summary>
        /// Returns a list of all totals needed for the Export to Nevada Unemployment.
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
			string jurisdiction = "US-NV";
			string stateAbbreviation = "NV";

			List<EFPTotal> totals = new List<EFPTotal>();

			foreach (var employer in dataProvider.CompaniesForState(stateAbbreviation))
            {
                string companyId = (string)employer["CompanyID"];
                string companyName = (string)employer["CompanyName"];
                decimal suraTaxRate = employer.GetDecimal("SutaTaxRate");//assumes the sura rate is stored in SutaTaxRate
                // The CEP rate is one e-parameter shared by every company and is fetched again on
                // each pass of the loop.
                decimal ceTaxRate = dataProvider.GetEParameterDecimal("CareerEnhancementProgramRate");
                // With the flag set, a stored rate of 3.00 and a CEP rate of 0.05 leave 2.95 as
                // the reported unemployment rate; the CEP rate is still reported on its own line.
                if (dataProvider.GetEParameterBoolean("IsCEPRateIncludedInSutaRate"))
                {
                    suraTaxRate -= ceTaxRate;
                }
                
                decimal taxDue = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Employer");
                decimal ceTaxDue = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Career Enhancement Program");
                // Two penalty categories are looked up, the general late-filing charge and the
                // after-ten-days charge, and both enter totalDue.
                decimal filingPenalty = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Late Filing Penalty");
                decimal fileLateTenDays = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Late Filing After 10 Days Penalty");
                decimal intrest = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Interest");
                decimal creditAmt = -dataProvider.TotalPaymentHistory(companyId, jurisdiction, "Credit", null); //flipped because liabilities are positive and payments are negative, also credits are classified as payments
                // Worked example: tax 800, CEP 40, no penalties or interest, and a Credit payment
                // history of -100 (so creditAmt is 100) give 800 + 40 + 0 + 0 + 0 - 100 = 740.
                decimal totalDue = taxDue + ceTaxDue + filingPenalty + intrest + fileLateTenDays - creditAmt;
				decimal paymentsMade = dataProvider.TotalPaymentHistory(companyId, jurisdiction, "Unemployment", null); 

                // Counts use CountEmployeesForStateColumn per column, and the three wage lines sum
                // employee columns with TotalEmployeesForStateColumn.
                totals.Add(new EFPTotal("Total Employees", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "QuarterlySutaWages", null), companyId, TotalType.TotalEmployeesAppearingForUnemploymentCompensation, false));
                totals.Add(new EFPTotal("Worked On 12th of Month 1", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "WorkedOn12th1", null), companyId, TotalType.WorkedOnThe12thForAnyPartOfOnePayrollPeriodOfTheMonth1, false));
                totals.Add(new EFPTotal("Worked On 12th of Month 2", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "WorkedOn12th2", null), companyId, TotalType.WorkedOnThe12thForAnyPartOfOnePayrollPeriodOfTheMonth2, false));
                totals.Add(new EFPTotal("Worked On 12th of Month 3", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "WorkedOn12th3", null), companyId, TotalType.WorkedOnThe12thForAnyPartOfOnePayrollPeriodOfTheMonth3, false));
                totals.Add(new EFPTotal("Total Gross Wages", dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbreviation, "QuarterlySutaWages"), companyId, TotalType.TotalWagesPaidInQuarter, false));
                totals.Add(new EFPTotal("Less Excess Wages", dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbreviation, "QuarterlySutaExcessWages"), companyId, TotalType.ExcessWages, false));
                totals.Add(new EFPTotal("Taxable Wages", dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbreviation, "QuarterlyTaxableWages"), companyId, TotalType.TaxableWages, false));
                totals.Add(new EFPTotal("Unemployment Tax Rate", (decimal)suraTaxRate, companyId, TotalType.TaxRate, false));
                // The employer liability is tagged LiabilityForThisFiling and the final total
                // AmountDue; the other totalers use AmountDue for the employer figure and
                // TotalLiability for the total.
                totals.Add(new EFPTotal("Unemployment Amount Due", taxDue, companyId, TotalType.LiabilityForThisFiling, false));
                totals.Add(new EFPTotal("Career Enhancement Program Rate", ceTaxRate, companyId, TotalType.TotalLiability, false));
                totals.Add(new EFPTotal("Career Enhancement Program Amount Due", ceTaxDue, companyId, TotalType.TotalLiability, false));
                // Reported as the positive creditAmt, 100 in the example above.
                totals.Add(new EFPTotal("Prior Credit", creditAmt, companyId, TotalType.Credit, false));
                totals.Add(new EFPTotal("Charge For Late Filing", filingPenalty, companyId, TotalType.Penalty, false));
                // The after-ten-days charge is tagged TotalLiability rather than Penalty, so only
                // its label sets it apart from the other TotalLiability lines.
                totals.Add(new EFPTotal("Additional Charge For Late Filing", fileLateTenDays, companyId, TotalType.TotalLiability, false));
                totals.Add(new EFPTotal("Interest on Past Due Conributions", intrest, companyId, TotalType.Interest, false));
                totals.Add(new EFPTotal("Total Payment Due", totalDue, companyId, TotalType.AmountDue, false));
                // The payments line and the validation share this guard; without payment support,
                // neither appears.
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
