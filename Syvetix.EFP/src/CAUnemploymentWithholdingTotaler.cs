/*
 * Builds the per-company totals for a California Unemployment-Withholding filing. GetTotals takes
 * the state code from the filing's jurisdiction and walks each company the data provider returns
 * for that state. For each company it reads employee column sums, liability totals and payment
 * history, then adds a fixed run of EFPTotal entries tagged with the CompanyID. When the source
 * workspace supports payments, two payment totals are added and the summed liabilities are passed,
 * with the summed payments, to ValidatePaymentsEqualLiabilities along with additionalErrors.
 * GetTotalEmployees supplies the employee count by testing each employee's wage fields.
 */
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;
using System;
using System.Collections.Generic;
using System.Text;

namespace Syvetix.EFP
{
    public class CAUnemploymentWithholdingTotaler : EFPTotaler, IEFPTotaler
    {
        /// <summary>
        /// Returns true for plain filings and for filings with payment, and false for any other
        /// submission type.
        /// </summary>
        public bool SupportsSubmissionType(SubmissionType submissionType)
        {
            return submissionType == SubmissionType.Filing || submissionType == SubmissionType.FilingAndPayment;
        }

        /// <summary>
        /// An exact, case-sensitive ordinal comparison, so a different casing or a trailing space
        /// returns false.
        /// </summary>
        public bool SupportsAtlasType(string atlasType)
        {
            return atlasType == "Unemployment-Withholding";
        }

        public bool SupportsJurisdiction(string jurisdiction)
        {
            return jurisdiction == "US-CA";
        }

        public int Priority
        {
            get { return 3; }
        }

        public List<EFPTotal> GetTotals(IDataProvider dataProvider, FilingInfo eFiling, DateTime reportingPeriodStart, DateTime reportingPeriodEnd, List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType)
        {
            List<EFPTotal> result = new List<EFPTotal>();

            // Characters 3 and 4 of the jurisdiction give the state code, e.g. "US-CA" becomes
            // "CA". A jurisdiction shorter than five characters makes Substring throw
            // ArgumentOutOfRangeException. The liability and payment queries below take the full
            // jurisdiction rather than this state code.
            var state = eFiling.Jurisdiction.Substring(3, 2); //strip scope off

            foreach (var company in dataProvider.CompaniesForState(state))
            {
                var companyID = company.GetString("CompanyID");
                var companyName = company.GetString("CompanyName");

                var sutaTaxRate = company.GetDecimal("SutaTaxRate");
                // Read once per company because this value feeds both a reported total and the
                // liability side of the payments check at the end of the loop.
                var quarterlyITaxWithheld = dataProvider.TotalEmployeesForStateColumn(companyID, state, "QuarterlyStateTaxWithheld");
                var incomeTaxPaymentsMade = dataProvider.TotalPaymentHistory(companyID, eFiling.Jurisdiction, "Withholding");
                var totalTaxLiability = dataProvider.TotalLiability(companyID, eFiling.Jurisdiction, "Unemployment", "Employer");
                var sutaPaymentsMade = dataProvider.TotalPaymentHistory(companyID, eFiling.Jurisdiction, "Unemployment");
                // edd is a Withholding liability with the Disability subtype, while ett is an
                // Unemployment liability; both are added into the liability sum checked below.
                var edd = dataProvider.TotalLiability(companyID, eFiling.Jurisdiction, "Withholding", "Disability");
                var ett = dataProvider.TotalLiability(companyID, eFiling.Jurisdiction, "Unemployment", "Employment Training Tax");

                // A count built from per-employee wages rather than a plain headcount, so
                // employees with no quarterly wages are left out.
                int totalEmployees = GetTotalEmployees(dataProvider, companyID, state);

                result.Add(new EFPTotal("Total Employees", totalEmployees, companyID, TotalType.TotalEmployees));
                result.Add(new EFPTotal("Unemployment Tax Rate", sutaTaxRate, companyID, TotalType.UnemploymentTaxRate)); //not totaled
                result.Add(new EFPTotal("Quarterly Suta Wages", dataProvider.TotalEmployeesForStateColumn(companyID, state, "QuarterlySutaWages"), companyID, TotalType.Quarterly_SUTA_Gross_Wages));
                result.Add(new EFPTotal("Quarterly Suta Taxable Wages", dataProvider.TotalEmployeesForStateColumn(companyID, state, "QuarterlyTaxableWages"), companyID, TotalType.Quarterly_SUTA_Taxable_Wages));
                result.Add(new EFPTotal("Quarterly Suta Excess Wages", dataProvider.TotalEmployeesForStateColumn(companyID, state, "QuarterlySutaExcessWages"), companyID, TotalType.Quarterly_SUTA_Excess_Wages));
                result.Add(new EFPTotal("Quarterly Suta Tax Liability", totalTaxLiability, companyID, TotalType.Quarterly_SUTA_Tax_Liability));
                result.Add(new EFPTotal("Quarterly ETT Tax Liability", ett, companyID, TotalType.QuarterlyUnemploymentETT));


                // Without payment support this total is left out of the list rather than reported
                // as zero.
                if (EFPCore.SupportsPayments(sourceWorkspaceType))
                {
                    result.Add(new EFPTotal("Quarterly UI Payments Made", sutaPaymentsMade, companyID, TotalType.Quarterly_SUTA_Payments_Made));
                }
                // Hours are converted to double, while weeks are truncated by the int cast, e.g.
                // 39.6 becomes 39.
                result.Add(new EFPTotal("Hours Worked", (double)dataProvider.TotalEmployeesForStateColumn(companyID, state, "HoursWorked"), companyID, TotalType.HoursWorked));
                result.Add(new EFPTotal("Weeks Worked", (int)dataProvider.TotalEmployeesForStateColumn(companyID, state, "WeeksWorked"), companyID, TotalType.WeeksWorked));
                // These three totals use CountEmployeesForStateColumn, so they hold counts rather
                // than column sums.
                result.Add(new EFPTotal("Worked On 12th 1", dataProvider.CountEmployeesForStateColumn(companyID, state, "WorkedOn12th1"), companyID, TotalType.WorkedOn12th1));
                result.Add(new EFPTotal("Worked On 12th 2", dataProvider.CountEmployeesForStateColumn(companyID, state, "WorkedOn12th2"), companyID, TotalType.WorkedOn12th2));
                result.Add(new EFPTotal("Worked On 12th 3", dataProvider.CountEmployeesForStateColumn(companyID, state, "WorkedOn12th3"), companyID, TotalType.WorkedOn12th3));
                result.Add(new EFPTotal("Quarterly State Wages", dataProvider.TotalEmployeesForStateColumn(companyID, state, "QuarterlyStateWages"), companyID, TotalType.QuarterlyUnemploymentQuarterlyStateTotalWages));
                result.Add(new EFPTotal("Quarterly State Tax Withheld", quarterlyITaxWithheld, companyID, TotalType.QuarterlyUnemploymentTaxWithheldTotalState));
                result.Add(new EFPTotal("Quarterly Disability Wages", dataProvider.TotalEmployeesForStateColumn(companyID, state, "QuarterlyDisabilityWages"), companyID, TotalType.QuarterlyUnemploymentQuarterlyDisabilityWagesTotalState));
                result.Add(new EFPTotal("Quarterly Disability Tax Withheld", edd, companyID, TotalType.QuarterlyUnemploymentTaxWithheldTotalDisability));

                if (EFPCore.SupportsPayments(sourceWorkspaceType))
                {
                    result.Add(new EFPTotal("Quarterly State Payments Made", incomeTaxPaymentsMade, companyID, TotalType.QuarterlyUnemploymentPaymentsMadeTotalState));
                    // The liability side is state tax withheld + disability + SUTA + ETT, and the
                    // payment side is withholding payments + unemployment payments. For example,
                    // 1,000 + 200 + 300 + 50 = 1,550 against 1,200 + 350 = 1,550 balances.
                    ValidationHelper.ValidatePaymentsEqualLiabilities(quarterlyITaxWithheld + edd + totalTaxLiability + ett, incomeTaxPaymentsMade + sutaPaymentsMade, additionalErrors, companyName);
                }
            }


            return result;
        }

        /// <summary>
        /// Counts an employee only when the SUTA, state and disability quarterly wages sum to more
        /// than zero. For example, 0 + 500 + 0 counts, while 0 + 0 + 0 is skipped, as is any sum
        /// that adjustments bring to zero or below.
        /// </summary>
        private int GetTotalEmployees(IDataProvider dataProvider, string companyID, string state)
        {
            int totalEmployees = 0;
            var allEmployees = dataProvider.EmployeesForState(companyID, state);
            foreach (var employee in allEmployees)
            {
                var sutaWages = GetOptionalDecimalField(employee, "QuarterlySutaWages");
                var stateWages = GetOptionalDecimalField(employee, "QuarterlyStateWages");
                var disabilityWages = GetOptionalDecimalField(employee, "QuarterlyDisabilityWages");
                var totalWages = sutaWages + stateWages + disabilityWages;
                if (totalWages > 0.0M)
                {
                    totalEmployees += 1;
                }
            }
            return totalEmployees;

        }

    }
}
