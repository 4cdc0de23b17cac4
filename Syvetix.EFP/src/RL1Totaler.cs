/*
 * Builds the summary totals for a Quebec RL-1 filing, one fixed block of rows per company from the
 * data provider's Canadian company list. Each block starts with a count of the company's RL-1
 * recipient slips. It then sums one recipient column per row, pairing a display label with the
 * TotalType the row is keyed by. The Supports checks restrict it to the RL1 atlas type, the CA_QC
 * jurisdiction and plain filing submissions, and no row is dropped because of its value.
 */
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;
using System;
using System.Collections.Generic;

namespace Syvetix.EFP
{
    public class RL1Totaler : IEFPTotaler
    {
        public bool SupportsSubmissionType(SubmissionType submissionType)
        {
            if (submissionType == SubmissionType.Filing) return true;
            return false;
        }

        public bool SupportsAtlasType(string atlasType)
        {
            if (atlasType == AtlasType.RL1) return true;
            return false;
        }

        /// <summary>
        /// This is an exact match on CA_QC, so the federal CA jurisdiction matched by the T4, T4A
        /// and T5 totalers does not select this one, and CA_QC does not select them.
        /// </summary>
        public bool SupportsJurisdiction(string jurisdiction)
        {
            if (jurisdiction == EFPCommon.Jurisdiction.CA_QC) return true;
            return false;
        }

        /// <summary>
        /// The rank is fixed at 1, the same as the other single-form totalers here. The Oregon
        /// local totaler returns 2.
        /// </summary>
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
            // Every company in CompaniesForCanada gets the full block. With N companies the list
            // holds 23 × N rows, grouped by company in the order the provider returns them.
            foreach (Dictionary<string, object> company in dataProvider.CompaniesForCanada)
            {
                // ToString is used rather than a cast, so the stored ID may be a number or a
                // string.
                string companyID = company["CompanyID"].ToString();
                // The slip count comes from its own provider call, TotalRecipientRL1s, rather than
                // from a column sum like the rows after it.
                returnList.Add(new EFPTotal("Total RL1s", dataProvider.TotalRecipientRL1s(companyID), companyID, TotalType.Total_RL1s));                                      
                // Each column name is the rl1 prefix followed by the field name. This row reuses
                // the Employment_Income TotalType that T4Totaler also emits, but it reads the
                // rl1EmploymentIncome column rather than EmploymentIncome.
                returnList.Add(new EFPTotal("Employment Income", dataProvider.TotalRecipientRL1Column(companyID, "rl1EmploymentIncome"), companyID, TotalType.Employment_Income));
                returnList.Add(new EFPTotal("Income Tax", dataProvider.TotalRecipientRL1Column(companyID, "rl1IncomeTax"), companyID, TotalType.Income_Tax));
                // The QPIP premiums and the QPIP insurable earnings are read from separate columns
                // and reported as two rows.
                returnList.Add(new EFPTotal("QPIP Premiums", dataProvider.TotalRecipientRL1Column(companyID, "rl1QPIPPremiums"), companyID, TotalType.QPIP_Premiums));
                returnList.Add(new EFPTotal("QPIP Insurable Earnings", dataProvider.TotalRecipientRL1Column(companyID, "rl1QPIPInsurableEarnings"), companyID, TotalType.QPIP_Insurable_Earnings));
                returnList.Add(new EFPTotal("Private Health Services Plan Contributions", dataProvider.TotalRecipientRL1Column(companyID, "rl1PrivateHealthServicesPlanContributions"), companyID, TotalType.Private_Health_Services_Plan_Contributions));
                returnList.Add(new EFPTotal("Trips From Designated Remote Area", dataProvider.TotalRecipientRL1Column(companyID, "rl1TripsFromDesignatedRemoteArea"), companyID, TotalType.Trips_From_Designated_Remote_Area));
                returnList.Add(new EFPTotal("Other Benefits", dataProvider.TotalRecipientRL1Column(companyID, "rl1OtherBenefits"), companyID, TotalType.Other_Benefits));
                returnList.Add(new EFPTotal("Commissions", dataProvider.TotalRecipientRL1Column(companyID, "rl1Commissions"), companyID, TotalType.Commissions));
                returnList.Add(new EFPTotal("Charitable Donations", dataProvider.TotalRecipientRL1Column(companyID, "rl1CharitableDonations"), companyID, TotalType.Charitable_Donations));
                returnList.Add(new EFPTotal("Multi Employer Insurance Plan Contributions", dataProvider.TotalRecipientRL1Column(companyID, "rl1MultiEmployerInsurancePlanContributions"), companyID, TotalType.Multi_Employer_Insurance_Plan_Contributions));
                returnList.Add(new EFPTotal("Deferred Salary Or Wages", dataProvider.TotalRecipientRL1Column(companyID, "rl1DeferredSalaryOrWages"), companyID, TotalType.Deferred_Salary_Or_Wages));
                returnList.Add(new EFPTotal("Income Situated On Reserve", dataProvider.TotalRecipientRL1Column(companyID, "rl1IncomeSituatedOnReserve"), companyID, TotalType.Income_Situated_On_Reserve));
                // Received and allocated tips are kept apart, each with its own column and
                // TotalType.
                returnList.Add(new EFPTotal("Tips Received", dataProvider.TotalRecipientRL1Column(companyID, "rl1TipsReceived"), companyID, TotalType.Tips_Received));
                returnList.Add(new EFPTotal("Tips Allocated", dataProvider.TotalRecipientRL1Column(companyID, "rl1TipsAllocated"), companyID, TotalType.Tips_Allocated));
                returnList.Add(new EFPTotal("Phased Retirement", dataProvider.TotalRecipientRL1Column(companyID, "rl1PhasedRetirement"), companyID, TotalType.Phased_Retirement));
                returnList.Add(new EFPTotal("Meals And Accommodation", dataProvider.TotalRecipientRL1Column(companyID, "rl1MealsAndAccommodation"), companyID, TotalType.Meals_And_Accommodation));
                returnList.Add(new EFPTotal("Personal Motor Vehicle Use", dataProvider.TotalRecipientRL1Column(companyID, "rl1PersonalMotorVehicleUse"), companyID, TotalType.Personal_Motor_Vehicle_Use));
                // From here the labels are generic: Box O and Additional Info 1 to 4. Each reads
                // the rl1 column of the same name, and its TotalType has no underscore.
                returnList.Add(new EFPTotal("Box O", dataProvider.TotalRecipientRL1Column(companyID, "rl1BoxO"), companyID, TotalType.BoxO));
                returnList.Add(new EFPTotal("Additional Info 1", dataProvider.TotalRecipientRL1Column(companyID, "rl1AdditionalInfo1"), companyID, TotalType.AdditionalInfo1));
                returnList.Add(new EFPTotal("Additional Info 2", dataProvider.TotalRecipientRL1Column(companyID, "rl1AdditionalInfo2"), companyID, TotalType.AdditionalInfo2));
                returnList.Add(new EFPTotal("Additional Info 3", dataProvider.TotalRecipientRL1Column(companyID, "rl1AdditionalInfo3"), companyID, TotalType.AdditionalInfo3));
                returnList.Add(new EFPTotal("Additional Info 4", dataProvider.TotalRecipientRL1Column(companyID, "rl1AdditionalInfo4"), companyID, TotalType.AdditionalInfo4));

            }
            return returnList;
        }


    }
}
