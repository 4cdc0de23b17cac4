/*
 * Computes per-company totals for New York's Metropolitan Commuter Transportation Mobility
 * employer tax. It reads employee count, wages, recorded liability, payments and credits for each
 * company from the data provider. When wages exist but no liability is recorded, it derives the
 * liability from tax-rate tiers fetched from the web service for the reporting period end date. It
 * then nets payments and credit against the liability, splitting the result into a balance due or
 * an overpayment. Seven totals are emitted per company.
 */
using System.Collections.Generic;
using System.Linq;
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;

namespace Syvetix.EFP
{
    public class NYMetroCommuterWithholdingTotaler : IEFPTotaler
    {
        /// <summary>
        /// Filing and FilingAndPayment are supported. The atlas type and jurisdiction checks below
        /// are exact, case-sensitive matches.
        /// </summary>
        public bool SupportsSubmissionType(SubmissionType submissionType)
        {
            
            if (submissionType == SubmissionType.Filing || submissionType == SubmissionType.FilingAndPayment)
                return true;
            else
                return false;
        }

        public bool SupportsAtlasType(string atlasType)
        {
            if (atlasType == "Metropolitan Commuter Transportation Mobility")
                return true;
            else
                return false;
        }

        public bool SupportsJurisdiction(string jurisdiction)
        {
            if (jurisdiction == "US-NY")
                return true;
            else
                return false;
        }
        public int Priority => 2;

        public List<EFPTotal> GetTotals(IDataProvider dataProvider, FilingInfo eFiling, System.DateTime reportingPeriodStart, System.DateTime reportingPeriodEnd, List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType)
        {
            var ret = new List<EFPTotal>();
            var companyIDsInTotalsList = new List<string>();
            // Every company from dataProvider.Companies is considered, not a state-filtered list.
            // A company ID that repeats is processed only once.
            foreach (var company in dataProvider.Companies)
            {
                var CompanyID = company.GetString("CompanyID");
                var companyName = company.GetString("CompanyName");
                if (!companyIDsInTotalsList.Contains(CompanyID))
                {
                    companyIDsInTotalsList.Add(CompanyID);


                    // Both the employee count and the wage total come from the
                    // QuarterlyOtherLocalWages column under the same state, jurisdiction and tax
                    // name, so the two figures describe the same set of employees.
                    var employeeCount = dataProvider.CountEmployeesForLocalOtherColumn(CompanyID, "NY", "US-NY", null, "Metropolitan Commuter Transportation Mobility", "QuarterlyOtherLocalWages");
                    var wagesTotal = dataProvider.TotalEmployeesForLocalOtherColumn(CompanyID, "NY", "US-NY", null, "Metropolitan Commuter Transportation Mobility", "QuarterlyOtherLocalWages");
                    var liabilityDue = dataProvider.TotalLiability(CompanyID, "NY", "Metropolitan Commuter Transportation Mobility", "Employer");
                    // The liability is computed only when wages are positive and no employer
                    // liability is recorded. A nonzero recorded liability is used as it is.
                    if(wagesTotal > 0 && liabilityDue == 0)
                    {
                        var taxRates = EFPCommon.EFPWebService.Client.GetTaxRates("US-NY", "Metropolitan Commuter Transportation Mobility", "Employer", reportingPeriodEnd);
                        // If the service returns no rate rows or more than one, no rate is applied
                        // and liabilityDue stays 0.
                        if(taxRates.Count() == 1)
                        {
                            var taxRate = taxRates[0];
                            // The first tier whose maximum covers the wage total is chosen, and
                            // the whole total is multiplied by that single tier's rate. For
                            // example, with Tier1MaxAmount 1,000 and Tier1TaxRate 0.01, wages of
                            // 800 give 8.00. Wages above every defined tier leave the liability at
                            // 0. Math.Round uses banker's rounding by default.
                            if(wagesTotal <= taxRate.Tier1MaxAmount)
                            {
                                liabilityDue = System.Math.Round(wagesTotal * taxRate.Tier1TaxRate, 2);
                            }
                            else if(taxRate.Tier2MaxAmount != null && taxRate.Tier2TaxRate != null && wagesTotal <= taxRate.Tier2MaxAmount)
                            {
                                liabilityDue = System.Math.Round(wagesTotal * (decimal)taxRate.Tier2TaxRate, 2);
                            }
                            else if (taxRate.Tier3MaxAmount != null && taxRate.Tier3TaxRate != null && wagesTotal <= taxRate.Tier3MaxAmount)
                            {
                                liabilityDue = System.Math.Round(wagesTotal * (decimal)taxRate.Tier3TaxRate, 2);
                            }
                            else if (taxRate.Tier4MaxAmount != null && taxRate.Tier4TaxRate != null && wagesTotal <= taxRate.Tier4MaxAmount)
                            {
                                liabilityDue = System.Math.Round(wagesTotal * (decimal)taxRate.Tier4TaxRate, 2);
                            }
                        }
                    }


                    var paymentsMade = dataProvider.TotalPaymentHistory(CompanyID, "NY", "Metropolitan Commuter Transportation Mobility");
                    // The Credit liability total is negated, and the result is subtracted below.
                    // The reported credit therefore has the opposite sign of the stored Credit
                    // total.
                    var creditFromPreviousForm = -1 * dataProvider.TotalLiability(CompanyID, "NY", "Metropolitan Commuter Transportation Mobility", "Credit");
                    var computedBalanceDue = liabilityDue - paymentsMade - creditFromPreviousForm; ;
                    var overPayment = 0.0M;
                    // A negative balance becomes an overpayment. For example, liability 100,
                    // payments 60 and credit 50 give -10, which is reported as overpayment 10 with
                    // balance due 0.
                    if (computedBalanceDue < 0)
                    {
                        overPayment = -1 * computedBalanceDue;
                        computedBalanceDue = 0;
                    }
                    // Each company gets the same seven totals in a fixed order, even when all of
                    // them are zero.
                    ret.Add(new EFPTotal("Total Employees", employeeCount, CompanyID, TotalType.Total_Employees, false));
                    ret.Add(new EFPTotal("Payroll Expense", wagesTotal, CompanyID, TotalType.Quarterly_Local_Wages, false));
                    ret.Add(new EFPTotal("Liability Due", liabilityDue, CompanyID, TotalType.Custom, false));
                    ret.Add(new EFPTotal("Payments Made", paymentsMade, CompanyID, TotalType.Local_Payments_Made, false));
                    ret.Add(new EFPTotal("Credit From Previous Quarter", creditFromPreviousForm, CompanyID, TotalType.Local_Credit_From_Previous_Form, false));
                    ret.Add(new EFPTotal("Balance Due", computedBalanceDue, CompanyID, TotalType.Local_Balance_Due, false));
                    ret.Add(new EFPTotal("Overpayment", overPayment, CompanyID, TotalType.Local_Overpayment, false));
                }
            }
            return ret;
        }

    }
}
