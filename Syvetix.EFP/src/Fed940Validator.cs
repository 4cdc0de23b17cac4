/*
 * Checks, for federal unemployment filings, each company's entered state credit reduction figures
 * against the rates published for the reporting year and against their own arithmetic. Validate
 * applies only to Filing submissions, the Unemployment atlas type and the US jurisdiction. It
 * hands an empty list to CheckForm940StateCreditReductionRates, which fills it with warnings. That
 * method fetches the published rates once, then walks every company the data provider holds, not
 * only the company passed to Validate, and every credit reduction row of each.
 */
using static Syvetix.EFP.EFPCommon.EFPWebService;
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Syvetix.EFP
{
    public class Fed940Validator : IEFPValidator
    {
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
            if (atlasType == "Unemployment")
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

        public List<EFPError> Validate(IDataProvider dataProvider, SubmissionType submissionType, SourceWorkspaceType sourceWorkspaceType, int sourceWorkspaceID,
                                        String atlasType, string jurisdiction, int atlasID, DateTime reportingPeriodStart,
                                        DateTime reportingPeriodEnd, String companyID, String companyName, Dictionary<String, Object> company, 
                                        FilingInfo fileInfo, PaymentInfo payInfo, Boolean validateAfterFileBuild)
        {
            List<EFPError> preBuildValidationErrors = new List<EFPError>();
            // The rate table is chosen by the year of the period end, so a period ending in a
            // given year is checked against that year's published rates.
            CheckForm940StateCreditReductionRates(reportingPeriodEnd.Year, dataProvider, preBuildValidationErrors);
         
            return preBuildValidationErrors;
        }
        
        private static void CheckForm940StateCreditReductionRates(int year, IDataProvider dataProvider, List<EFPError> preBuildValidationErrors)
        {
            var stateRates = EFPCommon.EFPWebService.Client.Get940StateCreditReductionRates(year);

            // Each company row must carry CompanyID and CompanyName; a missing key throws rather
            // than producing a warning.
            foreach (var c in dataProvider.Companies)
            {
                string companyId = c["CompanyID"].ToString();
                string companyName = c["CompanyName"].ToString();
                foreach (var stateReduction in dataProvider.Company940StateCreditReductions(companyId))
                {
                    if (!stateReduction.ContainsKey("State") )
                    {
                        preBuildValidationErrors.Add(new EFPError("There is a state credit reduction that does not have a 'State' defined.", EFPErrorType.Warning, EFPErrorSeverity.VeryLow, companyId, null, companyName, "ReductionRate", null, 3005));
                        // A row without State gets warning 3005 and is skipped, since both later
                        // checks need the state.
                        continue;
                    }
                    var state = (string)stateReduction["State"];

                    //Check Rate
                    var reductionRate = (decimal)stateReduction["ReductionRate"];
                    // When no published rate exists for the state, no rate warning is raised; more
                    // than one published entry for the same state makes SingleOrDefault throw.
                    var stateRate = stateRates.SingleOrDefault(r => r.State == state);
                    if (stateRate != null && stateRate.ReductionRate != reductionRate)
                    {
                        preBuildValidationErrors.Add(new EFPError(string.Format("The {0} state credit reduction rate for company {1} was {2} but the published rate by the IRS is {3} for {4}.", state, companyId, reductionRate, stateRate.ReductionRate, year), EFPErrorType.Warning, EFPErrorSeverity.VeryLow, companyId, null, companyName, "ReductionRate", null, 3006));
                    }
                    
                    //Check Reduction Amount
                    var wages = (decimal)stateReduction["FutaTaxableWages"];
                    var creditReduction = (decimal)stateReduction["CreditReduction"];
                    // Rounded to cents with decimal.Round's default banker's rounding: wages of
                    // 7000 at 0.006 give 42.00, and a product of 0.125 would round to 0.12. This
                    // uses the entered rate, not the published one, so the amount check runs even
                    // when the rate check above warned.
                    var calcedReduction = decimal.Round(wages * reductionRate,2);
                    if (calcedReduction != creditReduction)
                    {
                        preBuildValidationErrors.Add(new EFPError(string.Format("The {0} state credit reduction entered for company {1} was {2} however the calculated reduction amount based on wages ({3:c}) and tax rate ({4}) was {5:c}.", state, companyId, creditReduction, wages, reductionRate, calcedReduction), EFPErrorType.Warning, EFPErrorSeverity.VeryLow, companyId, null, companyName, "CreditReduction", null, 3006));
                    }
                    
                }
            }
        }
    }
}
