/*
 * Runs the state EIN check for state withholding and unemployment work. The validator applies to
 * every submission type, to atlas types mentioning Withholding or Unemployment, and to any
 * five-character jurisdiction except US-GU. Validate delegates to
 * ValidationHelper.ValidateStateEIN, which appends to the result list it is passed.
 */
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;
using System;
using System.Collections.Generic;

namespace Syvetix.EFP
{
    public class StateValidator : IEFPValidator
    {
        public bool SupportsSubmissionType(SubmissionType submissionType)
        {
            return true;
        }

        public bool SupportsAtlasType(string atlasType)
        {
            if (atlasType.Contains("Withholding") || atlasType.Contains("Unemployment"))
            {
                return true;
            }
            return false;
        }

        public bool SupportsJurisdiction(string jurisdiction)
        {
            //Guam is not allowed due to the comments in SugarSync
            if (jurisdiction == "US-GU")
            {
                // US-GU is rejected before the length test, since as five characters it would
                // otherwise pass.
                return false;
            }
            if (jurisdiction.Length == 5 )
            {
                return true;
            }
            return false;
        }

        public List<EFPError> Validate(IDataProvider dataProvider, SubmissionType submissionType, SourceWorkspaceType sourceWorkspaceType, int sourceWorkspaceID,
                                        string atlasType, string jurisdiction, int atlasID, DateTime reportingPeriodStart, DateTime reportingPeriodEnd,
                                        string companyID, string companyName, Dictionary<string, object> company, FilingInfo fileInfo, PaymentInfo payInfo, bool validateAfterFileBuild)
        {
            List<EFPError> result = new List<EFPError>();
            List<int> gardevanWorkspacesToSkipStateEinCheck = new List<int>() { 1000270, 1000956, 1000314, 1000271, 1000269, 1000268 };
            // The check runs only when the workspace ID is outside the listed set and the atlas ID
            // is not 217; either exclusion alone is enough to skip it.
            if (!gardevanWorkspacesToSkipStateEinCheck.Contains(sourceWorkspaceID) && atlasID != 217) //Ignore this validation for Gardevan workspaces since a mercury error is not recoverable.
            {
                ValidationHelper.ValidateStateEIN(dataProvider, jurisdiction, atlasType, companyID, companyName, result);
            }
            return result;
        }
    }
}
