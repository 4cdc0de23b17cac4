/*
 * Accepts every submission type, form type and jurisdiction, and its validation returns an empty
 * error list whatever it is given. Because of that it never reports an error and reads none of the
 * many arguments passed to Validate.
 */
using System;
using System.Collections.Generic;
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;

namespace Syvetix.EFP {
    public class AllValidator : IEFPValidator {
        public bool SupportsSubmissionType ( SubmissionType submissionType ) {
            return true;
        }

        public bool SupportsAtlasType ( string atlasType ) {
            return true;
        }

        public bool SupportsJurisdiction ( string jurisdiction ) {
            return true;
        }

        public List<EFPError> Validate ( IDataProvider dataProvider , SubmissionType submissionType ,
            SourceWorkspaceType sourceWorkspaceType ,
            int sourceWorkspaceID , string atlasType , string jurisdiction , int atlasID , DateTime reportingPeriodStart ,
            DateTime reportingPeriodEnd , string companyID , string companyName , Dictionary<string , object> company ,
            FilingInfo fileInfo , PaymentInfo payInfo , bool validateAfterFileBuild ) {
            // A new list is built on each call, so a caller that adds errors to it changes only
            // its own result.
            var ret = new List<EFPError>();

            return ret;
        }
    }
}
