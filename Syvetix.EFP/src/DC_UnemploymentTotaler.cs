/*
 * Builds the District of Columbia unemployment totals. For each company the provider lists for
 * "DC", it reads the SUTA rate and five liability categories under "US-DC", including an admin
 * assessment and a credit. It appends one EFPTotal per figure, tagged with the company ID. The
 * Supports methods accept only Filing or FilingAndPayment submissions of the "Unemployment" type
 * for "US-DC". When payments are supported for the source workspace, a payments row is added and
 * the amount due is checked against payments through the validator.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Syvetix.EFP
{
    class DC_UnemploymentTotaler : IEFPTotaler
    {
        /// <summary>
        /// Returns true only for Filing and FilingAndPayment.
        /// </summary>
        public bool SupportsSubmissionType(SubmissionType submissionType)
        {
             if (submissionType == SubmissionType.Filing || submissionType == SubmissionType.FilingAndPayment)
             {            
                return true;
            }
     
            return false;
        }

        /// <summary>
        /// Exact, case-sensitive match on "Unemployment".
        /// </summary>
        public bool SupportsAtlasType(string atlasType)
        {
                if (atlasType == "Unemployment")   
                {
                    return true;
                }
     
            return false;
        }

        /// <summary>
        /// Matches only the exact string "US-DC".
        /// </summary>
        public bool SupportsJurisdiction(string jurisdiction)
        {
            if (jurisdiction == "US-DC") { return true; }

            return false;
        }      

        /// <summary>
        /// Fixed at 4, like the CT and DE totalers.
        /// </summary>
        public int Priority { get { return 4; } }

        public List<EFPTotal> GetTotals(IDataProvider dataProvider, EFPCommon.EFPWebServiceSpace.FilingInfo eFiling, DateTime reportingPeriodStart, DateTime reportingPeriodEnd, List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType)
        {
            // Hard-coded, so eFiling's jurisdiction is not consulted.
            string jurisdiction       = "US-DC";
            // Used for the company list and employee columns. Liability and payment calls use the
            // prefixed form above.
            string stateAbbreviation  = "DC";

            // list of totals we will return at the end of the method.
            List<EFPTotal> totalList = new List<EFPTotal>();

            // for each company registered for the specified state, calculate totals.
            foreach (var company in dataProvider.CompaniesForState(stateAbbreviation))
            {                
                // Tags every row for this company; the name goes only to the validator.
                string companyId        = (string)company["CompanyID"];
                string companyName      = (string)company["CompanyName"];
                decimal rateOfPay       = company.GetDecimal("SutaTaxRate");

                // Each liability call names one category under "Unemployment"; the strings must
                // match the provider's category names.
                decimal employer        = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Employer");
                decimal penalty         = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Penalty");
                decimal interest        = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Interest");
                // The category string "Admin Assesment" is passed with this exact spelling. The
                // row label below uses the same spelling.
                decimal adminAssessment = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Admin Assesment");				
                // Negates the provider's Credit figure. Because total then subtracts this value,
                // the provider figure is in effect added: a provider result of -30 gives credit 30
                // and lowers the total by 30.
                decimal credit          = -dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Credit");
                // Example: employer 800, penalty 10, admin 5, interest 2 and a provider credit of
                // -30 give credit 30 and a total of 787.
                decimal total           = employer + penalty + adminAssessment + interest - credit;
                // Read for every company, but used only when payments are supported.
                decimal payments        = dataProvider.TotalPaymentHistory(companyId, jurisdiction, "Unemployment");

                // Create message totals
                totalList.Add(new EFPTotal("Total Employees",          dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "QuarterlySutaWages", null),        companyId, TotalType.TotalEmployees,                            false));     // 0
                // Three month counts, each a separate provider call on its own column.
                totalList.Add(new EFPTotal("Worked On 12th of Month 1", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "WorkedOn12th1"),  companyId, TotalType.PayPeriod12th1,                                false));     // 9
                totalList.Add(new EFPTotal("Worked On 12th of Month 2", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "WorkedOn12th2"),  companyId, TotalType.PayPeriod12th2,                                false));     // 10
                totalList.Add(new EFPTotal("Worked On 12th of Month 3", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "WorkedOn12th3"),  companyId, TotalType.PayPeriod12th3,                                false));     // 11
                totalList.Add(new EFPTotal("Total Wages Paid",          dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbreviation, "QuarterlySutaWages"),                   companyId, TotalType.Quarterly_State_Wages,                     false));     // 1
                totalList.Add(new EFPTotal("Quarterly Taxable Wages",   dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbreviation, "QuarterlyTaxableWages"),                companyId, TotalType.Quarterly_State_Taxable_Wages,             false));     // 3
                // The stored rate is passed through without adjustment.
                totalList.Add(new EFPTotal("Unemployment Tax Rate",		rateOfPay,																											companyId, TotalType.Quarterly_State_Tax_Rate,                  false));     // 6
                // Employer liability only; the other amounts are listed separately below.
                totalList.Add(new EFPTotal("Quarterly Suta Tax Liability", employer,																												companyId, TotalType.Quarterly_State_Tax_Liability,             false));     // 5
                // Money rows start here; all but the credit row use TotalType.Total.
                totalList.Add(new EFPTotal("Admin Assesment",			adminAssessment,			companyId, TotalType.Total,							false));
                totalList.Add(new EFPTotal("Interest",					interest,					companyId, TotalType.Total,							false));
                totalList.Add(new EFPTotal("Penalty",					penalty,					companyId, TotalType.Total,							false));
                // Shows the negated value (30 in the example above) under TotalAdjustment, the one
                // money row not typed Total.
                totalList.Add(new EFPTotal("Credit",					credit,						companyId, TotalType.TotalAdjustment,				false));
                // Matches the sum computed above, which is also the amount handed to the
                // validator.
                totalList.Add(new EFPTotal("Total Amount Due",          total, companyId, TotalType.Total, false));

                // payment total (no message number)
                if (EFPCore.SupportsPayments(sourceWorkspaceType))
                {
                    // This row and the validation call share one condition. Without payment
                    // support a company gets 13 rows and no check.
                    totalList.Add(new EFPTotal("Payments Made", payments, companyId, TotalType.PaymentsMadeInDataEntry, false));

                    // validate totals
                    ValidationHelper.ValidatePaymentsEqualLiabilities(total, payments, additionalErrors, companyName);  
                }

            }            

            // Empty when the provider lists no DC company; otherwise each company's rows are kept
            // together in provider order.
            return totalList;
        }
    }
}
