/*
 * Checks Pennsylvania Act 32 local withholding data before the file is built; after the build,
 * Validate returns an empty list. It maps each worksite ID to its PSD code and walks the local
 * employee rows. Along the way it reports missing worksites, bad or unknown employee PSD codes and
 * PO Box addresses, and collects the valid worksites it meets. A final pass checks the PSD codes
 * of those worksites only, so a worksite no qualifying employee uses is never checked.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;

namespace Syvetix.EFP
{
    public class PAAct32LocalFilingValidator : IEFPValidator
	{
		#region IEFPValidator implementation

		public bool SupportsSubmissionType(SubmissionType submissionType)
		{
			if (submissionType == SubmissionType.Filing || submissionType == SubmissionType.FilingAndPayment)
			{
				return true;
			}
			return false;
		}

		public bool SupportsAtlasType(string atlasType)
		{
			// These are exact matches, unlike the validators that test for a substring.
			if (atlasType == "Withholding" || atlasType == "Annual Withholding")
			{
				return true;
			}
			return false;
		}

		public bool SupportsJurisdiction(string jurisdiction)
		{
			// Accepts every Pennsylvania local except Philadelphia.
			if (jurisdiction.StartsWith("US-PA-") && jurisdiction != "US-PA-Philadelphia")
			{
				return true;
			}
			return false;
		}

        public System.Collections.Generic.List<EFPError> Validate(IDataProvider dataProvider, SubmissionType submissionType, SourceWorkspaceType sourceWorkspaceType, int sourceWorkspaceID, string atlasType, string jurisdiction, int atlasID, DateTime reportingPeriodStart, DateTime reportingPeriodEnd, string companyID, string companyName, Dictionary<string, object> company, FilingInfo fileInfo, PaymentInfo payInfo, bool validateAfterFileBuild)
		{
			List<EFPError> result = new List<EFPError> ();

			if (!validateAfterFileBuild) {
                Dictionary<string, string> wsPSDCodes = new Dictionary<string, string>();

                foreach (Dictionary<string, object> worksite in dataProvider.Worksites(companyID))
                {
                    string wsID = worksite.GetString("WorksiteID");
                    string wsPSDCode = worksite.GetString("wPSDCode");
                    if (!string.IsNullOrEmpty(wsID))
                    {
                        // Rows without a worksite ID are skipped, and Dictionary.Add throws if two
                        // worksite rows share an ID. The PSD code may be null or empty at this
                        // point; it is judged in the worksite pass.
                        wsPSDCodes.Add(wsID, wsPSDCode);
                    }
                }

                // Holds employee IDs that already produced an error. Later rows with the same ID
                // are skipped entirely, so an employee is not reported again.
                List<string> eeErrorsAlreadyAdded = new List<string>();

                // fileInfo must be non-null here. For monthly filers, null replaces the
                // jurisdiction in the employee query below.
                if (fileInfo.DefaultFrequency == "Monthly")
                {
                    jurisdiction = null;
                }

                List<string> worksitesProcessed = new List<string>();

                foreach (Dictionary<string, object> employee in dataProvider.EmployeeForLocal(companyID, null, "PA", jurisdiction, null))
                {
                    string localCode = employee.GetString("LocalCode");
                    string employeeID = employee.GetString("EmployeeID");
                    string employeeWsID = employee.GetString("lWorksiteID");
                    string employeePSDCode = employee.GetString("lhPSDCode");
                    string employeeAddress1 = employee.GetString("lhAddress1");
                    string employeeName = employee.GetString("FirstName") + " " + employee.GetString("LastName");
                    decimal monthlyLocalWages = employee.GetDecimal("MonthlyLocalWages");
                    decimal monthlyLocalTaxes = employee.GetDecimal("MonthlyLocalTaxWithheld");
                    decimal quarterlyLocalWages = employee.GetDecimal("QuarterlyLocalWages");
                    decimal quarterlyLocalTaxWithheld = employee.GetDecimal("QuarterlyLocalTaxWithheld");

                    // A row is checked only if it has a local code outside Philadelphia, its four
                    // wage and tax amounts sum above zero, and its employee has no earlier error.
                    // Within one row all three checks still run, so one row can add several
                    // errors.
                    if (localCode != null && !localCode.StartsWith("US-PA-Philadelphia")
                        && !(monthlyLocalWages + monthlyLocalTaxes + quarterlyLocalTaxWithheld + quarterlyLocalWages <= 0m)
                        && !eeErrorsAlreadyAdded.Contains(employeeID))
                    {
                        #region Worksite

                        // A worksite is valid only if it appears in the company's worksite map.
                        // Each valid worksite is recorded once for the worksite pass below.
                        if (string.IsNullOrEmpty(employeeWsID) || !wsPSDCodes.ContainsKey(employeeWsID))
                        {
                            result.Add(new EFPError("An employee has not been assigned to a valid work location", EFPErrorType.Fatal, EFPErrorSeverity.Error, companyID, employeeID, employeeName, "WorksiteID"));
                            eeErrorsAlreadyAdded.Add(employeeID);
                        }
                        else
                        {
                            if (!worksitesProcessed.Contains(employeeWsID))
                            {
                                worksitesProcessed.Add(employeeWsID);
                            }
                        }
                        #endregion

                        #region Employee PSD

                        // The employee PSD code must be exactly six characters. The code 990000
                        // passes that length test but is reported as a Fatal-type warning.
                        if (string.IsNullOrEmpty(employeePSDCode) || employeePSDCode.Length != 6)
                        {
                            result.Add(new EFPError("An employee has not been assigned a valid Political Subdivision Code", EFPErrorType.Fatal, EFPErrorSeverity.Error, companyID, employeeID, employeeName, "lhPSDCode"));
                            eeErrorsAlreadyAdded.Add(employeeID);
                        }
                        else if (employeePSDCode == "990000")
                        {
                            result.Add(new EFPError("This employee has an been assigned an unknown Political Subdivision Code", EFPErrorType.Fatal, EFPErrorSeverity.Warning, companyID, employeeID, employeeName, "lhPSDCode"));
                            eeErrorsAlreadyAdded.Add(employeeID);
                        }
                        #endregion

                        #region PO Box

                        // Periods are removed and case is ignored, so P.O. Box and po box both
                        // match PO BOX. A null address is read as empty.
                        if ((employeeAddress1 ?? "").Replace(".", "").ToUpper().Contains("PO BOX"))
                        {
                            result.Add(new EFPError("This employee has a P.O. Box as an address which is not valid for Act32", EFPErrorType.Fatal, EFPErrorSeverity.Error, companyID, employeeID, employeeName, "eAddress1"));
                            eeErrorsAlreadyAdded.Add(employeeID);
                        }
                        #endregion
                    }
                }

                foreach (string wsID in worksitesProcessed)
                {
                    // Every ID here was added only after it was found in the map, so this lookup
                    // always succeeds. Each worksite gets the same six-character and 990000 tests
                    // as employees, with the worksite ID used as the display name.
                    if (wsPSDCodes.ContainsKey(wsID))
                    {
                        string wsPSDCode = wsPSDCodes[wsID];

                        if (string.IsNullOrEmpty(wsPSDCode) || wsPSDCode.Length != 6)
                        {
                            result.Add(new EFPError(string.Format("Worksite {0} has not been assigned a valid Political Subdivision Code", wsID), EFPErrorType.Fatal, EFPErrorSeverity.Error, companyID, null, wsID, "wPSDCode"));
                        }
                        else if (wsPSDCode == "990000")
                        {
                            result.Add(new EFPError(string.Format("Worksite {0} has been assigned an unknown Political Subdivision Code", wsID), EFPErrorType.Fatal, EFPErrorSeverity.Warning, companyID, null, wsID, "wPSDCode"));
                        }
                    }
                }
            }

			return result;
		}
		#endregion
    }
}
