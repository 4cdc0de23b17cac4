/*
 * Produces Form 1098-E totals per company: a vendor count and one amount row for student loan
 * interest. The box code in the label is fetched once per call from
 * EFPCore.GetBoxCodeFromAtlasType for the year of reportingPeriodEnd. The totaler applies only to
 * Filing submissions of atlas type "1098-E" in jurisdiction "US". Each company in
 * dataProvider.Companies contributes exactly two rows.
 */
using System;
using System.Collections.Generic;
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;

namespace Syvetix.EFP
{
    public class Ten98ETotaler : IEFPTotaler
    {
        #region IEFPTotaler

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
            if (atlasType == "1098-E")
            {
                return true;
            }

            return false;
        }

        public bool SupportsJurisdiction(string jurisdiction)
        {
            if (jurisdiction == "US")
            {
                return true;
            }

            return false;
        }

        public int Priority
        {
            get
            {
                return 1;
            }
        }

        public List<EFPTotal> GetTotals(IDataProvider dataProvider, EFPWebServiceSpace.FilingInfo eFiling, DateTime reportingPeriodStart, DateTime reportingPeriodEnd, List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType)
        {
            List<EFPTotal> totals = new List<EFPTotal>();
            // Looked up outside the loop because the box code depends only on form type and year,
            // not on the company.
            string boxStudentLoanInterest = EFPCore.GetBoxCodeFromAtlasType("StudentLoanInterest", "1098-E", reportingPeriodEnd.Year);
            foreach (Dictionary<string, object> companyRow in dataProvider.Companies)
            {
                string companyId = (string)companyRow["CompanyID"];
                // Typed TotalType._1096_Totals_1098_Forms, the type shared with the 1098 and
                // 1098-C totalers.
                totals.Add(new EFPTotal("Total Vendors", dataProvider.TotalVendors(companyId), companyId, TotalType._1096_Totals_1098_Forms));

                // The amount is summed through Total1098EColumn with the StudentLoanInterest
                // column.
                totals.Add(new EFPTotal("Box " + boxStudentLoanInterest + ": Student Loan Interest", dataProvider.Total1098EColumn(companyId, "StudentLoanInterest"), companyId, TotalType._1098_E));
            }

            return totals;
        }

        #endregion
    }
}
