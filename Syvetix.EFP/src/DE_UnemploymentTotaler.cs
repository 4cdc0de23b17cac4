/*
 * Builds the Delaware unemployment totals. For each company the provider lists for "DE", it reads
 * the SUTA rate and four liability categories under "US-DE", including a credit. It appends
 * message rows for counts, wages, excess wages, rate and employer liability, then adjustment rows,
 * all tagged with the company ID. The Supports methods accept only filing submissions of the
 * "Unemployment" type for "US-DE". When the workspace supports payments, a payments row is added
 * and the validator compares the amount due with payments.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Syvetix.EFP
{
    class DE_UnemploymentTotaler : IEFPTotaler
    {
        /// <summary>
        /// True only for Filing and FilingAndPayment.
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
        /// Exact, case-sensitive comparison; any other text or null gives false.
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
        /// Only the exact code "US-DE" matches.
        /// </summary>
        public bool SupportsJurisdiction(string jurisdiction)
        {
            if (jurisdiction == "US-DE") { return true; }
            return false;
        }      

        /// <summary>
        /// Fixed at 4, the same as the CT and DC totalers.
        /// </summary>
        public int Priority { get { return 4; } }

        /// <summary>
        /// Reads everything from the data provider. It returns an empty list when the provider
        /// lists no Delaware company.
        /// </summary>
        public List<EFPTotal> GetTotals(IDataProvider dataProvider, EFPCommon.EFPWebServiceSpace.FilingInfo eFiling, DateTime reportingPeriodStart, DateTime reportingPeriodEnd, List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType)
        {
            // Hard-coded, so the rows are always for Delaware whatever eFiling holds.
            string jurisdiction       = "US-DE";
            // The two-letter code selects companies and employee columns; liability and payment
            // calls take the prefixed jurisdiction.
            string stateAbbreviation  = "DE";

            // list of totals we will return at the end of the method.
            List<EFPTotal> totalList = new List<EFPTotal>();

            // for each company registered for the specified state, calculate totals.
            foreach (var company in dataProvider.CompaniesForState(stateAbbreviation))
            {
                // The ID tags each row below; the name is used only for the validation call.
                string companyId     = (string)company["CompanyID"];
                string companyName   = (string)company["CompanyName"];
                decimal rateOfPay    = company.GetDecimal("SutaTaxRate");
                
                // Each call names one liability category under "Unemployment"; the category
                // strings must match the provider's names.
                decimal employer     = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Employer");
                decimal penalty      = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Penalty");
                decimal interest     = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Interest");
                // The provider's Credit figure is negated here and subtracted again in total, so
                // it is in effect added: -30 from the provider becomes credit 30 and lowers the
                // total by 30.
                decimal credit       = -dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Credit");
                // Example: employer 800, penalty 10, interest 2 and a provider credit of -30 give
                // a total of 782.
                decimal total        = employer + penalty + interest - credit;
                // Fetched for every company but used only in the payments branch.
                decimal payments     = dataProvider.TotalPaymentHistory(companyId, jurisdiction, "Unemployment");               
                
                // Create message totals
                totalList.Add(new EFPTotal("Total Employees",          dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "QuarterlySutaWages", null),          companyId, TotalType.TotalEmployees,                             false));	    // 0
                // One count per month column, each a separate provider call.
                totalList.Add(new EFPTotal("Worked On 12th of Month 1", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "WorkedOn12th1"),    companyId, TotalType.PayPeriod12th1,                                 false));       // 9
                totalList.Add(new EFPTotal("Worked On 12th of Month 2", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "WorkedOn12th2"),    companyId, TotalType.PayPeriod12th2,                                 false));       // 10
                totalList.Add(new EFPTotal("Worked On 12th of Month 3", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "WorkedOn12th3"),    companyId, TotalType.PayPeriod12th3,                                 false));       // 11
                // The three wage rows read separate columns: gross, excess and taxable.
                totalList.Add(new EFPTotal("Total Wages Paid",          dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbreviation, "QuarterlySutaWages"),             companyId, TotalType.Quarterly_State_Wages,                          false));       // 1
                // Of the CT, DC and DE totalers, only this one adds an excess wage row.
                totalList.Add(new EFPTotal("Excess Wages",              dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbreviation, "QuarterlySutaExcessWages"),       companyId, TotalType.Quarterly_State_Excess_Wages,                   false));       // 2
                totalList.Add(new EFPTotal("Quarterly Taxable Wages",   dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbreviation, "QuarterlyTaxableWages"),          companyId, TotalType.Quarterly_State_Taxable_Wages,                  false));       // 3
                // The stored rate goes out unchanged.
                totalList.Add(new EFPTotal("Unemployment Tax Rate",		rateOfPay,																									companyId, TotalType.Quarterly_State_Tax_Rate,                       false));       // 6
                // Carries employer liability only; interest, penalty and the credit get their own
                // rows.
                totalList.Add(new EFPTotal("Quarterly Suta Tax Liability", employer,																										companyId, TotalType.Quarterly_State_Tax_Liability,                  false));       // 5                

                // adjustment totals (no message number)
                totalList.Add(new EFPTotal("Credit",       credit,          companyId, TotalType.TotalAdjustment, false));
                // Interest and penalty rows share TotalType.Total with the amount due, so only
                // their labels set them apart.
                totalList.Add(new EFPTotal("Interest",     interest,        companyId, TotalType.Total,           false));
                totalList.Add(new EFPTotal("Penalty",      penalty,         companyId, TotalType.Total,           false));
                // The same total is also the amount passed to the validator.
                totalList.Add(new EFPTotal("Total Amount Due", total,       companyId, TotalType.Total,           false));

                // payment total (no message number)
                if (EFPCore.SupportsPayments(sourceWorkspaceType))
                {
                    // Added only under payment support, together with the validation call. Without
                    // it a company gets 13 rows.
                    totalList.Add(new EFPTotal("Payments Made", payments, companyId, TotalType.PaymentsMadeInDataEntry, false));

                    // validate totals
                    ValidationHelper.ValidatePaymentsEqualLiabilities(total, payments, additionalErrors, companyName);  
                }

            }            

            // Rows are grouped by company in the order the provider lists them.
            return totalList;
        }
    }
}
