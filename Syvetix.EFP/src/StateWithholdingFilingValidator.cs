/*
 * Validates quarterly state withholding filings before and after the file is built. It applies to
 * Filing and FilingAndPayment submissions whose atlas type mentions Withholding but not Annual, in
 * five-character jurisdictions other than the eight excluded here. Before the build it checks that
 * the state wage and tax withheld columns exist. After the build, for workspaces other than GOTFC,
 * it flags any negative daily state income tax liability and then has ValidationHelper compare
 * total liabilities with state tax withheld.
 */
using static Syvetix.EFP.EFPCommon.EFPWebService;
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;

namespace Syvetix.EFP
{
    public class StateWithholdingFilingValidator : IEFPValidator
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
            if (atlasType.Contains("Withholding") && !atlasType.Contains("Annual")) {
                return true;
            }
            return false;
        }
        public bool SupportsJurisdiction(string jurisdiction)
        {
            if (jurisdiction.Length == 5 && jurisdiction != "US-OH" && jurisdiction != "US-AR" && jurisdiction != "US-MO" && jurisdiction != "US-IN" && jurisdiction != "US-CO" && jurisdiction != "US-IL" && jurisdiction != "US-MA" && jurisdiction != "US-DC")
            {
                return true;
            }
            
            return false;
        }
        public List<EFPError> Validate(IDataProvider dataProvider, SubmissionType submissionType, SourceWorkspaceType sourceWorkspaceType, int sourceWorkspaceID,
                                        string atlasType, string jurisdiction, int atlasID, DateTime reportingPeriodStart, DateTime reportingPeriodEnd,
                                        string companyID, string companyName, Dictionary<string, object> company, FilingInfo fileInfo, PaymentInfo payInfo, bool validateAfterFileBuild)
        {
            List<EFPError> preBuildValidationErrors = new List<EFPError>();
            var stateCode = jurisdiction.Substring(3, 2);

            var stateCompany = EFPCore.GetStateCompany(dataProvider, companyID, stateCode);

            // Combined atlas types that also mention Unemployment skip this column check.
            if (!atlasType.Contains("Unemployment") && !validateAfterFileBuild)
            {
                preBuildValidationErrors.AddRange(EFPCore.CheckPayrollColumns(companyID, companyName, stateCode, "State", null, dataProvider,
                                                   new List<String>() { "QuarterlyStateWages", "QuarterlyStateTaxWithheld" },
                                                   fileInfo.ZeroWageFilingRequired, false));
            }

            if (sourceWorkspaceType != SourceWorkspaceType.GOTFC && validateAfterFileBuild)
            {
                // A new CultureInfo built from the current culture's name gives a writable number
                // format, so the negative pattern can be changed without touching the thread's
                // culture. Pattern 1 shows negatives with a leading minus, such as -$5.00 under
                // en-US.
                NumberFormatInfo localizedCurrentCultureNumberFormat = new CultureInfo(Thread.CurrentThread.CurrentCulture.ToString()).NumberFormat;
                localizedCurrentCultureNumberFormat.CurrencyNegativePattern = 1;
                List<Dictionary<string, object>> liabilityDetails = dataProvider.Liabilities(companyID, jurisdiction, "Withholding", "State Income Tax");
                foreach (Dictionary<string, object> liability in liabilityDetails)
                {
                    decimal liabilityAmount = 0;
                    DateTime liabilityDate = DateTime.MinValue;
                    // A liability missing either key keeps an amount of zero and a date of
                    // MinValue, so it never produces a warning.
                    if (liability.ContainsKey("LiabilityAmount") && liability.ContainsKey("LiabilityDate"))
                    {
                        liabilityAmount = (decimal)liability["LiabilityAmount"];
                        liabilityDate = (DateTime)liability["LiabilityDate"];
                    }

                    if (liabilityAmount < 0)
                    {
                        // The company name here comes from the company dictionary rather than the
                        // companyName argument, so the record must contain CompanyName.
                        preBuildValidationErrors.Add(new EFPError(String.Format("Your information contains a {0} liability on {1}.  There cannot be a negative state income tax liability amount on any single day.", liabilityAmount.ToString("c", localizedCurrentCultureNumberFormat), liabilityDate.ToShortDateString()), EFPErrorType.Warning, EFPErrorSeverity.VeryLow, companyID, null, company["CompanyName"].ToString(), "LiabilityAmount"));
                    }
                }

                //Sum the liabilities amount and state taxes withheld and see if they equal.
                ValidationHelper.ValidateStateTaxWithheldEqualLiabilities(dataProvider, companyID, companyName, jurisdiction, sourceWorkspaceType, preBuildValidationErrors, reportingPeriodStart, reportingPeriodEnd);
            }
            
            return preBuildValidationErrors;
        }
    }
}
