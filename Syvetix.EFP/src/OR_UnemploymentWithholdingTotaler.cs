/*
 * Builds Oregon combined returns per company, covering unemployment insurance, state withholding,
 * two transit district taxes and the workers benefit fund. For each section GetTotals reports
 * wages, rate and liability, plus a tax-due line equal to that section's liability minus its
 * payments on record. Pre-payment rows, the overall payment due and the payment check are emitted
 * only when the workspace type is exactly Payment. The per-section due lines, however, subtract
 * payment history in every workspace.
 */
using System;
using System.Collections.Generic;
using Syvetix.EFP.EFPCommon;
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;

namespace Syvetix.EFP
{
    internal class OR_UnemploymentWithholdingTotaler : IEFPTotaler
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

        public bool SupportsAtlasType(string atlasType)
        {
            // Matches only the combined "Unemployment-Withholding" type; plain "Unemployment" or
            // "Withholding" returns false.
            if (atlasType == "Unemployment-Withholding")
            {
                return true;
            }
            return false;
        }

        public bool SupportsJurisdiction(string jurisdiction)
        {
            if (jurisdiction == "US-OR")
            {
                return true;
            }
            return false;
        }

        public int Priority => 1;

        public List<EFPTotal> GetTotals(
            IDataProvider dataProvider,
            FilingInfo eFiling,
            DateTime reportingPeriodStart,
            DateTime reportingPeriodEnd,
            List<EFPTotal> totalsFromCreator,
            List<EFPError> additionalErrors,
            SourceWorkspaceType sourceWorkspaceType)
        {
            string jurisdiction = "US-OR";
            string stateCode = "OR";
            var totalsForAllEins = new List<EFPTotal>();

            var companies = dataProvider.CompaniesForState(stateCode);
            foreach (var company in companies)
            {
                string companyId = (string)company["CompanyID"];
                string companyName = (string)company["CompanyName"];
                // Reported as read; unlike the Michigan and Minnesota totalers, no assessment rate
                // is subtracted here.
                decimal companyRate = company.GetDecimal("SutaTaxRate");

                // These three global rates appear only as display rows and are not used to compute
                // any liability here.
                decimal workersBenefitAssessmentRate = dataProvider.GetEParameterDecimal("WBFAssessmentRate");
                decimal triMetTransitTaxRate = dataProvider.GetEParameterDecimal("TriMetTransitTaxRate");
                decimal laneTransitTaxRate = dataProvider.GetEParameterDecimal("LaneTransitTaxRate");

                decimal taxLiability =
                    dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Employer");
                decimal penaltyLiability =
                    dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Penalty");
                decimal interestLiability =
                    dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Interest");
                decimal workersBenefitLiability =
                    dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Workers Benefit Fund");
                decimal triMetTransitLiability =
                    dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "TriMet Transit District");
                decimal laneTransitLiability =
                    dataProvider.TotalLiability(companyId, jurisdiction, "Unemployment", "Lane Transit District");
                // State withholding liability is the sum of an employee column, not a
                // TotalLiability lookup like the other components.
                decimal stateTaxLiability =
                    dataProvider.TotalEmployeesForStateColumn(companyId, stateCode, "QuarterlyStateTaxWithheld");
                // Six payment buckets are read per unemployment category, while state withholding
                // payments use a separate "Withholding" query with no category.
                decimal employerPaymentHistory =
                    dataProvider.TotalPaymentHistory(companyId, jurisdiction, "Unemployment", "Employer");
                decimal triMetPaymentHistory =
                    dataProvider.TotalPaymentHistory(companyId, jurisdiction, "Unemployment", "TriMet Transit District");
                decimal laneTransitPaymentHistory =
                    dataProvider.TotalPaymentHistory(companyId, jurisdiction, "Unemployment", "Lane Transit District");
                decimal workersBenefitPaymentHistory =
                    dataProvider.TotalPaymentHistory(companyId, jurisdiction, "Unemployment", "Workers Benefit Fund");
                decimal penaltyPaymentHistory =
                    dataProvider.TotalPaymentHistory(companyId, jurisdiction, "Unemployment", "Penalty");
                decimal interestPaymentHistory =
                    dataProvider.TotalPaymentHistory(companyId, jurisdiction, "Unemployment", "Interest");
                decimal stateTaxPaymentHistory =
                    dataProvider.TotalPaymentHistory(companyId, jurisdiction, "Withholding");

                // Sums the seven liability components. totalPaymentHistory below sums the seven
                // matching payment buckets, and their difference becomes the Total Payment Due
                // row.
                decimal totalLiability = taxLiability
                    + penaltyLiability + interestLiability + stateTaxLiability
                    + triMetTransitLiability + laneTransitLiability + workersBenefitLiability;
                decimal totalPaymentHistory = workersBenefitPaymentHistory
                    + laneTransitPaymentHistory + triMetPaymentHistory + stateTaxPaymentHistory
                    + employerPaymentHistory + penaltyPaymentHistory + interestPaymentHistory;

                totalsForAllEins.Add(new EFPTotal("Total Employees",
                    dataProvider.CountEmployeesForStateColumn(companyId, stateCode, "QuarterlySutaWages"), companyId, TotalType.TotalNumberOfEmployees));
                totalsForAllEins.Add(new EFPTotal("Worked On 12th of Month 1",
                    dataProvider.CountEmployeesForStateColumn(companyId, stateCode, "WorkedOn12th1"), companyId, TotalType.TotalEmployeesWorkedOn12th_1));
                totalsForAllEins.Add(new EFPTotal("Worked On 12th of Month 2",
                    dataProvider.CountEmployeesForStateColumn(companyId, stateCode, "WorkedOn12th2"), companyId, TotalType.TotalEmployeesWorkedOn12th_2));
                totalsForAllEins.Add(new EFPTotal("Worked On 12th of Month 3",
                    dataProvider.CountEmployeesForStateColumn(companyId, stateCode, "WorkedOn12th3"), companyId, TotalType.TotalEmployeesWorkedOn12th_3));
                totalsForAllEins.Add(new EFPTotal("Unemployment Insurance Subject Wages",
                    dataProvider.TotalEmployeesForStateColumn(companyId, stateCode, "QuarterlySutaWages"),
                    companyId, TotalType.TotalGrossWages));
                totalsForAllEins.Add(new EFPTotal("Unemployment Insurance Excess Wages",
                    dataProvider.TotalEmployeesForStateColumn(companyId, stateCode, "QuarterlySutaExcessWages"),
                    companyId, TotalType.TotalExcessWages));
                totalsForAllEins.Add(new EFPTotal("Unemployment Insurance Taxable Wages",
                    dataProvider.TotalEmployeesForStateColumn(companyId, stateCode, "QuarterlyTaxableWages"),
                    companyId, TotalType.TotalTaxableWages));
                totalsForAllEins.Add(new EFPTotal("Unemployment Insurance Tax Rate",
                    companyRate, companyId, TotalType.CurrentRate));
                totalsForAllEins.Add(new EFPTotal("Unemployment Insurance Tax",
                    taxLiability, companyId, TotalType.CurrentTax));
                // Pre-payment rows appear only in the Payment workspace, yet the Total Tax Due row
                // below subtracts these payments in every workspace.
                if (sourceWorkspaceType == SourceWorkspaceType.Payment)
                {
                    totalsForAllEins.Add(new EFPTotal("Unemployment Insurance Pre-Payments",
                        employerPaymentHistory + penaltyPaymentHistory + interestPaymentHistory,
                        companyId, TotalType.AdditionalHeader));
                }
                totalsForAllEins.Add(new EFPTotal("Unemployment Insurance Penalty and Interest",
                    penaltyLiability + interestLiability, companyId, TotalType.AdditionalHeader));
                // Example: tax 800, penalty 20 and interest 5, with employer, penalty and interest
                // payments of 500, 0 and 0, give 825 - 500 = 325.
                totalsForAllEins.Add(new EFPTotal("Unemployment Insurance Total Tax Due",
                    (taxLiability + penaltyLiability + interestLiability)
                    - (employerPaymentHistory + penaltyPaymentHistory + interestPaymentHistory),
                        companyId, TotalType.AdditionalHeader));
                totalsForAllEins.Add(new EFPTotal("State Withholding Subject Wages",
                    dataProvider.TotalEmployeesForStateColumn(companyId, stateCode, "QuarterlyStateWages"),
                    companyId, TotalType.TotalStateWagesStateTax));
                totalsForAllEins.Add(new EFPTotal("State Withholding Tax",
                    stateTaxLiability, companyId, TotalType.CurrentStateTax));
                if (sourceWorkspaceType == SourceWorkspaceType.Payment)
                {
                    totalsForAllEins.Add(new EFPTotal("State Withholding Pre-Payments",
                        stateTaxPaymentHistory, companyId, TotalType.PaymentsMade));
                }
                // The due amount goes negative when payments exceed the withheld amount; no
                // clamping is applied.
                totalsForAllEins.Add(new EFPTotal("State Withholding Total Tax Due",
                    stateTaxLiability - stateTaxPaymentHistory,
                    companyId, TotalType.AdditionalHeader));
                // Transit wages come from TotalSubjectWages for each transit category rather than
                // from an employee column.
                totalsForAllEins.Add(new EFPTotal("TriMet Transit District Wages",
                    dataProvider.TotalSubjectWages(companyId, jurisdiction, "Unemployment", "TriMet Transit District"), 
                    companyId, TotalType.AdditionalHeader));
                totalsForAllEins.Add(new EFPTotal("TriMet Transit District Tax Rate",
                    triMetTransitTaxRate,
                    companyId, TotalType.AdditionalHeader));
                totalsForAllEins.Add(new EFPTotal("TriMet Transit District Liability",
                    triMetTransitLiability, companyId, TotalType.AdditionalHeader));
                if (sourceWorkspaceType == SourceWorkspaceType.Payment)
                {
                    totalsForAllEins.Add(new EFPTotal("TriMet Transit District Pre-Payments",
                        triMetPaymentHistory, companyId, TotalType.AdditionalHeader));
                }
                totalsForAllEins.Add(new EFPTotal("TriMet Transit District Total Tax Due",
                    triMetTransitLiability - triMetPaymentHistory,
                    companyId, TotalType.AdditionalHeader));
                totalsForAllEins.Add(new EFPTotal("Lane Transit District Wages",
                    dataProvider.TotalSubjectWages(companyId, jurisdiction, "Unemployment", "Lane Transit District"), 
                    companyId, TotalType.AdditionalHeader));
                totalsForAllEins.Add(new EFPTotal("Lane Transit District Tax Rate",
                    laneTransitTaxRate,
                    companyId, TotalType.AdditionalHeader));
                totalsForAllEins.Add(new EFPTotal("Lane Transit District Liability",
                    laneTransitLiability, companyId, TotalType.AdditionalHeader));
                if (sourceWorkspaceType == SourceWorkspaceType.Payment)
                {
                    totalsForAllEins.Add(new EFPTotal("Lane Transit District Pre-Payments",
                        laneTransitPaymentHistory, companyId, TotalType.AdditionalHeader));
                }
                totalsForAllEins.Add(new EFPTotal("Lane Transit District Total Tax Due",
                    laneTransitLiability - laneTransitPaymentHistory,
                    companyId, TotalType.AdditionalHeader));
                // Hours are cast to double before building the row, unlike the decimal wage and
                // tax rows.
                totalsForAllEins.Add(new EFPTotal("Hours Worked",
                    (double)dataProvider.TotalEmployeesForStateColumn(companyId, stateCode, "HoursWorked"),
                    companyId,
                    TotalType.TotalWagesHours));
                totalsForAllEins.Add(new EFPTotal("Workers Benefit Fund Assessment Tax Rate",
                    workersBenefitAssessmentRate, companyId, TotalType.AdditionalHeader));
                totalsForAllEins.Add(new EFPTotal("Workers Benefit Fund Assessment Liability",
                    workersBenefitLiability, companyId, TotalType.AdditionalHeader));
                if (sourceWorkspaceType == SourceWorkspaceType.Payment)
                {
                    totalsForAllEins.Add(new EFPTotal("Workers Benefit Fund Pre-Payments",
                        workersBenefitPaymentHistory, companyId, TotalType.AdditionalHeader));
                }
                totalsForAllEins.Add(new EFPTotal("Workers Benefit Fund Total Assessment Due",
                    workersBenefitLiability - workersBenefitPaymentHistory,
                    companyId,
                    TotalType.AdditionalHeader));
                // Only the Payment workspace gets the overall due row; other workspaces show
                // per-section dues only.
                if (sourceWorkspaceType == SourceWorkspaceType.Payment)
                {
                    totalsForAllEins.Add(new EFPTotal("Total Payment Due",
                        totalLiability - totalPaymentHistory,
                        companyId,
                        TotalType.AdditionalHeader));
                }

                if (sourceWorkspaceType == SourceWorkspaceType.Payment)
                {
                    // Passes the combined liability of all seven components and the combined
                    // payments to the payment check. It is gated on the Payment workspace rather
                    // than on EFPCore.SupportsPayments.
                    ValidationHelper.ValidatePaymentsEqualLiabilities(totalLiability,
                        totalPaymentHistory, additionalErrors, companyName);
                }
            }

            return totalsForAllEins;
        }
    }
}
