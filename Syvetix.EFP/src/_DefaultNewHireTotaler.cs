/*
 * Counts new hires per company for New Hire and Contractor New Hire filings in any two-letter US
 * state jurisdiction. GetTotals derives the state abbreviation from the jurisdiction code and
 * looks up that state's companies. It adds one "Total New Hire Employees" total per company,
 * counting hires within the reporting period.
 */
namespace Syvetix.EFP {
	using System;
	using System.Collections;
	using System.Collections.Generic;


    using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;





    public class _DefaultNewHireTotaler : IEFPTotaler {

        //**********************************
        public bool SupportsSubmissionType(SubmissionType submissionType) {
            // Only plain filings are accepted; FilingAndPayment and all other types return false.
            if(submissionType == SubmissionType.Filing) {
                return true;
            }
            return false;
        }

        //**********************************
        public bool SupportsAtlasType(string atlasType) {
            if(atlasType == "New Hire" || atlasType == "Contractor New Hire") {
                return true;
            }
            return false;
        }

        //**********************************
        public bool SupportsJurisdiction(string jurisdiction) {
            // Matches any "US-" code of exactly five characters, such as "US-TX", so the
            // Substring(3, 2) in GetTotals always takes just the state part.
            if(jurisdiction.StartsWith("US-") && jurisdiction.Length == 5) {
                return true;
            }
            return false;
        }

        //**********************************
        public int Priority {
            get {
                return 3;
            }
        }

        //**********************************
        public List<EFPTotal> GetTotals(IDataProvider dataProvider, FilingInfo eFiling, DateTime reportingPeriodStart, DateTime reportingPeriodEnd, List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType) {
            List<EFPTotal> totals = new List<EFPTotal>();

            // For "US-TX" this yields "TX".
            string stateAbbrev = eFiling.Jurisdiction.Substring(3, 2);
            IList companiesForState = dataProvider.CompaniesForState(stateAbbrev);
            foreach (Dictionary<string, object> dict in companiesForState)
            {
                string companyID = dict.GetString("CompanyID");
                // The reporting period bounds are passed through, so only hires the provider finds
                // in that window are counted.
                int newHireEmployeesCount = dataProvider.TotalNewHireEmployees(companyID, reportingPeriodStart, reportingPeriodEnd);
                totals.Add(new EFPTotal("Total New Hire Employees", newHireEmployeesCount, companyID, TotalType.GenericNumber));
            }

            return totals;
        }

    }
}
