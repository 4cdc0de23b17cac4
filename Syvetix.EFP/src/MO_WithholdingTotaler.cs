/*
 * Builds Missouri withholding totals per company, always for the "MO" companies whatever the
 * filing's jurisdiction. For each company it reads liabilities by name and the payments for the
 * period, rounds most of them to whole dollars, and derives the balance and amounts due from them.
 * It then adds ten totals and hands the amount owed before payments, together with the payments,
 * to ValidationHelper. Nothing is written back to eFiling, and the frequency is not consulted.
 */
namespace Syvetix.EFP {
    using System;
    using System.Collections;
    using System.Collections.Generic;


    using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;







    /// <summary>
    /// Totals for Missouri withholding: withheld tax, deductions, credits, payments, penalty and
    /// interest, rounded to whole dollars.
    /// </summary>
    public class MO_WithholdingTotaler : IEFPTotaler {

        //**********************************
        public bool SupportsSubmissionType(SubmissionType submissionType) {
            // Filing and FilingAndPayment are accepted; every other submission type returns false.
            if(submissionType == SubmissionType.Filing) {
                return true;
            }
            if(submissionType == SubmissionType.FilingAndPayment) {
                return true;
            }
            return false;
        }

        //**********************************
        public bool SupportsAtlasType(string atlasType) {
            return atlasType == "Withholding";
        }

        //**********************************
        public bool SupportsJurisdiction(string jurisdiction) {
            // Only the exact code "US-MO" matches.
            return jurisdiction == "US-MO";
        }

        //**********************************
        public int Priority {
            get {
                return 1;
            }
        }

        //**********************************
        public List<EFPTotal> GetTotals(IDataProvider dataProvider, FilingInfo eFiling, DateTime reportingPeriodStart, DateTime reportingPeriodEnd, List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType) {
            List<EFPTotal> totals = new List<EFPTotal>();

            // Fixed here rather than read from eFiling, so the jurisdiction built below is always
            // "US-MO".
            string stateAbbrev = "MO";
            string jurisdiction = "US-" + stateAbbrev;

            IList companiesForState = dataProvider.CompaniesForState(stateAbbrev);
            foreach (Dictionary<string, object> dict in companiesForState) {
                string companyID = dict.GetString("CompanyID");
                string companyName = dict.GetString("CompanyName");

                // Counted from the quarterly wage column, the same column the other state totalers
                // use for their employee count.
                int numberOfEmployees = dataProvider.CountEmployeesForStateColumn(companyID, stateAbbrev, "QuarterlyStateWages");
                // Amounts are rounded to whole dollars with halves away from zero, so 10.50
                // becomes 11 and -10.50 becomes -11; the compensation deduction is not rounded.
                decimal withholdingThisPeriod = System.Math.Round(dataProvider.TotalLiability(companyID, jurisdiction, "Withholding", "State Income Tax"), 0, MidpointRounding.AwayFromZero);
                // Deductions and credits are stored as negative liabilities, so they are negated
                // here to give positive amounts.
                decimal compensationDeduction = -dataProvider.TotalLiability(companyID, "US-MO", "Withholding", "Timely Compensation Deduction");
                // The negation comes before rounding, so a stored credit of -30.50 becomes 30.50
                // and then 31.
                decimal previousOverpaymentCredit = System.Math.Round(-dataProvider.TotalLiability(companyID, jurisdiction, "Withholding", "Credit"), 0, MidpointRounding.AwayFromZero);
                // Only payments dated inside the reporting period count, and the sum is rounded
                // the same way as the liabilities.
                decimal previousPaymentsMade = System.Math.Round(dataProvider.TotalPaymentHistoryBetweenDates(companyID, jurisdiction, "Withholding", null, reportingPeriodStart, reportingPeriodEnd), 0, MidpointRounding.AwayFromZero);
                // Example: 1000 withheld, 20 deduction, 30 credit, 900 paid gives a balance due of
                // 50.
                decimal balanceDue = withholdingThisPeriod - compensationDeduction - previousOverpaymentCredit - previousPaymentsMade;
                // Penalty and interest keep their stored sign, unlike credit and deduction, so
                // they add to what is owed.
                decimal penaltyAmount = System.Math.Round(dataProvider.TotalLiability(companyID, jurisdiction, "Withholding", "Penalty"), 0, MidpointRounding.AwayFromZero);
                decimal interestAmount = System.Math.Round(dataProvider.TotalLiability(companyID, jurisdiction, "Withholding", "Interest"), 0, MidpointRounding.AwayFromZero);
                // Continuing the example with 5 penalty and 2 interest gives 50 + 5 + 2 = 57.
                // Because the compensation deduction is not rounded, this can carry cents: a 12.34
                // deduction gives 1000 - 12.34 - 30 - 900 + 7 = 64.66.
                decimal totalLiabilityDue = balanceDue + penaltyAmount + interestAmount;
                // Same as the balance due but with payments left out, so it can be compared
                // against payments: 1000 - 20 - 30 + 0 + 0 = 950.
                decimal actualLiabilityDue = withholdingThisPeriod - compensationDeduction - previousOverpaymentCredit + penaltyAmount + interestAmount;
                // With 1000 withheld and a 20 deduction this is 980; penalty, interest, credit and
                // payments play no part.
                decimal unnecessaryAmountDueHere = withholdingThisPeriod - compensationDeduction;

                // Totals are added in a fixed order, so each company contributes ten entries.
                totals.Add(new EFPTotal("Total Employees", numberOfEmployees, companyID, TotalType.GenericNumber));
                totals.Add(new EFPTotal("Withholding This Period", withholdingThisPeriod, companyID, TotalType.GenericTaxWithheldAmount));
                totals.Add(new EFPTotal("Compensation Deduction", compensationDeduction, companyID, TotalType.NCGenericDollarAmount));
                totals.Add(new EFPTotal("Previous Overpayment Credit", previousOverpaymentCredit, companyID, TotalType.GenericCreditAmount));
                totals.Add(new EFPTotal("Previous Payments Made", previousPaymentsMade, companyID, TotalType.IdahoMonthlyNonConfirmablePaymentAmount));
                totals.Add(new EFPTotal("Balance Due", balanceDue, companyID, TotalType.NCGenericDollarAmount));
                totals.Add(new EFPTotal("Penalty", penaltyAmount, companyID, TotalType.UnemploymentPenaltyAmount));
                totals.Add(new EFPTotal("Interest", interestAmount, companyID, TotalType.UnemploymentInterestAmount));
                // This total uses withholding minus deduction, not totalLiabilityDue, which goes
                // to "Total Amount Due".
                totals.Add(new EFPTotal("Total Liability Due", unnecessaryAmountDueHere, companyID, TotalType.GenericLiabilityAmount));
                // Takes totalLiabilityDue, the figure that includes penalty and interest and
                // subtracts payments.
                totals.Add(new EFPTotal("Total Amount Due", totalLiabilityDue, companyID, TotalType.SDQuarterlyTotalAmount));

                // The amount owed before payments and the rounded payments are passed in with the
                // shared error list and company name. With 5 penalty and 2 interest that is 957
                // against 900.
                ValidationHelper.ValidatePaymentsEqualLiabilities(actualLiabilityDue, previousPaymentsMade, additionalErrors, companyName);
            }

            // One block of ten totals per company, in provider order; the list is empty when the
            // state has no companies.
            return totals;
        }

    }
}
