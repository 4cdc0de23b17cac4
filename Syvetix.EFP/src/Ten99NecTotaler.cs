/*
 * Produces the totals for a US 1099-NEC filing. Each company gets a vendor count and the sums of
 * non-employee compensation and federal withholding, plus the state withholding and state income
 * sums when they are positive. Box numbers in the labels are looked up once, before the company
 * loop, for the year of reportingPeriodEnd, so every company in one call shares the same labels.
 */
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;
using System;
using System.Collections.Generic;

namespace Syvetix.EFP
{
    public class Ten99NecTotaler : IEFPTotaler
    {
        public bool SupportsSubmissionType(SubmissionType submissionType)
        {
            if (submissionType == SubmissionType.Filing) return true;
            return false;
        }

        public bool SupportsAtlasType(string atlasType)
        {
            if (atlasType == AtlasType.TEN99NEC) return true;
            return false;
        }

        public bool SupportsJurisdiction(string jurisdiction)
        {
            if (jurisdiction == EFPCommon.Jurisdiction.US) return true;
            return false;
        }

        public int Priority
        {
            get
            {
                return 1;
            }
        }

        public List<EFPTotal> GetTotals(IDataProvider dataProvider, EFPWebServiceSpace.FilingInfo eFiling, 
            DateTime reportingPeriodStart, DateTime reportingPeriodEnd, List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType)
        {
            List<EFPTotal> returnList = new List<EFPTotal>();
            // Passing the year lets a box code differ by tax year. Each lookup is keyed by the
            // column name that the matching sum reads below.
            string ncBoxCode = EFPCore.GetBoxCodeFromAtlasType("NonEmployeeCompensation", AtlasType.TEN99NEC, reportingPeriodEnd.Year);
            string itbBoxCode = EFPCore.GetBoxCodeFromAtlasType("FederalIncomeTaxWithheld", AtlasType.TEN99NEC, reportingPeriodEnd.Year);
            string stbBoxCode = EFPCore.GetBoxCodeFromAtlasType("StateTaxWithheld", AtlasType.TEN99NEC, reportingPeriodEnd.Year);
           
            foreach (Dictionary<string, object> company in dataProvider.Companies)
            {
                // The company ID is cast directly, so the CompanyID entry must hold a string.
                string companyID = (string)company["CompanyID"];
                returnList.Add(new EFPTotal("Total Vendors", dataProvider.TotalVendors(companyID), companyID, TotalType.Total_Vendors));
                returnList.Add(new EFPTotal($"Box {ncBoxCode}: Non Employee Compensation", dataProvider.Total1099NecColumn(companyID, null, "NonEmployeeCompensation"), companyID, TotalType.Box_1));
                returnList.Add(new EFPTotal($"Box {itbBoxCode}: Federal Income Tax Withheld", dataProvider.Total1099NecColumn(companyID, null, "FederalIncomeTaxWithheld"), companyID, TotalType.Total_Backup_Withholding));
                decimal stateTaxWithheld = dataProvider.Total1099NecColumn(companyID, null, "StateTaxWithheld");
                decimal stateIncome = dataProvider.Total1099NecColumn(companyID, null, "StateIncome");
                // State rows appear only when the sum is positive. A company whose state
                // withholding or state income totals zero or less gets no such row, so the row
                // count can differ between companies.
                if (stateTaxWithheld > 0)
                {
                    // The two optional rows reuse the Box_16_Local_Tax_Withheld and
                    // Box_17_Local_Wages TotalTypes. The state income label carries a fixed box
                    // number rather than a looked-up code.
                    returnList.Add(new EFPTotal($"Box {stbBoxCode}: State Tax Withheld", stateTaxWithheld, companyID, TotalType.Box_16_Local_Tax_Withheld));
                }
                if (stateIncome > 0)
                {
                    returnList.Add(new EFPTotal($"Box 7: State Income", stateIncome, companyID, TotalType.Box_17_Local_Wages));
                }
            }
            return returnList;
        }
    }
}
