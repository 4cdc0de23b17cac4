/*
 * Checks worksite assignment for Pennsylvania Local Services filings, but only before the file is
 * built and only for GSC source workspaces; every other case returns an empty list. It builds a
 * map from worksite ID to PSD code and flags employees whose other-tax worksite is missing or not
 * in the map. It then checks the PSD code of each worksite those employees use.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;

namespace Syvetix.EFP
{
    public class PAAct32LocalServicesFilingValidator : IEFPValidator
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
            // Exact match on the Local Services atlas name.
            if (atlasType == "Local Services")
            {
                return true;
            }
            return false;
        }

        public bool SupportsJurisdiction(string jurisdiction)
        {
            if (jurisdiction.StartsWith("US-PA-") && jurisdiction != "US-PA-Philadelphia")
            {
                return true;
            }
            return false;
        }

        public System.Collections.Generic.List<EFPError> Validate(IDataProvider dataProvider, SubmissionType submissionType, SourceWorkspaceType sourceWorkspaceType, int sourceWorkspaceID, string atlasType, string jurisdiction, int atlasID, DateTime reportingPeriodStart, DateTime reportingPeriodEnd, string companyID, string companyName, Dictionary<string, object> company, FilingInfo fileInfo, PaymentInfo payInfo, bool validateAfterFileBuild)
        {
            List<EFPError> result = new List<EFPError>();

            if (!validateAfterFileBuild)
            {
                Dictionary<string, string> wsPSDCodes = new Dictionary<string, string>();

                foreach (Dictionary<string, object> worksite in dataProvider.Worksites(companyID))
                {
                    string wsID = worksite.GetString("WorksiteID");
                    string wsPSDCode = worksite.GetString("wPSDCode");
                    if (!string.IsNullOrEmpty(wsID))
                    {
                        // Empty worksite IDs are skipped, and a repeated ID makes Dictionary.Add
                        // throw.
                        wsPSDCodes.Add(wsID, wsPSDCode);
                    }
                }

                List<string> eeErrorsAlreadyAdded = new List<string>();

                // fileInfo must be non-null here. Monthly filers query employees with a null
                // jurisdiction instead of the specific local.
                if (fileInfo.DefaultFrequency == "Monthly")
                {
                    jurisdiction = null;
                }
                // Other source workspace types skip all employee and worksite checks.
                if (sourceWorkspaceType == SourceWorkspaceType.GSC)
                {
                    List<string> worksitesProcessed = new List<string>();

                    // Rows come from the other-tax query for Local Services and use the o-prefixed
                    // worksite column. Unlike the Act 32 local check, no wage amount filter
                    // applies, so every returned row is considered.
                    foreach (Dictionary<string, object> employee in dataProvider.EmployeeForLocalOther(companyID, null, "PA", jurisdiction, null, "Local Services"))
                    {
                        string employeeID = employee.GetString("EmployeeID");
                        string employeeWsID = employee.GetString("oWorksiteID");
                        string employeePSDCode = employee.GetString("ohPSDCode");
                        string employeeName = employee.GetString("FirstName") + " " + employee.GetString("LastName");

                        // Once an employee ID has an error, later rows for that employee are
                        // skipped.
                        if (!eeErrorsAlreadyAdded.Contains(employeeID))
                        {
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
                        }
                    }

                    // Only worksites used by at least one employee are checked, each once. A code
                    // must be exactly six characters, and there is no separate test for 990000
                    // here.
                    foreach (string wsID in worksitesProcessed)
                    {
                        if (wsPSDCodes.ContainsKey(wsID))
                        {
                            string wsPSDCode = wsPSDCodes[wsID];

                            if (string.IsNullOrEmpty(wsPSDCode) || wsPSDCode.Length != 6)
                            {
                                result.Add(new EFPError(string.Format("Worksite {0} has not been assigned a valid PSDCode", wsID), EFPErrorType.Fatal, EFPErrorSeverity.Error, companyID, null, wsID, "wPSDCode"));
                            }
                        }
                    }
                }
            }

            return result;
        }
        #endregion
    }
}
