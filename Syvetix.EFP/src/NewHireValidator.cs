/*
 * Warns when a new hire filing has nothing to report. The validator applies to Filing submissions
 * of the New Hire atlas type in any jurisdiction. Validate asks the data provider how many new
 * hire employees the given company has between the reporting period start and end.
 */
using System;
using System.Collections.Generic;
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;

namespace Syvetix.EFP
{
    public class NewHireValidator : IEFPValidator
    {
        public bool SupportsSubmissionType(SubmissionType submissionType)
        {
            if (submissionType == SubmissionType.Filing) {
                return true;
            }
            return false;
        }
        public bool SupportsAtlasType(string atlasType)
        {
            if (atlasType == "New Hire") {
                return true;
            }
            return false;
        }
        public bool SupportsJurisdiction(string jurisdiction)
        {
            return true;
        }

        public List<EFPError> Validate(IDataProvider dataProvider, SubmissionType submissionType, SourceWorkspaceType sourceWorkspaceType, int sourceWorkspaceID,
                                        string atlasType, string jurisdiction, int atlasID, DateTime reportingPeriodStart,
                                        DateTime reportingPeriodEnd, string companyID, string companyName, Dictionary<string, object> company, FilingInfo fileInfo, PaymentInfo payInfo, bool validateAfterFileBuild)
        {
            List<EFPError> preBuildValidationErrors = new List<EFPError>();

			int newHireEmployees = dataProvider.TotalNewHireEmployees(companyID, reportingPeriodStart, reportingPeriodEnd);
			// A count of zero, or any negative count the provider returns, yields a single medium
			// warning with code 3009; one or more new hires leaves the list empty.
			if ( newHireEmployees < 1)
            {
                preBuildValidationErrors.Add(new EFPError("Unable to find any payroll information that would apply to this filing.", EFPErrorType.Warning, EFPErrorSeverity.Medium, companyID, null, companyName, null, null, 3009));
            }
            

            return preBuildValidationErrors;
        }
    }
}
