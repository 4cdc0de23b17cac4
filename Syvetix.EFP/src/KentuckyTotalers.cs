/*
 * Builds the lists of named EFPTotal values that local withholding filings report, with one
 * IEFPTotaler for Colorado localities and three for Kentucky localities. Each class answers
 * SupportsSubmissionType, SupportsAtlasType, SupportsJurisdiction and Priority. Its GetTotals
 * takes the two-letter state from the filing's jurisdiction code, asks the IDataProvider for that
 * state's companies, and for each distinct CompanyID reads payment, wage and withholding sums and
 * appends totals tagged with that company. When EFPCore.SupportsPayments allows it for the
 * workspace type, a payments total is added, and the Kentucky classes also pass payments and
 * withholding to ValidationHelper along with the caller's additionalErrors list. The Colorado
 * GetTotals may rewrite eFiling.DefaultFrequency, and the caller sees that change afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;
namespace Syvetix.EFP
{
    /// <summary>
    /// Totals for Colorado local withholding, chosen by the filing's frequency. Monthly filings get
    /// one set of period totals, and quarterly filings get the same set plus per-month subject-wage
    /// figures. Every distinct company also gets employee and employer liability totals.
    /// </summary>
    public class COLocalWithholdingTotaler : IEFPTotaler
    {
        /// <summary>
        /// Accepts plain filings and combined filing-and-payment submissions; any other
        /// SubmissionType yields false.
        /// </summary>
        public bool SupportsSubmissionType(SubmissionType submissionType)
        {
            if (submissionType == SubmissionType.Filing || submissionType == SubmissionType.FilingAndPayment)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The comparison is exact and case-sensitive, so only the atlas type "Withholding" is
        /// accepted.
        /// </summary>
        public bool SupportsAtlasType(string atlasType)
        {
            if (atlasType == "Withholding")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Accepts any jurisdiction code that begins with "US-CO-", so this one class covers every
        /// Colorado locality. The match is case-sensitive, and a null code throws
        /// NullReferenceException from StartsWith.
        /// </summary>
        public bool SupportsJurisdiction(string jurisdiction)
        {
            if (jurisdiction.StartsWith("US-CO-") && jurisdiction.Length > 5)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns 1, while the three Kentucky totalers here return 2.
        /// </summary>
        public int Priority
        {
            get { return (1); }
        }

        /// <summary>
        /// Produces totals for every company returned for the filing's state. Each entry carries
        /// its CompanyID, so one list holds the totals of several companies.
        /// </summary>
        public List<EFPTotal> GetTotals(IDataProvider dataProvider, Syvetix.EFP.EFPCommon.EFPWebServiceSpace.FilingInfo eFiling, DateTime reportingPeriodStart, DateTime reportingPeriodEnd, List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType)
        {
            List<EFPTotal> totals = new List<EFPTotal>();
            string StateJurisdiction = eFiling.Jurisdiction;
            // Characters 3 and 4 of the full code form the state, e.g. "US-CO-X" gives "CO". A
            // code shorter than five characters makes Substring throw ArgumentOutOfRangeException.
            // The full code is used for the payment, liability and subject-wage lookups, and the
            // state code for the company and column lookups.
            string jurisdiction = eFiling.Jurisdiction.Substring(3, 2);
            List<string> usedInJurisdiction = new List<string>();

            // Each element is handled as a Dictionary<string, object> row whose CompanyID and
            // CompanyName are read through GetString.
            var companiesForLocal = dataProvider.CompaniesForLocal(jurisdiction);

            foreach (Dictionary<string,object> cfl in companiesForLocal)
            {
                string companyID = cfl.GetString("CompanyID");
                string companyName = cfl.GetString("CompanyName");

                // A company can appear in several rows, but only its first row produces totals, so
                // no company is totaled twice. List.Contains makes this a linear scan for each
                // row.
                if (!usedInJurisdiction.Contains(companyID))
                {
                    usedInJurisdiction.Add(companyID);
                    int employeeCount = 0;
                    decimal totalLocalWages = 0;
                    decimal totalLocalWithheld = 0;
                    int employeeGrossWages = 0;
                    int month2EmployeeGrossWages = 0;
                    int month3EmployeeGrossWages = 0;

                    int employer1stMonthCount = 0;
                    int employer2ndMonthCount = 0;
                    int employer3rdMonthCount = 0;

                    // Only payments made to this locality are summed.
                    decimal paymentMade = dataProvider.TotalPaymentHistory(companyID, StateJurisdiction, "Withholding", null);
                    // Both liabilities are read whatever the frequency and become the company's
                    // last two totals. They are present even when the frequency matches neither
                    // branch below.
                    decimal totalEmployeeLiability = dataProvider.TotalLiability(companyID, StateJurisdiction, "Withholding", "Employee");
                    decimal totalEmployerLiability = dataProvider.TotalLiability(companyID, StateJurisdiction, "Withholding", "Employer");

                    // Replacing "calculated" (in any letter case) with a frequency derived from
                    // the reporting dates writes to the shared eFiling object. Later companies in
                    // this loop and the caller therefore see the derived value instead of
                    // "calculated".
                    if (string.Equals(eFiling.DefaultFrequency, "calculated", StringComparison.OrdinalIgnoreCase))
                    {
                        eFiling.DefaultFrequency = EFPCore.GetFilingFrequencyFromReportingDates(reportingPeriodStart, reportingPeriodEnd);
                    }

                    // The match is exact and case-sensitive. A frequency other than "Monthly" or
                    // "Quarterly", null included, skips both branches and leaves only the two
                    // liability totals for the company.
                    if (eFiling.DefaultFrequency == "Monthly")
                    {
                        // Monthly filings read the monthly wage and withholding columns with a
                        // null fourth argument.
                        employeeCount = dataProvider.CountEmployeesForLocalColumn(companyID, jurisdiction, StateJurisdiction, null, "MonthlyLocalWages");
                        totalLocalWages = dataProvider.TotalEmployeesForLocalColumn(companyID, jurisdiction, StateJurisdiction, null, "MonthlyLocalWages");
                        totalLocalWithheld = dataProvider.TotalEmployeesForLocalColumn(companyID, jurisdiction, StateJurisdiction, null, "MonthlyLocalTaxWithheld");
                        // Both subject-wage sums span the whole reporting period, and the int
                        // conversion drops any fraction, e.g. 1234.56 becomes 1234.
                        employeeGrossWages = (int)dataProvider.TotalSubjectWagesBetweenDates(companyID, StateJurisdiction, "Withholding", "Employee", reportingPeriodStart, reportingPeriodEnd);
                        employer3rdMonthCount = (int)dataProvider.TotalSubjectWagesBetweenDates(companyID, StateJurisdiction, "Withholding", "Employer", reportingPeriodStart, reportingPeriodEnd);

                        totals.Add(new EFPTotal("Total Employees", employeeCount, companyID));
                        totals.Add(new EFPTotal(eFiling.DefaultFrequency + " Local Wages", totalLocalWages, companyID, TotalType.Informational));
                        totals.Add(new EFPTotal(eFiling.DefaultFrequency + " Local Tax Withheld", totalLocalWithheld, companyID, TotalType.Informational));

                        // The payments total is added only when the workspace type supports
                        // payments; the liabilities below are added regardless.
                        if (EFPCore.SupportsPayments(sourceWorkspaceType))
                        {
                            totals.Add(new EFPTotal(eFiling.DefaultFrequency + " Local Payments Made", paymentMade, companyID, TotalType.Informational));
                        }

                        // The "Employee Count" and "Employer Match Count" entries carry the
                        // employee-side and employer-side subject-wage sums read above.
                        totals.Add(new EFPTotal("Employee Count", employeeGrossWages, companyID, TotalType.Informational));
                        totals.Add(new EFPTotal("Employer Match Count", employer3rdMonthCount, companyID, TotalType.Informational));

                    }
                    else if (eFiling.DefaultFrequency == "Quarterly")
                    {
                        // Quarterly filings read the quarterly columns for the period totals and
                        // split subject wages into three one-month windows.
                        employeeCount = dataProvider.CountEmployeesForLocalColumn(companyID, jurisdiction, StateJurisdiction, null, "QuarterlyLocalWages");
                        totalLocalWages = dataProvider.TotalEmployeesForLocalColumn(companyID, jurisdiction, StateJurisdiction, null, "QuarterlyLocalWages");
                        totalLocalWithheld = dataProvider.TotalEmployeesForLocalColumn(companyID, jurisdiction, StateJurisdiction, null, "QuarterlyLocalTaxWithheld");
                        // Month 1 runs from reportingPeriodStart to the last day of that month,
                        // found with DateTime.DaysInMonth. For example, a start on the 1st of a
                        // 30-day month gives a window ending on the 30th.
                        employeeGrossWages = (int)dataProvider.TotalSubjectWagesBetweenDates(companyID, StateJurisdiction, "Withholding", "Employee", reportingPeriodStart, new DateTime(reportingPeriodStart.Year, reportingPeriodStart.Month, DateTime.DaysInMonth(reportingPeriodStart.Year, reportingPeriodStart.Month)));
                        // Months 2 and 3 start at reportingPeriodStart.AddMonths(1) and
                        // AddMonths(2), which keep the start's day of month (clamped in shorter
                        // months). Each ends on the last day of its month, and reportingPeriodEnd
                        // plays no part in these windows.
                        month2EmployeeGrossWages = (int)dataProvider.TotalSubjectWagesBetweenDates(companyID, StateJurisdiction, "Withholding", "Employee", reportingPeriodStart.AddMonths(1), new DateTime(reportingPeriodStart.AddMonths(1).Year, reportingPeriodStart.AddMonths(1).Month, DateTime.DaysInMonth(reportingPeriodStart.AddMonths(1).Year, reportingPeriodStart.AddMonths(1).Month)));
                        month3EmployeeGrossWages = (int)dataProvider.TotalSubjectWagesBetweenDates(companyID, StateJurisdiction, "Withholding", "Employee", reportingPeriodStart.AddMonths(2), new DateTime(reportingPeriodStart.AddMonths(2).Year, reportingPeriodStart.AddMonths(2).Month, DateTime.DaysInMonth(reportingPeriodStart.AddMonths(2).Year, reportingPeriodStart.AddMonths(2).Month)));

                        // The employer-side windows mirror the three employee windows line for
                        // line, so a change to one window has to be made in both sets.
                        employer1stMonthCount = (int)dataProvider.TotalSubjectWagesBetweenDates(companyID, StateJurisdiction, "Withholding", "Employer", reportingPeriodStart, new DateTime(reportingPeriodStart.Year, reportingPeriodStart.Month, DateTime.DaysInMonth(reportingPeriodStart.Year, reportingPeriodStart.Month)));
                        employer2ndMonthCount = (int)dataProvider.TotalSubjectWagesBetweenDates(companyID, StateJurisdiction, "Withholding", "Employer", reportingPeriodStart.AddMonths(1), new DateTime(reportingPeriodStart.AddMonths(1).Year, reportingPeriodStart.AddMonths(1).Month, DateTime.DaysInMonth(reportingPeriodStart.AddMonths(1).Year, reportingPeriodStart.AddMonths(1).Month)));
                        employer3rdMonthCount = (int)dataProvider.TotalSubjectWagesBetweenDates(companyID, StateJurisdiction, "Withholding", "Employer", reportingPeriodStart.AddMonths(2), new DateTime(reportingPeriodStart.AddMonths(2).Year, reportingPeriodStart.AddMonths(2).Month, DateTime.DaysInMonth(reportingPeriodStart.AddMonths(2).Year, reportingPeriodStart.AddMonths(2).Month)));

                        // The same three period totals as in the monthly branch come first,
                        // followed by the optional payments total and the six per-month entries.
                        totals.Add(new EFPTotal("Total Employees", employeeCount, companyID));
                        totals.Add(new EFPTotal(eFiling.DefaultFrequency + " Local Wages", totalLocalWages, companyID, TotalType.Informational));
                        totals.Add(new EFPTotal(eFiling.DefaultFrequency + " Local Tax Withheld", totalLocalWithheld, companyID, TotalType.Informational));

                        if (EFPCore.SupportsPayments(sourceWorkspaceType))
                        {
                            totals.Add(new EFPTotal(eFiling.DefaultFrequency + " Local Payments Made", paymentMade, companyID, TotalType.Informational));
                        }

                        // The per-month entries are added as employee then employer for month 1,
                        // then employee for months 2 and 3, then employer for months 2 and 3.
                        totals.Add(new EFPTotal("Employee Count Month 1", employeeGrossWages, companyID, TotalType.Informational));
                        totals.Add(new EFPTotal("Employer Match Count Month 1", employer1stMonthCount, companyID, TotalType.Informational));
                        totals.Add(new EFPTotal("Employee Count Month 2", month2EmployeeGrossWages, companyID, TotalType.Informational));
                        totals.Add(new EFPTotal("Employee Count Month 3", month3EmployeeGrossWages, companyID, TotalType.Informational));
                        totals.Add(new EFPTotal("Employer Match Count Month 2", employer2ndMonthCount, companyID, TotalType.Informational));
                        totals.Add(new EFPTotal("Employer Match Count Month 3", employer3rdMonthCount, companyID, TotalType.Informational));
                    }
                    // These are added for every distinct company after the frequency branches,
                    // using the liabilities read before the frequency check.
                    totals.Add(new EFPTotal("Employee Liability", totalEmployeeLiability, companyID, TotalType.Informational));
                    totals.Add(new EFPTotal("Employer Liability", totalEmployerLiability, companyID, TotalType.Informational));

                }
            }

            return totals;
        }

    }

    /// <summary>
    /// Totals for the GeorgetownCity jurisdiction, which report the city's wages and three separate
    /// withholding amounts for the city, the county and the county school locality. Payments are
    /// checked against the sum of those three amounts.
    /// </summary>
    public class GeorgeTownCity : IEFPTotaler
    {
        public int Priority
        {
            // Returns 2, the same priority as the other Kentucky totalers here.
            get { return 2; }
        }

        public bool SupportsJurisdiction(string jurisdiction)
        {
            // Matches one exact code. "US-KY-GeorgetownCity" also appears in the list of
            // KYLocalSeperatedWithholdingTotaler, which has the same priority.
            return jurisdiction == "US-KY-GeorgetownCity";
        }

        public bool SupportsSubmissionType(SubmissionType submissionType)
        {
            // Only plain filings are accepted; unlike the other three classes,
            // SubmissionType.FilingAndPayment returns false.
            return submissionType == SubmissionType.Filing;
        }

        public bool SupportsAtlasType(string atlasType)
        {
            return atlasType == "Withholding";
        }

        /// <summary>
        /// For each distinct company in the state, adds an employee count, a wages total and three
        /// withholding totals. Where payments are supported, it also adds a payments total and a
        /// validation check.
        /// </summary>
        public List<EFPTotal> GetTotals(IDataProvider dataProvider, Syvetix.EFP.EFPCommon.EFPWebServiceSpace.FilingInfo eFiling, DateTime reportingPeriodStart, DateTime reportingPeriodEnd, List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType)
        {
            List<EFPTotal> totals = new List<EFPTotal>();
            string StateJurisdiction = eFiling.Jurisdiction;
            // As in the other classes, characters 3 and 4 give the state code, here "KY", which is
            // used to list companies and read the local columns.
            string jurisdiction = eFiling.Jurisdiction.Substring(3, 2);
            List<string> usedInJurisdiction = new List<string>();
            // A filing without a frequency reads the quarterly columns below, so its totals are
            // named Quarterly.
            string frequency = eFiling.DefaultFrequency ?? "Quarterly";

            var companiesForLocal = dataProvider.CompaniesForLocal(jurisdiction);

            foreach (Dictionary<string, object> cfl in companiesForLocal)
            {
                string companyID = cfl.GetString("CompanyID");
                string companyName = cfl.GetString("CompanyName");

                if (!usedInJurisdiction.Contains(companyID))
                {
                    usedInJurisdiction.Add(companyID);
                    int employeeCount;
                    decimal totalLocalWages;
                    decimal totalLocalWithheldGeorgetowncity;
                    decimal totalLocalWithheldCounty;
                    decimal totalLocalWithheldSchool;

                    decimal paymentMade = dataProvider.TotalPaymentHistory(companyID, StateJurisdiction, "Withholding", null);

                    // "Semi-Monthly" and "Monthly" share the monthly columns; any other value,
                    // null included, reads the quarterly columns.
                    if (eFiling.DefaultFrequency == "Semi-Monthly" || eFiling.DefaultFrequency == "Monthly")
                    {
                        // The count, wages and city withholding are all read with
                        // "US-KY-GeorgetownCity" as the fourth argument.
                        employeeCount = dataProvider.CountEmployeesForLocalColumn(companyID, jurisdiction, StateJurisdiction, "US-KY-GeorgetownCity", "MonthlyLocalWages");
                        totalLocalWages = dataProvider.TotalEmployeesForLocalColumn(companyID, jurisdiction, StateJurisdiction, "US-KY-GeorgetownCity", "MonthlyLocalWages");
                        totalLocalWithheldGeorgetowncity = dataProvider.TotalEmployeesForLocalColumn(companyID, jurisdiction, StateJurisdiction, "US-KY-GeorgetownCity", "MonthlyLocalTaxWithheld");
                        // County and county-school withholding come from the same column, read
                        // with the two Scott County codes. This gives three separate amounts
                        // rather than one combined figure.
                        totalLocalWithheldCounty = dataProvider.TotalEmployeesForLocalColumn(companyID, jurisdiction, StateJurisdiction, "US-KY-ScottCounty", "MonthlyLocalTaxWithheld");
                        totalLocalWithheldSchool = dataProvider.TotalEmployeesForLocalColumn(companyID, jurisdiction, StateJurisdiction, "US-KY-ScottCountySchool", "MonthlyLocalTaxWithheld");
                    }
                    else
                    {
                        // The quarterly reads repeat the monthly ones with the quarterly column
                        // names and the same fourth arguments.
                        employeeCount = dataProvider.CountEmployeesForLocalColumn(companyID, jurisdiction, StateJurisdiction, "US-KY-GeorgetownCity", "QuarterlyLocalWages");
                        totalLocalWages = dataProvider.TotalEmployeesForLocalColumn(companyID, jurisdiction, StateJurisdiction, "US-KY-GeorgetownCity", "QuarterlyLocalWages");
                        totalLocalWithheldGeorgetowncity = dataProvider.TotalEmployeesForLocalColumn(companyID, jurisdiction, StateJurisdiction, "US-KY-GeorgetownCity", "QuarterlyLocalTaxWithheld");
                        totalLocalWithheldCounty = dataProvider.TotalEmployeesForLocalColumn(companyID, jurisdiction, StateJurisdiction, "US-KY-ScottCounty", "QuarterlyLocalTaxWithheld");
                        totalLocalWithheldSchool = dataProvider.TotalEmployeesForLocalColumn(companyID, jurisdiction, StateJurisdiction, "US-KY-ScottCountySchool", "QuarterlyLocalTaxWithheld");
                    }

                    totals.Add(new EFPTotal("Total Employees", employeeCount, companyID));
                    // Enum.Parse builds the TotalType name from the frequency with "Semi-"
                    // removed, e.g. "Semi-Monthly" gives "Monthly_Local_Wages" and "Quarterly"
                    // gives "Quarterly_Local_Wages". The parse is case-sensitive and throws
                    // ArgumentException when the built name is not a TotalType member. The label
                    // keeps the full frequency text.
                    totals.Add(new EFPTotal(frequency + " Local Wages", totalLocalWages, companyID, (TotalType)Enum.Parse(typeof(TotalType), frequency.Replace("Semi-","") + "_Local_Wages")));
                    totals.Add(new EFPTotal(frequency + " GeorgetownCity Local Tax Withheld", totalLocalWithheldGeorgetowncity, companyID, TotalType.Informational));
                    totals.Add(new EFPTotal(frequency + " ScottCounty Local Tax Withheld", totalLocalWithheldCounty, companyID, TotalType.Informational));
                    totals.Add(new EFPTotal(frequency + " ScottCountySchool Local Tax Withheld", totalLocalWithheldSchool, companyID, TotalType.Informational));

                    // Both the payments total and the validation are skipped for workspace types
                    // without payment support.
                    if (EFPCore.SupportsPayments(sourceWorkspaceType))
                    {
                        totals.Add(new EFPTotal(frequency + " Local Payments Made", paymentMade, companyID, (TotalType)Enum.Parse(typeof(TotalType), frequency.Replace("Semi-", "") + "_Local_Payments_Made")));
                        // The liability checked against payments is the sum of the three
                        // withholding amounts, e.g. 300 city + 100 county + 50 school = 450,
                        // compared with paymentMade. The caller's additionalErrors list and the
                        // company name are passed through.
                        ValidationHelper.ValidatePaymentsEqualLiabilities(totalLocalWithheldGeorgetowncity + totalLocalWithheldCounty + totalLocalWithheldSchool, paymentMade, additionalErrors, companyName);
                    }

                }
            }

            return totals;
        }
    }

    /// <summary>
    /// Totals for the Kentucky localities that report one combined local withholding amount, always
    /// read from the quarterly columns. Some of these localities also get a total of wages earned
    /// outside the locality.
    /// </summary>
    public class KYLocalDefaultWithholdingTotaler : IEFPTotaler
    {
        public bool SupportsSubmissionType(SubmissionType submissionType)
        {
            if (submissionType == SubmissionType.Filing || submissionType == SubmissionType.FilingAndPayment)
            {
                return true;
            }

            return false;
        }

        public bool SupportsAtlasType(string atlasType)
        {
            return atlasType == "Withholding";
        }

        /// <summary>
        /// The list is rebuilt on every call and matched exactly and case-sensitively, so each
        /// entry must equal the stored jurisdiction code character for character.
        /// </summary>
        public bool SupportsJurisdiction(string jurisdiction)
        {
            List<string> JurisdictionsSupportedDefault = new List<string>
            {
                "US-KY-BarbourvilleCity",
                "US-KY-BrodheadCity",
                "US-KY-ClarkCounty",
                "US-KY-ClarksonCity",
                "US-KY-ClintonCity",
                "US-KY-CorbinCity",
                "US-KY-CynthianaCity",
                "US-KY-ElliotCounty",
                "US-KY-FranklinCity",
                "US-KY-FultonCity",
                "US-KY-GravesCounty",
                "US-KY-GraysonCounty",
                "US-KY-HarrisonCounty",
                "US-KY-HebronEstatesCity",
                "US-KY-Hickman County", //keep space because that's what's in the database!
                "US-KY-HickmanCity",
                "US-KY-JessamineCounty",
                "US-KY-LancasterCity",
                "US-KY-LeitchfieldCity",
                "US-KY-MayfieldCity",
                "US-KY-MidwayCity",
                "US-KY-MorgantownCity",
                "US-KY-MurrayCity",
                "US-KY-NicholasvilleCity",
                "US-KY-OhioCounty",
                "US-KY-PaducahCity",
                "US-KY-SmithsGroveCity",
                "US-KY-WoodfordCounty"

            };

            return JurisdictionsSupportedDefault.Contains(jurisdiction);
        }

        /// <summary>
        /// Picks the subset of supported codes whose totals include a wages-outside-the-locality
        /// entry; every entry here also appears in the supported list above.
        /// </summary>
        private bool jurisdictionWantsOutOfCountyInfo(string jurisdiction)
        {
            List<string> outOfCountyInfo = new List<string>
            {
                "US-KY-ClarkCounty",
                "US-KY-ClarksonCity",
                "US-KY-ClintonCity",
                "US-KY-CynthianaCity",
                "US-KY-FultonCity",
                "US-KY-GravesCounty",
                "US-KY-GraysonCounty",
                "US-KY-HickmanCity",
                "US-KY-LancasterCity",
                "US-KY-MayfieldCity",
                "US-KY-MidwayCity",
                "US-KY-MorgantownCity",
                "US-KY-PaducahCity",
            };

            return outOfCountyInfo.Contains(jurisdiction);
        }

        public int Priority
        {
            get { return 2 ; }
        }

        /// <summary>
        /// For each distinct company in the state, adds wage and withholding totals from the
        /// quarterly columns whatever the frequency. Some localities also get an outside-wages
        /// total, and payments plus a validation check are added when supported.
        /// </summary>
        public List<EFPTotal> GetTotals(IDataProvider dataProvider, Syvetix.EFP.EFPCommon.EFPWebServiceSpace.FilingInfo eFiling, DateTime reportingPeriodStart, DateTime reportingPeriodEnd, List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType)
        {
            List<EFPTotal> totals = new List<EFPTotal>();
            string StateJurisdiction = eFiling.Jurisdiction;
            string jurisdiction = eFiling.Jurisdiction.Substring(3, 2);
            List<string> usedInJurisdiction = new List<string>();

            var companiesForLocal = dataProvider.CompaniesForLocal(jurisdiction);

            foreach (Dictionary<string, object> cfl in companiesForLocal)
            {
                string companyID = cfl.GetString("CompanyID");
                string companyName = cfl.GetString("CompanyName");

                if (!usedInJurisdiction.Contains(companyID))
                {
                    usedInJurisdiction.Add(companyID);

                    // Only payments made to this locality are summed.
                    decimal paymentMade = dataProvider.TotalPaymentHistory(companyID, StateJurisdiction, "Withholding", null);

                    dataProvider.CountEmployeesForLocalColumn(companyID, jurisdiction, StateJurisdiction, null, "QuarterlyLocalWages");
                    // Wages and withholding always come from the quarterly columns, while the
                    // labels and TotalType names below use eFiling.DefaultFrequency.
                    decimal totalLocalWages = dataProvider.TotalEmployeesForLocalColumn(companyID, jurisdiction, StateJurisdiction, null, "QuarterlyLocalWages");
                    decimal totalLocalWithheld = dataProvider.TotalEmployeesForLocalColumn(companyID, jurisdiction, StateJurisdiction, null, "QuarterlyLocalTaxWithheld");

                    // The TotalType name is built as in the other Kentucky classes, e.g.
                    // "Quarterly" gives "Quarterly_Local_Wages". A null DefaultFrequency throws
                    // NullReferenceException at Replace, and a value with no matching member makes
                    // Enum.Parse throw.
                    totals.Add(new EFPTotal(eFiling.DefaultFrequency + " Local Wages", totalLocalWages, companyID, (TotalType)Enum.Parse(typeof(TotalType), eFiling.DefaultFrequency.Replace("Semi-", "") + "_Local_Wages")));
                    totals.Add(new EFPTotal(eFiling.DefaultFrequency + " Total Local Tax Withheld", totalLocalWithheld, companyID, (TotalType)Enum.Parse(typeof(TotalType), eFiling.DefaultFrequency.Replace("Semi-", "") + "_Local_Tax_Withheld")));

                    // The check uses the full jurisdiction code, not the two-letter state.
                    if (jurisdictionWantsOutOfCountyInfo(StateJurisdiction))
                    {
                        // Reads the quarterly wage column with null in place of the full code,
                        // then subtracts this locality's wages. For example, 50,000 from that read
                        // minus 30,000 here leaves 20,000 reported as wages outside the locality.
                        decimal totalLocalWithheldOutOfCounty = dataProvider.TotalEmployeesForLocalColumn(companyID, jurisdiction, null, null, "QuarterlyLocalWages") - totalLocalWages;
                        // The label ends with eFiling.JurisdictionName, and the entry is typed
                        // TotalType.CO_Total_Liability.
                        totals.Add(new EFPTotal(eFiling.DefaultFrequency + " Total Local Wages outside of " + eFiling.JurisdictionName, totalLocalWithheldOutOfCounty, companyID, TotalType.CO_Total_Liability));
                    }

                    if (EFPCore.SupportsPayments(sourceWorkspaceType))
                    {
                        totals.Add(new EFPTotal(eFiling.DefaultFrequency + " Local Payments Made", paymentMade, companyID, (TotalType)Enum.Parse(typeof(TotalType), eFiling.DefaultFrequency.Replace("Semi-", "") + "_Local_Payments_Made")));
                        // Payments are compared with the combined withholding read from the
                        // quarterly column.
                        ValidationHelper.ValidatePaymentsEqualLiabilities(totalLocalWithheld, paymentMade, additionalErrors, companyName);
                    }

                }
            }

            return totals;
        }
    }

    /// <summary>
    /// Totals for Kentucky localities whose withholding is reported as separate education, county
    /// ordinance and mental health parts alongside the combined amount. All of it is read from the
    /// quarterly columns.
    /// </summary>
    public class KYLocalSeperatedWithholdingTotaler : IEFPTotaler
    {
        public bool SupportsSubmissionType(SubmissionType submissionType)
        {
            if (submissionType == SubmissionType.Filing || submissionType == SubmissionType.FilingAndPayment)
            {
                return true;
            }

            return false;
        }

        public bool SupportsAtlasType(string atlasType)
        {
            if (atlasType == "Withholding")
            {
                return true;
            }

            return false;
        }

        public bool SupportsJurisdiction(string jurisdiction)
        {
            // Seven codes, matched exactly and case-sensitively, so "US-KY-Hendersoncity" matches
            // only with that casing. "US-KY-GeorgetownCity" is also matched by GeorgeTownCity.
            List<string> JurisdictionsSupportedSeperated = new List<string>
            {
                "US-KY-BooneCounty",
                "US-KY-BoyleCounty",
                "US-KY-CampbellCounty",
                "US-KY-GeorgetownCity",
                "US-KY-Hendersoncity",
                "US-KY-KentonCountyCollection",
                "US-KY-PulaskiCounty"
            };

            if (JurisdictionsSupportedSeperated.Contains(jurisdiction))
            {
                return true;
            }

            return false;
        }

        public int Priority
        {
            get { return 2; }
        }

        /// <summary>
        /// For each distinct company in the state, adds an employee count, wages, three withholding
        /// parts and the combined withholding. Where payments are supported, it also adds payments
        /// and a validation check.
        /// </summary>
        public List<EFPTotal> GetTotals(IDataProvider dataProvider, Syvetix.EFP.EFPCommon.EFPWebServiceSpace.FilingInfo eFiling, DateTime reportingPeriodStart, DateTime reportingPeriodEnd, List<EFPTotal> totalsFromCreator, List<EFPError> additionalErrors, SourceWorkspaceType sourceWorkspaceType)
        {
            List<EFPTotal> totals = new List<EFPTotal>();
            string StateJurisdiction = eFiling.Jurisdiction;
            string jurisdiction = eFiling.Jurisdiction.Substring(3, 2);
            List<string> usedInJurisdiction = new List<string>();

            var companiesForLocal = dataProvider.CompaniesForLocal(jurisdiction);

            foreach (Dictionary<string, object> cfl in companiesForLocal)
            {
                string companyID = cfl.GetString("CompanyID");
                string companyName = cfl.GetString("CompanyName");

                if (!usedInJurisdiction.Contains(companyID))
                {
                    usedInJurisdiction.Add(companyID);

                    // Only payments made to this locality are summed, and they are checked below
                    // against this locality's withholding.
                    decimal paymentMade = dataProvider.TotalPaymentHistory(companyID, StateJurisdiction, "Withholding", null);

                    // All reads use the quarterly columns whatever the frequency.
                    int employeeCount = dataProvider.CountEmployeesForLocalColumn(companyID, jurisdiction, StateJurisdiction, null, "QuarterlyLocalWages");
                    decimal totalLocalWages = dataProvider.TotalEmployeesForLocalColumn(companyID, jurisdiction, StateJurisdiction, null, "QuarterlyLocalWages");
                    decimal totalLocalWithheld = dataProvider.TotalEmployeesForLocalColumn(companyID, jurisdiction, StateJurisdiction, null, "QuarterlyLocalTaxWithheld");
                    // The three part reads differ from the combined read only in the fourth
                    // argument: "Education", "County Ordinance" or "Mental Health". The combined
                    // figure is read on its own rather than summed from these parts.
                    decimal eduWithheld = dataProvider.TotalEmployeesForLocalColumn(companyID, jurisdiction, StateJurisdiction, "Education", "QuarterlyLocalTaxWithheld");
                    decimal ordWithheld = dataProvider.TotalEmployeesForLocalColumn(companyID, jurisdiction, StateJurisdiction, "County Ordinance", "QuarterlyLocalTaxWithheld");
                    decimal mentWithheld = dataProvider.TotalEmployeesForLocalColumn(companyID, jurisdiction, StateJurisdiction, "Mental Health", "QuarterlyLocalTaxWithheld");

                    totals.Add(new EFPTotal("Total Employees", employeeCount, companyID));
                    totals.Add(new EFPTotal(eFiling.DefaultFrequency + " Local Wages", totalLocalWages, companyID, (TotalType)Enum.Parse(typeof(TotalType), eFiling.DefaultFrequency.Replace("Semi-", "") + "_Local_Wages")));
                    // Each TotalType name joins the frequency, minus "Semi-", to a fixed suffix,
                    // e.g. "Quarterly" with "_Local_Ordanance_Tax_Withheld" gives
                    // "Quarterly_Local_Ordanance_Tax_Withheld". A name that is not a TotalType
                    // member makes Enum.Parse throw, and a null DefaultFrequency throws at
                    // Replace.
                    totals.Add(new EFPTotal(eFiling.DefaultFrequency + " Education tax Withheld", eduWithheld, companyID, (TotalType)Enum.Parse(typeof(TotalType), eFiling.DefaultFrequency.Replace("Semi-", "") + "_Local_Education_Tax_Withheld")));
                    totals.Add(new EFPTotal(eFiling.DefaultFrequency + " County Ordinance Tax Withheld", ordWithheld, companyID, (TotalType)Enum.Parse(typeof(TotalType), eFiling.DefaultFrequency.Replace("Semi-", "") + "_Local_Ordanance_Tax_Withheld")));
                    totals.Add(new EFPTotal(eFiling.DefaultFrequency + " Mental Health Tax Withheld", mentWithheld, companyID, (TotalType)Enum.Parse(typeof(TotalType), eFiling.DefaultFrequency.Replace("Semi-", "") + "_Local_Mental_Tax_Withheld")));
                    // The combined withholding total is added after the three parts.
                    totals.Add(new EFPTotal(eFiling.DefaultFrequency + " Total Local Tax Withheld", totalLocalWithheld, companyID, (TotalType)Enum.Parse(typeof(TotalType), eFiling.DefaultFrequency.Replace("Semi-", "") + "_Local_Tax_Withheld")));

                    if (EFPCore.SupportsPayments(sourceWorkspaceType))
                    {
                        totals.Add(new EFPTotal(eFiling.DefaultFrequency + " Local Payments Made", paymentMade, companyID, (TotalType)Enum.Parse(typeof(TotalType), eFiling.DefaultFrequency.Replace("Semi-", "") + "_Local_Payments_Made")));
                        // Payments are compared with the combined withholding figure, not with the
                        // sum of the three parts.
                        ValidationHelper.ValidatePaymentsEqualLiabilities(totalLocalWithheld, paymentMade, additionalErrors, companyName);
                    }
                }
            }

            return totals;
        }
    }
}
