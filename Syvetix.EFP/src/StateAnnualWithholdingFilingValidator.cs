/*
 * Validates annual state withholding for two-letter state jurisdictions. After the file is built,
 * it compares W-2 totals with liabilities through ValidationHelper. Before the build, it runs the
 * payroll column checks on annual state wages and tax withheld.
 */
using System;
using System.Collections.Generic;
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;

namespace Syvetix.EFP
{
	/// <summary>
	/// This class performs validation actions
	/// that are specific to the annual state withholding atlas
	/// </summary>
	public class StateAnnualWithholdingFilingValidator : IEFPValidator
	{
		#region IEFPValidator implementation

		public bool SupportsSubmissionType (SubmissionType submissionType)
		{
			if (submissionType == SubmissionType.Filing || submissionType == SubmissionType.FilingAndPayment) {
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
			// Guam is excluded explicitly, because its five-character code would otherwise pass
			// the length test.
			if (jurisdiction == "US-GU") {
				return false;
			}
			if (jurisdiction.Length == 5) {
				return true;
			}
			return false;
		}

		public System.Collections.Generic.List<EFPError> Validate (IDataProvider dataProvider, SubmissionType submissionType, SourceWorkspaceType sourceWorkspaceType, int sourceWorkspaceID, string atlasType, string jurisdiction, int atlasID, DateTime reportingPeriodStart, DateTime reportingPeriodEnd, string companyID, string companyName, Dictionary<string, object> company, FilingInfo fileInfo, PaymentInfo payInfo, bool validateAfterFileBuild)
		{
			var result = new List<EFPError>();
			if (validateAfterFileBuild) {
				//Here we want to check to see if all W2s are the same as the liabilities
				if (sourceWorkspaceType != SourceWorkspaceType.GOTFC) {
		            // Skipped for GOTFC sources. The helper appends its findings directly to
		            // result.
		            ValidationHelper.CheckAnnualW2sEqualLiabilities(dataProvider, companyID, companyName, jurisdiction, sourceWorkspaceType, result);
				}
			} else {
				// The state code is the two characters after US-. fileInfo must be non-null on
				// this path because ZeroWageFilingRequired is read from it.
				var stateCode = jurisdiction.Substring(3, 2);
				Dictionary<string, object> companyState = EFPCore.GetStateCompany(dataProvider, companyID, stateCode);

				result.AddRange(EFPCore.CheckPayrollColumns(companyID, companyName, stateCode, "State", null, dataProvider, new List<string>()
				                                               {"AnnualStateWages", "AnnualStateTaxWithheld"},
				                                            fileInfo.ZeroWageFilingRequired, false, null));

			}

			return result;
		}
		#endregion
	}
}
