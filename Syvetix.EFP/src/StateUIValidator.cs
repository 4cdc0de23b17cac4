/*
 * Runs pre-build checks for quarterly state unemployment filings: that the needed payroll wage
 * columns are present, and that the company's SUTA wage base matches the rate table for the
 * period. It applies to Filing and FilingAndPayment submissions whose atlas type mentions
 * Unemployment but not Annual, in any five-character jurisdiction such as US-IL. Validate takes
 * the state code from the jurisdiction and loads the state company record, and it does nothing
 * once the file has been built. CheckSutaWageBase fetches the wage bases from the web service,
 * compares them with the record's override and returns after at most one warning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;
using static Syvetix.EFP.EFPCommon.EFPWebService;

namespace Syvetix.EFP
{
    public class StateUIValidator : IEFPValidator
    {
        public bool SupportsSubmissionType(SubmissionType submissionType)
        {
            if (submissionType == SubmissionType.Filing || submissionType == SubmissionType.FilingAndPayment) {
                return true;
            }
            return false;
        }

        public bool SupportsAtlasType(string atlasType)
        {
            if (atlasType.Contains("Unemployment") && !atlasType.Contains("Annual")) {
                return true;
            }
            return false;
        }

        public bool SupportsJurisdiction(string jurisdiction)
        {
            if (jurisdiction.Length == 5) {
                return true;
            }
            return false;
        }

        public List<EFPError> Validate(IDataProvider dataProvider, SubmissionType submissionType, SourceWorkspaceType sourceWorkspaceType, int sourceWorkspaceID, 
                                        string atlasType, string jurisdiction, int atlasID, DateTime reportingPeriodStart, DateTime reportingPeriodEnd, 
                                        string companyID, string companyName, Dictionary<String, Object> company, 
                                        FilingInfo fileInfo, PaymentInfo payInfo, bool validateAfterFileBuild)
        {
            List<EFPError> preBuildValidationErrors = new List<EFPError>();
            // Takes the two letters after the US- prefix, so US-IL gives IL;
            // SupportsJurisdiction's length check keeps this in range.
            var stateCode = jurisdiction.Substring(3, 2);

            var stateCompany = EFPCore.GetStateCompany(dataProvider, companyID, stateCode);

            if (!validateAfterFileBuild)
            {
                List<String> columns = new List<String>() { "QuarterlySutaWages", "MonthlySutaWages"};
                // A combined atlas type that also mentions Withholding needs the state wage column
                // too.
                if (atlasType.Contains("Withholding"))
                {
                    columns.Add("QuarterlyStateWages");
                }

                preBuildValidationErrors.AddRange(EFPCore.CheckPayrollColumns(companyID, companyName, stateCode, "State", null, dataProvider,
                                  columns, 
                                  fileInfo.ZeroWageFilingRequired, false));

                bool isNonProfit = false;
                // Reimbursing employers skip the wage base check entirely. isNonProfit starts
                // false here and is only set from the state company record inside the check.
                if (!dataProvider.IsReimbursingEmployerForSuta())
                    
                {
                    CheckSutaWageBase(jurisdiction, reportingPeriodStart, isNonProfit, stateCompany, companyID, companyName, preBuildValidationErrors);
                }

                if ((jurisdiction == "US-IL") && (atlasType == "Unemployment"))
                {
                    // Month % 3 == 0 picks March, June, September and December, the last month of
                    // each quarter. The notice is informational only and needs PaymentFrequency to
                    // be exactly Monthly.
                    if ((reportingPeriodEnd.Month % 3 == 0) && company.ContainsKey("PaymentFrequency") && ((string)company["PaymentFrequency"] == "Monthly"))
                    {
                        preBuildValidationErrors.Add(new EFPError("These totals represent the full quarter's data because Illinois requires that monthly filers include the full quarter's information when reporting the last month in the quarter", EFPErrorType.Notice, EFPErrorSeverity.Info, companyID, null, companyName));
                    }
                }
            }
           
            return preBuildValidationErrors;
        }
        
        private static void CheckSutaWageBase(string jurisdiction, DateTime reportingPeriodStart, bool isNonProfit, Dictionary<String, Object> stateCompany, string companyID, string companyName, List<EFPError> preBuildValidationErrors)
        {
            // Without a state company record there is nothing to compare, so no warning is
            // produced.
            if (stateCompany == null)
            {
                return;
            }

			if (stateCompany.ContainsKey("IsNonProfit") && stateCompany["IsNonProfit"] != null)
			{
				isNonProfit = (bool)stateCompany["IsNonProfit"];
				//See #184115.  Do not over evelate the temporary wagebase.
				if (stateCompany.ContainsKey("EIN") && (string)stateCompany["EIN"] == "77-0166289")
				{
					isNonProfit = true;
				}
			}
 
            List<decimal?> wagebases = EFPCommon.EFPWebService.Client.GetWageBasesForJurisdictionAndStartDate(jurisdiction, reportingPeriodStart).ToList();
            // The service must return at least one entry and the first must have a value; an empty
            // list or a null first entry throws. The first entry is the standard rate table wage
            // base, and the optional second is a lower alternative.
            decimal rateWagebase = wagebases[0].Value;
            if (!isNonProfit)
            {
                //If a company override is indicated
                if (stateCompany.ContainsKey("SutaWageBase") && stateCompany["SutaWageBase"] != null)
                {
                    //If it does not equals the rate table
                    if ((decimal)stateCompany["SutaWageBase"] != rateWagebase)
                    {
                        decimal rateWagebaseLow = wagebases.Count > 1 && wagebases[1].HasValue ? wagebases[1].Value : 0.00M;
                        // An override matching the lower wage base is accepted silently. For
                        // example, with a table value of 10000 and a lower value of 8000, an
                        // override of 8000 passes while 9000 warns.
                        if ((decimal)stateCompany["SutaWageBase"] == rateWagebaseLow)
                        {
                            //No Warning if the exact lesser wagebase is in use.
							return;
                        }

                        string low = "";
                        // A lower wage base of zero, including the case where the service returns
                        // none, leaves this clause out of the message.
                        if (rateWagebaseLow != 0.00M)
                        {
                            low = String.Format(" for most employers or {0:c}", rateWagebaseLow);    
                        }
                        
                        string special = "";
                        if (jurisdiction == "US-RI")
                        {
                            special = " for employers with an experience rate of 9.79 or higher";
                        }

                        string localizedNameForJurisdiction = Client.GetLocalJurisdictionNameFromLocalJurisdiction(jurisdiction);
                        // Picks "an" from the first letter of the jurisdiction's local name, so
                        // Illinois reads "an Illinois" and Texas reads "a Texas"; an empty name
                        // would throw on indexing.
                        string englishIndefiniteArticle = (new string[] { "A", "E", "I", "O", "U" }).Contains(localizedNameForJurisdiction[0].ToString().ToUpper()) ? "an" : "a";
                        string message = String.Format("Syvetix Online found {0} {1} unemployment wagebase of {2:C} within your payroll system but the {1} wagebase for {3} is actually {4:C}{5}{6}.  Please either correct the wagebase within your accounting package and re-run any applicable SUTA report or else click \"View\" to directly alter the wagebase that will be included in your return without adjusting any other data.", englishIndefiniteArticle, localizedNameForJurisdiction, stateCompany["SutaWageBase"], reportingPeriodStart.Year.ToString(), wagebases[0], low, special);
                        preBuildValidationErrors.Add(new EFPError(message, EFPErrorType.Warning, EFPErrorSeverity.VeryLow, companyID, null, companyName, "SutaWageBase", null, 3007));
						return;
                    }
                }
                else 
                {
                    // Reached when a for-profit company has no SutaWageBase override at all;
                    // non-profits get neither warning.
                    preBuildValidationErrors.Add(new EFPError("No wage base was found for this state filing.", EFPErrorType.Warning, EFPErrorSeverity.VeryLow, companyID, null, companyName, "SutaWageBase", null, 3008));
				}
            }
        }
    }
}
