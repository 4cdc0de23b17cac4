/*
 * Builds the Alabama withholding return totals, emitting one block of labeled EFPTotal rows for
 * each company that has Alabama data. GetTotals first stores the filing frequency, derived from
 * the reporting dates, on the FilingInfo. That value decides whether the tax line is labeled per
 * quarter or per month, and whether payments from the first two months are subtracted. Every
 * amount comes from IDataProvider liability, payment-history or employee-column queries. The three
 * Supports methods and Priority describe which filings this totaler answers for.
 */
using System;
using System.Collections.Generic;
using Syvetix.EFP.EFPCommon;
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;

namespace Syvetix.EFP
{
    public class AL_WithholdingTotaler : IEFPTotaler
    {
        public bool SupportsSubmissionType(SubmissionType submissionType)
        {
            if (submissionType == SubmissionType.StoreForwardOnly
                || submissionType == SubmissionType.FilingAndPayment)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// String == is an ordinal, case-sensitive match, so "withholding" or null returns false.
        /// </summary>
        public bool SupportsAtlasType(string atlasType) => (atlasType == "Withholding");

        public bool SupportsJurisdiction(string jurisdiction) => jurisdiction == "US-AL";

        public int Priority => 1;

        public List<EFPTotal> GetTotals(
            IDataProvider dataProvider,
            FilingInfo eFiling,
            DateTime reportingPeriodStart,
            DateTime reportingPeriodEnd,
            List<EFPTotal> totalsFromCreator,
            List<EFPError> additionalErrors,
            SourceWorkspaceType sourceWorkspaceType
        )
        {
            List<EFPTotal> totals = new List<EFPTotal>();
            // Written to the shared FilingInfo before the loop, so the derived frequency remains
            // on it after this returns, and every company below branches on the same value.
            eFiling.DefaultFrequency = EFPCore.GetFilingFrequencyFromReportingDates(reportingPeriodStart, reportingPeriodEnd);

            foreach (var company in dataProvider.CompaniesForState("AL"))
            {
                var companyId = (string)company["CompanyID"];
                var numWorkers = dataProvider.CountEmployeesForStateColumn(
                    companyId, "AL", "QuarterlyStateWages");
                decimal withholdingTax = dataProvider.TotalLiability(companyId, "US-AL", "Withholding", "State Income Tax");
                // Stays zero for monthly filings, so the total line below subtracts nothing for
                // prior payments.
                decimal paymentHistoryFirstMonth = 0;
                // Negated on read: a Credit liability stored as -50 becomes 50 here and is then
                // subtracted in the total line.
                decimal credit = -dataProvider.TotalLiability(companyId, "US-AL", "Withholding", "Credit");
                decimal penalty = dataProvider.TotalLiability(companyId, "US-AL", "Withholding", "Penalty");
                decimal interest = dataProvider.TotalLiability(companyId, "US-AL", "Withholding", "Interest");

                totals.Add(new EFPTotal("Number Of Employees", numWorkers, companyId));
                if (eFiling.DefaultFrequency == "Quarterly")
                {
                    totals.Add(new EFPTotal("Alabama Income Tax Withheld This Quarter", withholdingTax, companyId));
                    // The payment window runs from the period start to the last day of the
                    // following month. A start of 1 January gives 1 January through 28 or 29
                    // February, depending on the year.
                    var secondMonth = reportingPeriodStart.AddMonths(1);
                    var secondMonthEnd = new DateTime(
                        secondMonth.Year,
                        (secondMonth.Month),
                        DateTime.DaysInMonth(secondMonth.Year, (secondMonth.Month)));
                    paymentHistoryFirstMonth = dataProvider.TotalPaymentHistoryBetweenDates(
                            companyId,
                            "US-AL",
                            "Withholding",
                            null,
                            reportingPeriodStart,
                            secondMonthEnd);
                    totals.Add(new EFPTotal("Less Alabama Tax Remitted First 2 Months Of Quarter",
                        paymentHistoryFirstMonth, companyId));
                }
                else
                {
                    totals.Add(new EFPTotal("Alabama Income Tax Withheld This Month", withholdingTax, companyId));
                }
                totals.Add(new EFPTotal("Credit for Overpayment of Prior Periods", credit, companyId));
                totals.Add(new EFPTotal("Delinquent Penalty", penalty, companyId));
                totals.Add(new EFPTotal("Interest", interest, companyId));
                // Example: tax 1000, penalty 20, interest 5, credit 50 and first-two-month
                // payments 600 give 1000 + 20 + 5 - 50 - 600 = 375.
                totals.Add(new EFPTotal("Total Liability Reported on This Return",
                    withholdingTax + penalty + interest - credit - paymentHistoryFirstMonth, companyId));
                // The annual figures are summed per company whatever the frequency, so they appear
                // on monthly and quarterly returns alike.
                totals.Add(new EFPTotal("Annual State Wages",
                    dataProvider.TotalEmployeesForStateColumn(
                    companyId, "AL", "AnnualStateWages"), companyId));
                totals.Add(new EFPTotal("Annual State Tax Withheld",
                    dataProvider.TotalEmployeesForStateColumn(
                    companyId, "AL", "AnnualStateTaxWithheld"), companyId));
            }

            return totals;
        }

    }
}
