/*
 * Builds the Pennsylvania unemployment totals, where both employee and employer contributions are
 * due. It takes the jurisdiction from the filing and derives the two-letter code from it. For each
 * company the provider lists under that code, it sums four liability categories into a remittance
 * total and appends labelled EFPTotal rows tagged with the company ID. The Supports methods accept
 * only filing submissions of the "Unemployment" type for "US-PA". When payments are supported, a
 * payments row is added and the validator compares the remittance total with payments.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

namespace Syvetix.EFP
{
    class PAUnemploymentTotaler : IEFPTotaler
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

        public bool SupportsJurisdiction(string jurisdiction)
        {
            // Of all inputs, only "US-PA" returns true; every other string, whether listed or not,
            // returns false.
            if (jurisdiction == "US-CT") { return false; }
            if (jurisdiction == "US-DC") { return false; }
            if (jurisdiction == "US-DE") { return false; }
            if (jurisdiction == "US-MA") { return false; }
            if (jurisdiction == "US-MD") { return false; }
            if (jurisdiction == "US-SD") { return false; }
            if (jurisdiction == "US-NJ") { return false; }
            if (jurisdiction == "US-PA") { return true; }

            return false;
        }      

        /// <summary>
        /// Fixed at 1, the same as the MA and SD totalers.
        /// </summary>
        public int Priority { get { return 1; } }

        /// <summary>
        /// Unlike the CT, DC, DE and MA totalers, it reads eFiling, which must not be null.
        /// </summary>
        public List<EFPTotal> GetTotals(IDataProvider dataProvider, EFPCommon.EFPWebServiceSpace.FilingInfo eFiling, DateTime reportingPeriodStart, DateTime reportingPeriodEnd, List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors,SourceWorkspaceType sourceWorkspaceType)
        {                                                            
            // Taken from the filing, so liability and payment lookups use whatever jurisdiction
            // the filing carries.
            string jurisdiction       = eFiling.Jurisdiction;
            // Takes two characters from index 3, so "US-PA" gives "PA". A jurisdiction shorter
            // than five characters throws ArgumentOutOfRangeException.
            string stateAbbreviation  = eFiling.Jurisdiction.Substring(3, 2);

            // list of totals we will return at the end of the method.
            List<EFPTotal> totalList = new List<EFPTotal>();

            // for each company registered for the specified state, calculate totals.
            foreach (var company in dataProvider.CompaniesForState(stateAbbreviation))
            {                
                // declare total variables
                string companyId         = company.GetString("CompanyID");
                // Read through GetString, where the other totalers cast the indexer result.
                string companyName       = company.GetString("CompanyName");
                // Each call names one liability category under "Unemployment"; the employee
                // category appears only in this totaler.
                decimal employee         = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Employee");
                decimal employer         = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Employer");
                decimal interest         = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Interest");
                decimal penalty          = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Penalty");
                // Example: employer 500, employee 20, penalty 5 and interest 1 give a total of
                // 526.
                decimal total            = employer + employee + penalty + interest;
                // Used only in the payments branch, but read for every company.
                decimal payments         = dataProvider.TotalPaymentHistory(companyId, jurisdiction, "Unemployment");

                // Create totals
                totalList.Add(new EFPTotal("Total Employees",			dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "QuarterlySutaWages", null),         companyId, TotalType.TotalEmployees,                           false));     // 0
                // One count per month column, each a separate provider call.
                totalList.Add(new EFPTotal("Worked On 12th of Month 1", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "WorkedOn12th1"),   companyId, TotalType.PayPeriod12th1,                            false));     // 9
                totalList.Add(new EFPTotal("Worked On 12th of Month 2", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "WorkedOn12th2"),   companyId, TotalType.PayPeriod12th2,                            false));     // 10
                totalList.Add(new EFPTotal("Worked On 12th of Month 3", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "WorkedOn12th3"),   companyId, TotalType.PayPeriod12th3,                            false));     // 11
                // The (int) cast drops any fractional part, so 12.7 becomes 12. The row uses
                // TotalType.PA_TotalWagesPaid despite its label.
                totalList.Add(new EFPTotal("Weeks Worked",				(int)dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbreviation, "WeeksWorked"),         companyId, TotalType.PA_TotalWagesPaid,                        false));     // 7
                totalList.Add(new EFPTotal("Gross Wages",				dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbreviation, "QuarterlySutaWages"),               companyId, TotalType.Quarterly_State_Wages,                    false));     // 1
                // Employee liability appears here and again inside both contribution sums below.
                totalList.Add(new EFPTotal("Employee Contributions",	employee,                                                                                    companyId, TotalType.PA_Quarterly_Employee_UI_Contribution,    false));     // 25
                totalList.Add(new EFPTotal("Taxable Wages For Employer Contributions",	dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbreviation, "QuarterlyTaxableWages"),   companyId, TotalType.Quarterly_State_Taxable_Wages,        false));     // 3
                // The stored rate is read straight from the company record, unchanged.
                totalList.Add(new EFPTotal("Employer's Tax Rate",		company.GetDecimal("SutaTaxRate"),                                 companyId, TotalType.Quarterly_State_Tax_Rate,                 false));     // 6
                totalList.Add(new EFPTotal("Employer Contributions Due", employer,                                                                                  companyId, TotalType.PA_Quarterly_Employer_UI_Contribution,    false));     // 26
                // Contributions only, without interest or penalty: 520 in the example above, while
                // the remittance row shows 526.
                totalList.Add(new EFPTotal("Total Contributions Due",	(employer + employee),                                                                                      companyId, TotalType.Total,                                    false));
                // Interest and penalty have their own TotalType values here instead of the generic
                // Total.
                totalList.Add(new EFPTotal("Interest Due",				interest,                                                                                          companyId, TotalType.Interest,                                 false));
                totalList.Add(new EFPTotal("Penalty Due",				penalty,                                                                                           companyId, TotalType.Penalty,                                  false));
                // The full remittance total, penalty and interest included, goes under
                // Quarterly_State_Tax_Liability.
                totalList.Add(new EFPTotal("Total Remittance Due",		total,                                                                                             companyId, TotalType.Quarterly_State_Tax_Liability,            false));     // 5                

                // payment total (no message number)
                if(EFPCore.SupportsPayments(sourceWorkspaceType))
                {
                    // This row and the validation call share one condition; without payment
                    // support neither is produced.
                    totalList.Add(new EFPTotal("Payments Made", payments, companyId, TotalType.PaymentsMadeInDataEntry, false));

                    // validate totals
                    ValidationHelper.ValidatePaymentsEqualLiabilities(total, payments, additionalErrors, companyName);  
                }
            }            

            // Empty when no company is listed for the derived code; otherwise each company's rows
            // are kept together.
            return totalList;
        }
    }
}
