/*
 * Reports a single total per company for Filing submissions of type "1095-C" in the jurisdictions
 * in supportedJurs: the count of 1095-C forms from dataProvider.Total1095Cs. It emits no monthly
 * employee or coverage figures, so each company contributes exactly one row.
 */
using System;
using System.Collections.Generic;
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;

namespace Syvetix.EFP
{
    public class SimpleStateTen95CTotaler : IEFPTotaler
    {
        /// <summary>
        /// Holds only "US-CA"; SupportsJurisdiction compares with List.Contains, so the match is
        /// exact and case-sensitive.
        /// </summary>
        private readonly List<string> supportedJurs = new List<string> { "US-CA" };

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
            if (atlasType == "1095-C")
            {
                return true;
            }

            return false;
        }

        public bool SupportsJurisdiction(string jurisdiction)
        {
            return supportedJurs.Contains(jurisdiction);
        }

        public int Priority
        {
            get
            {
                return 1;
            }
        }

        public List<EFPTotal> GetTotals(
            IDataProvider dataProvider,
            EFPWebServiceSpace.FilingInfo eFiling,
            DateTime reportingPeriodStart,
            DateTime reportingPeriodEnd,
            List<EFPTotal> totalsFromCreator,
            List<EFPError> additionalErrors,
            SourceWorkspaceType sourceWorkspaceType)
        {
            List<EFPTotal> totals = new List<EFPTotal>();
            // An empty Companies sequence yields an empty list.
            foreach (Dictionary<string, object> companyRow in dataProvider.Companies)
            {
                string companyId = (string)companyRow["CompanyID"];
                totals.Add(new EFPTotal("Total 1095-Cs", dataProvider.Total1095Cs(companyId), companyId, TotalType._1094C_Totals_1095C_Forms));
            }
            return totals;
        }

        #endregion
    }
}
