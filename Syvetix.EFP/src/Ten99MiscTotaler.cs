/*
 * Builds the per-company total rows for federal 1099-MISC filings. The Supports methods and
 * Priority let the caller pick this totaler, and GetTotals then does the work. It looks up the box
 * codes once for the year of the period end. Then, for each company in dataProvider.Companies, it
 * asks the provider for a vendor count and one column total per box. Rows are appended company by
 * company in a fixed order, so the result is one block of rows per company, in the provider's
 * company order.
 */
using System;
using System.Collections.Generic;
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;

namespace Syvetix.EFP
{
    /// <summary>
    /// Builds per-company totals for federal 1099-MISC returns. There is one row for each box,
    /// labelled with the box number for the reporting year.
    /// </summary>
    public class Ten99MiscTotaler : IEFPTotaler
    {
        /// <summary>
        /// Only Filing submissions are accepted; every other SubmissionType returns false.
        /// </summary>
        public bool SupportsSubmissionType(SubmissionType submissionType)
        {
            if (submissionType == SubmissionType.Filing)
                return true;

            return false;
        }

        public bool SupportsAtlasType(string atlasType)
        {
            // String == is an exact, case-sensitive comparison, so "1099-misc" or a value with
            // extra spaces is not supported.
            if (atlasType == "1099-MISC")
                return true;

            return false;
        }

        public bool SupportsJurisdiction(string jurisdiction)
        {
            // Only the federal code "US" matches; a state code such as "US-IL" returns false.
            if (jurisdiction == "US")
                return true;

            return false;
        }

        public int Priority
        {
            // A fixed priority of 1, the same value Nine45Totaler returns.
            get { return (1); }
        }

        /// <summary>
        /// The period dates are not checked. Only reportingPeriodEnd's year changes the output,
        /// through the box labels and the 2020 cutoff. When the provider has no companies, the
        /// result is an empty list.
        /// </summary>
        public List<EFPTotal> GetTotals(IDataProvider dataProvider, Syvetix.EFP.EFPCommon.EFPWebServiceSpace.FilingInfo eFiling, DateTime reportingPeriodStart, DateTime reportingPeriodEnd, List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType)
        {
            // This one list collects the rows of every company, in the order they are added.
            List<EFPTotal> totals = new List<EFPTotal>();

            // Box numbers come from the year of the period end, so labels follow that year's form
            // layout while the TotalType values stay fixed.
            string Box_Rents = EFPCore.GetBoxCodeFromAtlasType("Rents", "1099-MISC", reportingPeriodEnd.Year);
            // If a lookup returns null, the label concatenation treats it as empty. For example,
            // the royalties label would read "Box : Royalties" rather than throwing.
            string Box_Royalties = EFPCore.GetBoxCodeFromAtlasType("Royalties", "1099-MISC", reportingPeriodEnd.Year);
            string Box_OtherIncome = EFPCore.GetBoxCodeFromAtlasType("OtherIncome", "1099-MISC", reportingPeriodEnd.Year);
            string Box_FederalIncomeTaxWithheld = EFPCore.GetBoxCodeFromAtlasType("FederalIncomeTaxWithheld", "1099-MISC", reportingPeriodEnd.Year);
            string Box_FishingBoatProceeds = EFPCore.GetBoxCodeFromAtlasType("FishingBoatProceeds", "1099-MISC", reportingPeriodEnd.Year);
            string Box_MedicalAndHealthCarePayments = EFPCore.GetBoxCodeFromAtlasType("MedicalAndHealthCarePayments", "1099-MISC", reportingPeriodEnd.Year);
            string Box_NonEmployeeCompensation = EFPCore.GetBoxCodeFromAtlasType("NonEmployeeCompensation", "1099-MISC", reportingPeriodEnd.Year);
            string Box_SubstitutePaymentsInLieuOfDividends = EFPCore.GetBoxCodeFromAtlasType("SubstitutePaymentsInLieuOfDividends", "1099-MISC", reportingPeriodEnd.Year);
            string Box_CropInsuranceProceeds = EFPCore.GetBoxCodeFromAtlasType("CropInsuranceProceeds", "1099-MISC", reportingPeriodEnd.Year);
            string Box_ExcessGoldenParachutePayments = EFPCore.GetBoxCodeFromAtlasType("ExcessGoldenParachutePayments", "1099-MISC", reportingPeriodEnd.Year);
            string Box_GrossProceedsPaidToAttorney = EFPCore.GetBoxCodeFromAtlasType("GrossProceedsPaidToAttorney", "1099-MISC", reportingPeriodEnd.Year);
            string Box_Section409ADeferrals = EFPCore.GetBoxCodeFromAtlasType("Section409ADeferrals", "1099-MISC", reportingPeriodEnd.Year);
            string Box_Section409AIncome = EFPCore.GetBoxCodeFromAtlasType("Section409AIncome", "1099-MISC", reportingPeriodEnd.Year);

            // Each company gets 13 rows when the end year is 2020 or later, and 15 before that.
            // For example, a 2019 end year with three companies gives 45 rows.
            foreach (Dictionary<string, object> company in dataProvider.Companies)
            {
                // A direct cast is used here, unlike GetString elsewhere. A missing key throws
                // KeyNotFoundException, and a non-string value throws InvalidCastException.
                string companyID = (string)company["CompanyID"];

                // The vendor count is requested separately for each company and always comes first
                // in that company's block.
                totals.Add(new EFPTotal("Total Vendors", dataProvider.TotalVendors(companyID), companyID, TotalType.TotalVendors));

                // Each box row asks the provider for this company's total of one named column. The
                // column name passed is the same word used for that box's code lookup.
                totals.Add(new EFPTotal("Box " + Box_Rents + ": Rents", dataProvider.Total1099MiscColumn(companyID, null, "Rents"), companyID, TotalType.US_1099MISC_Box1));
                totals.Add(new EFPTotal("Box " + Box_Royalties + ": Royalties", dataProvider.Total1099MiscColumn(companyID, null, "Royalties"), companyID, TotalType.US_1099MISC_Box2));
                totals.Add(new EFPTotal("Box " + Box_OtherIncome + ": Other Income", dataProvider.Total1099MiscColumn(companyID, null, "OtherIncome"), companyID, TotalType.US_1099MISC_Box3));
                // The withholding row uses the shared 1099 TotalType rather than a MISC box
                // number. No Box 4 type is used.
                totals.Add(new EFPTotal("Box " + Box_FederalIncomeTaxWithheld + ": Federal Income Tax Withheld", dataProvider.Total1099MiscColumn(companyID, null, "FederalIncomeTaxWithheld"), companyID, TotalType.US_1099_Federal_Income_Tax_Withheld));
                totals.Add(new EFPTotal("Box " + Box_FishingBoatProceeds + ": Fishing Boat Proceeds", dataProvider.Total1099MiscColumn(companyID, null, "FishingBoatProceeds"), companyID, TotalType.US_1099MISC_Box5));
                totals.Add(new EFPTotal("Box " + Box_MedicalAndHealthCarePayments + ": Medical And Health Care Payments", dataProvider.Total1099MiscColumn(companyID, null, "MedicalAndHealthCarePayments"), companyID, TotalType.US_1099MISC_Box6));
                // Rows follow this listing order, not box order. For years before 2020, Box 8
                // through the 409A deferrals row come before the Box 7 row added below.
                totals.Add(new EFPTotal("Box " + Box_SubstitutePaymentsInLieuOfDividends + ": Substitute Payments In Lieu Of Dividends", dataProvider.Total1099MiscColumn(companyID, null, "SubstitutePaymentsInLieuOfDividends"), companyID, TotalType.US_1099MISC_Box8));
                totals.Add(new EFPTotal("Box " + Box_CropInsuranceProceeds + ": Crop Insurance Proceeds", dataProvider.Total1099MiscColumn(companyID, null, "CropInsuranceProceeds"), companyID, TotalType.US_1099MISC_Box9));
                totals.Add(new EFPTotal("Box " + Box_ExcessGoldenParachutePayments + ": Excess Golden Parachute Payments", dataProvider.Total1099MiscColumn(companyID, null, "ExcessGoldenParachutePayments"), companyID, TotalType.US_1099MISC_Box10));
                totals.Add(new EFPTotal("Box " + Box_GrossProceedsPaidToAttorney + ": Gross Proceeds Paid To Attorney", dataProvider.Total1099MiscColumn(companyID, null, "GrossProceedsPaidToAttorney"), companyID, TotalType.US_1099MISC_Box14));
                totals.Add(new EFPTotal("Box " + Box_Section409ADeferrals + ": Section 409A Deferrals", dataProvider.Total1099MiscColumn(companyID, null, "Section409ADeferrals"), companyID, TotalType.US_1099MISC_Box15A_Deferred));

                // For years 2020 and later, non-employee compensation and 409A income rows are
                // left out entirely, not added as zero. Their box codes are still looked up above
                // for every year.
                if (reportingPeriodEnd.Year < 2020)
                {
                    // These labels use the codes looked up at the top, so the Box 7 and 409A
                    // income labels still follow the period end year's form layout.
                    totals.Add(new EFPTotal("Box " + Box_NonEmployeeCompensation + ": Non Employee Compensation", dataProvider.Total1099MiscColumn(companyID, null, "NonEmployeeCompensation"), companyID, TotalType.US_1099MISC_Box7));
                    // The deferrals row above stays for every year; only the income half of 409A
                    // is limited to years before 2020.
                    totals.Add(new EFPTotal("Box " + Box_Section409AIncome + ": Section 409A Income", dataProvider.Total1099MiscColumn(companyID, null, "Section409AIncome"), companyID, TotalType.US_1099MISC_Box15A_Income));
                }

                // The box number is fixed at 18 in the label rather than looked up by year like
                // the others.
                totals.Add(new EFPTotal("Box 18: State Tax Withheld", dataProvider.Total1099MiscColumn(companyID, null, "StateTaxWithheld"), companyID, TotalType.US_1099_State_Tax_Withheld));
            }

            // The list is returned even when some of its amounts are zero; rows are never filtered
            // by amount.
            return totals;
        }
    }
}
