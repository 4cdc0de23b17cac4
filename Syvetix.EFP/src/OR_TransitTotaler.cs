/*
 * Produces Oregon transit tax totals. For each company in OR it reads the transit rate parameter
 * and sums the employees' quarterly transit wages and transit tax withheld, adding three EFPTotal
 * entries tagged with the company's ID.
 */
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;
using System;
using System.Collections.Generic;
using System.Text;

namespace Syvetix.EFP
{
    public class OR_TransitTotaler : IEFPTotaler
    {
        public bool SupportsSubmissionType(SubmissionType submissionType)
        {
            return submissionType == SubmissionType.Filing || submissionType == SubmissionType.FilingAndPayment;
        }

        /// <summary>
        /// Returns true only for the exact, case-sensitive "Transit" type.
        /// </summary>
        public bool SupportsAtlasType(string atlasType)
        {
            return atlasType == "Transit";
        }

        public bool SupportsJurisdiction(string jurisdiction)
        {
            return jurisdiction == "US-OR";
        }

        /// <summary>
        /// Returns 1, while the other totalers in these files return 3.
        /// </summary>
        public int Priority
        {
            get { return 1; }
        }

        public List<EFPTotal> GetTotals(IDataProvider dataProvider, FilingInfo eFiling, DateTime reportingPeriodStart, DateTime reportingPeriodEnd, List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType)
        {
            List<EFPTotal> result = new List<EFPTotal>();

            // The state is fixed rather than read from eFiling, which fits SupportsJurisdiction
            // accepting only "US-OR".
            var state = "OR";
            var jurisdiction = "US-" + state;

            foreach (var company in dataProvider.CompaniesForState(state))
            {
                var companyID = company.GetString("CompanyID");
                var companyName = company.GetString("CompanyName");

                // The rate is read without a company ID, so every company's rate total carries the
                // same value.
                var transitRate = dataProvider.GetEParameterDecimal("TransitTaxRate");
                var quarterlyTransitWages = dataProvider.TotalEmployeesForStateColumn(companyID, state, "QuarterlyTransitWages");
                var quarterlyTransitTaxWithheld = dataProvider.TotalEmployeesForStateColumn(companyID, state, "QuarterlyTransitTaxWithheld");

                // Transit wages are reported under the "Quarterly State Wages" label but with the
                // transit total type.
                result.Add(new EFPTotal("Quarterly State Wages", quarterlyTransitWages, companyID, TotalType.QuarterlyTransitTotalState));
                result.Add(new EFPTotal("Oregon Transit Tax Rate", transitRate, companyID, TotalType.QuarterlyTransitTaxRate));
                result.Add(new EFPTotal("Oregon Transit Tax", quarterlyTransitTaxWithheld, companyID, TotalType.QuarterlyTransitTaxWithheld));
            }

            return result;
        }
    }
}
