/*
 * Checks a federal quarterly withholding filing for negative company totals. Validate copies each
 * total found in the company dictionary into a map keyed by a readable label, then adds one
 * warning for each negative value. It reads only the company dictionary and companyID; the data
 * provider and the other parameters are not used.
 */
using static Syvetix.EFP.EFPCommon.EFPWebService;
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;
using System;
using System.Collections.Generic;

namespace Syvetix.EFP
{
    /// <summary>
    /// Federal quarterly withholding filing only; flags any negative total among the values
    /// present.
    /// </summary>
    public class Fed941Validator : IEFPValidator
    {
        /// <summary>
        /// Only a plain Filing qualifies; FilingAndPayment and Payment submissions are not
        /// validated here.
        /// </summary>
        public bool SupportsSubmissionType(SubmissionType submissionType)
        {
            if (submissionType == SubmissionType.Filing)
            {
                return true;
            }
            return false;
        }
        public bool SupportsAtlasType(string atlasType)
        {
            // This is an exact match, so any other atlas type string containing "Withholding" is
            // rejected.
            if (atlasType == "Withholding")
            {
                return true;
            }
            return false;
        }
        public bool SupportsJurisdiction(string jurisdiction)
        {
            // Only the exact code "US" qualifies; five-character state codes such as "US-TX" do
            // not.
            if (jurisdiction == "US")
            {
                return true;
            }
            return false;
        }

        public List<EFPError> Validate(IDataProvider dataProvider, SubmissionType submissionType, SourceWorkspaceType sourceWorkspaceType, int sourceWorkspaceID,
                                        String atlasType, string jurisdiction, int atlasID, DateTime reportingPeriodStart,
                                        DateTime reportingPeriodEnd, String companyID, String companyName, Dictionary<String, Object> company,
                                        FilingInfo fileInfo, PaymentInfo payInfo, Boolean validateAfterFileBuild)
        {
            List<EFPError> preBuildValidationErrors = new List<EFPError>();
            // Each key is a readable label that becomes both the message text and the error's
            // field name. Each value is unboxed with a direct decimal cast, so a total must be
            // stored as a boxed decimal.
            Dictionary<string, decimal> values = new Dictionary<string, decimal>();
            if (company.ContainsKey("Total941Wages"))
            {
                // Each label is added at most once, so Dictionary.Add never meets a duplicate key.
                values.Add("Total 941 Wages", (decimal)company["Total941Wages"]);
            }
            else
            {
                // Without Total941Wages no checks run, even if the other totals are present and
                // negative.
                return preBuildValidationErrors;
            }

            // The remaining totals are optional; an absent key just leaves that label out of the
            // map.
            if (company.ContainsKey("Total941IncomeTaxWithheld"))
            {
                values.Add("Total 941 Income Tax Withheld", (decimal)company["Total941IncomeTaxWithheld"]);
            }
            if (company.ContainsKey("TaxableSocialSecurityWages"))
            {
                values.Add("Social Security Wages", (decimal)company["TaxableSocialSecurityWages"]);
            }
            if (company.ContainsKey("TaxableSocialSecurityTips"))
            {
                values.Add("Social Security Tips", (decimal)company["TaxableSocialSecurityTips"]);
            }
            if (company.ContainsKey("TaxableMedicareWagesTips"))
            {
                values.Add("Medicare Wages Tips", (decimal)company["TaxableMedicareWagesTips"]);
            }
            if (company.ContainsKey("Total941Deposits"))
            {
                values.Add("Total Deposits", (decimal)company["Total941Deposits"]);
            }
            if (company.ContainsKey("FirstMonthLiability"))
            {
                values.Add("Month 1 Liability", (decimal)company["FirstMonthLiability"]);
            }
            if (company.ContainsKey("SecondMonthLiability"))
            {
                values.Add("Month 2 Liability", (decimal)company["SecondMonthLiability"]);
            }
            if (company.ContainsKey("ThirdMonthLiability"))
            {
                values.Add("Month 3 Liability", (decimal)company["ThirdMonthLiability"]);
            }

            // Each present value is checked on its own; missing keys are not flagged.
            foreach (var pair in values)
            {
                // Zero passes and only values strictly below zero warn. For example, a Month 2
                // Liability of -0.01 yields "Month 2 Liability can not have a negative value...".
                if (pair.Value < 0)
                {
                    // The company name comes from company["CompanyName"] rather than the
                    // companyName parameter, so that key must exist whenever any total is
                    // negative.
                    preBuildValidationErrors.Add(new EFPError(String.Format("{0} can not have a negative value. Please verify all the information is correct.", pair.Key), EFPErrorType.Warning, EFPErrorSeverity.VeryLow, companyID, null, company["CompanyName"].ToString(), pair.Key.ToString()));
                }
            }

            // An empty list means the totals raised no warnings.
            return preBuildValidationErrors;
        }
    }
}
