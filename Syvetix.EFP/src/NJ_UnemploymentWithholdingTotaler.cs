/*
 * Builds the per-company totals for a New Jersey Unemployment-Withholding filing. For each company
 * in the state taken from the filing's jurisdiction, GetTotals collects SUTA wages and liability,
 * hours and weeks, worked-on-12th counts and state income tax totals. It then runs three parallel
 * blocks, for employee disability, employer disability and family leave insurance. Each block
 * reads a rate, wage base, taxable wages, excess wages and tax amount through the
 * additional-wage-base queries. A block's totals are added only when the company's subject wages
 * are positive, and an error is recorded when those subject wages differ from the queried taxable
 * wages. Payment totals and the payments-versus-liabilities check depend on the source workspace
 * supporting payments.
 */
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Syvetix.EFP
{
    public class NJ_UnemploymentWithholdingTotaler : IEFPTotaler
    {
        /// <summary>
        /// Returns true for plain filings and for filings with payment, and false for any other
        /// submission type.
        /// </summary>
        public bool SupportsSubmissionType(SubmissionType submissionType)
        {
            return submissionType == SubmissionType.Filing || submissionType == SubmissionType.FilingAndPayment;
        }

        public bool SupportsAtlasType(string atlasType)
        {
            return atlasType == "Unemployment-Withholding";
        }

        /// <summary>
        /// Only the exact, case-sensitive string "US-NJ" matches.
        /// </summary>
        public bool SupportsJurisdiction(string jurisdiction)
        {
            return jurisdiction == "US-NJ";
        }

        public int Priority
        {
            get { return 3; }
        }

        public List<EFPTotal> GetTotals(IDataProvider dataProvider, FilingInfo eFiling, DateTime reportingPeriodStart, DateTime reportingPeriodEnd, List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType)
        {
            List<EFPTotal> result = new List<EFPTotal>();

            // Characters 3 and 4 give the state code, e.g. "US-NJ" becomes "NJ". A jurisdiction
            // shorter than five characters makes Substring throw ArgumentOutOfRangeException.
            var state = eFiling.Jurisdiction.Substring(3, 2); //strip scope off

            foreach (var company in dataProvider.CompaniesForState(state))
            {
                var companyID = company.GetString("CompanyID");
                var companyName = company.GetString("CompanyName");

                // SHOULD MATCH WITH MTEBYDATA
                var sutaTaxRate = company.GetDecimal("SutaTaxRate");

                // Read once because it feeds both the reported state tax withheld total and the
                // liability side of the closing check.
                var quarterlyITaxWithheld = dataProvider.TotalEmployeesForStateColumn(companyID, state, "QuarterlyStateTaxWithheld");
                var incomeTaxPaymentsMade = dataProvider.TotalPaymentHistory(companyID, eFiling.Jurisdiction, "Withholding");

                // SHOULD MATCH WITH MTEBYDATA
                var totalTaxLiability = dataProvider.TotalLiability(companyID, eFiling.Jurisdiction, "Unemployment");

                // totalTaxLiability above is queried with the Unemployment type and no subtype.
                // That same value is reported twice, as the Quarterly Suta Tax Liability and as
                // the Gross SUTA Tax Amount further down. Both it and these SUTA payments enter
                // the closing check.
                var sutaPaymentsMade = dataProvider.TotalPaymentHistory(companyID, eFiling.Jurisdiction, "Unemployment");


                // The employee count comes from TotalEmployees(companyID) with no state argument,
                // unlike the state-filtered column sums around it.
                result.Add(new EFPTotal("Total Employees", dataProvider.TotalEmployees(companyID), companyID, TotalType.TotalEmployees));
                result.Add(new EFPTotal("Unemployment Tax Rate", sutaTaxRate, companyID, TotalType.UnemploymentTaxRate)); //not totaled

                // 14G
                result.Add(new EFPTotal("Quarterly Suta Wages", dataProvider.TotalEmployeesForStateColumn(companyID, state, "QuarterlySutaWages"), companyID, TotalType.Quarterly_SUTA_Gross_Wages));

                // 14H
                result.Add(new EFPTotal("Quarterly Suta Taxable Wages", dataProvider.TotalEmployeesForStateColumn(companyID, state, "QuarterlyTaxableWages"), companyID, TotalType.Quarterly_SUTA_Taxable_Wages));

                // 14I
                result.Add(new EFPTotal("Quarterly Suta Excess Wages", dataProvider.TotalEmployeesForStateColumn(companyID, state, "QuarterlySutaExcessWages"), companyID, TotalType.Quarterly_SUTA_Excess_Wages));

                result.Add(new EFPTotal("Quarterly Suta Tax Liability", totalTaxLiability, companyID, TotalType.Quarterly_SUTA_Tax_Liability));

                // Without payment support this total is left out of the list rather than reported
                // as zero.
                if (EFPCore.SupportsPayments(sourceWorkspaceType))
                {
                    result.Add(new EFPTotal("Quarterly Suta Payments Made", sutaPaymentsMade, companyID, TotalType.Quarterly_SUTA_Payments_Made));
                }
                result.Add(new EFPTotal("Hours Worked", (double)dataProvider.TotalEmployeesForStateColumn(companyID, state, "HoursWorked"), companyID, TotalType.HoursWorked));
                // The int cast truncates weeks, e.g. 12.9 becomes 12, while hours keep their
                // fraction as a double.
                result.Add(new EFPTotal("Weeks Worked", (int)dataProvider.TotalEmployeesForStateColumn(companyID, state, "WeeksWorked"), companyID, TotalType.WeeksWorked));
                // These three totals use CountEmployeesForStateColumn, so they hold counts rather
                // than column sums.
                result.Add(new EFPTotal("Worked On 12th 1", dataProvider.CountEmployeesForStateColumn(companyID, state, "WorkedOn12th1"), companyID, TotalType.WorkedOn12th1));
                result.Add(new EFPTotal("Worked On 12th 2", dataProvider.CountEmployeesForStateColumn(companyID, state, "WorkedOn12th2"), companyID, TotalType.WorkedOn12th2));
                result.Add(new EFPTotal("Worked On 12th 3", dataProvider.CountEmployeesForStateColumn(companyID, state, "WorkedOn12th3"), companyID, TotalType.WorkedOn12th3));

                // State wages and tax withheld are reported under the Quarterly_IT total types,
                // while the California totaler reports the same columns under
                // QuarterlyUnemployment types.
                result.Add(new EFPTotal("Quarterly State Wages", dataProvider.TotalEmployeesForStateColumn(companyID, state, "QuarterlyStateWages"), companyID, TotalType.Quarterly_IT_Gross_Wages));
                result.Add(new EFPTotal("Quarterly State Tax Withheld", quarterlyITaxWithheld, companyID, TotalType.Quarterly_IT_Taxes_Withheld));


                //EMPLOYEE CONTRIBUTIONS SECTION

                decimal DIRate = dataProvider.GetEParameterDecimal("EmployeeDisabilityTaxRate");

                // Each of the three contribution blocks repeats the same four queries with a
                // different subtype. They are the wage base for the jurisdiction, then the
                // company's taxable wages, excess wages and tax amount, all as of
                // reportingPeriodEnd. The tax amount query also receives the rate read just before
                // it.
                var DIAdditionalWageBase = dataProvider.AdditionalWageBase(eFiling.Jurisdiction, "Unemployment", "Employee Disability", reportingPeriodEnd);
                // Only the first row's ReturnValue is read from each query, and it is cast to
                // decimal.
                var DIWageBase = (decimal)(DIAdditionalWageBase.FirstOrDefault()["ReturnValue"]);

                var DIAdditionalTaxWages = dataProvider.AdditionalWageBaseTotalTaxableWages(companyID, state, "Unemployment", "Employee Disability", reportingPeriodEnd);
                var DITaxWages = (decimal)(DIAdditionalTaxWages.FirstOrDefault()["ReturnValue"]);

                var DIAdditionalExcessWages = dataProvider.AdditionalWageBaseTotalExcessWages(companyID, state, "Unemployment", "Employee Disability", reportingPeriodEnd);
                var DIExcessWages = (decimal)(DIAdditionalExcessWages.FirstOrDefault()["ReturnValue"]);

                var DIAdditionalTaxed = dataProvider.AdditionalWageBaseTotalTaxAmount(companyID, state, "Unemployment", "Employee Disability", reportingPeriodEnd, DIRate);
                var DIAmountTaxed = (decimal)(DIAdditionalTaxed.FirstOrDefault()["ReturnValue"]);

                #region EmployeeDisabilityRate
                // The employer block uses the Disability subtype and the DisabilityTaxRate
                // parameter, which are separate from the Employee Disability subtype and
                // EmployeeDisabilityTaxRate used above.
                decimal DisabilityRate = dataProvider.GetEParameterDecimal("DisabilityTaxRate");

                var DisabilityAdditionalWageBase = dataProvider.AdditionalWageBase(eFiling.Jurisdiction, "Unemployment", "Disability", reportingPeriodEnd);
                var DisabilityWageBase = (decimal)(DisabilityAdditionalWageBase.FirstOrDefault()["ReturnValue"]);

                var DisabilityAdditionalTaxWages = dataProvider.AdditionalWageBaseTotalTaxableWages(companyID, state, "Unemployment", "Disability", reportingPeriodEnd);
                var DisabilityTaxWages = (decimal)(DisabilityAdditionalTaxWages.FirstOrDefault()["ReturnValue"]);

                var DisabilityAdditionalExcessWages = dataProvider.AdditionalWageBaseTotalExcessWages(companyID, state, "Unemployment", "Disability", reportingPeriodEnd);
                var DisabilityExcessWages = (decimal)(DisabilityAdditionalExcessWages.FirstOrDefault()["ReturnValue"]);

                var DisabilityAdditionalTaxed = dataProvider.AdditionalWageBaseTotalTaxAmount(companyID, state, "Unemployment", "Disability", reportingPeriodEnd, DisabilityRate);
                var DisabilityAmountTaxed = (decimal)(DisabilityAdditionalTaxed.FirstOrDefault()["ReturnValue"]);
                #endregion

                // The family leave block follows the same four-query pattern with the Family Leave
                // Insurance subtype and the FamilyLeaveTaxRate parameter.
                decimal FLIRate = dataProvider.GetEParameterDecimal("FamilyLeaveTaxRate");

                var FLIAdditionalWageBase = dataProvider.AdditionalWageBase(eFiling.Jurisdiction, "Unemployment", "Family Leave Insurance", reportingPeriodEnd);
                var FLIWageBase = (decimal)(FLIAdditionalWageBase.FirstOrDefault()["ReturnValue"]);

                var FLIAdditionalTaxWages = dataProvider.AdditionalWageBaseTotalTaxableWages(companyID, state, "Unemployment", "Family Leave Insurance", reportingPeriodEnd);
                var FLITaxWages = (decimal)(FLIAdditionalTaxWages.FirstOrDefault()["ReturnValue"]);

                var FLIAdditionalExcessWages = dataProvider.AdditionalWageBaseTotalExcessWages(companyID, state, "Unemployment", "Family Leave Insurance", reportingPeriodEnd);
                var FLIExcessWages = (decimal)(FLIAdditionalExcessWages.FirstOrDefault()["ReturnValue"]);

                var FLIAdditionalTaxed = dataProvider.AdditionalWageBaseTotalTaxAmount(companyID, state, "Unemployment", "Family Leave Insurance", reportingPeriodEnd, FLIRate);
                var FLIAmountTaxed = (decimal)(FLIAdditionalTaxed.FirstOrDefault()["ReturnValue"]);





                // Subject wages from TotalSubjectWages decide whether the employee DI totals are
                // reported. The liability total is built before the test but added only inside it.
                // So a company whose subject wages are zero or negative reports none of the four
                // employee DI totals and skips the mismatch check.
                var sumOfEmployeeDIWages = dataProvider.TotalSubjectWages(companyID, eFiling.Jurisdiction, "Unemployment", "Employee Disability");
                EFPTotal liabilityEDI = new EFPTotal();
                var allLiabilitiesEDI = dataProvider.TotalLiability(companyID, eFiling.Jurisdiction, "Unemployment", "Employee Disability");
                liabilityEDI.Label = "Employee TDI Tax Amount";
                liabilityEDI.TotalValue = allLiabilitiesEDI;
                liabilityEDI.CompanyID = companyID;
                liabilityEDI.TotalType = TotalType.NJ_Employee_DI_Liability;

                if (sumOfEmployeeDIWages > 0.0M)
                {
                    // This is actually only needed for employee contributions
                    // but it's fine to add it for employer contributions, especially because 
                    // the tax amount only gets included for non-zero values
                    result.Add(new EFPTotal("Employee TDI Wage Base", DIWageBase, companyID, TotalType.NJ_DI_Wage_Base));
                    result.Add(new EFPTotal("Employee TDI Taxable Wages", sumOfEmployeeDIWages, companyID, TotalType.NJ_DI_Wages_Taxable));
                    result.Add(new EFPTotal("Employee TDI Excess Wages", DIExcessWages, companyID, TotalType.NJ_DI_Excess_Wages));
                    result.Add(liabilityEDI);
                    // Subject wages must equal the queried taxable wages exactly. For example,
                    // 52,000.00 against 51,999.50 adds an Error-severity Totals error tied to this
                    // company and field, while the totals already added stay in the result.
                    if (sumOfEmployeeDIWages != DITaxWages)
                    {
                        additionalErrors.Add(new EFPError($"The employee DI Taxable Wages {sumOfEmployeeDIWages} does not match the company disability liability {DITaxWages}. Please correct this information before completing your submission. If you recently made an edit, ensure your edit was made to both totals.", EFPErrorType.Totals, EFPErrorSeverity.Error, companyID, fieldname: "QuarterlyEmployeeDisabilityTaxableWages", companyName: company.GetString("CompanyName")));
                    }
                }

                // The employer disability contribution follows the same pattern. It reuses the
                // NJ_DI wage base, taxable and excess total types under employer labels, with
                // NJ_Employer_DI_Liability for the tax amount.
                var sumOfEmployerDIWages = dataProvider.TotalSubjectWages(companyID, eFiling.Jurisdiction, "Unemployment", "Disability");
                EFPTotal liabilityDI = new EFPTotal();
                var allLiabilitiesDI = dataProvider.TotalLiability(companyID, eFiling.Jurisdiction, "Unemployment", "Disability");
                liabilityDI.Label = "Employer TDI Tax Amount";
                liabilityDI.TotalValue = allLiabilitiesDI;
                liabilityDI.CompanyID = companyID;
                liabilityDI.TotalType = TotalType.NJ_Employer_DI_Liability;

                if (sumOfEmployerDIWages > 0.0M)
                {
                    // This is actually only needed for employee contributions
                    // but it's fine to add it for employer contributions, especially because 
                    // the tax amount only gets included for non-zero values
                    result.Add(new EFPTotal("Employer TDI Wage Base", DisabilityWageBase, companyID, TotalType.NJ_DI_Wage_Base));
                    result.Add(new EFPTotal("Employer TDI Taxable Wages", sumOfEmployerDIWages, companyID, TotalType.NJ_DI_Wages_Taxable));
                    result.Add(new EFPTotal("Employer TDI Excess Wages", DisabilityExcessWages, companyID, TotalType.NJ_DI_Excess_Wages));

                    result.Add(liabilityDI);
                    // Any difference, even a cent, adds an Error-severity Totals error naming the
                    // employer DI taxable wages field.
                    if (sumOfEmployerDIWages != DisabilityTaxWages)
                    {
                        additionalErrors.Add(new EFPError($"The employer DI Taxable Wages {sumOfEmployerDIWages} does not match the company disability liability {DisabilityTaxWages}. Please correct this information before completing your submission. If you recently made an edit, ensure your edit was made to both totals.", EFPErrorType.Totals, EFPErrorSeverity.Error, companyID, fieldname: "QuarterlyEmployerDITaxableWages", companyName: company.GetString("CompanyName")));
                    }
                }

                // The family leave contribution follows the same gate: subject wages above zero
                // add the wage base, taxable wages, excess wages and liability, then compare the
                // subject wages with the queried taxable wages.
                var sumOfFLIWages = dataProvider.TotalSubjectWages(companyID, eFiling.Jurisdiction, "Unemployment", "Family Leave Insurance");
                EFPTotal liabilityFLI = new EFPTotal();
                var allLiabilitiesFLI = dataProvider.TotalLiability(companyID, eFiling.Jurisdiction, "Unemployment", "Family Leave Insurance");
                liabilityFLI.Label = "Employee FLI Tax Amount";
                liabilityFLI.TotalValue = allLiabilitiesFLI;
                liabilityFLI.CompanyID = companyID;
                liabilityFLI.TotalType = TotalType.NJ_Employee_FLI_Liability;

                if (sumOfFLIWages > 0.0M)
                {
                    result.Add(new EFPTotal("Employee FLI Wage Base", FLIWageBase, companyID, TotalType.NJ_FLI_Wage_Base));
                    result.Add(new EFPTotal("Employee FLI Taxable Wages", sumOfFLIWages, companyID, TotalType.NJ_FLI_Taxable_Wages));
                    result.Add(new EFPTotal("Employee FLI Excess Wages", FLIExcessWages, companyID, TotalType.NJ_FLI_Excess_Wages));

                result.Add(liabilityFLI);
                    if (sumOfFLIWages != FLITaxWages)
                    {
                        additionalErrors.Add(new EFPError($"The employee FLI Taxable Wages {sumOfFLIWages} does not match the company disability liability {FLITaxWages}. Please correct this information before completing your submission. If you recently made an edit, ensure your edit was made to both totals.", EFPErrorType.Totals, EFPErrorSeverity.Error, companyID, fieldname: "QuarterlyEmployeeFLITaxableWages", companyName: company.GetString("CompanyName")));
                    }
                }

                // Added for every company regardless of the subject-wage tests above, and it takes
                // its value from the family leave excess wages.
                result.Add(new EFPTotal("FLI And Employee DI Excess Wages", FLIExcessWages, companyID, TotalType.NJ_EmployeeExcessWagesEmpDIFLI));

                // The same unemployment liability reported earlier as the Quarterly Suta Tax
                // Liability is repeated here under the NJ employer UI tax type.
                result.Add(new EFPTotal("Gross SUTA Tax Amount", totalTaxLiability, companyID, TotalType.NJ_Employer_UITax));

                if (EFPCore.SupportsPayments(sourceWorkspaceType))
                {
                    // Withholding payment history is reported only for workspaces that support
                    // payments.
                    result.Add(new EFPTotal("Quarterly State Payments Made", incomeTaxPaymentsMade, companyID, TotalType.Quarterly_IT_Payments_Made));
                }

                if (EFPCore.SupportsPayments(sourceWorkspaceType))
                {
                    // The liability side is state tax withheld + SUTA liability, and the payment
                    // side is withholding payments + unemployment payments; e.g. 800 + 400 = 1,200
                    // against 900 + 300 = 1,200 balances. The disability and family leave
                    // liabilities are not part of either side.
                    ValidationHelper.ValidatePaymentsEqualLiabilities(quarterlyITaxWithheld + totalTaxLiability, incomeTaxPaymentsMade + sutaPaymentsMade, additionalErrors, companyName);
                }
            }


            return result;
        }

    }
}
