/*
 * Builds the display totals for an Illinois withholding filing, with one block per company listed
 * for Illinois. It first sets the filing's default frequency from the reporting dates, and that
 * value then picks between the annual and quarterly wage column and label. Each company gets
 * employee counts, wages, tax withheld, payments and two credit amounts. The block ends with
 * either an amount due or a credit due.
 */
using System.Collections.Generic;
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;

namespace Syvetix.EFP {
    public class IL_WithholdingTotaler : IEFPTotaler {
        public bool SupportsSubmissionType ( SubmissionType submissionType ) {
            return submissionType == SubmissionType.CreateNew || submissionType == SubmissionType.FilingAndPayment;
        }

        public bool SupportsAtlasType ( string atlasType ) {
            return atlasType == "Withholding";
        }

        public bool SupportsJurisdiction ( string jurisdiction ) {
            return jurisdiction == "US-IL";
        }

        public int Priority => 1;

        public List<EFPTotal> GetTotals ( IDataProvider dataProvider , FilingInfo eFiling , System.DateTime reportingPeriodStart ,
            System.DateTime reportingPeriodEnd , List<EFPTotal> totalsFromCreator , List<EFPError> additionalErrors , SourceWorkspaceType sourceWorkspaceType ) {
            var ret = new List<EFPTotal>();
            // This writes to the caller's FilingInfo, so the derived frequency is still there
            // after the call. It must run before the loop, which reads it for every company.
            eFiling.DefaultFrequency = EFPCore.GetFilingFrequencyFromReportingDates ( reportingPeriodStart , reportingPeriodEnd );
            foreach ( var company in dataProvider.CompaniesForState ( "IL" ) ) {
                string companyID = ( string ) company [ "CompanyID" ];
                // The quarterly count is always shown. The annual count is shown only for periods
                // whose end date falls in December.
                int employeeCount = dataProvider.CountEmployeesForStateColumn ( companyID , "IL" , "QuarterlyStateWages" );
                int employeeCountForYear = dataProvider.CountEmployeesForStateColumn ( companyID , "IL" , "AnnualStateWages" );
                // A frequency containing Annual reads the annual wage column; any other frequency
                // reads the quarterly one.
                decimal stateWages = dataProvider.TotalEmployeesForStateColumn ( companyID , "IL" , eFiling.DefaultFrequency.Contains ( "Annual" ) ? "AnnualStateWages" : "QuarterlyStateWages" );
                decimal incomeTax = dataProvider.TotalLiability ( companyID , "US-IL" , "Withholding" , "State Income Tax" );
                decimal creditAmt = -dataProvider.TotalLiability ( companyID , "US-IL" , "Withholding" , "Credit" );
                decimal dceoCreditAmt = -dataProvider.TotalLiability ( companyID , "US-IL" , "Withholding" , "DCEO Credit" );
                decimal totalDeposits = dataProvider.TotalPaymentHistoryBetweenDates ( companyID , "US-IL" , "Withholding" , null , reportingPeriodStart , reportingPeriodEnd );

                // default(TotalType) is the enum's zero value, which need not be Display, the type
                // used by every other total here.
                ret.Add ( new EFPTotal ( "Total Employees" , employeeCount , companyID , default ( TotalType ) ) );
                if ( reportingPeriodEnd.Month == 12 ) ret.Add ( new EFPTotal ( "Total Employees for Year" , employeeCountForYear , companyID , TotalType.Display ) );
                var wagesPrefix = "Quarterly";
                // Any frequency containing "Annual" labels the wages, taken from the annual wage
                // column, as annual wages.
                if ( eFiling.DefaultFrequency.Contains ( "Annual" ) ) wagesPrefix = "Annual";
                ret.Add ( new EFPTotal ( $"{wagesPrefix} State Wages" , stateWages , companyID , TotalType.Display ) );

                ret.Add ( new EFPTotal ( "Income Tax Withheld" , incomeTax , companyID , TotalType.Display ) );
                ret.Add ( new EFPTotal ( "Withholding Payments" , totalDeposits , companyID , TotalType.Display ) );
                ret.Add ( new EFPTotal ( "Prior Credit" , creditAmt , companyID , TotalType.Display ) );
                ret.Add ( new EFPTotal ( "DCEO Credit" , dceoCreditAmt , companyID , TotalType.Display ) );

                // Payments plus both credits are weighed against the tax. For example, tax 1,000,
                // payments 700 and credits 100 and 50 give 850, so Total Amount Due is 150. At
                // 1,000 or more the difference is shown as Credit Due, which is 0 when the two are
                // equal.
                var finalCalc = totalDeposits + creditAmt + dceoCreditAmt;
                if ( finalCalc < incomeTax ) {
                    ret.Add ( new EFPTotal ( "Total Amount Due" , incomeTax - finalCalc , companyID , TotalType.Display ) );
                }
                else {
                    ret.Add ( new EFPTotal ( "Credit Due" , finalCalc - incomeTax , companyID , TotalType.Display ) );
                }
            }

            return ret;
        }
    }
}
