/*
 * Adds one fixed informational notice for Oregon unemployment atlases after the file is built, and
 * returns an empty list before that.
 */
namespace Syvetix.EFP
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;

	public class OR_Validator : IEFPValidator
	{

		public OR_Validator ()
		{
		}

		#region IEFPValidator implementation
		public bool SupportsSubmissionType (SubmissionType submissionType)
		{
			// Every submission type is accepted.
			return true;
		}

		public bool SupportsAtlasType (string atlasType)
		{
			// This is a substring match, so any atlas type name containing Unemployment qualifies.
			if (atlasType.Contains ("Unemployment")) {
				return true;
			}
			return false;
		}

		public bool SupportsJurisdiction (string jurisdiction)
		{
			if (jurisdiction == "US-OR") {
				return true;
			}
			return false;
		}

		public System.Collections.Generic.List<EFPError> Validate (IDataProvider dataProvider, SubmissionType submissionType, SourceWorkspaceType sourceWorkspaceType, int sourceWorkspaceID, string atlasType, string jurisdiction, int atlasID, DateTime reportingPeriodStart, DateTime reportingPeriodEnd, string companyID, string companyName, Dictionary<string, object> company, Syvetix.EFP.EFPCommon.EFPWebServiceSpace.FilingInfo fileInfo, Syvetix.EFP.EFPCommon.EFPWebServiceSpace.PaymentInfo payInfo, bool validateAfterFileBuild)
		{
			var result = new List<EFPError> ();
			if (validateAfterFileBuild)
			{
				// The notice is tied to PaymentAmount for payment-only submissions and to
				// LiabilityAmount for every other type.
				var checkableColumn = "LiabilityAmount";
				if (submissionType == SubmissionType.Payment)
				{
					checkableColumn = "PaymentAmount";
				}

				// An informational warning with code 3048 is added once per call whatever the
				// company's data. It says the transit liabilities were estimated from employee
				// worksites.
				var thisError = new EFPError("Your Lane Transit and Tri-met Transit liabilities were calculated based on worksite information reported for each employee.  These values are estimates and should be adjusted as necessary.", 
					EFPErrorType.Informational, EFPErrorSeverity.Warning, companyID, null, companyName, checkableColumn, null, 3048);
				result.Add (thisError);
			}
			return result;
		}
		#endregion
	}
}
