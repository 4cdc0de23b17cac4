/*
 * Checks local withholding payroll columns for local jurisdictions. Validate takes the state code
 * from the jurisdiction and chooses which jurisdiction to pass on. It then hands the monthly,
 * quarterly and annual local wage column checks to EFPCore.CheckPayrollColumns and returns that
 * method's errors unchanged.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;

namespace Syvetix.EFP
{
	public class LocalWithholdingFilingValidator : IEFPValidator
	{
		#region IEFPValidator implementation

		public bool SupportsSubmissionType (SubmissionType submissionType)
		{
			if (submissionType == SubmissionType.Filing || 
			    submissionType == SubmissionType.FilingAndPayment) {
				return true;
			}
			return false;
		}

		public bool SupportsAtlasType (string atlasType)
		{
			if (atlasType.Contains ("Withholding")) {
				return true;
			}
			return false;
		}

		public bool SupportsJurisdiction (string jurisdiction)
		{
			// Any jurisdiction longer than five characters counts as local. Two-letter state forms
			// such as US-OH are rejected, while forms like US-PA-... are accepted.
			if (jurisdiction.Length > 5) {
				return true;
			}
			return false;
		}

		public List<EFPError> Validate (IDataProvider dataProvider,
                                        SubmissionType submissionType,
                                        SourceWorkspaceType sourceWorkspaceType,
                                        int sourceWorkspaceID,
                                        string atlasType,
                                        string jurisdiction,
                                        int atlasID,
                                        DateTime reportingPeriodStart,
                                        DateTime reportingPeriodEnd,
                                        string companyID,
                                        string companyName,
                                        Dictionary<string, object> company,
                                        FilingInfo fileInfo,
                                        PaymentInfo payInfo,
                                        bool validateAfterFileBuild)
		{
			var result = new List<EFPError>();

			var filingFreq = EFPCore.GetFilingFrequencyFromReportingDates (reportingPeriodStart, reportingPeriodEnd, null);
			// Takes the two characters after the US- prefix, so US-PA-... gives PA. The
			// jurisdiction must therefore be at least five characters long.
			var stateCode = jurisdiction.Substring(3, 2);
			var companyState = EFPCore.GetStateCompany(dataProvider, companyID, stateCode);

			var columnsToCheck = new List<string>();
			columnsToCheck.Add("MonthlyLocalWages");
			columnsToCheck.Add("QuarterlyLocalWages");
			columnsToCheck.Add("AnnualLocalWages");

            string lJurisdiction = jurisdiction;

            // For a monthly default frequency on a Pennsylvania local other than Philadelphia,
            // null replaces the specific jurisdiction in the column check. In every other case,
            // including a null fileInfo, the jurisdiction passes through as given.
            if (fileInfo != null && (fileInfo.DefaultFrequency == "Monthly") && (jurisdiction.StartsWith("US-PA-") && jurisdiction != "US-PA-Philadelphia"))
            {
                lJurisdiction = null;
            }

            // A null fileInfo is treated as not requiring zero wage filings.
            result.AddRange(EFPCore.CheckPayrollColumns(companyID, companyName, stateCode, "Local", lJurisdiction, dataProvider, columnsToCheck,
                                                                  fileInfo?.ZeroWageFilingRequired ?? false, false, null));

			return result;
		}
		#endregion
	}
}
