/*
 * Builds the South Dakota unemployment totals from a single liability figure per company. It takes
 * the jurisdiction from the filing and derives the two-letter code. For each company the provider
 * lists under that code, it appends rows for employee count, wages, rate and liability, an
 * optional payments row, and three month counts, each tagged with the company ID. The Supports
 * methods accept only filing submissions of the "Unemployment" type for "US-SD". Under payment
 * support the liability is also checked against payments through the validator.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Syvetix.EFP
{
    class SDStateUnemploymentTotaler : IEFPTotaler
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

        /// <summary>
        /// Only "US-SD" gives true; every other input, listed or not, gives false.
        /// </summary>
        public bool SupportsJurisdiction(string jurisdiction)
        {
            if (jurisdiction == "US-CT") { return false; }
            if (jurisdiction == "US-DC") { return false; }
            if (jurisdiction == "US-DE") { return false; }
            if (jurisdiction == "US-MA") { return false; }
            if (jurisdiction == "US-MD") { return false; }
            if (jurisdiction == "US-SD") { return true; }
            if (jurisdiction == "US-NJ") { return false; }
            if (jurisdiction == "US-PA") { return false; }

            return false;
        }      

        /// <summary>
        /// Fixed at 1, the same as the MA and PA totalers.
        /// </summary>
        public int Priority { get { return 1; } }

        /// <summary>
        /// Reads eFiling, which must not be null, and returns an empty list when the provider lists
        /// no company for the code.
        /// </summary>
        public List<EFPTotal> GetTotals(IDataProvider dataProvider, EFPCommon.EFPWebServiceSpace.FilingInfo eFiling, DateTime reportingPeriodStart, DateTime reportingPeriodEnd, List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType)
        {
            // Liability and payment lookups use the filing's own jurisdiction.
            string jurisdiction       = eFiling.Jurisdiction;
            // Characters 3 and 4 of the jurisdiction, so "US-SD" gives "SD". A string shorter than
            // five characters throws ArgumentOutOfRangeException.
            string stateAbbreviation  = eFiling.Jurisdiction.Substring(3, 2);

            // list of totals we will return at the end of the method.
            List<EFPTotal> totalList = new List<EFPTotal>();

            // for each company registered for the specified state, calculate totals.
            foreach (var company in dataProvider.CompaniesForState(stateAbbreviation))
            {                
                // Tags every row; the name goes only to the validator.
                string companyId        = (string)company["CompanyID"];
                string companyName      = (string)company["CompanyName"];
                // declare total variables
                
                decimal total           = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment");
                // Fetched for every company; used only when payments are supported.
                decimal payments        = dataProvider.TotalPaymentHistory(companyId, jurisdiction, "Unemployment");                               

                // Create totals
                totalList.Add(new EFPTotal("Total Employees",             dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "QuarterlySutaWages", null),         companyId, TotalType.TotalEmployees,                    false));     // 0
                // Wage rows read gross, excess and taxable columns in turn.
                totalList.Add(new EFPTotal("Quarterly Suta Wages",        dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbreviation, "QuarterlySutaWages"),               companyId, TotalType.Quarterly_State_Wages,             false));     // 1
                totalList.Add(new EFPTotal("Quarterly Suta Excess Wages", dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbreviation, "QuarterlySutaExcessWages"),         companyId, TotalType.Quarterly_State_Excess_Wages,      false));     // 2                
                totalList.Add(new EFPTotal("Quarterly Suta Taxable Wages",dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbreviation, "QuarterlyTaxableWages"),      companyId, TotalType.Quarterly_State_Taxable_Wages,     false));    // 3
                // The stored rate is passed through as is.
                totalList.Add(new EFPTotal("Unemployment Tax Rate",		   company.GetDecimal("SutaTaxRate"),                               companyId, TotalType.Quarterly_State_Tax_Rate,          false));    // 6                
                // The liability figure is requested without a category, unlike the other totalers.
                // This one value is both the liability row and the amount the validator compares.
                totalList.Add(new EFPTotal("Quarterly Suta Tax Liability",total,                                                                               companyId, TotalType.Quarterly_State_Tax_Liability,     false));    // 5

                // payment total (no message number)
                if (EFPCore.SupportsPayments(sourceWorkspaceType))
                {
                    // Uses TotalType.Quarterly_State_Payments_Made instead of
                    // PaymentsMadeInDataEntry. It sits before the month counts, so it is the
                    // seventh row when present.
                    totalList.Add(new EFPTotal("Quarterly Suta Payments Made",  payments,   companyId, TotalType.Quarterly_State_Payments_Made,     false));     // 4
                }

                // The month counts come after the money rows here, where the other totalers place
                // them right after the employee count.
                totalList.Add(new EFPTotal("Worked On 12th 1", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "WorkedOn12th1"), companyId, TotalType.PayPeriod12th1,  false));     // 9
                totalList.Add(new EFPTotal("Worked On 12th 2", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "WorkedOn12th2"), companyId, TotalType.PayPeriod12th2,  false));     // 10
                totalList.Add(new EFPTotal("Worked On 12th 3", dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "WorkedOn12th3"), companyId, TotalType.PayPeriod12th3,  false));     // 11

                // validate totals
                if (EFPCore.SupportsPayments(sourceWorkspaceType))
                {
                    // Runs under the same condition as the payments row, after all of this
                    // company's rows are added.
                    ValidationHelper.ValidatePaymentsEqualLiabilities(total, payments, additionalErrors, companyName);
                }
            }            

            // Each company's rows, nine or ten, stay together in provider order.
            return totalList;
        }
    }
}
