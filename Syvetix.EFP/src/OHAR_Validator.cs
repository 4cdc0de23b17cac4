/*
 * Validates state income tax withholding for eight state jurisdictions, but only after the file is
 * built; before that, Validate returns an empty list. It first flags each negative state liability
 * row. It then chooses an annual or quarterly window, sums the company liability over it along
 * with the employees' withheld column, and runs the payroll column checks. Finally it compares the
 * two sums to the cent. GetFirstDayOfYear and GetFirstDayOfQuarter supply the window starts.
 */
namespace Syvetix.EFP
{
    using System;
    using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;
    using System.Collections.Generic;
    using System.Linq;
    using System.Globalization;
    using System.Threading;

    public class OHAR_Validator : IEFPValidator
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
            if (atlasType.Contains("Withholding"))
            {
                return true;
            }
            return false;
        }

        public bool SupportsJurisdiction(string jurisdiction)
        {
            if (jurisdiction == "US-OH" || jurisdiction == "US-AR" || jurisdiction == "US-MO" || jurisdiction == "US-IN" || jurisdiction == "US-CO" || jurisdiction == "US-IL" || jurisdiction == "US-MA" || jurisdiction == "US-DC")
            {
                return true;
            }
            return false;
        }

        public System.Collections.Generic.List<EFPError> Validate(IDataProvider dataProvider, SubmissionType submissionType, SourceWorkspaceType sourceWorkspaceType, int sourceWorkspaceID, string atlasType, string jurisdiction, int atlasID, DateTime reportingPeriodStart, DateTime reportingPeriodEnd, string companyID, string companyName, Dictionary<string, object> company, FilingInfo fileInfo, PaymentInfo payInfo, bool validateAfterFileBuild)
        {
            var result = new List<EFPError>();

            if (validateAfterFileBuild)
            {
                // A CultureInfo created from a name is writable, so the negative pattern can be
                // changed on this copy without altering the thread's own culture. Pattern 1 places
                // the minus sign before the symbol, as in -$5.00 for en-US.
                CultureInfo ci = new CultureInfo(Thread.CurrentThread.CurrentCulture.ToString());
                NumberFormatInfo format = ci.NumberFormat;
                format.CurrencyNegativePattern = 1;

                var stateLiabilities = dataProvider.Liabilities(companyID, jurisdiction, "Withholding", "State Income Tax");
                foreach (Dictionary<string, object> liability in stateLiabilities)
                {
                    decimal liabilityAmount = default(decimal);
                    DateTime liabilityDate = DateTime.MinValue;

                    // A row lacking either key keeps an amount of zero and is never flagged.
                    if (liability.ContainsKey("LiabilityAmount") && liability.ContainsKey("LiabilityDate"))
                    {
                        liabilityAmount = (decimal)liability["LiabilityAmount"];
                        liabilityDate = (DateTime)liability["LiabilityDate"];
                    }

                    if (liabilityAmount < 0)
                    {
                        // Each negative row is reported as Fatal. The display name comes from the
                        // company dictionary's CompanyName entry rather than the companyName
                        // argument.
                        result.Add(new EFPError(string.Format("Your information contains a {0} liability on {1}.  There cannot be a negative state income tax liability amount on any single day.", liabilityAmount.ToString("c", format), liabilityDate.ToShortDateString()), EFPErrorType.Fatal, EFPErrorSeverity.Error, companyID, null, company["CompanyName"].ToString(), "LiabilityAmount"));
                    }
                }

                var stateCode = jurisdiction.Substring(3, 2);
                var filingFreq = EFPCore.GetFilingFrequencyFromReportingDates(reportingPeriodStart, reportingPeriodEnd, null);

                // The period counts as annual if either the default frequency says Annual or the
                // reporting dates resolve to Annual. fileInfo is dereferenced here without a null
                // test, so it must be supplied whenever validateAfterFileBuild is true.
                var isAnnual = fileInfo.DefaultFrequency == "Annual" || filingFreq == "Annual";
                decimal stateLiabilityAmount = default(decimal);
                decimal stateWithholding = default(decimal);

                if (isAnnual)
                {
                                // The annual window runs from January 1 of the end date's year up
                                // to the end date. Employees are summed on AnnualStateTaxWithheld
                                // for the code after US-, for example OH from US-OH.
                                stateLiabilityAmount = dataProvider.TotalLiabilityBetweenDates(companyID, jurisdiction, "Withholding", "State Income Tax", OHAR_Validator.GetFirstDayOfYear(reportingPeriodEnd), reportingPeriodEnd);
                                stateWithholding = dataProvider.TotalEmployeesForStateColumn(companyID, jurisdiction.Substring(3), "AnnualStateTaxWithheld");

                    result.AddRange(EFPCore.CheckPayrollColumns(companyID, companyName, stateCode, "State", null, dataProvider, new List<string>() { "AnnualStateWages", "AnnualStateTaxWithheld" }, fileInfo.ZeroWageFilingRequired, false, null));
                }
                else
                {
                                // The quarterly window starts on the first day of the quarter that
                                // contains the end date, and the employee side sums
                                // QuarterlyStateTaxWithheld.
                                stateLiabilityAmount = dataProvider.TotalLiabilityBetweenDates(companyID, jurisdiction, "Withholding", "State Income Tax", OHAR_Validator.GetFirstDayOfQuarter(reportingPeriodEnd), reportingPeriodEnd);
                                stateWithholding = dataProvider.TotalEmployeesForStateColumn(companyID, jurisdiction.Substring(3), "QuarterlyStateTaxWithheld");

                    // Indiana alone passes true, together with its four local wage and tax
                    // columns, as the last two arguments to the column check.
                    if (jurisdiction == "US-IN")
                    {
                        result.AddRange(EFPCore.CheckPayrollColumns(companyID, companyName, stateCode, "State", null, dataProvider, new List<string>() { "QuarterlyStateWages", "QuarterlyStateTaxWithheld" }, fileInfo.ZeroWageFilingRequired, true, new List<string>()
                        {"QuarterlyLocalWages", "QuarterlyLocalTaxWithheld", "MonthlyLocalWages", "MonthlyLocalTaxWithheld"}));
                    } else {
                        result.AddRange(EFPCore.CheckPayrollColumns(companyID, companyName, stateCode, "State", null, dataProvider, new List<string>() { "QuarterlyStateWages", "QuarterlyStateTaxWithheld" }, fileInfo.ZeroWageFilingRequired, false, null));
                    }
                }

				// GOTFC sources skip the liability-versus-withholding comparison entirely.
				if (sourceWorkspaceType != SourceWorkspaceType.GOTFC) {
	                // On a quarterly mismatch, the liability is summed again over the whole
	                // reporting period instead of from the quarter start, and that new value is
	                // what gets compared.
	                if (stateLiabilityAmount != stateWithholding && !isAnnual)
	                {
	                    stateLiabilityAmount = dataProvider.TotalLiabilityBetweenDates(companyID, jurisdiction, "Withholding", "State Income Tax", reportingPeriodStart, reportingPeriodEnd);
	                }

	                // Both sums are truncated to cents, not rounded: 100.239 becomes 10023.9, then
	                // 10023, then 100.23. DMF sources skip this check.
	                if ((Math.Truncate(100 * stateLiabilityAmount) / 100) != (Math.Truncate(100 * stateWithholding) / 100) && sourceWorkspaceType != SourceWorkspaceType.DMF)
	                {
	                    if (jurisdiction == "US-MO" && atlasType == "Withholding")
	                    {
	                        // For Missouri with atlas type Withholding, the cent values are
	                        // rounded to whole dollars away from zero, so 100.50 becomes 101 and
	                        // 100.49 becomes 100. Only a difference that survives this rounding is
	                        // reported.
	                        decimal eeStateWithholding = Math.Round((Math.Truncate(100 * stateWithholding) / 100), 0, MidpointRounding.AwayFromZero);
	                        decimal stateLiabilityAmount2 = Math.Round((Math.Truncate(100 * stateLiabilityAmount) / 100), 0, MidpointRounding.AwayFromZero);

	                        if(eeStateWithholding != stateLiabilityAmount2) {
	                            result.Add(new EFPError(string.Format("The sum of the state tax withheld for all employees {0:c} does not match the total state income tax liability for the company {1:c}.", eeStateWithholding, stateLiabilityAmount2), EFPErrorType.Fatal, EFPErrorSeverity.Error, companyID, null, companyName, "LiabilityAmount", null, 3046));
	                        }
	                    }
	                    else
	                    {
	                     		       // For the other jurisdictions, the message shows the
	                     		       // untruncated sums, even though the decision above used
	                     		       // truncated cents.
	                     		       result.Add(new EFPError(string.Format("The sum of the state tax withheld for all employees {0:c} does not match the total state income tax liability for the company {1:c}.", stateWithholding, stateLiabilityAmount), EFPErrorType.Fatal, EFPErrorSeverity.Error, companyID, null, companyName, "LiabilityAmount", null, 3046));

	                    }
	                }
				}
            }

            return result;
        }

        internal static DateTime GetFirstDayOfYear(DateTime dt)
        {
            return new DateTime(dt.Year, 1, 1);
        }

        internal static DateTime GetFirstDayOfQuarter(DateTime dt)
        {
            // Steps back one month at a time until the month is 1, 4, 7 or 10; for example,
            // December goes to November and then October. January is itself a quarter start, so
            // the loop never crosses into the previous year.
            while (dt.Month % 3 != 1)
            {
                dt = dt.AddMonths(-1);
            }
            return new DateTime(dt.Year, dt.Month, 1);
        }
    }
}
