/*
 * Builds the display totals for an Indiana withholding filing, with one block per company listed
 * for Indiana. The frequency derived from the reporting dates names the tax-withheld columns that
 * are read. For each company, employee local records are reduced to distinct county entries, and
 * their local tax withheld is summed by locality name into extra totals placed after the fixed
 * ones. State and county withholding, period-bounded credits, penalty and interest then give the
 * amount due. The nested LocalMuniInfo supplies the equality used to drop duplicate entries and
 * the name order used to sort them.
 */
using System;
using System.Collections.Generic;
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;

namespace Syvetix.EFP {
    public class IN_WithholdingTotaler : IEFPTotaler {
        public bool SupportsSubmissionType ( SubmissionType submissionType ) {
            return submissionType == SubmissionType.CreateNew || submissionType == SubmissionType.FilingAndPayment;
        }

        public bool SupportsAtlasType ( string atlasType ) {
            return atlasType == "Withholding";
        }

        public bool SupportsJurisdiction ( string jurisdiction ) {
            return jurisdiction == "US-IN";
        }

        public int Priority => 1;

        public List<EFPTotal> GetTotals ( IDataProvider dataProvider , FilingInfo eFiling , System.DateTime reportingPeriodStart , System.DateTime reportingPeriodEnd , List<EFPTotal> totalsFromCreator , List<EFPError> additionalErrors , SourceWorkspaceType sourceWorkspaceType ) {
            var state = "IN";
            var ret = new List<EFPTotal>();

            var frequency = EFPCore.GetFilingFrequencyFromReportingDates(reportingPeriodStart, reportingPeriodEnd);
            var prefix = frequency;
            // State columns come only in Annual or Quarterly, so any other frequency reads the
            // quarterly state column. The local columns keep the frequency name itself.
            if (frequency != "Annual") prefix = "Quarterly";

            foreach (var company in dataProvider.CompaniesForState(state)) {
                var companyID = (string) company["CompanyID"];
                var localMunis = new List<LocalMuniInfo>();
                foreach (var emp in dataProvider.EmployeeForLocal(companyID, null, state)) {
                    {
                        var lmi = new LocalMuniInfo();
                        if (emp.ContainsKey("LocalCode")) lmi.LocalCode = (string) emp["LocalCode"];
                        if (emp.ContainsKey("MunicipalityCode")) lmi.MunicipalityCode = (string) emp["MunicipalityCode"];
                        if (emp.ContainsKey("LocalityName")) lmi.LocalityName = (string) emp["LocalityName"];

                        // An entry is kept only when LocalCode is US-IN and the locality name ends
                        // in County. An entry equal in all three fields to one already kept is
                        // skipped.
                        if (!string.IsNullOrEmpty(lmi.LocalCode) && lmi.LocalCode == "US-IN" && lmi.LocalityName != null && lmi.LocalityName.EndsWith("County") && !localMunis.Contains(lmi)) localMunis.Add(lmi);
                    }
                }

                // Sorting by locality name sets the order in which the per-county totals are
                // created. This works only because the filter above leaves no null names.
                localMunis.Sort();

                // These totals are keyed by locality name, so entries sharing a name but with
                // different codes add into one total. For example, 40 and 25 give one total of 65.
                var summedLocalTaxWithheld = new Dictionary<string, EFPTotal>();
                decimal totalLocalFromEmployees = 0;
                foreach (var lmi in localMunis) {
                    // This total is filtered by company, like localWages below.
                    var this_muni_amount = dataProvider.TotalEmployeesForLocalColumn(companyID, null, lmi.LocalCode, lmi.MunicipalityCode, frequency + "LocalTaxWithheld");
                    totalLocalFromEmployees += this_muni_amount;

                    EFPTotal muniTax = null;
                    if (summedLocalTaxWithheld.ContainsKey(lmi.LocalityName)) {
                        muniTax = summedLocalTaxWithheld[lmi.LocalityName];
                        muniTax.Value = muniTax.NumericValue.GetValueOrDefault() + this_muni_amount;
                    }
                    else {
                        muniTax = new EFPTotal(lmi.LocalityName + " Tax Withheld", this_muni_amount, companyID, TotalType.Display);
                        summedLocalTaxWithheld.Add(lmi.LocalityName, muniTax);
                    }
                }

                // stateWages holds the state tax withheld column total and is shown as Indiana
                // State Tax Withheld. localWages likewise holds the local tax withheld total.
                var stateWages = dataProvider.TotalEmployeesForStateColumn(companyID, state, prefix + "StateTaxWithheld");
                // This call passes the state and no local or municipality code, while the
                // per-county calls above pass codes and no state.
                var localWages = dataProvider.TotalEmployeesForLocalColumn(companyID, state, null, null, frequency + "LocalTaxWithheld");
                var subTotal = stateWages + localWages;

                var credits = dataProvider.TotalLiabilityBetweenDates(companyID, "US-IN", "Withholding", "Credit", reportingPeriodStart, reportingPeriodEnd);
                var penalty = dataProvider.TotalLiabilityBetweenDates(companyID, "US-IN", "Withholding", "Penalty", reportingPeriodStart, reportingPeriodEnd);
                var interest = dataProvider.TotalLiabilityBetweenDates(companyID, "US-IN", "Withholding", "Interest", reportingPeriodStart, reportingPeriodEnd);
                // For example, state 800, county 200, credits 900, penalty 10 and interest 5 give
                // 115. Credits are subtracted as read here, not negated first.
                var totalAmountDue = subTotal - credits + penalty + interest;

                ret.Add(new EFPTotal("Indiana State Tax Withheld", stateWages, companyID, TotalType.Display));
                ret.Add(new EFPTotal("Indiana County Tax Withheld", localWages, companyID, TotalType.Display));
                ret.Add(new EFPTotal("Subtotal Tax Withheld", subTotal, companyID, TotalType.Display));
                ret.Add(new EFPTotal("Pre-paid EFT Payments", credits, companyID, TotalType.Display));
                ret.Add(new EFPTotal("Penalty and Interest (if late)", penalty + interest, companyID, TotalType.Display));
                ret.Add(new EFPTotal("Total Amount Due", totalAmountDue, companyID, TotalType.Display));

                // The county totals follow the company's fixed totals.
                foreach (var key in summedLocalTaxWithheld.Keys) ret.Add(summedLocalTaxWithheld[key]); //Add locals to the totals for display on the UI
            }

            return ret;
        }

        /// <summary>
        /// Identity is the ToString text of all three fields, so Equals and GetHashCode agree, and
        /// null fields print as (null). Ordering uses only LocalityName.
        /// </summary>
        public class LocalMuniInfo : IEquatable<LocalMuniInfo>, IComparable<LocalMuniInfo> {
            public LocalMuniInfo() {
                LocalCode = null;
                MunicipalityCode = null;
                LocalityName = null;
            }

            public string LocalCode { get; set; }
            public string MunicipalityCode { get; set; }
            public string LocalityName { get; set; }

            public override string ToString() {
                return String.Format("L:{0} M:{1} LN:{2}",
                    LocalCode ?? "(null)", MunicipalityCode ?? "(null)", LocalityName ?? "(null)");
            }

            public override int GetHashCode() {
                return ToString().GetHashCode();
            }

            public override bool Equals(object obj) {
                return obj is LocalMuniInfo && Equals((LocalMuniInfo) obj);
            }

            public bool Equals(LocalMuniInfo other) {
                return other.ToString() == ToString();
            }

            /// <summary>
            /// This uses the culture-sensitive string comparison. A null LocalityName on this side
            /// throws.
            /// </summary>
            public int CompareTo(LocalMuniInfo other) {
                return ( LocalityName.CompareTo ( other.LocalityName ) );
            }
    }
}
}
