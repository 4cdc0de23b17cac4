/*
 * Warns Arizona filers, before the file is built, when their unemployment password may be due for
 * a change. The validator reports that it applies to every submission and atlas type, but only to
 * the US-AZ jurisdiction. Validate runs its check only for the Unemployment atlas type and a real
 * workspace. It pulls the Password value out of the provider's raw parameter dictionaries and asks
 * the web service client whether that password needs changing. A yes yields a medium warning with
 * code 3045.
 */
using static Syvetix.EFP.EFPCommon.EFPWebService;
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;
using System;
using System.Collections.Generic;

namespace Syvetix.EFP
{
    public class AZ_Validator : IEFPValidator
    {
        public bool SupportsSubmissionType(SubmissionType submissionType)
        {
            return true;
        }

        public bool SupportsAtlasType(String atlasType)
        {
            return true;
        }
        public bool SupportsJurisdiction(String jurisdiction)
        {
            if (jurisdiction == "US-AZ")
            {
                return true;
            }
            return false;
        }

        public List<EFPError> Validate(IDataProvider dataProvider, SubmissionType submissionType, SourceWorkspaceType sourceWorkspaceType, int sourceWorkspaceID,
                                        String atlasType, string jurisdiction, int atlasID, DateTime reportingPeriodStart,
                                        DateTime reportingPeriodEnd, String companyID, String companyName, Dictionary<String, Object> company,
                                        FilingInfo fileInfo, PaymentInfo payInfo, Boolean validateAfterFileBuild)
        {
            List<EFPError> preBuildValidationErrors = new List<EFPError>();

            // A workspace ID of -1 ends validation with an empty list, before any parameter lookup
            // or web service call.
            if (sourceWorkspaceID == -1)
            {
                return preBuildValidationErrors;
            }

            if (atlasType == "Unemployment")
            {
                // Stays empty when no parameter named Password carries a Value, and the empty
                // string is then what the service is asked about.
                string password = "";
                //Look through the raw Parameters for the password to see if its about time for it to change
                foreach (Dictionary<String, Object> param in dataProvider.EParameters)
                {
                    if (param.ContainsKey("Name") && param.ContainsKey("Value") && (String)param["Name"] == "Password")
                    {
                        password = (String)param["Value"];
                        // The first matching Password entry wins and any later duplicates are
                        // ignored.
                        break;
                    }
                }

                Boolean newPasswordRequired = Syvetix.EFP.EFPCommon.EFPWebService.Client.DoesAZPasswordNeedToBeChanged(sourceWorkspaceType.ToString(), sourceWorkspaceID, password);
                // The service is still called during post-build validation, but its answer only
                // becomes a warning before the file is built.
                if (newPasswordRequired && !validateAfterFileBuild)
                {
                    preBuildValidationErrors.Add(new EFPError("The Arizona Department of Economic Security requires that you change your password every 90 days.  It appears that you have been using the same password for more than one quarter. This submission may fail if you have not provided your updated Arizona password on <a href=\"SetupEntry.aspx?fulljt=US-AZ%20Unemployment\">Syvetix Online's Arizona setup screen</a>.", EFPErrorType.Warning, EFPErrorSeverity.Medium, companyID, null, companyName, "Password", null, 3045));
                }
            }
            
            return preBuildValidationErrors;
        }



    }
}
