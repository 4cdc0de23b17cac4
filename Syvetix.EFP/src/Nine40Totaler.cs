/*
 * Builds Form 940 totals for each company in dataProvider.Companies. Most values come from the
 * company's own dictionary, and the state credit reduction comes from
 * dataProvider.Total940StateCreditReductionColumn. Taxable wages, adjustments and total liability
 * are derived from those values. A fixed run of box totals is appended, followed by either a
 * balance due or an overpayment. GetTotals keeps no state between calls and starts a new list each
 * time.
 */
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;
using System;
using System.Collections.Generic;

namespace Syvetix.EFP
{
    public class Nine40Totaler : IEFPTotaler
    {
        public bool SupportsSubmissionType(SubmissionType submissionType)
        {
            if (submissionType == SubmissionType.IRSForm)
                return true;

            return false;
        }

        /// <summary>
        /// The match is an exact, case-sensitive string comparison, so any other spelling or casing
        /// returns false.
        /// </summary>
        public bool SupportsAtlasType(string atlasType)
        {
            if (atlasType == "Unemployment")
                return true;

            return false;
        }

        public bool SupportsJurisdiction(string jurisdiction)
        {
            if (jurisdiction == "US")
                return true;
            return false;
        }

        public int Priority => 1;

        public List<EFPTotal> GetTotals(IDataProvider dataProvider, FilingInfo eFiling, DateTime reportingPeriodStart, DateTime reportingPeriodEnd, List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType)
        {
            List<EFPTotal> totals = new List<EFPTotal>();
            foreach (Dictionary<string, object> companyInformation in dataProvider.Companies)
            {
                // The Dictionary indexer throws KeyNotFoundException if a company entry has no
                // CompanyID, and the cast throws if the stored value is not a string.
                string company = (string)companyInformation["CompanyID"];

                // A company without a TotalPayments entry is skipped entirely and adds no totals,
                // not even zeros; the other keys read below have no presence check of their own.
                if (companyInformation.ContainsKey("TotalPayments"))
                {
                    decimal totalPayments = companyInformation.GetDecimal("TotalPayments"); //Box 3
                    decimal exemptPayments = companyInformation.GetDecimal("ExemptPayments"); //Box 4
                    decimal paymentsMoreThan7000 = companyInformation.GetDecimal("PaymentsMoreThan7000"); //Box 5
                    // Worked example: 100,000 total payments, 5,000 exempt and 45,000 over the
                    // limit give 100,000 - (45,000 + 5,000) = 50,000 taxable.
                    decimal taxableFutaWages = totalPayments - (paymentsMoreThan7000 + exemptPayments); //Box 7 = Box 3 - (Box 4 + Box 5)

                    decimal liabilityQ1 = companyInformation.GetDecimal("QuarterFUTALiability1");
                    decimal liabilityQ2 = companyInformation.GetDecimal("QuarterFUTALiability2");
                    decimal liabilityQ3 = companyInformation.GetDecimal("QuarterFUTALiability3");
                    decimal liabilityQ4 = companyInformation.GetDecimal("QuarterFUTALiability4");

                    decimal futaTaxLiability = liabilityQ1 + liabilityQ2 + liabilityQ3 + liabilityQ4; // Box 12 and 17

                    decimal totalDeposits = companyInformation.GetDecimal("TotalDeposits"); //Box 13

                    decimal futaTaxAllIncrease = companyInformation.GetDecimal("FUTATaxAllIncrease"); // Box 10
                    decimal futaTaxSomeIncrease = companyInformation.GetDecimal("FUTATaxSomeIncrease"); // Box 9
                    decimal totalFUTARestateCredit = dataProvider.Total940StateCreditReductionColumn(company, "CreditReduction"); //Box 11
                    // Boxes 9, 10 and 11 are summed once here. The sum is reported as its own
                    // total and is folded into the liability only in the small-liability branch
                    // below.
                    decimal totalAdjustmentsToFuta = futaTaxAllIncrease + futaTaxSomeIncrease + totalFUTARestateCredit;

                    // When the four quarters sum to 500 or less, the quarterly sum is discarded.
                    // The liability becomes the adjustments plus 0.6% of taxable wages rounded to
                    // cents, with Math.Round's default to-even rounding at the midpoint. For
                    // example, 50,000 taxable and no adjustments give 300.00. Above 500 the
                    // quarterly sum stands and the adjustments are not added to it.
                    if (futaTaxLiability <= 500)
                    {
                        futaTaxLiability = totalAdjustmentsToFuta + Math.Round((taxableFutaWages) * .006m, 2);
                    }

                    // Both differences are computed every time, and the check below picks which
                    // one to report. With a liability of 300 and deposits of 250, the balance is
                    // 50 and the overpayment is -50.
                    decimal? boxTotalBalance = futaTaxLiability - totalDeposits; // Box 14
                    decimal? overpayment = totalDeposits - futaTaxLiability; // Box 15

                    totals.Add(new EFPTotal("Total Payments (Box 3)", totalPayments, company, TotalType.EmployerWagesTotal));
                    totals.Add(new EFPTotal("Exempt Payments (Box 4)", exemptPayments, company, TotalType.ExemptPaymentsTotal));
                    totals.Add(new EFPTotal("Payments Over Wage Limit (Box 5)", paymentsMoreThan7000, company, TotalType.WagesOver7000Total));
                    totals.Add(new EFPTotal("Taxable Futa Wages (Box 7)", taxableFutaWages, company, TotalType.TaxableFUTAWagesTotal));
                    totals.Add(new EFPTotal("Adjustments to Futa Tax (Box 9 + 10 + 11)", totalAdjustmentsToFuta, company, TotalType.TaxAdjustmentTotal));
                    totals.Add(new EFPTotal("Quarter 1 Futa Tax Liability (Box 16a)", liabilityQ1, company, TotalType.LiabilityForQuarter1Total));
                    totals.Add(new EFPTotal("Quarter 2 Futa Tax Liability (Box 16b)", liabilityQ2, company, TotalType.LiabilityForQuarter2Total));
                    totals.Add(new EFPTotal("Quarter 3 Futa Tax Liability (Box 16c)", liabilityQ3, company, TotalType.LiabilityForQuarter3Total));
                    totals.Add(new EFPTotal("Quarter 4 Futa Tax Liability (Box 16d)", liabilityQ4, company, TotalType.LiabilityForQuarter4Total));
                    totals.Add(new EFPTotal("Total Futa Tax Liability (Box 12,17)", futaTaxLiability, company, TotalType.TotalFUTATaxLiabilityTotal));
                    totals.Add(new EFPTotal("Total Futa Deposits (Box 13)", totalDeposits, company, TotalType.TotalFUTADepositsTotal));

                    // At most one of balance due or overpayment is appended. When liability equals
                    // deposits, neither row appears.
                    if (futaTaxLiability > totalDeposits)
                    {
                        totals.Add(new EFPTotal("Balance Due (Box 14)", boxTotalBalance, company, TotalType.BalanceDueTotal));
                    }
                    else if (totalDeposits > futaTaxLiability)
                    {
                        totals.Add(new EFPTotal("Overpayment (Box 15)", overpayment, company, TotalType.OverpaymentTotal));
                    }
                }

            }

            return totals;
        }
    }
}
