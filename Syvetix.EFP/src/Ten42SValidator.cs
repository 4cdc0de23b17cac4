/*
 * Accepts only 1042-S filings for the US jurisdiction and always returns an empty error list, so a
 * matching submission passes this validator without any check.
 */
namespace Syvetix.EFP
{
	using System;
	using System.Collections.Generic;
	using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;

	public class Ten42SValidator : IEFPValidator
	{

		public Ten42SValidator ()
		{
		}

		#region IEFPValidator implementation
		public bool SupportsSubmissionType (SubmissionType submissionType)
		{
			// Only Filing qualifies; FilingAndPayment and Payment are rejected.
			if (submissionType == SubmissionType.Filing) {
				return true;
			}
			return false;
		}

		public bool SupportsAtlasType (string atlasType)
		{
			if (atlasType == "1042-S") {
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

		public System.Collections.Generic.List<EFPError> Validate (IDataProvider dataProvider, SubmissionType submissionType, SourceWorkspaceType sourceWorkspaceType, int sourceWorkspaceID, string atlasType, string jurisdiction, int atlasID, DateTime reportingPeriodStart, DateTime reportingPeriodEnd, string companyID, string companyName, Dictionary<string, object> company, Syvetix.EFP.EFPCommon.EFPWebServiceSpace.FilingInfo fileInfo, Syvetix.EFP.EFPCommon.EFPWebServiceSpace.PaymentInfo payInfo, bool validateAfterFileBuild)
		{
			// Returns a new empty list on each call, and no argument is read.
			return new List<EFPError> ();
		}
		#endregion
	}
}
