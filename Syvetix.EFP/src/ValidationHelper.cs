/*
 * Pre-filing checks on a company's data. Each compares totals or identifiers pulled from an
 * IDataProvider and, on a mismatch, appends an EFPError to a list supplied by the caller instead
 * of returning a result. The money checks compare liabilities with payments or with employee
 * withholding, either to the cent after rounding or exactly. The state EIN check tests account
 * numbers against patterns fetched per jurisdiction, and the SSN check turns stored verification
 * results into warnings. Only ValidateStateTaxWithheldEqualLiabilities throws, and only when given
 * a non-state jurisdiction.
 */
using Syvetix.EFP.EFPCommon;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Syvetix.EFP
{
    internal class ValidationHelper
    {

        #region Pre-Processing

        internal static void ValidatePaymentsEqualLiabilities(decimal liabilityAmount, decimal paymentAmount, List<EFPError> errorList, string companyName)
        {
            // Both amounts are rounded to two decimals before comparing, so differences below half
            // a cent are ignored: 250.004 and 250.00 both become 250.00 and pass, while 250.01
            // against 250.00 adds a warning. Math.Round uses banker's rounding by default, so
            // 250.005 becomes 250.00.
            if (Math.Truncate(100 * Math.Round(liabilityAmount, 2)) / 100 !=
                Math.Truncate(100 * Math.Round(paymentAmount, 2)) / 100)
            {
                string error = string.Format(
                    "The return that is being filed for {0} is reporting total liabilities in the amount of {1:c}, but it appears that the total payments made are {2:c}. If you fix this error using the Filing Editor, please review the information in both the 'Payment History' as well as 'Company Liabilities' selections from the drop-down list to ensure their total amounts match.",
                    companyName, liabilityAmount, paymentAmount);

                // Added at Warning severity under the PaymentLiabilityMismatch tag, unlike the
                // Error-level total checks below.
                errorList.Add(new EFPError(error, EFPErrorType.Data, EFPErrorSeverity.Warning, null, null, companyName, "Payment", "PaymentLiabilityMismatch", EFPErrorCode.GENERAL_VALIDATION, null));
            }
        }

        internal static void ValidateStateEIN(IDataProvider dataprovider, string jurisdiction, string atlasType, string companyID, string companyName, List<EFPError> errorList)
        {
            // Only five-character jurisdictions are checked, with the last two characters taken as
            // the state; any other length adds nothing.
            if (jurisdiction.Length == 5)
            {
                string state = jurisdiction.Substring(3, 2);

                // Both flags start true, so a type that is not requested, or a state with no
                // company records, never raises its error.
                bool EmployeeWithholdingEIN = true;
                bool EmployeeUnemploymentEIN = true;

                // atlasType is matched by substring, so a type naming both Unemployment and
                // Withholding runs both checks.
                if (atlasType.Contains("Unemployment"))
                {
                    // Each record's result is combined into the flag, so any invalid company
                    // record raises the error.
                    foreach (Dictionary<string, object> cRecord in dataprovider.CompaniesForState(state))
                    {
                        // A record without StateSutaID is tested as an empty string, which fails
                        // when the fetched pattern cannot match an empty string.
                        string stateSutaID = "";
                        if (cRecord.ContainsKey("StateSutaID"))
                            stateSutaID = ((string)cRecord["StateSutaID"]);

                        EmployeeUnemploymentEIN &= ValidationHelper.IsValidStateEIN(stateSutaID, jurisdiction, "Unemployment");
                    }
                }
                if (atlasType.Contains("Withholding"))
                {
                    // Records come from CompaniesForState and are not filtered by companyID; each
                    // record's StateW2ID is tested the same way.
                    foreach (Dictionary<string, object> cRecord in dataprovider.CompaniesForState(state))
                    {
                        string stateW2ID = "";
                        if (cRecord.ContainsKey("StateW2ID"))
                            stateW2ID = ((string)cRecord["StateW2ID"]);

                        EmployeeWithholdingEIN &= ValidationHelper.IsValidStateEIN(stateW2ID, jurisdiction, "Withholding");
                    }
                }


                // At most one error per account type is added, and it is attributed to the
                // companyID and companyName passed in, even when several records failed.
                if (!EmployeeWithholdingEIN)
                {
                    errorList.Add(new EFPError("An invalid withholding account number was submitted. Please review the information carefully and ensure that a valid withholding account number has been provided.", EFPErrorType.Validation, EFPErrorSeverity.Error, companyID, null, companyName, "StateW2ID", null, EFPErrorCode.STATE_EIN_INVALID, null));
                }
                if (!EmployeeUnemploymentEIN)
                {
                    errorList.Add(new EFPError("An invalid unemployment account number was submitted. Please review the information carefully and ensure that a valid unemployment account number has been provided.", EFPErrorType.Validation, EFPErrorSeverity.Error, companyID, null, companyName, "StateSutaID", null, EFPErrorCode.STATE_EIN_INVALID, null));
                }
            }
        }
        internal static bool IsValidStateEIN(string EIN, string jurisdiction, string stateEINType)
        {
            bool toReturn = true;

            // The pattern is looked up on every call, so each company record checked costs one
            // lookup.
            string regex = EFPWebService.Client.GetRegExForEIN(jurisdiction, stateEINType);

            // A null or empty pattern means no rule exists for this jurisdiction and type, so the
            // number counts as valid.
            if (!string.IsNullOrEmpty(regex))
            {
                // Regex.Match succeeds on a match anywhere in the number unless the pattern itself
                // is anchored.
                toReturn = System.Text.RegularExpressions.Regex.Match(EIN, regex).Success;
            }

            return toReturn;
        }

        internal static void CheckAnnualW2sEqualLiabilities(IDataProvider dataProvider, string companyID, string companyName, string jurisdiction, SourceWorkspaceType sourceWorkspaceType, List<EFPError> errorList)
        {
            decimal taxesByLiability = 0;
            decimal taxesByEmployee = 0;

            // DMF workspaces skip the check entirely and add nothing.
            if (sourceWorkspaceType == SourceWorkspaceType.DMF)
                return;
            else if (jurisdiction.Length == 5)
            {
                // For a state, the State Income Tax liability is compared with the employees'
                // AnnualStateTaxWithheld for the last two jurisdiction characters.
                taxesByLiability = dataProvider.TotalLiability(companyID, jurisdiction, "Withholding", "State Income Tax");
                taxesByEmployee = dataProvider.TotalEmployeesForStateColumn(companyID, jurisdiction.Substring(3), "AnnualStateTaxWithheld");
            }
            else if(jurisdiction == "US")
            {
                // For US, the three federal withholding liabilities are summed and compared with
                // the sum of the three matching employee columns.
                taxesByLiability = dataProvider.TotalLiability(companyID, jurisdiction, "Withholding", "Federal Income Tax");
                taxesByLiability += dataProvider.TotalLiability(companyID, jurisdiction, "Withholding", "Medicare");
                taxesByLiability += dataProvider.TotalLiability(companyID, jurisdiction, "Withholding", "Social Security");

                taxesByEmployee = dataProvider.TotalFederalEmployeeColumn(companyID, "FederalTaxWithheld");
                taxesByEmployee += dataProvider.TotalFederalEmployeeColumn(companyID, "SocialSecurityTaxWithheld");
                taxesByEmployee += dataProvider.TotalFederalEmployeeColumn(companyID, "MedicareTaxWithheld");
            }

            // Any other jurisdiction leaves both totals at 0, so no error is added. The comparison
            // is exact, with no rounding, so 100.001 against 100.00 already counts as a mismatch
            // and is reported at Error severity.
            if (taxesByLiability != taxesByEmployee)
            {
                errorList.Add(new EFPError(
                    string.Format("The Annual Employee Tax Liability of {0:c} in your payroll system does not match the Annual Employee Tax Withheld of {1:c} on your W-2 forms.",
                    taxesByLiability, taxesByEmployee),
                    EFPErrorType.Data, EFPErrorSeverity.Error, companyID, null, companyName, "LiabilityAmount", null, EFPErrorCode.FORM_TOTALS_MISMATCH, null));
            }
        }

        internal static void ValidateStateTaxWithheldEqualLiabilities(IDataProvider dataProvider, string companyID, string companyName, string jurisdiction, SourceWorkspaceType sourceWorkspaceType, List<EFPError> errorList, DateTime reportingPeriodStart, DateTime reportingPeriodEnd)
        {
            // The DMF check comes before the length check, so a DMF workspace returns quietly even
            // for a non-state jurisdiction.
            if (sourceWorkspaceType == SourceWorkspaceType.DMF)
                return;
            else if (jurisdiction.Length != 5)
            {
                throw new Exception("The CheckStateTaxWithheldEqualLiabilities method should only be used for state filings");
            }

            // The liability total is limited to the reporting period, while the employee total
            // comes from the QuarterlyStateTaxWithheld column with no dates passed.
            decimal taxesByLiability = dataProvider.TotalLiabilityBetweenDates(companyID, jurisdiction, "Withholding", "State Income Tax", reportingPeriodStart, reportingPeriodEnd);
            decimal taxesByEmployee = dataProvider.TotalEmployeesForStateColumn(companyID, jurisdiction.Substring(3), "QuarterlyStateTaxWithheld");

            // Uses the same to-the-cent comparison as ValidatePaymentsEqualLiabilities, but a
            // mismatch here is an Error rather than a Warning.
            if (Math.Truncate(100 * Math.Round(taxesByLiability, 2)) / 100  != 
                Math.Truncate(100 * Math.Round(taxesByEmployee, 2)) / 100)
            {
                errorList.Add(new EFPError(
                    string.Format("The sum of the state tax withheld for all employees {0:c} does not match the total state income tax liability for the company {1:c}. If you fix this error using the Filing Editor, please review the information in both the 'Employee State Withholding Information' as well as 'Company Liabilities' selections from the drop-down list to ensure their total amounts match.",
                    taxesByEmployee, taxesByLiability),
                    EFPErrorType.Data, EFPErrorSeverity.Error, companyID, null, companyName, "LiabilityAmount", null, EFPErrorCode.FORM_TOTALS_MISMATCH, null));
            }
        }

        /// <summary>
        /// Steps back one month at a time until the month is 1, 4, 7 or 10, then returns the first
        /// of that month at midnight. For example, 17 Aug steps to 17 Jul and returns 1 Jul, and a
        /// date already in January, April, July or October returns the first of its own month.
        /// AddMonths may clamp the day, but the day is replaced by 1 anyway.
        /// </summary>
        internal static DateTime GetFirstDayOfQuarter(DateTime dt)
        {
            // Normalize the date to the first day of a quarter
            while (dt.Month % 3 != 1) dt = dt.AddMonths(-1);
            return new DateTime(dt.Year, dt.Month, 1);
        }

        internal static void ValidateSSNVerifications(IDataProvider dataProvider, string companyID, List<EFPError> preBuildValidationErrors)
        {
            foreach (Dictionary<string, object> row in dataProvider.Employees(companyID))
            {
                // Each employee row must hold EmployeeID, FirstName, LastName and SSN; a missing
                // key or a non-string value throws instead of being reported.
                String employeeID = (String)row["EmployeeID"];

                String firstName = (String)row["FirstName"];
                String lastName = (String)row["LastName"];

                String SSN = (String)row["SSN"];

                // The display name falls back to the employee ID unless both the first and last
                // names have text, and it is passed in the companyName position of each error.
                String employeeName = "Employee ID #" + employeeID;

                if (!firstName.IsNullOrWhiteSpace() && !lastName.IsNullOrWhiteSpace())
                {
                    employeeName = firstName + " " + lastName;
                }

                if (SSN == "000000000")
                {
                    // Do nothing. Already invalid
                    // The SSN Verification call should not have been sent
                    // Assume that there is an error already in the queue for an invalid SSN.
                }
                else if (row.ContainsKey("SSNVResult"))
                {
                    // Unverified and OK add nothing; every other result adds one warning, and
                    // unrecognized values reach default, which uses the SSNV_IGNORED code like
                    // Ignored.
                    switch ((Syvetix.EFP.SSNVValidationResult)row["SSNVResult"])
                    {
                        case Syvetix.EFP.SSNVValidationResult.Unverified:
                            break;
                        case Syvetix.EFP.SSNVValidationResult.OK:
                            break;
                        case Syvetix.EFP.SSNVValidationResult.SSNInvalid:
                            preBuildValidationErrors.Add(new Syvetix.EFP.EFPError("SSN found invalid found during SSN Verification.", 
                                EFPErrorType.Validation, 
                                EFPErrorSeverity.Warning, 
                                companyID: companyID, 
                                employeeID: employeeID,
                                companyName: employeeName, 
                                field: "SSN", 
                                employeeName: null, 
                                code: EFPErrorCode.SSNV_INVALID_SSN, 
                                addtionalValues: null));
                            break;
                        case Syvetix.EFP.SSNVValidationResult.NameIncorrect:
                            preBuildValidationErrors.Add(new Syvetix.EFP.EFPError("Incorrect Name found during SSN Verification.", EFPErrorType.Validation, EFPErrorSeverity.Warning, companyID, employeeID, employeeName, "SSN", null, EFPErrorCode.SSNV_INCORRECT_NAME, null));
                            break;
                        case Syvetix.EFP.SSNVValidationResult.DOBIncorrect:
                            preBuildValidationErrors.Add(new Syvetix.EFP.EFPError("Incorrect DOB found during SSN Verification.", EFPErrorType.Validation, EFPErrorSeverity.Warning, companyID, employeeID, employeeName, "SSN", null, EFPErrorCode.SSNV_INCORRECT_DOB, null));
                            break;
                        case Syvetix.EFP.SSNVValidationResult.GenderIncorrect:
                            preBuildValidationErrors.Add(new Syvetix.EFP.EFPError("Incorrect Gender found during SSN Verification.", EFPErrorType.Validation, EFPErrorSeverity.Warning, companyID, employeeID, employeeName, "SSN", null, EFPErrorCode.SSNV_INCORRECT_GENDER, null));
                            break;
                        case Syvetix.EFP.SSNVValidationResult.DOBAndGenderIncorrect:
                            preBuildValidationErrors.Add(new Syvetix.EFP.EFPError("Incorrect DOB and Gender found during SSN Verification.", EFPErrorType.Validation, EFPErrorSeverity.Warning, companyID, employeeID, employeeName, "SSN", null, EFPErrorCode.SSNV_INCORRECT_DOB_GENDER, null));
                            break;
                        case Syvetix.EFP.SSNVValidationResult.Ignored:
                            preBuildValidationErrors.Add(new Syvetix.EFP.EFPError("SSN Verification Result was ignored for this user.", EFPErrorType.Validation, EFPErrorSeverity.Warning, companyID, employeeID, employeeName, "SSN", null, EFPErrorCode.SSNV_IGNORED, null));
                            break;
                        default:
                            preBuildValidationErrors.Add(new Syvetix.EFP.EFPError("Unable to obtain SSN Verification result.  Unable to interpret SSN Verification status.", EFPErrorType.Validation, EFPErrorSeverity.Warning, companyID, employeeID, employeeName, "SSN", null, EFPErrorCode.SSNV_IGNORED, null));
                            break;
                    }
                }
                else
                {
                    // A row with no SSNVResult key also gets an SSNV_IGNORED warning.
                    preBuildValidationErrors.Add(new Syvetix.EFP.EFPError("Unable to obtain SSN Verification result.", EFPErrorType.Validation, EFPErrorSeverity.Warning, companyID, employeeID, employeeName, "SSN", null, EFPErrorCode.SSNV_IGNORED, null));
                }
            }
        }

        #endregion
    }
}
