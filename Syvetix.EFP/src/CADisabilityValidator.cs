/*
 * Checks California disability withholding data for unemployment-withholding atlas types and
 * returns the problems as a list of EFPError items. Validate first runs the per-employee wage
 * checks. It runs the company-level rate and total checks only when the wage checks added nothing,
 * so one call reports findings from at most one of the two stages. Both stages append to the list
 * created in Validate. Six listed source workspace IDs skip both stages.
 */
namespace Syvetix.EFP
{
	using System;
	using System.Collections.Generic;
    using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;

    public class CADisabilityValidator : IEFPValidator
	{

		public CADisabilityValidator ()
		{
		}

		#region IEFPValidator implementation
		public bool SupportsSubmissionType (SubmissionType submissionType)
		{
			// Accepts every submission type, so only the atlas type and jurisdiction tests narrow
			// where this validator applies.
			return true;
		}

		public bool SupportsAtlasType (string atlasType)
		{
			// This is a substring test, so any atlas type name containing this text qualifies, not
			// only an exact match.
			if (atlasType.Contains ("Unemployment-Withholding")) {
				return true;
			}
			return false;
		}

		public bool SupportsJurisdiction (string jurisdiction)
		{
			if (jurisdiction == "US-CA") {
				return true;
			}
			return false;
		}

		public System.Collections.Generic.List<EFPError> Validate (IDataProvider dataProvider, SubmissionType submissionType, SourceWorkspaceType sourceWorkspaceType, int sourceWorkspaceID, string atlasType, string jurisdiction, int atlasID, DateTime reportingPeriodStart, DateTime reportingPeriodEnd, string companyID, string companyName, Dictionary<string, object> company, Syvetix.EFP.EFPCommon.EFPWebServiceSpace.FilingInfo fileInfo, Syvetix.EFP.EFPCommon.EFPWebServiceSpace.PaymentInfo payInfo, bool validateAfterFileBuild)
		{
			var result = new List<EFPError> ();
			// For the six source workspace IDs in this list, both stages are skipped and the empty
			// list is returned.
			if (new List<int>(){1000270, 1000956, 1000314, 1000271, 1000269, 1000268}.Contains(sourceWorkspaceID) == false) 
			{
				ValidateDisabilityWages(dataProvider,
				                        jurisdiction,
				                        atlasType,
				                        companyID,
				                        companyName,
				                        reportingPeriodStart,
				                        validateAfterFileBuild,
				                        result);
				// The list is empty on entry, so a zero count means the wage stage added nothing.
				// Any wage warning or error suppresses the rate checks.
				if (result.Count == 0) {
					ValidateDisabilityTaxRate (dataProvider, jurisdiction,  companyID, companyName, result);
				}
			}
			return result;
		}
		#endregion
		private void ValidateDisabilityTaxRate(IDataProvider dataProvider, string jurisdiction, string companyID, string companyName, List<EFPError> result) {
			// The company liability total for the Withholding/Disability pair is compared against
			// the summed employee CA columns read below.
			var disabilityTaxRate = dataProvider.GetEParameterDecimal ("DisabilityTaxRate");
			var totalDisabilityTax = dataProvider.TotalLiability (companyID, jurisdiction, "Withholding", "Disability");
			var quarterlyDisabilityWages = dataProvider.TotalEmployeesForStateColumn (companyID, "CA", "QuarterlyDisabilityWages");
			var quarterlyDisabilityTaxWithheld = dataProvider.TotalEmployeesForStateColumn (companyID, "CA", "QuarterlyDisabilityTaxWithheld");
			// Testing for zero wages first keeps the division below from dividing by zero. With no
			// wages, any nonzero configured rate raises the warning.
			if (quarterlyDisabilityWages == 0) {
				if (disabilityTaxRate != 0) {
					result.Add(new EFPError("We have detected that the Quarterly Disability Tax Withheld (" + totalDisabilityTax.ToString ("c") + ") vs. Quarterly Disability wages (" + quarterlyDisabilityWages.ToString("c") + ") may not correspond to the correct disability tax rate of " + disabilityTaxRate.ToString() + " Please check to ensure the rates are correct in your accounting package.", EFPErrorType.Corrective, EFPErrorSeverity.Warning, companyID, null, companyName, "QuarterlyDisabilityWages", null));
				}
			} else {
				// The effective rate is tax divided by wages. For example, 1100 over 100000 is
				// 0.011, which passes against a rate of 0.011. A tax of 1200 gives 0.012, which is
				// off by 0.001, above the 0.0001 tolerance, so it warns.
				if ((Math.Abs(totalDisabilityTax / quarterlyDisabilityWages - disabilityTaxRate) > (decimal)0.0001)
					|| (Math.Abs(totalDisabilityTax / quarterlyDisabilityWages - disabilityTaxRate) < (decimal)-0.0001)) {
					result.Add(new EFPError("We have detected that the Quarterly Disability Tax Withheld (" + totalDisabilityTax.ToString ("c") + ") vs. Quarterly Disability wages (" + quarterlyDisabilityWages.ToString("c") + ") may not correspond to the correct disability tax rate of " + disabilityTaxRate.ToString() + " Please check to ensure the rates are correct in your accounting package.", EFPErrorType.Corrective, EFPErrorSeverity.Warning, companyID, null, companyName, "QuarterlyDisabilityWages", null));
				}

				// Comparing currency-formatted strings rounds both amounts to the current
				// culture's currency precision first. Differences below that precision, such as
				// 12.344 against 12.341, do not raise the error.
				if (quarterlyDisabilityTaxWithheld.ToString ("c") != totalDisabilityTax.ToString ("c")) {
					result.Add (new EFPError ("We have detected that The employee disability liability (" + quarterlyDisabilityTaxWithheld.ToString ("c") + ") does not match the company disability liability (" + totalDisabilityTax.ToString ("c") + "). Please correct this information before completing your submission. If you recently made an edit, ensure your edit was made to both totals.", EFPErrorType.Corrective, EFPErrorSeverity.Error, companyID, null, companyName, "QuarterlyDisabilityWages", null));
				}
			}
		}

		private void ValidateDisabilityWages(IDataProvider dataProvider,
		                                 string jurisdiction,
										 string atlasType,
										 string companyID,
		                                 string companyName,
										 DateTime reportingPeriodStartDate,
		                                 bool thisIsValidateAfterFileWasBuilt,
		                                 List<EFPError> result) {

			// Only the second element of the returned wage bases is read as the disability wage
			// ceiling. If the array is null, shorter than two, or that element is null, the
			// ceiling stays at decimal.MaxValue and the excess check can never fire.
			var wageBase = EFPCommon.EFPWebService.Client.GetWageBasesForJurisdictionAndStartDate (jurisdiction, reportingPeriodStartDate);
			decimal maxDisabilityWage = decimal.MaxValue;
			if (wageBase != null && wageBase.Length > 1) {
				if (wageBase [1] != null) {
					maxDisabilityWage = (decimal)wageBase [1];
				}
			}
			var employeeEeForCompany = dataProvider.EmployeesForState (companyID, "CA");
			foreach (Dictionary<string, object> item in employeeEeForCompany) {
				// The annual excess check runs only after the file is built, and only for employee
				// rows that carry an AnnualDisabilityWages value. The unboxing cast requires that
				// value to be stored as a decimal.
				if (thisIsValidateAfterFileWasBuilt && item.ContainsKey("AnnualDisabilityWages")) {
					var annualDisabilityWage = (decimal)item ["AnnualDisabilityWages"];
					if (annualDisabilityWage > maxDisabilityWage) {
						EFPError eFPError = new EFPError("Employee has disability wages of " + annualDisabilityWage.ToString("c") + ", which is in excess of the CA disability wage base for " + reportingPeriodStartDate.Year.ToString() + " (" + maxDisabilityWage.ToString("c") + "). Please check to see if disability was overwithheld.", EFPErrorType.Corrective, EFPErrorSeverity.Warning, companyID, item["EmployeeID"].ToString(), item["FirstName"].ToString() + " " + item["LastName"].ToString(), "QuarterlyDisabilityWages", null);
						result.Add(eFPError);
					}
				}

				// An employee with withheld tax above zero and wages of exactly zero gets an
				// error. Each ContainsKey test comes before its cast, so short-circuiting keeps a
				// missing key from being read.
				if (item.ContainsKey("QuarterlyDisabilityTaxWithheld") && (decimal)item ["QuarterlyDisabilityTaxWithheld"] > 0 && item.ContainsKey("QuarterlyDisabilityWages") && (decimal)item ["QuarterlyDisabilityWages"] == 0)
					{
						result.Add(new EFPError("Disability wages must be greater than zero if disability taxes were withheld", EFPErrorType.Corrective, EFPErrorSeverity.Error, companyID, item["EmployeeID"].ToString(), item["FirstName"].ToString() + " " + item["LastName"].ToString(), "QuarterlyDisabilityWages", null));
					}
			}
		}
	}
}
