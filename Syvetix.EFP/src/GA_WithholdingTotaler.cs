/*
 * Builds the display totals for a Georgia withholding filing, with one block per company that the
 * data provider lists for Georgia. For each company it reads the payment frequency from the
 * company record, the state income tax, six credit categories and the payments made in the
 * reporting period. The frequency decides whether one quarter withheld line or three monthly
 * withheld lines are shown, and semi-weekly filers also get three monthly liability lines. After
 * those come the positive credits, the payments, the amount due and the annual employee wage
 * columns.
 */
using System.Collections.Generic;
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;

namespace Syvetix.EFP {
    public class GA_WithholdingTotaler : IEFPTotaler {
        public bool SupportsSubmissionType ( SubmissionType submissionType ) {
            return submissionType == SubmissionType.CreateNew || submissionType == SubmissionType.FilingAndPayment;
        }

        public bool SupportsAtlasType ( string atlasType ) {
            return atlasType == "Withholding";
        }

        public bool SupportsJurisdiction ( string jurisdiction ) {
            return jurisdiction == "US-GA";
        }

        public int Priority => 1;

        public List<EFPTotal> GetTotals ( IDataProvider dataProvider , FilingInfo eFiling , System.DateTime reportingPeriodStart ,
            System.DateTime reportingPeriodEnd , List<EFPTotal> totalsFromCreator , List<EFPError> additionalErrors , SourceWorkspaceType sourceWorkspaceType ) {
            var ret = new List<EFPTotal>();

            foreach ( var company in dataProvider.CompaniesForState ( "GA" ) ) {
                string companyID = ( string ) company [ "CompanyID" ];
                // Frequencies other than Quarterly, Semi-Weekly and Monthly add no
                // withheld-this-period lines below, though the rest of the block is still added.
                string frequency = DictionaryExtensions.GetString ( company , "PaymentFrequency" );
                bool hasSemiWeeklyRestriction = (frequency == "Semi-Weekly") ? true : false;
                decimal incomeTax = dataProvider.TotalLiability ( companyID , "US-GA" , "Withholding" , "State Income Tax" );
                // Each credit total is negated, so a liability total of -200 becomes a credit of
                // 200. Only results above zero are displayed later.
                decimal cleanEnergyCredit = -dataProvider.TotalLiability ( companyID , "US-GA" , "Withholding" , "Clean Energy Credit" );
                decimal filmCredit = -dataProvider.TotalLiability ( companyID , "US-GA" , "Withholding" , "Film Credit" );
                decimal headQuarterCredit = -dataProvider.TotalLiability ( companyID , "US-GA" , "Withholding" , "Headquarters Credit" );
                decimal jobTaxCredit = -dataProvider.TotalLiability ( companyID , "US-GA" , "Withholding" , "Job Tax Credit" );
                decimal qCredit = -dataProvider.TotalLiability ( companyID , "US-GA" , "Withholding" , "Quality Jobs Tax Credit" );
                decimal researchCredit = -dataProvider.TotalLiability ( companyID , "US-GA" , "Withholding" , "Research Tax Credit" );
                // This sums all six credits, including ones that are zero or negative and so are
                // not displayed. The total is subtracted from the amount due.
                decimal totalCredits = cleanEnergyCredit + filmCredit + headQuarterCredit + jobTaxCredit + qCredit + researchCredit;
                // The keys are the labels used for the displayed credit totals.
                var credits = new Dictionary<string , decimal> {
                    {"Clean Energy Credit", cleanEnergyCredit},
                    {"Film Credit", filmCredit},
                    {"Headquarters Credit", headQuarterCredit},
                    {"Job Tax Credit", jobTaxCredit},
                    {"Quality Jobs Tax Credit", qCredit},
                    {"Research Tax Credit", researchCredit}
                };
                // Only the payments are bounded by the reporting period. The tax and credit totals
                // above take no dates.
                decimal totalDeposits = dataProvider.TotalPaymentHistoryBetweenDates ( companyID , "US-GA" , "Withholding" , null , reportingPeriodStart , reportingPeriodEnd );

                if ( frequency == "Quarterly" || frequency == "Semi-Weekly" ) {
                    ret.Add ( new EFPTotal ( "Georgia Income Tax Withheld This Quarter" , incomeTax , companyID , TotalType.Display ) );
                }
                else if ( frequency == "Monthly" ) {
                    // Months are split from reportingPeriodStart. A 1 January start gives 1–31
                    // January, then 1 February to the end of February, then 1 March to
                    // reportingPeriodEnd, so the third range takes any days past the third month.
                    ret.Add ( new EFPTotal ( "Month 1 Tax Withheld" , dataProvider.TotalLiabilityBetweenDates ( companyID , "US-GA" , "Withholding" , null , reportingPeriodStart , reportingPeriodStart.AddMonths ( 1 ).AddDays ( -1 ) ) , companyID , TotalType.Display ) );
                    ret.Add ( new EFPTotal ( "Month 2 Tax Withheld" , dataProvider.TotalLiabilityBetweenDates ( companyID , "US-GA" , "Withholding" , null , reportingPeriodStart.AddMonths ( 1 ) , reportingPeriodStart.AddMonths ( 2 ).AddDays ( -1 ) ) , companyID , TotalType.Display ) );
                    ret.Add ( new EFPTotal ( "Month 3 Tax Withheld" , dataProvider.TotalLiabilityBetweenDates ( companyID , "US-GA" , "Withholding" , null , reportingPeriodStart.AddMonths ( 2 ) , reportingPeriodEnd ) , companyID , TotalType.Display ) );
                }

                // Semi-weekly filers get both the quarter line above and these three liability
                // lines. They cover the same month ranges as the Monthly case.
                if ( hasSemiWeeklyRestriction ) {
                    ret.Add ( new EFPTotal ( "Total Tax Liability for First Month" , dataProvider.TotalLiabilityBetweenDates ( companyID , "US-GA" , "Withholding" , null , reportingPeriodStart , reportingPeriodStart.AddMonths ( 1 ).AddDays ( -1 ) ) , companyID , TotalType.Display ) );
                    ret.Add ( new EFPTotal ( "Total Tax Liability for Second Month" , dataProvider.TotalLiabilityBetweenDates ( companyID , "US-GA" , "Withholding" , null , reportingPeriodStart.AddMonths ( 1 ) , reportingPeriodStart.AddMonths ( 2 ).AddDays ( -1 ) ) , companyID , TotalType.Display ) );
                    ret.Add ( new EFPTotal ( "Total Tax Liability for Third Month" , dataProvider.TotalLiabilityBetweenDates ( companyID , "US-GA" , "Withholding" , null , reportingPeriodStart.AddMonths ( 2 ) , reportingPeriodEnd ) , companyID , TotalType.Display ) );
                }

                // Only credits above zero are shown, so a company with no credits gets no credit
                // lines.
                foreach ( var kvp in credits ) {
                    if ( kvp.Value > 0 ) {
                        ret.Add ( new EFPTotal ( kvp.Key , kvp.Value , companyID , TotalType.Display ) );
                    }
                }

                ret.Add ( new EFPTotal ( "Withholding Payments Made" , totalDeposits , companyID , TotalType.Display ) );

                // For example, tax 3,000, payments 2,500 and credits 200 give 300. A negative
                // result is shown as is, with no separate overpayment line.
                ret.Add ( new EFPTotal ( "Total Amount Due" , incomeTax - totalDeposits - totalCredits , companyID , TotalType.Display ) );
                ret.Add ( new EFPTotal ( "Annual State Wages" , dataProvider.TotalEmployeesForStateColumn ( companyID , "GA" , "AnnualStateWages" ) , companyID , TotalType.Display ) );
                ret.Add ( new EFPTotal ( "Annual State Tax Withheld" , dataProvider.TotalEmployeesForStateColumn ( companyID , "GA" , "AnnualStateTaxWithheld" ) , companyID , TotalType.Display ) );
            }

            return ret;
        }
    }
}
