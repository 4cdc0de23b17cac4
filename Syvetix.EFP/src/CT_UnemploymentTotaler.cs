/*
 * Builds the Connecticut unemployment totals for a filing. For each company the data provider
 * lists for "CT", it reads the company's SUTA rate and four liability categories under "US-CT",
 * then appends one labelled EFPTotal per figure, each tagged with the company ID. The three
 * Supports methods accept only filing submissions of the "Unemployment" type for "US-CT". When the
 * source workspace supports payments, a payments row is added and the summed amount due goes to
 * the payment validator with the caller's error list. The class keeps no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Syvetix.EFP
{
    /// <summary>
    /// Has no fields, so one instance can serve any number of GetTotals calls.
    /// </summary>
    class CT_UnemploymentTotaler : IEFPTotaler
    {
        /// <summary>
        /// Filing and FilingAndPayment return true; every other SubmissionType value returns false.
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
        /// The comparison is exact and case-sensitive, so "unemployment" or null returns false.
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
        /// Only the full code "US-CT" matches; the bare abbreviation "CT" returns false.
        /// </summary>
        public bool SupportsJurisdiction(string jurisdiction)
        {
            if (jurisdiction == "US-CT") { return true; }

            return false;
        }      

        /// <summary>
        /// Fixed at 4, the same value the DC and DE totalers return; the MA, PA and SD totalers
        /// return 1.
        /// </summary>
        public int Priority { get { return 4; } }

        /// <summary>
        /// Walks the provider's CT companies and returns their rows in one list. It adds nothing
        /// and returns an empty list when the provider yields no company.
        /// </summary>
        public List<EFPTotal> GetTotals(IDataProvider dataProvider, EFPCommon.EFPWebServiceSpace.FilingInfo eFiling, DateTime reportingPeriodStart, DateTime reportingPeriodEnd, List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType)
        {
            // Hard-coded instead of read from eFiling, so the rows are always computed for
            // Connecticut.
            string jurisdiction       = "US-CT";
            // The two-letter form is used for the company and employee lookups. The prefixed form
            // above is used for the liability and payment lookups.
            string stateAbbreviation  = "CT";

            // list of totals we will return at the end of the method.
            List<EFPTotal> totalList = new List<EFPTotal>();

            // for each company registered for the specified state, calculate totals.
            foreach (var company in dataProvider.CompaniesForState(stateAbbreviation))
            {
                // The ID tags every row, so rows for several companies in the one list can be told
                // apart. The name is passed only to the validation call.
                string companyId        = (string)company["CompanyID"];
                string companyName      = (string)company["CompanyName"];
                decimal rateOfPay       = company.GetDecimal("SutaTaxRate");
                                
                // Each of these four calls asks the provider for one named category under
                // "Unemployment". Each category string must match the provider's name exactly.
                decimal employer        = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Employer");
                decimal penalty         = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Penalty");
                decimal interest        = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Interest");
                decimal lateFiling      = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Late Filing Penalty");
                // The total is employer + penalty + interest + late filing fee. For example, employer
                // 800, penalty 10, interest 2 and late filing 50 give a total of 862.
                decimal total           = employer + penalty + interest + lateFiling;
                // Read for every company, but used only inside the SupportsPayments branch below.
                decimal payments        = dataProvider.TotalPaymentHistory(companyId, jurisdiction, "Unemployment");

                // Create message totals
                totalList.Add(new EFPTotal("Total Employees",           dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "QuarterlySutaWages", null),        companyId, TotalType.TotalEmployees,                            false));     // 0
                // Each month's count is a separate provider call on its own column. The three rows
                // are added in month order.
                totalList.Add(new EFPTotal("Worked On 12th of Month 1", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "WorkedOn12th1"),  companyId, TotalType.PayPeriod12th1,                                false));     // 9
                totalList.Add(new EFPTotal("Worked On 12th of Month 2", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "WorkedOn12th2"),  companyId, TotalType.PayPeriod12th2,                                false));     // 10
                totalList.Add(new EFPTotal("Worked On 12th of Month 3", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "WorkedOn12th3"),  companyId, TotalType.PayPeriod12th3,                                false));     // 11
                totalList.Add(new EFPTotal("Total Wages Paid",          dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbreviation, "QuarterlySutaWages"),                   companyId, TotalType.Quarterly_State_Wages,                     false));     // 1               
                totalList.Add(new EFPTotal("Quarterly Taxable Wages",   dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbreviation, "QuarterlyTaxableWages"),                companyId, TotalType.Quarterly_State_Taxable_Wages,             false));     // 3
                // The stored rate is passed through unchanged. The MA totaler adjusts its rate
                // first.
                totalList.Add(new EFPTotal("Unemployment Tax Rate",		rateOfPay,																											companyId, TotalType.Quarterly_State_Tax_Rate,                  false));     // 6
                // This row carries only the employer liability; penalty, interest and the late fee
                // get their own rows below.
                totalList.Add(new EFPTotal("Quarterly Suta Tax Liability", employer,																												companyId, TotalType.Quarterly_State_Tax_Liability,             false));     // 5               
                // The row is added only for a positive fee, while total includes lateFiling
                // whatever its value. With no fee a company gets 11 rows instead of 12, before any
                // payment row.
                if(lateFiling > 0)
                    totalList.Add(new EFPTotal("Late Filing Fee", lateFiling, companyId, TotalType.Total, false));
                totalList.Add(new EFPTotal("Interest",			interest,        companyId, TotalType.Total,                      false));
                totalList.Add(new EFPTotal("Penalty",			penalty,         companyId, TotalType.Total,                      false));
                // Shares TotalType.Total with the fee, interest and penalty rows, so only its
                // label sets it apart.
                totalList.Add(new EFPTotal("Total Amount Due",  total,           companyId, TotalType.Total,                      false));

                // payment total (no message number)
                if (EFPCore.SupportsPayments(sourceWorkspaceType))
                {
                    // Payments are compared with the total above, late filing fee included.
                    totalList.Add(new EFPTotal("Payments Made", payments, companyId, TotalType.PaymentsMadeInDataEntry, false));

                    // validate totals
                    ValidationHelper.ValidatePaymentsEqualLiabilities(total, payments, additionalErrors, companyName);  
                }

            }            

            // Holds every company's rows in provider order, each company's rows kept together.
            return totalList;
        }
    }
}
