/*
 * Builds Form 1098 totals per company: a vendor count and three amounts summed by
 * dataProvider.Total1098Column. The amounts are mortgage interest received, refunds of overpaid
 * interest, and points paid on purchase of a principal residence. Box codes for the labels are
 * resolved once per call from EFPCore.GetBoxCodeFromAtlasType, using the year of
 * reportingPeriodEnd, so every company shares one numbering. The totaler applies to Filing
 * submissions of atlas type "1098" in "US".
 */
using System;
using System.Collections.Generic;
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;

namespace Syvetix.EFP
{
    public class Ten98Totaler : IEFPTotaler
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
            if (atlasType == "1098")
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
            // The same string is the box-lookup key and the column name summed below; changing one
            // without the other would pair a label with a different field's amount.
            string boxMortgageInterestReceivedFromBorrower = EFPCore.GetBoxCodeFromAtlasType("MortgageInterestReceivedFromBorrower", "1098", reportingPeriodEnd.Year);
            string boxRefundOfOverpaidInterest = EFPCore.GetBoxCodeFromAtlasType("RefundOfOverpaidInterest", "1098", reportingPeriodEnd.Year);
            string boxPointsPaidOnPurchaseOfPrincipalResidence = EFPCore.GetBoxCodeFromAtlasType("PointsPaidOnPurchaseOfPrincipalResidence", "1098", reportingPeriodEnd.Year);
            foreach (Dictionary<string, object> companyRow in dataProvider.Companies)
            {
                // A cast, not a conversion: CompanyID must be stored as a string, or the cast
                // throws InvalidCastException.
                string companyId = (string)companyRow["CompanyID"];
                totals.Add(new EFPTotal("Total Vendors", dataProvider.TotalVendors(companyId), companyId, TotalType._1096_Totals_1098_Forms));
                // Four rows per company; the labels shorten the field names, e.g. "Points Paid On
                // Purchase of Residence", while the column argument keeps the full name.
                totals.Add(new EFPTotal("Box " + boxMortgageInterestReceivedFromBorrower + ": Mortgage Interest Received", dataProvider.Total1098Column(companyId, "MortgageInterestReceivedFromBorrower"), companyId, TotalType._1098));
                totals.Add(new EFPTotal("Box " + boxRefundOfOverpaidInterest + ": Refund Of Overpaid Interest", dataProvider.Total1098Column(companyId, "RefundOfOverpaidInterest"), companyId, TotalType._1098_1));
                totals.Add(new EFPTotal("Box " + boxPointsPaidOnPurchaseOfPrincipalResidence + ": Points Paid On Purchase of Residence", dataProvider.Total1098Column(companyId, "PointsPaidOnPurchaseOfPrincipalResidence"), companyId, TotalType._1098_7));
            }

            return totals;
        }

        #endregion
    }
}
