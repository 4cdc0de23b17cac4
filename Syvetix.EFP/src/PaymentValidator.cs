/*
 * Compares the payment total stored on the company record with the total the data provider sums
 * from individual payments, and checks the bank routing number length. The validator applies to
 * Payment and FilingAndPayment submissions for any atlas type and jurisdiction. Validate delegates
 * all checks to CheckPaymentInfo, which appends warnings and notices to the list it is given.
 */
using static Syvetix.EFP.EFPCommon.EFPWebService;
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Syvetix.EFP
{
    public class PaymentValidator : IEFPValidator
    {
        public bool SupportsSubmissionType(SubmissionType submissionType)
        {
            if (submissionType == SubmissionType.Payment || submissionType == SubmissionType.FilingAndPayment ){
                return true;
            }
            return false;
        }
        public bool SupportsAtlasType(string atlasType)
        {
            return true;
        }
        public bool SupportsJurisdiction(string jurisdiction)
        {
            return true;
        }

        public List<EFPError> Validate(IDataProvider dataProvider, SubmissionType submissionType, SourceWorkspaceType sourceWorkspaceType, int sourceWorkspaceID,
                                        string atlasType, string jurisdiction, int atlasID, DateTime reportingPeriodStart, DateTime reportingPeriodEnd, 
                                        string companyID, string companyName, Dictionary<String, Object> company, 
                                        FilingInfo fileInfo, PaymentInfo payInfo, bool validateAfterFileBuild)
        {
            List<EFPError> preBuildValidationErrors = new List<EFPError>();
            CheckPaymentInfo(dataProvider, company, companyID, companyName, preBuildValidationErrors, jurisdiction, atlasType);

            return preBuildValidationErrors;
        }

        private void CheckPaymentInfo(IDataProvider dataProvider, Dictionary<String, Object> company, string companyID, string companyName, List<EFPError> preBuildValidationErrors, string jurisdiction, string atlasType)
        {
            //This should only be specifically checking for a negative payment, which shouldn't happen.
            decimal gardevanPaymentAmount = 0;
            // A company record without PaymentAmount is treated as a zero payment, so it passes
            // the negative check and is then compared as zero.
            if (company.ContainsKey("PaymentAmount"))
            {
                gardevanPaymentAmount = (decimal)company["PaymentAmount"];
            }

            if (gardevanPaymentAmount < 0)
            {
                preBuildValidationErrors.Add(new EFPError("The total payment amount cannot be less than zero.", EFPErrorType.Warning, EFPErrorSeverity.VeryLow, companyID, null, companyName, "PaymentAmount", "PaymentLessThanZero", 3016));
            }

            decimal syvetixPaymentAmount = dataProvider.TotalPayment(companyID);
            // A negative provider total is clamped to zero before comparing. So a record amount of
            // -5 against a provider total of -5 gives warning 3016 and also mismatch notice 3017,
            // because -5 is then compared with 0.
            if (syvetixPaymentAmount < 0)
            {
                syvetixPaymentAmount = 0;
            }

            //Sometimes Missouri Withholding has rounding issues
            if (jurisdiction.Contains("MO") && atlasType == "Withholding")
            {
                if (Math.Round(gardevanPaymentAmount,0) != Math.Round(syvetixPaymentAmount,0))
                {
                    preBuildValidationErrors.Add(new EFPError("The total payment amount does not equal the sum of all individual payments.", EFPErrorType.Notice, EFPErrorSeverity.Medium, companyID, null, companyName, "PaymentAmount", "PaymentLessThanZero", 3017));
                }
            }
            else if (gardevanPaymentAmount != syvetixPaymentAmount)
            {
                preBuildValidationErrors.Add(new EFPError("The total payment amount does not equal the sum of all individual payments.", EFPErrorType.Notice, EFPErrorSeverity.VeryLow, companyID, null, companyName, "PaymentAmount", "PaymentLessThanZero", 3017));
            }

            //Bank Routing Number Validation
            if ((company.ContainsKey("BankRoutingNumber") && ((string)company["BankRoutingNumber"]).Length != 9))
            {
                preBuildValidationErrors.Add(new EFPError("The routing number is not in a correct format, please verify it has been entered correctly.", EFPErrorType.Notice, EFPErrorSeverity.VeryLow, companyID, null, companyName, "BankRoutingNumber", null, 3043));
            }
        }
    }
}
