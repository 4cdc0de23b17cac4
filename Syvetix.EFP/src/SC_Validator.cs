/*
 * Applies to every submission and atlas type for the US-SC jurisdiction only; Validate adds no
 * errors and returns an empty list. The private helper works out a payment deadline from the
 * reporting period end. It adds notice 3042 when the current local time is past that deadline.
 */
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;
using System;
using System.Collections.Generic;

namespace Syvetix.EFP
{
    public class SC_Validator : IEFPValidator
    {
        public bool SupportsSubmissionType(SubmissionType submissionType)
        {
            return true;
        }

        public bool SupportsAtlasType(String atlasType)
        {
            return true;
        }
        public bool SupportsJurisdiction(String jurisdiction)
        {
            if (jurisdiction == "US-SC")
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

            return preBuildValidationErrors;
        }

        private void CheckIfStateWillStillAcceptThisPayment(DateTime reportingPeriodEnd, String companyID, String companyName, List<EFPError> result)
        {
            // Rounds the month up to the last month of its quarter: May gives (5 + 2) / 3 * 3 = 6,
            // and December gives 12.
            int quarter = (reportingPeriodEnd.Month + 2) / 3 * 3;
            
            DateTime rp = new DateTime(reportingPeriodEnd.Year, quarter, DateTime.DaysInMonth(reportingPeriodEnd.Year, quarter));

            DateTime x = rp.Date; //This Quarter
            x = x.AddMonths(1);
            rp = new DateTime(x.Year, x.Month, DateTime.DaysInMonth(x.Year, x.Month));
            // Continuing the May example, the quarter ends June 30 and adding a month gives July
            // 30, which is widened to July 31, so the deadline is midnight starting August 1. The
            // rebuild from DaysInMonth matters because AddMonths on June 30 lands on July 30, not
            // on the month's end.
            DateTime paymentDeadLine = rp.Date.AddDays(1);

            if (DateTime.Now > paymentDeadLine)
            {
                result.Add(new EFPError("SC Withholding payments can only be made up until the last day of the month after the quarter to which the payment will apply.", EFPErrorType.Notice, EFPErrorSeverity.VeryLow, companyID, null, companyName, "ReportingPeriodEndDate", null, 3042));
            }
        }
    }
}
