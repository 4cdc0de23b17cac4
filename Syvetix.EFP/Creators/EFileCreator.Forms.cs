/*
 * Per-form checks and document building for EFileCreator. Each Ten42 method tests one rule of a
 * 1042-S record and reports a breach through Ten42Error into Errors, and some ref parameters are
 * normalised in place for the caller. CreateFset reads the current company's fields and its
 * employees in the state from dataProvider and returns a state return as one line of XML. A caller
 * runs the checks in turn and reads Errors afterwards.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using XmlExecutor;

namespace Syvetix.EFP
{
	/// <summary>The state returns of the Federal/State Employment Taxes (FSET) program.</summary>
	public enum FsetSchemaType { Withholding, WithholdingReconciliation, Unemployment }

	public enum FsetFilingType { Original, Amended, Final }

	public enum FsetSubmissionType { Original, Resend }

	/// <summary>Checks and documents of particular forms: the 1042-S rules and the FSET state return.</summary>
	public abstract partial class EFileCreator
	{
		#region 1042-S

		/// <summary>The countries of the IRS country codes, by code.</summary>
		protected IDictionary<string, string> ten42CountryInfo = new Dictionary<string, string>
		{
			{ "AS", "Australia" }, { "AU", "Austria" }, { "BE", "Belgium" }, { "BR", "Brazil" }, { "CA", "Canada" }, { "CH", "China" },
			{ "DA", "Denmark" }, { "EI", "Ireland" }, { "FI", "Finland" }, { "FR", "France" }, { "GM", "Germany" }, { "GR", "Greece" },
			{ "IN", "India" }, { "IS", "Israel" }, { "IT", "Italy" }, { "JA", "Japan" }, { "KS", "South Korea" }, { "MX", "Mexico" },
			{ "NL", "Netherlands" }, { "NO", "Norway" }, { "NZ", "New Zealand" }, { "PL", "Poland" }, { "PO", "Portugal" }, { "RP", "Philippines" },
			{ "SF", "South Africa" }, { "SN", "Singapore" }, { "SP", "Spain" }, { "SW", "Sweden" }, { "SZ", "Switzerland" }, { "UK", "United Kingdom" },
			{ "OC", "Other Country" }, { "UC", "Unknown Country" }
		};

		private const string Ten42IncomeCodes = "01 02 03 04 05 06 08 09 10 11 12 13 14 15 16 17 18 19 20 22 23 24 25 26 27 28 29 30 31 32 33 34 35 36 37 38 39 40 41 42 43 44 50 51 52 53 54 55 56 57 58";
		private static readonly double[] Ten42TaxRates = { 0, 2, 4, 4.9, 5, 7, 8, 10, 12, 12.5, 14, 15, 17.5, 20, 25, 27.5, 28, 30, 35, 37 };

		/// <summary>
		/// dontStore is set to true while the error's company, vendor and display name are read,
		/// then put back, so the flag is left as the caller had it.
		/// </summary>
		private void Ten42Error(string message, string field)
		{
			bool store = dontStore;
			dontStore = true;
			Errors.Add(new EFPError(message, EFPErrorType.Business, EFPErrorSeverity.Error, GetString("CompanyID"), GetString("VendorID"), GetFriendlyEmployeeOrCompany(), field));
			dontStore = store;
		}

		public void Ten42ValidateIncomeCode(string incomeCode)
		{
			// The code is left-padded with zeros, so "1" is checked as "01" and passes. A null
			// code checks as "00", and "001" stays three characters, so both fail.
			if (!Ten42IncomeCodes.Split(' ').Contains((incomeCode ?? "").PadLeft(2, '0')))
				Ten42Error(string.Format("Income code '{0}' is invalid.  See list on 1042-s instructions.", incomeCode), "IncomeCode");
		}

		public void Ten42ValidateGrossIncomeGreaterThanZero(decimal grossIncome)
		{
			if (grossIncome <= 0m)
				Ten42Error("Gross income must be greater than zero.", "GrossIncome");
		}

		/// <summary>The allowance is taken from the net income, so it cannot be more than it.</summary>
		public void Ten42ValidateWithholdingAllowanceAndNetIncome(decimal withholdingAllowance, decimal netIncome, string incomeCode)
		{
			// An allowance equal to the net income passes; only a negative remainder is reported.
			if (netIncome - withholdingAllowance < 0m)
				Ten42Error(string.Format("The withholding allowance ({0}) cannot be more than the net income ({1}) for income code {2}.", withholdingAllowance, netIncome, incomeCode), "WithholdingAllowances");
		}

		/// <summary>An exempt payment has no chapter 3 tax; a taxed one has a rate of the instructions (37% from 2018).</summary>
		public void Ten42ValidateChapter3TaxRateAndExemptionCode(string exemptionCode, double taxRate, bool chapter3Indicator, int year)
		{
			if (!chapter3Indicator)
				return;
			// A non-empty exemption code with a nonzero rate is reported, and the rate list is
			// then not checked, so one call reports at most one error. A rate must equal a listed
			// value exactly, and 37 passes only from 2018 on, so 37 in 2017 is reported.
			if (!string.IsNullOrEmpty(exemptionCode) && taxRate != 0)
				Ten42Error(string.Format("Chapter 3 exemption code {0} requires a tax rate of 0.", exemptionCode), "Chapter3TaxRate");
			else if (!Ten42TaxRates.Contains(taxRate) || (taxRate == 37 && year < 2018) || (taxRate == 39.6 && year >= 2018))
				Ten42Error(string.Format("Chapter 3 tax rate {0} is invalid.", taxRate.ToString(CultureInfo.InvariantCulture)), "Chapter3TaxRate");
		}

		public void Ten42ValidateChapter4TaxRateAndExemptionCode(string exemptionCode, double taxRate, bool chapter4Indicator)
		{
			if (!chapter4Indicator)
				return;
			// A nonzero rate passes only with exemption code "15", and then only when it is 30. A
			// zero rate always passes.
			if (exemptionCode != "15" && taxRate != 0)
				Ten42Error(string.Format("Chapter 4 exemption code {0} requires a tax rate of 0.", exemptionCode), "Chapter4TaxRate");
			else if (taxRate != 0 && taxRate != 30)
				Ten42Error(string.Format("Chapter 4 tax rate {0} is invalid.", taxRate.ToString(CultureInfo.InvariantCulture)), "Chapter4TaxRate");
		}

		/// <summary>"USA" is "US"; a US address has a state and a zip, a Canadian one a province.</summary>
		public void Ten42ValidateCountryAndState(ref string countryCode, string zip, string state, string chapter3StatusCode, string chapter4StatusCode, string incomeCode)
		{
			// countryCode is passed by ref, so the caller sees "USA" replaced by "US".
			if (countryCode == "USA")
				countryCode = "US";
			// An empty code is checked as a US address, while a null code matches neither branch
			// and gets no state, zip or province check.
			if (countryCode == "US" || countryCode == "")
			{
				if (string.IsNullOrWhiteSpace(state))
					Ten42Error("The vendor's state cannot be blank for a US address.", "vState");
				if (string.IsNullOrWhiteSpace(zip))
					Ten42Error("The vendor's zip cannot be blank for a US address.", "vZip");
			}
			else if (countryCode == "CA" && string.IsNullOrWhiteSpace(state))
				Ten42Error("The vendor's province cannot be blank for a Canadian address.", "vState");
		}

		/// <summary>The TIN as digits and its type: 1 for an SSN or ITIN, 2 for an EIN, 3 when there is none.</summary>
		public void Ten42ValidateTinAndTinType(ref string tin, ref string tinType)
		{
			// A null tin comes back to the caller as "", and an empty tin is given type "3" with
			// no other check.
			tin = tin ?? "";
			if (tin.Length == 0)
			{
				tinType = "3";
				return;
			}
			// Separators are not stripped, so "12-3456789" is ten characters long and is reported.
			// The type is still checked after a bad TIN.
			if (tin.Length != 9 || !tin.All(char.IsDigit))
				Ten42Error(string.Format("The recipient's TIN '{0}' must have nine digits.", tin), "TIN");
			// SSN and ITIN both map to "1" and EIN maps to "2". A type that is already "1" or "2"
			// is kept, and any other type is reported and left unchanged.
			if (tinType == "SSN" || tinType == "ITIN")
				tinType = "1";
			else if (tinType == "EIN")
				tinType = "2";
			else if (tinType != "1" && tinType != "2")
				Ten42Error(string.Format("The recipient's TIN type '{0}' is invalid.", tinType), "TINType");
		}

		#endregion

		#region FSET

		/// <summary>
		/// The FSET state return of the current company: the header (state, period, filer) and the return's totals
		/// (the employee count and the state wages and withholding of its employees in the state).
		/// </summary>
		public string CreateFset(FsetSchemaType schema, FsetFilingType filingType, FsetSubmissionType submissionType, string state, string value,
			Severity severity, int errorID)
		{
			XNamespace ns = "http://www.irs.gov/efile";
			string companyID = GetString("CompanyID");
			string ein = FormatEin(GetString("EIN"), EinFormat.NumbersOnly);
			// A missing EIN is reported, but the document is still built, with an EIN element that
			// holds no text.
			if (string.IsNullOrEmpty(ein))
				AddValidationError("The required field 'EIN' is missing.", severity, errorID, "EIN");
			List<Dictionary<string, object>> employees = dataProvider.EmployeesForState(companyID, state);
			// The Unemployment schema sums QuarterlySutaWages and uses StateSutaID; the other two
			// schemas sum QuarterlyStateWages and use StateW2ID.
			string wagesColumn = schema == FsetSchemaType.Unemployment ? "QuarterlySutaWages" : "QuarterlyStateWages";
			// The jurisdiction is the state code with "ST" appended, so "NY" gives "NYST".
			// ReturnType and the element under ReturnDataState are both the schema's enum name.
			// NumberOfEmployees is the number of rows, and a row without the wage column adds 0
			// through GetDecimal. For Unemployment the null in place of TotalTaxWithheld is
			// skipped by XElement, so that element is left out.
			var document = new XElement(ns + "ReturnState",
				new XElement(ns + "ReturnHeaderState",
					new XElement(ns + "Jurisdiction", state + "ST"),
					new XElement(ns + "TaxPeriodEndDate", FormatDate(GetReportingDate(), DateFormat.YMD_Hyphens)),
					new XElement(ns + "ReturnType", schema.ToString()),
					new XElement(ns + "FilingType", filingType.ToString()),
					new XElement(ns + "SubmissionType", submissionType.ToString()),
					new XElement(ns + "Filer",
						new XElement(ns + "EIN", ein),
						new XElement(ns + "StateAccountNumber", GetString(schema == FsetSchemaType.Unemployment ? "StateSutaID" : "StateW2ID")),
						new XElement(ns + "BusinessName", new XElement(ns + "BusinessNameLine1", GetString("CompanyName"))))),
				new XElement(ns + "ReturnDataState",
					new XElement(ns + schema.ToString(),
						new XElement(ns + "NumberOfEmployees", employees.Count),
						new XElement(ns + "TotalWages", FormatMoney(employees.Sum(e => e.GetDecimal(wagesColumn)), MoneyFormat.AsInputted)),
						schema == FsetSchemaType.Unemployment ? null
							: new XElement(ns + "TotalTaxWithheld", FormatMoney(employees.Sum(e => e.GetDecimal("QuarterlyStateTaxWithheld")), MoneyFormat.AsInputted)))));
			// DisableFormatting writes the XML without indentation or line breaks.
			return document.ToString(SaveOptions.DisableFormatting);
		}

		#endregion
	}
}
