/*
 * Builds the display totals for a Colorado withholding filing, with one block per company that the
 * data provider lists for Colorado. For each company it reads liabilities by tax category,
 * payments made within the reporting period and employee annual wage columns from the data
 * provider, and turns them into labelled totals. It answers only new filings and
 * filing-with-payment submissions for the Withholding type, at Priority 1.
 */
using System.Collections.Generic;
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;

namespace Syvetix.EFP {
    public class CO_WithholdingTotaler : IEFPTotaler {
        public bool SupportsSubmissionType ( SubmissionType submissionType ) {
            return submissionType == SubmissionType.CreateNew || submissionType == SubmissionType.FilingAndPayment;
        }

        public bool SupportsAtlasType ( string atlasType ) {
            return atlasType == "Withholding";
        }

        public bool SupportsJurisdiction ( string jurisdiction ) {
            return jurisdiction == "US-CO";
        }

        public int Priority => 1;

        public List<EFPTotal> GetTotals ( IDataProvider dataProvider , FilingInfo eFiling , System.DateTime reportingPeriodStart ,
            System.DateTime reportingPeriodEnd , List<EFPTotal> totalsFromCreator , List<EFPError> additionalErrors , SourceWorkspaceType sourceWorkspaceType ) {
            var ret = new List<EFPTotal>();

            // With no companies an empty list is returned. Each company dictionary must hold a
            // string under CompanyID, or the cast throws.
            foreach ( var company in dataProvider.CompaniesForState ( "CO" ) ) {
                string companyID = ( string ) company [ "CompanyID" ];
                decimal incomeTax = dataProvider.TotalLiability ( companyID , "US-CO" , "Withholding" , "State Income Tax" );
                decimal totalDeposits;
                decimal penalty = dataProvider.TotalLiability ( companyID , "US-CO" , "Withholding" , "Penalty" );
                decimal interest = dataProvider.TotalLiability ( companyID , "US-CO" , "Withholding" , "Interest" );

                ret.Add ( new EFPTotal ( "Colorado Income Tax Withheld This Period" , incomeTax , companyID , TotalType.Display ) );
                // Only payments are bounded by the reporting period dates. The liability calls
                // above take no dates, and null is passed where they pass a category name.
                totalDeposits = dataProvider.TotalPaymentHistoryBetweenDates ( companyID , "US-CO" , "Withholding" , null , reportingPeriodStart , reportingPeriodEnd );
                ret.Add ( new EFPTotal ( "Payments made" , totalDeposits , companyID , TotalType.Display ) );

                // Exactly one of the two lines is added. When payments equal the tax it is Balance
                // Due of 0. For example, tax 500 and payments 650 give OverPayment 150.
                if ( totalDeposits > incomeTax )
                {
                    ret.Add ( new EFPTotal ( "OverPayment (current year only)" , totalDeposits - incomeTax , companyID , TotalType.Display ) );
                }
                else {
                    ret.Add ( new EFPTotal ( "Balance Due" , incomeTax - totalDeposits , companyID , TotalType.Display ) );
                }

                ret.Add ( new EFPTotal ( "Penalty" , penalty , companyID , TotalType.Display ) );
                ret.Add ( new EFPTotal ( "Interest" , interest , companyID , TotalType.Display ) );
                // This is computed whichever branch ran above. With tax 500, payments 650,
                // interest 10 and penalty 5 it comes to -135.
                ret.Add ( new EFPTotal ( "Additional balance paid" , incomeTax - totalDeposits + interest + penalty , companyID , TotalType.Display ) );
                // The annual wage and withheld columns are added for every period, not only for
                // periods ending at year end.
                ret.Add ( new EFPTotal ( "Annual State Wages" , dataProvider.TotalEmployeesForStateColumn ( companyID , "CO" , "AnnualStateWages" ) , companyID , TotalType.Display ) );
                ret.Add ( new EFPTotal ( "Annual State Tax Withheld" , dataProvider.TotalEmployeesForStateColumn ( companyID , "CO" , "AnnualStateTaxWithheld" ) , companyID , TotalType.Display ) );
            }

            return ret;
        }
    }
}
