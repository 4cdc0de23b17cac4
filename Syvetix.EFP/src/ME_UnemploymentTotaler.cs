/*
 * Builds the Maine unemployment totals for each company the data provider returns for the state,
 * as one block of EFPTotal lines per company, and can check each company's payments against its
 * liabilities. The three Supports methods and Priority only say which filings this class handles;
 * all calculation happens in GetTotals. GetTotals reads most counts and wages straight from the
 * company record. It pulls the employer, CSSF and UPAF liabilities and the payment history from
 * the data provider, and backs the fund rates out of the SUTA rate when they are bundled into it.
 * It also appends seasonal totals when a SeasonalEmployer parameter is set.
 */
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Syvetix.EFP
{
    class ME_UnemploymentTotaler : IEFPTotaler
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
            // Accepts only a five-character code that starts with US-ME, which in effect means
            // exactly US-ME; a null jurisdiction throws NullReferenceException before any
            // comparison.
            return (jurisdiction.StartsWith("US-ME") && jurisdiction.Length == 5);
        }

        public int Priority { get { return 1; } }

        /// <summary>
        /// Returns a list of all totals needed for the Export to Maine Unemployment.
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
            string jurisdiction = eFiling.Jurisdiction;
            // Characters 3 and 4 of the jurisdiction give the state code, so US-ME yields ME; this
            // relies on the value having the US-XX form that SupportsJurisdiction accepts, and a
            // shorter string throws ArgumentOutOfRangeException.
            string stateAbbreviation = eFiling.Jurisdiction.Substring(3, 2);

            List<EFPTotal> totals = new List<EFPTotal>();

            // Each company returned for the state gets its own block of totals tagged with its
            // CompanyID; if no companies come back, the method returns an empty list and adds
            // nothing to additionalErrors.
            foreach (var employer in dataProvider.CompaniesForState(stateAbbreviation))
            {
                string companyId = (string)employer["CompanyID"];
                string companyName = (string)employer["CompanyName"];
                // Employer, CSSF and UPAF liabilities are looked up separately so each fund is
                // reported on its own line; their sum is later compared with payments.
                decimal taxDue = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Employer");
                decimal csTaxDue = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "CS Scholarship Fund");
                decimal upTaxDue = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "UP Admin Fund");
                // Payment history passes null in the category slot, unlike the three liability
                // lookups, and this single figure is later compared with the sum of all three
                // liabilities.
                decimal paymentsMade = dataProvider.TotalPaymentHistory(companyId, jurisdiction, "Unemployment", null);

                // All three rates and both inclusion flags come from the company record, so each
                // company can bundle the funds differently.
                var suta_tax_rate = employer.GetDecimal("SutaTaxRate");
				var cssf_tax_rate = employer.GetDecimal("CSSFTaxRate");
				var upaf_tax_rate = employer.GetDecimal("UPAFTaxRate");
				var is_upaf_included = employer.GetBoolean("IsUPAFRateIncludedInSutaTaxRate");
				var is_cssf_included = employer.GetBoolean("IsCSSFRateIncludedInSutaTaxRate");

                // When a fund rate is bundled into the stored SUTA rate it is subtracted, so the
                // reported unemployment rate excludes it. For example, SutaTaxRate 2.50 with CSSF
                // 0.06 included and UPAF 0.07 not included gives 2.50 - 0.06 = 2.44. The CSSF and
                // UPAF rates themselves are reported unchanged.
                suta_tax_rate -= (is_cssf_included ? cssf_tax_rate : 0.0m) + (is_upaf_included ? upaf_tax_rate : 0.0m);

                // Unlike the other totalers in this document, the Maine employee and wage figures
                // come from precomputed fields on the company record via GetInt, not from summing
                // employee columns.
                totals.Add(new EFPTotal("Total Employees", employer.GetInt("TotalEmployees"), companyId, TotalType.TotalEmployeesAppearingForUnemploymentCompensation, false));
				totals.Add(new EFPTotal("Quarterly Suta Wages", employer.GetInt("QuarterlySutaWages"), companyId, TotalType.TotalWagesPaidInQuarter, false));
                totals.Add(new EFPTotal("Quarterly Suta Excess Wages", employer.GetInt("QuarterlySutaExcessWages"), companyId, TotalType.ExcessWages, false));
                totals.Add(new EFPTotal("Quarterly Suta Taxable Wages", employer.GetInt("QuarterlyTaxableWages"), companyId, TotalType.TaxableWages, false));
                totals.Add(new EFPTotal("Unemployment Tax Rate", suta_tax_rate, companyId, TotalType.TaxRate, false));
				totals.Add(new EFPTotal("Quarterly Employer Suta Tax Liability", taxDue, companyId, TotalType.AmountDue, false));
				totals.Add(new EFPTotal("CSSF Tax Rate", cssf_tax_rate, companyId, TotalType.TaxRate, false));
				totals.Add(new EFPTotal("Quarterly CSSF Liability", csTaxDue, companyId, TotalType.AmountDue, false));
				totals.Add(new EFPTotal("UPAF Tax Rate", upaf_tax_rate, companyId, TotalType.TaxRate, false));
				totals.Add(new EFPTotal("Quarterly UPAF Liability", upTaxDue, companyId, TotalType.AmountDue, false));

				// The payment line is added only for workspace types that support payments; the
				// same test guards the validation at the end of the loop body.
				if (EFPCore.SupportsPayments(sourceWorkspaceType))
                {
                    totals.Add(new EFPTotal("Quarterly Suta Payments Made", paymentsMade, companyId, TotalType.Payment, false));
                }

                // Hours are summed over the company's employees and passed as double; weeks are
                // cast to int, which drops any fractional part.
                totals.Add(new EFPTotal("Hours Worked", (double)dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbreviation, "HoursWorked"), companyId, TotalType.HoursWorked, false));
                totals.Add(new EFPTotal("Weeks Worked", (int)dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbreviation, "WeeksWorked"), companyId, TotalType.WeeksWorked, false));
                totals.Add(new EFPTotal("Worked On 12th 1", employer.GetInt("WorkedOn12th1"), companyId, TotalType.WorkedOnThe12thForAnyPartOfOnePayrollPeriodOfTheMonth1, false));
                totals.Add(new EFPTotal("Worked On 12th 2", employer.GetInt("WorkedOn12th2"), companyId, TotalType.WorkedOnThe12thForAnyPartOfOnePayrollPeriodOfTheMonth2, false));
                totals.Add(new EFPTotal("Worked On 12th 3", employer.GetInt("WorkedOn12th3"), companyId, TotalType.WorkedOnThe12thForAnyPartOfOnePayrollPeriodOfTheMonth3, false));
                //start of seasonal section

                foreach (var param in dataProvider.EParameters.Select(x => x.Values))
                {
                    if (param.ToArray()[0].ToString() == "SeasonalEmployer")
                    {
                        // Convert.ToBoolean accepts a boolean or the strings true and false in any
                        // letter case; a string that is neither throws FormatException and ends
                        // the whole GetTotals call.
                        if ((Convert.ToBoolean(param.ToArray()[1])).ToString() == "True")
                        { 
                            totals.Add(new EFPTotal("Seasonal Total Employees", employer.GetInt("SeasonalTotalEmployees"), companyId, TotalType.SeasonalTotalEmployees, false));
                            totals.Add(new EFPTotal("Seasonal Suta Wages", employer.GetInt("SeasonalSutaWages"), companyId, TotalType.SeasonalSutaWages, false));
                            totals.Add(new EFPTotal("Seasonal Suta Excess Wages", employer.GetInt("SeasonalSutaExcessWages"), companyId, TotalType.SeasonalSutaExcessWages, false));
                            totals.Add(new EFPTotal("Seasonal Suta Taxable Wages", employer.GetInt("SeasonalTaxableWages"), companyId, TotalType.SeasonalTaxableWages, false));
                            totals.Add(new EFPTotal("Seasonal Worked On 12th 1", employer.GetInt("SeasonalWorkedOn12th1"), companyId, TotalType.SeasonalWorkedOn12th1, false));
                            totals.Add(new EFPTotal("Seasonal Worked On 12th 2", employer.GetInt("SeasonalWorkedOn12th2"), companyId, TotalType.SeasonalWorkedOn12th2, false));
                            totals.Add(new EFPTotal("Seasonal Worked On 12th 3", employer.GetInt("SeasonalWorkedOn12th3"), companyId, TotalType.SeasonalWorkedOn12th3, false));

                        }
                    }
                }

                //end of seasonal section

                if (EFPCore.SupportsPayments(sourceWorkspaceType))
                {
                    // The combined employer, CSSF and UPAF liability is checked against payments.
                    ValidationHelper.ValidatePaymentsEqualLiabilities(taxDue + csTaxDue + upTaxDue, paymentsMade, additionalErrors, companyName);
                }
            }

            // The list holds each company's block in the order CompaniesForState yielded them.
            return totals;
        }
    }
}
