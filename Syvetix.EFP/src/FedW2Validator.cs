/*
 * Runs the federal annual W-2 filing check, which consists only of the shared SSN verification
 * validation, and returns whatever errors that helper adds.
 */
using System;
using System.Collections.Generic;
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;

namespace Syvetix.EFP
{
	public class FedW2Validator : IEFPValidator
	{
		#region IEFPValidator implementation

		public bool SupportsSubmissionType (SubmissionType submissionType)
		{
			// Only plain Filing qualifies; FilingAndPayment and Payment are rejected.
			if (submissionType == SubmissionType.Filing) {
				return true;
			}
			return false;
		}

		public bool SupportsAtlasType (string atlasType)
		{
			if (atlasType == "Annual Withholding") {
				return true;
			}
			return false;
		}

		public bool SupportsJurisdiction (string jurisdiction)
		{
			if (jurisdiction == "US") {
				return true;
			}
			return false;
		}

		public System.Collections.Generic.List<Syvetix.EFP.EFPError> Validate (IDataProvider dataProvider, SubmissionType submissionType, SourceWorkspaceType sourceWorkspaceType, int sourceWorkspaceID, string atlasType, string jurisdiction, int atlasID, DateTime reportingPeriodStart, DateTime reportingPeriodEnd, string companyID, string companyName, Dictionary<string, object> company, FilingInfo fileInfo, PaymentInfo payInfo, bool validateAfterFileBuild)
		{
			// The helper appends its findings directly to this list, so the returned list holds
			// exactly what it added.
			var result = new List<EFPError>();
			//SSN Verification
			ValidationHelper.ValidateSSNVerifications(dataProvider, companyID, result);
			return result;
		}
		#endregion
	}
}
