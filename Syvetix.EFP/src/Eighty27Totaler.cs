/*
 * Produces Form 8027 totals for each company in dataProvider.Companies, taking every value
 * directly from the company row rather than from per-record sums. Eight fields are parsed as
 * decimals and one, the directly tipped employee count, as an integer. That gives nine rows per
 * company, all of type TotalType._8027 and labelled with the raw field name. It applies only to
 * Filing submissions of atlas type "8027" in jurisdiction "US".
 */
using System;
using System.Collections.Generic;
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;

namespace Syvetix.EFP
{
    public class Eighty27Totaler : IEFPTotaler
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
            if (atlasType == "8027")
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
            // These names serve both as dictionary keys and as row labels, so renaming one changes
            // both the lookup and the reported name.
            List<string> decimalFields = new List<string> { "ChargedTips", "ChargeReceipts", "ServiceChargeLessThan10Percent", "IndirectTipsReported", "DirectTipsReported", "GrossReceipts", "TipPercentageRate", "AllocatedTips8027" };

            foreach (Dictionary<string, object> companyRow in dataProvider.Companies)
            {
                string companyId = (string)companyRow["CompanyID"];
                foreach (string field in decimalFields)
                {
                    // Stays 0 when the key is absent; decimal.TryParse also writes 0 when the text
                    // can't be parsed, e.g. "n/a", so unparsable data yields a zero row rather
                    // than an exception.
                    decimal totalVal = 0;
                    if (companyRow.ContainsKey(field))
                    {
                        decimal.TryParse(companyRow[field].ToString(), out totalVal);
                    }

                    totals.Add(new EFPTotal(field, totalVal, companyId, TotalType._8027));
                }


                string field1 = "NumberOfDirectlyTippedEmployees";
                int totalVal1 = 0;
                if (companyRow.ContainsKey(field1))
                {
                    // Parsed separately as an int, so text such as "12.5" fails int.TryParse and
                    // leaves 0.
                    int.TryParse(companyRow[field1].ToString(), out totalVal1);
                }

                totals.Add(new EFPTotal(field1, totalVal1, companyId, TotalType._8027));
            }

            return totals;
        }

        #endregion
    }
}
