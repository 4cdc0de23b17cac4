/*
 * Builds the Massachusetts unemployment totals, where the amount due combines unemployment
 * insurance with a workforce training fund and either an EMAC or a health insurance contribution.
 * For each company the provider lists for "MA", named parameters decide whether EMAC applies and
 * whether the workforce training and EMAC rates are already inside the stored SUTA rate. The rates
 * included are subtracted so the UI rate row shows the remainder. Liabilities, deferrals and a
 * credit are combined into a subtotal and a total, and every figure becomes a labelled EFPTotal
 * tagged with the company ID. When payments are supported, a payments row and a validation call
 * follow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace Syvetix.EFP
{
    class MA_UnemploymentTotaler : IEFPTotaler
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
        /// Matches only the full code "US-MA".
        /// </summary>
        public bool SupportsJurisdiction(string jurisdiction)
        {
            if (jurisdiction == "US-MA") { return true; }
            return false;
        }      

        /// <summary>
        /// Fixed at 1, like the PA and SD totalers; CT, DC and DE return 4.
        /// </summary>
        public int Priority { get { return 1; } }

        /// <summary>
        /// All figures come from the provider. It returns an empty list when the provider lists no
        /// MA company.
        /// </summary>
        public List<EFPTotal> GetTotals(IDataProvider dataProvider, EFPCommon.EFPWebServiceSpace.FilingInfo eFiling, DateTime reportingPeriodStart, DateTime reportingPeriodEnd, List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType)
        {
            // Hard-coded, so the filing's own jurisdiction is not read.
            string jurisdiction       = "US-MA";
            // The two-letter code is used for company and employee lookups; liability and payment
            // calls use the prefixed form.
            string stateAbbreviation  = "MA";

            // list of totals we will return at the end of the method.
            List<EFPTotal> totalList = new List<EFPTotal>();

            // for each company registered for the specified state, calculate totals.
            foreach (var company in dataProvider.CompaniesForState(stateAbbreviation))
            {                
                // Tags every row; the name is passed only to the validator.
                string companyId            = (string)company["CompanyID"];
                string companyName          = (string)company["CompanyName"];
                // Looked up by parameter name alone, without the company ID, and fetched again on
                // each pass through the loop.
                bool fallsUnderEmac         = dataProvider.GetEParameterBoolean("FallsUnderEMAC");
                // Left empty unless EMAC applies, so labels collapse: "Tax Rate", "Contribution"
                // and "Total UI//WFT Payment Due" for a company outside EMAC.
                string emacName             = "";
                // Filled in only under EMAC, where it makes the total label "Total UI/EMAC/WFT
                // Payment Due".
                string emacVarName          = "";
                // Liability category read for the EMAC variable when EMAC does not apply; the EMAC
                // branch replaces it.
                string emacFilteringName    = "Health Insurance"; // default to use if we don't have an override.
                decimal taxRate             = company.GetDecimal("SutaTaxRate");
                // Stays 0 outside EMAC, so the rate row shows 0 and nothing is subtracted for it.
                decimal emacTaxRate         = 0             ;
                // Can become true only inside the EMAC branch, so the EMAC rate is never
                // subtracted for a company outside EMAC.
                bool isEmacIncludedInTaxRate = false;
                // Read for every company. It is listed as its own row and subtracted from the
                // stored rate when the parameter below says it is included.
                decimal wftRate             = dataProvider.GetEParameterDecimal("WorkforceTrainingFundRate");
                

                // Calculate EMAC tax rate if necessary
                if (fallsUnderEmac)
                {
                    // Both EMAC parameters are read only when EMAC applies.
                    emacTaxRate               = dataProvider.GetEParameterDecimal("EMACTaxRate");
                    isEmacIncludedInTaxRate   = dataProvider.GetEParameterBoolean("IsEMACIncludedInSutaTaxRate");
                    // The trailing space matters: it joins this prefix to "Tax Rate" and
                    // "Contribution" in the labels below.
                    emacName                  = "Employer Medical Assistance ";
                    emacVarName               = "EMAC";
                    // Switches the liability category for the emac variable from "Health
                    // Insurance" to this name.
                    emacFilteringName         = "Employer Medical Assistance";
                }

                // check to see if we need to subtract wtf rate from tax rate
                if (dataProvider.GetEParameterBoolean("IsWtfRateIncludedInSutaTaxRate")) { taxRate -= wftRate; }

                // check to see if we need to subtract emac rate from tax rate
                if(isEmacIncludedInTaxRate) { taxRate -= emacTaxRate; }

                // total variable declaration
                decimal employer             = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Employer");
                // Each liability call names one category under "Unemployment"; the strings must
                // match the provider's category names.
                decimal workforceTrainingFund = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Workforce Training Fund");
                // Uses whichever category was chosen above, so the EMAC row and subtotal carry
                // health insurance liability outside EMAC.
                decimal emac                 = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", emacFilteringName);
                // Negated here and subtracted in total, so the provider's Credit figure is in
                // effect added: -50 becomes credit 50 and lowers the total by 50.
                decimal credit               = -dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Credit");
                // The previous-quarter underpayment liability is added into the subtotal.
                decimal deferred             = dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Previous Underpayment");
                // Read from payment history with the extra argument "Deferrment" and subtracted in
                // the subtotal.
                decimal deferred2            = dataProvider.TotalPaymentHistory(companyId, jurisdiction, "Unemployment","Deferrment");
                // Example: training 56, employer 1000, emac 120, deferred 40 and deferred2 15 give
                // a subtotal of 1201.
                decimal subTotal             = workforceTrainingFund + employer + emac + deferred - deferred2;
                // Continuing the example, a provider credit of -50 makes credit 50 and the total
                // 1151.
                decimal total                = subTotal - credit;
                // Passes null where the other totalers pass "Unemployment". This figure is what
                // the validator compares with total.
                decimal payments             = dataProvider.TotalPaymentHistory(companyId, jurisdiction, null);

                // Create message totals
                totalList.Add(new EFPTotal("Total Employees",                         dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "QuarterlySutaWages", null), companyId, TotalType.TotalEmployees,           false));     // 0
                // Three month counts, each read from its own column.
                totalList.Add(new EFPTotal("Worked On 12th of Month 1",              dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "WorkedOn12th1"),   companyId, TotalType.PayPeriod12th1,               false));     // 9
                totalList.Add(new EFPTotal("Worked On 12th of Month 2",              dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "WorkedOn12th2"),   companyId, TotalType.PayPeriod12th2,               false));     // 10
                totalList.Add(new EFPTotal("Worked On 12th of Month 3",              dataProvider.CountEmployeesForStateColumn(companyId, stateAbbreviation, "WorkedOn12th3"),   companyId, TotalType.PayPeriod12th3,               false));     // 11
                totalList.Add(new EFPTotal("Total Gross Wages Wages",				dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbreviation, "QuarterlySutaWages"),          companyId, TotalType.Quarterly_State_Wages,           false));     // 1
                totalList.Add(new EFPTotal("Excess Wages",							dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbreviation, "QuarterlySutaExcessWages"),   companyId, TotalType.Quarterly_State_Excess_Wages,           false));     // 2
                // The three wage rows read gross, excess and taxable columns.
                totalList.Add(new EFPTotal("Wages Subject to Contribution",			dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbreviation, "QuarterlyTaxableWages"),      companyId, TotalType.Quarterly_State_Taxable_Wages,        false));     // 3                
                // The rate here is the parameter value itself, not the adjusted SUTA rate.
                totalList.Add(new EFPTotal("Workforce Training Tax Rate",            wftRate,                                                                                           companyId, TotalType.Total,                                    false));
                totalList.Add(new EFPTotal("Workforce Training Fund Contribution",   workforceTrainingFund,                                                                                     companyId, TotalType.Total,                                    false));
                // Under EMAC the label reads "Employer Medical Assistance Tax Rate"; otherwise it
                // is just "Tax Rate" with value 0.
                totalList.Add(new EFPTotal( emacName + "Tax Rate",                    emacTaxRate,                                                                                       companyId, TotalType.Total,                                    false));               
                totalList.Add(new EFPTotal("" + emacName + "Contribution",           emac,                                                                                              companyId, TotalType.Total,                                    false));
                // Shows the stored rate after any subtractions. Example: a stored rate of 2.5 with
                // both included rates of 0.056 and 0.12 shows 2.324.
                totalList.Add(new EFPTotal("Unemployment Insurance Tax Rate",		taxRate,																							companyId, TotalType.Quarterly_State_Tax_Rate,        false));     // 6
                // Employer liability goes out under
                // TotalType.PA_Quarterly_Employer_UI_Contribution.
                totalList.Add(new EFPTotal("Unemployment Insurance Contribution",	employer,																                    companyId, TotalType.PA_Quarterly_Employer_UI_Contribution, false));     // 26                
                totalList.Add(new EFPTotal("Previous Quarter Deferral Amount",       deferred,                                                                                          companyId, TotalType.Total,                                    false));
                totalList.Add(new EFPTotal("Current Quarter Deferral Amount",        deferred2,                                                                                         companyId, TotalType.Total,                                    false));
                // The subtotal row comes before the credit; the credit turns it into the total.
                totalList.Add(new EFPTotal("Sub Total",                              subTotal,                                                                                          companyId, TotalType.Total,                                    false));
                // Shows the negated credit (50 in the example) under TotalAdjustment.
                totalList.Add(new EFPTotal("DUA Approved Credit",                    credit,                                                                                            companyId, TotalType.TotalAdjustment,                          false));
                // The full amount due is typed Quarterly_State_Tax_Liability. In the CT, DC and DE
                // totalers that type carries employer liability only.
                totalList.Add(new EFPTotal("Total UI/" + emacVarName + "/WFT Payment Due",          total,                                                                                             companyId, TotalType.Quarterly_State_Tax_Liability,            false));     // 5
                // These two state wage and withholding rows follow the money rows for every
                // company, whether or not payments are supported.
                totalList.Add(new EFPTotal("Quarterly State Wages",					dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbreviation, "QuarterlyStateWages"),        companyId, TotalType.MA_Quarterly_State_Wages_Taxable, false));
                totalList.Add(new EFPTotal("Quarterly State Tax Withheld",			dataProvider.TotalEmployeesForStateColumn(companyId, stateAbbreviation, "QuarterlyStateTaxWithheld"),  companyId, TotalType.MA_Quarterly_State_Tax_Withheld, false));

                // payment total (no message number)
                if (EFPCore.SupportsPayments(sourceWorkspaceType))
                {
                    // Added only under payment support, with the validation call; otherwise
                    // neither happens.
                    totalList.Add(new EFPTotal("Payments Made", payments, companyId, TotalType.PaymentsMadeInDataEntry, false));

                    // validate totals
                    ValidationHelper.ValidatePaymentsEqualLiabilities(total, payments, additionalErrors, companyName);  
                }
            }            

            // Each company's rows stay together, in the order the provider lists companies.
            return totalList;
        }
    }
}
