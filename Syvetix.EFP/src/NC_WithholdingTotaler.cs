/*
 * Builds the display totals for a North Carolina withholding filing, with one block per company
 * listed for North Carolina. Only liability totals by category and annual employee wage columns
 * are read. Payments and the reporting dates are not used, so no balance against payments is
 * derived.
 */
using System.Collections.Generic;
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;

namespace Syvetix.EFP {
    public class NC_WithholdingTotaler : IEFPTotaler {
        public bool SupportsSubmissionType ( SubmissionType submissionType ) {
            return submissionType == SubmissionType.CreateNew || submissionType == SubmissionType.FilingAndPayment;
        }

        public bool SupportsAtlasType ( string atlasType ) {
            return atlasType == "Withholding";
        }

        public bool SupportsJurisdiction ( string jurisdiction ) {
            return jurisdiction == "US-NC";
        }

        public int Priority => 1;

        public List<EFPTotal> GetTotals ( IDataProvider dataProvider , FilingInfo eFiling , System.DateTime reportingPeriodStart ,
            System.DateTime reportingPeriodEnd , List<EFPTotal> totalsFromCreator , List<EFPError> additionalErrors , SourceWorkspaceType sourceWorkspaceType ) {
            var ret = new List<EFPTotal>();
            foreach ( var company in dataProvider.CompaniesForState ( "NC" ) ) {
                var companyID = ( string ) company [ "CompanyID" ];
                // The liability totals here take no dates, so the reporting period plays no part
                // in them.
                var incomeTax = dataProvider.TotalLiability ( companyID , "US-NC" , "Withholding" , "State Income Tax" );

                var penalty = dataProvider.TotalLiability ( companyID , "US-NC" , "Withholding" , "Penalty" );
                var interest = dataProvider.TotalLiability ( companyID , "US-NC" , "Withholding" , "Interest" );

                ret.Add ( new EFPTotal ( "Income Tax Withheld" , incomeTax , companyID , TotalType.Display ) );
                ret.Add ( new EFPTotal ( "Penalty" , penalty , companyID , TotalType.Display ) );
                ret.Add ( new EFPTotal ( "Interest" , interest , companyID , TotalType.Display ) );
                // This is a plain sum with no payments subtracted. Tax 900, penalty 15 and
                // interest 5 give 920.
                ret.Add ( new EFPTotal ( "Total Liability Reported on This Return" , incomeTax + penalty + interest , companyID , TotalType.Display ) );

                // The annual columns are added for every period, not only for periods ending at
                // year end.
                ret.Add ( new EFPTotal ( "Annual State Wages" , dataProvider.TotalEmployeesForStateColumn ( companyID , "NC" , "AnnualStateWages" ) , companyID , TotalType.Display ) );
                ret.Add ( new EFPTotal ( "Annual State Tax Withheld" , dataProvider.TotalEmployeesForStateColumn ( companyID , "NC" , "AnnualStateTaxWithheld" ) , companyID , TotalType.Display ) );
            }

            return ret;
        }
    }
}
