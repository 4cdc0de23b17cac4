/*
 * Warns when a company is filing in a state jurisdiction but has no matching state company record.
 * Validate takes the two-letter state from a five-character jurisdiction, looks the record up
 * through EFPCore.GetStateCompany, and adds one warning with code 3003 when nothing is found.
 */
using static Syvetix.EFP.EFPCommon.EFPWebService;
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;
using System;
using System.Collections.Generic;

namespace Syvetix.EFP
{
    /// <summary>
    /// Runs for every filing and warns when the company has no account in the state being filed.
    /// </summary>
    public class FilingValidator : IEFPValidator
    {
        public bool SupportsSubmissionType(SubmissionType submissionType)
        {
            // Payment-only submissions are excluded.
            if (submissionType == SubmissionType.Filing || submissionType == SubmissionType.FilingAndPayment) {
                return true;
            }
            return false;
        }
        public bool SupportsAtlasType(string atlasType)
        {
            return true;
        }
        public bool SupportsJurisdiction(string jurisdiction)
        {
            return true;
        }

        public List<EFPError> Validate(IDataProvider dataProvider, SubmissionType submissionType, SourceWorkspaceType sourceWorkspaceType, int sourceWorkspaceID, 
                                        string atlasType, string jurisdiction, int atlasID, DateTime reportingPeriodStart, DateTime reportingPeriodEnd, 
                                        string companyID, string companyName, Dictionary<String, Object> company, 
                                        FilingInfo fileInfo, PaymentInfo payInfo, bool validateAfterFileBuild)
        {
            List<EFPError> preBuildValidationErrors = new List<EFPError>();

            //See if a state tax account exists for the company's chosen jurisdiction
            if ((jurisdiction.Length == 5) && (jurisdiction != "US-GU"))
            {
                // This takes the characters after the "US-" prefix, so "US-TX" gives "TX". The
                // length test skips "US", and Guam is excluded by name.
                string state = jurisdiction.Substring(3, 2);
                var stateCompany = EFPCore.GetStateCompany(dataProvider, companyID, state);
                // Only a null result warns; a record that is found passes whatever it contains.
                if (stateCompany == null)
                {
                    preBuildValidationErrors.Add(new EFPError("There was no company information found for this state.", EFPErrorType.Warning, EFPErrorSeverity.VeryLow, companyID, null, companyName, null, null, 3003));
                }
            }
            return preBuildValidationErrors;
        }
    }
}
