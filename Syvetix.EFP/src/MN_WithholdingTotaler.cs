/*
 * Builds the display totals for a Minnesota withholding filing, with one block per company listed
 * for Minnesota. It sets the filing's default frequency from the reporting dates. Then for each
 * company it reads liabilities by category, payments within the reporting period and employee
 * column totals, and adds them as labelled totals ending in the amount due and the annual wage
 * figures.
 */
using System.Collections.Generic;
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;

namespace Syvetix.EFP {
    public class MN_WithholdingTotaler : IEFPTotaler {
        public bool SupportsSubmissionType ( SubmissionType submissionType ) {
            return submissionType == SubmissionType.CreateNew || submissionType == SubmissionType.FilingAndPayment;
        }

        public bool SupportsAtlasType ( string atlasType ) {
            return atlasType == "Withholding";
        }

        public bool SupportsJurisdiction ( string jurisdiction ) {
            return jurisdiction == "US-MN";
        }

        public int Priority => 1;

        public List<EFPTotal> GetTotals ( IDataProvider dataProvider , FilingInfo eFiling , System.DateTime reportingPeriodStart ,
            System.DateTime reportingPeriodEnd , List<EFPTotal> totalsFromCreator , List<EFPError> additionalErrors , SourceWorkspaceType sourceWorkspaceType ) {
            var ret = new List<EFPTotal>();
            // The frequency is stored on the caller's FilingInfo. Nothing below reads it, and the
            // quarterly columns are used whatever it is.
            eFiling.DefaultFrequency = EFPCore.GetFilingFrequencyFromReportingDates ( reportingPeriodStart , reportingPeriodEnd );
            foreach ( var company in dataProvider.CompaniesForState ( "MN" ) ) {
                string companyID = ( string ) company [ "CompanyID" ];
                decimal incomeTax = dataProvider.TotalLiability ( companyID , "US-MN" , "Withholding" , "State Income Tax" );
                decimal totalDeposits = dataProvider.TotalPaymentHistoryBetweenDates ( companyID , "US-MN" , "Withholding" , null , reportingPeriodStart , reportingPeriodEnd );
                // The employee count and the wages come from the quarterly column even for an
                // annual period. The annual columns are added separately at the end.
                int employeeCount = dataProvider.CountEmployeesForStateColumn ( companyID , "MN" , "QuarterlyStateWages" );
                // The total is negated, so a Credit liability total of -50 becomes 50, which is
                // then subtracted from the amount due.
                decimal creditAmt = -dataProvider.TotalLiability ( companyID , "US-MN" , "Withholding" , "Credit" );
                decimal penalty = dataProvider.TotalLiability ( companyID , "US-MN" , "Withholding" , "Penalty" );
                decimal interest = dataProvider.TotalLiability ( companyID , "US-MN" , "Withholding" , "Interest" );
                decimal stateWages = dataProvider.TotalEmployeesForStateColumn ( companyID , "MN" , "QuarterlyStateWages" );

                ret.Add ( new EFPTotal ( "Total Wages Paid" , stateWages , companyID , TotalType.Display ) );
                ret.Add ( new EFPTotal ( "Total Employees" , employeeCount , companyID , TotalType.Display ) );
                ret.Add ( new EFPTotal ( "Minnesota Income Tax Withheld" , incomeTax , companyID , TotalType.Display ) );
                ret.Add ( new EFPTotal ( "Total Deposits" , totalDeposits , companyID , TotalType.Display ) );
                ret.Add ( new EFPTotal ( "Penalty" , penalty , companyID , TotalType.Display ) );
                ret.Add ( new EFPTotal ( "Interest" , interest , companyID , TotalType.Display ) );
                ret.Add ( new EFPTotal ( "Credit" , creditAmt , companyID , TotalType.Display ) );
                // For example, tax 1,200, deposits 1,000, credit 50, penalty 20 and interest 5
                // give 175. A negative result is shown as is.
                ret.Add ( new EFPTotal ( "Total Amount Due" , incomeTax - totalDeposits - creditAmt + penalty + interest , companyID , TotalType.Display ) );
                ret.Add ( new EFPTotal ( "Annual State Wages" , dataProvider.TotalEmployeesForStateColumn ( companyID , "MN" , "AnnualStateWages" ) , companyID , TotalType.Display ) );
                ret.Add ( new EFPTotal ( "Annual State Tax Withheld" , dataProvider.TotalEmployeesForStateColumn ( companyID , "MN" , "AnnualStateTaxWithheld" ) , companyID , TotalType.Display ) );
            }

            return ret;
        }
    }
}
