/*
 * Builds the figures shown for a US 945 filing. For each company row from the data provider that
 * carries a FederalIncomeTaxWithheldAmount entry, it emits six summary totals read straight from
 * that row, then twelve monthly liability totals that it asks the provider for. The three Supports
 * checks match only a plain filing submission, the Nine45 atlas type and the US jurisdiction.
 * Companies without that key contribute nothing, so the list comes back empty when none of them
 * have it.
 */
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;
using System;
using System.Collections.Generic;

namespace Syvetix.EFP
{
    public class Nine45Totaler : IEFPTotaler
    {
        public bool SupportsSubmissionType(SubmissionType submissionType)
        {
            if (submissionType == SubmissionType.Filing) return true;
            return false;
        }

        public bool SupportsAtlasType(string atlasType)
        {
            if (atlasType == AtlasType.Nine45) return true;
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
            // The company ID is cast directly to string, so the CompanyID entry must already hold
            // a string; the Canadian totalers convert it with ToString instead.
            foreach (Dictionary<string, object> company in dataProvider.Companies)
            {
                string companyID = (string)company["CompanyID"];
                // The gate is on the key being present, not on its value, so a company whose
                // withheld amount is zero still gets all eighteen rows.
                if (company.ContainsKey("FederalIncomeTaxWithheldAmount"))
                {
                    // The rows after the first read the export's 941 keys, for example the "Total
                    // Deposits" row reads TaxableSocialSecurityTips; no key of the export holds
                    // these 945 amounts.
                    returnList.Add(new EFPTotal("Federal Income Tax Withheld", company.GetDecimal("FederalIncomeTaxWithheldAmount"), companyID, TotalType.Total_Federal_Tax));
                    returnList.Add(new EFPTotal("Backup Withholding", company.GetDecimal("Total941IncomeTaxWithheld"), companyID, TotalType.Backup_Withholding));
                    returnList.Add(new EFPTotal("Total Taxes", company.GetDecimal("TaxableSocialSecurityWages"), companyID, TotalType.Total_Taxes));
                    returnList.Add(new EFPTotal("Total Deposits", company.GetDecimal("TaxableSocialSecurityTips"), companyID, TotalType.Total_Deposits));
                    returnList.Add(new EFPTotal("Balance Due", company.GetDecimal("TaxableMedicareWagesTips"), companyID, TotalType.Balance_Due));
                    returnList.Add(new EFPTotal("Overpayment", company.GetDecimal("AdditionalTaxableMedicareWagesTips"), companyID, TotalType.Overpayment));
                    // Months run from 1 to 12 within the year of reportingPeriodEnd, whatever the
                    // start of the period is. A period ending in 2024 therefore always yields
                    // January through December 2024.
                    for (int i = 1; i <= 12; i++)
                    {
                        DateTime start = new DateTime(reportingPeriodEnd.Year, i, 1);
                        // The last day comes from DaysInMonth, so February 2024 ends on the 29th
                        // and February 2023 on the 28th. Each range covers one whole calendar
                        // month.
                        DateTime end = new DateTime(reportingPeriodEnd.Year, i, DateTime.DaysInMonth(reportingPeriodEnd.Year, i));
                        decimal monthLiability = dataProvider.TotalLiabilityBetweenDates(companyID, EFPCommon.Jurisdiction.US, AtlasType.Nine45, null, start, end);
                        // The month name in the label follows the current culture, while the
                        // TotalType is parsed from a fixed pattern such as Month_3_Liability.
                        // Enum.Parse throws if TotalType has no member for that month.
                        returnList.Add(new EFPTotal(string.Format("{0} Liability", System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(i)), monthLiability, companyID, (TotalType)Enum.Parse(typeof(TotalType), string.Format("Month_{0}_Liability", i))));
                    }
                }
            }
            return returnList;
        }


    }
}
