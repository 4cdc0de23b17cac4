/*
 * Loads the accounting package's XML export once, in the constructor, into an in-memory table of
 * rows grouped by element name, with each value converted to bool, DateTime, decimal, an enum or
 * text. Every public query reads that table only. It filters rows by company, employee,
 * jurisdiction, type or form, lays an employee's or company's own row under its state or local
 * detail row, and sums or counts a column. Rows handed out are new dictionaries built by Merge, so
 * adding or removing keys in them leaves the stored rows unchanged.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Syvetix.EFP;

namespace Syvetix.StandAloneFiler
{
	/// <summary>
	/// The e-file engine's data, read from the accounting package's export file. Every element under the root is a row
	/// whose attributes (or plain child elements: their Value attribute, else their text) are its named values; the
	/// element's name says what the row is: ReportingDate, Submitter, Company, CompanyCanada, StateCompany, LocalCompany, Employee, StateEmployee,
	/// LocalEmployee (LocalType names the other local taxes, such as "Local Services"), NewHire, Worksite, Liability,
	/// PaymentHistory, Payment, EParameter, Vendor (Form says which 1099, 1098, W-2G or 1042-S), Company941ScheduleR,
	/// Company940StateCreditReduction, AdditionalWageBase, RecipientT4 / T4A / T5 / RL1, Company1094CInfo, Employee1095C.
	/// Rows of a company are tied by CompanyID, rows of an employee by EmployeeID; states are two-letter codes and
	/// jurisdictions the engine's ("US", "US-XX", "US-XX-Local"). Numbers are invariant ("1234.56"), dates ISO or invariant.
	/// </summary>
	public class EFileDataProvider : IDataProvider
	{
		/// <summary>
		/// Element name to its rows, each list in file order; Kind adds an empty list for any name
		/// that is asked for but absent.
		/// </summary>
		private readonly Dictionary<string, List<Dictionary<string, object>>> rows = new Dictionary<string, List<Dictionary<string, object>>>();

		public EFileDataProvider(string exportFilePath)
		{
			// With DTD processing prohibited, a document that carries a DOCTYPE fails to load, and
			// with no resolver nothing outside the file is fetched.
			using (var reader = XmlReader.Create(exportFilePath, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
			{
				// Each direct child of the root becomes one row, even when it has neither
				// attributes nor values.
				foreach (XElement element in XDocument.Load(reader).Root.Elements())
				{
					var row = new Dictionary<string, object>();
					// Only leaf children become values; a child with children of its own is
					// skipped. Attributes are read after the children, so an attribute wins over a
					// child of the same name: <Employee
					// EmployeeID="7"><EmployeeID>8</EmployeeID></Employee> stores "7".
					foreach (XElement value in element.Elements().Where(e => !e.HasElements))
						row[value.Name.LocalName] = Typed(element.Name.LocalName, value.Name.LocalName, (string)value.Attribute("Value") ?? value.Value);
					foreach (XAttribute value in element.Attributes())
						row[value.Name.LocalName] = Typed(element.Name.LocalName, value.Name.LocalName, value.Value);
					// Rows are appended in document order, so the FirstOrDefault lookups
					// (CompanyRow, EmployeeRow, EParameter) take the first matching row in the
					// file.
					Kind(element.Name.LocalName).Add(row);
				}
			}
		}

		// ---- reading ----

		private static readonly string[] TextEndings = { "ID", "Id", "SSN", "EIN", "Name", "Code", "Number", "State", "Frequency", "Jurisdiction",
			"Type", "Zip", "Phone", "City", "Form", "Txt", "Country" };

		/// <summary>
		/// A value as the engine reads it: "true"/"false" as bool, columns named ...Date as DateTime, SSNVResult as
		/// its enum, numbers as decimal, and codes, names and numbers that identify (IDs, SSN, account numbers) as text.
		/// Parameter rows keep their text: the engine reads their values as text.
		/// </summary>
		private static object Typed(string kind, string name, string text)
		{
			// Parameter values are returned untouched: they are not trimmed, and empty text stays
			// "" instead of becoming null.
			if (kind == "EParameter")
				return text;
			string trimmed = text.Trim();
			// Blank or whitespace-only text becomes null, which Has, Sum and Between all treat as
			// a missing value.
			if (trimmed.Length == 0)
				return null;
			// The enum name is matched without regard to case; a name the enum lacks makes
			// Enum.Parse throw, and the whole constructor fails with it.
			if (name == "SSNVResult")
				return (SSNVValidationResult)Enum.Parse(typeof(SSNVValidationResult), trimmed, true);
			// The bool test comes before the date and number tests and applies to every column, so
			// a column named ...Amount holding "true" becomes a bool.
			if (trimmed.Equals("true", StringComparison.OrdinalIgnoreCase) || trimmed.Equals("false", StringComparison.OrdinalIgnoreCase))
				return bool.Parse(trimmed);
			DateTime date;
			// Only names ending in "Date" (case-sensitive) are tried as dates; text that does not
			// parse as one falls through to the tests below.
			if (name.EndsWith("Date") && DateTime.TryParse(trimmed, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
				return date;
			decimal number;
			// Names ending in one of TextEndings stay text, so "00123" in EmployeeID keeps its
			// leading zeros. Other names parse with thousands separators allowed, so "1,234.56" in
			// LiabilityAmount becomes 1234.56m.
			if (!TextEndings.Any(name.EndsWith) && decimal.TryParse(trimmed, NumberStyles.Number, CultureInfo.InvariantCulture, out number))
				return number;
			// The original text is returned here, not the trimmed one.
			return text;
		}

		private List<Dictionary<string, object>> Kind(string kind)
		{
			List<Dictionary<string, object>> list;
			// Creating the missing list here means a query on a kind the export lacks returns an
			// empty result rather than throwing.
			if (!rows.TryGetValue(kind, out list))
				rows[kind] = list = new List<Dictionary<string, object>>();
			return list;
		}

		private IEnumerable<Dictionary<string, object>> Of(string kind, string companyID)
		{
			// A null companyID takes every company's rows. Otherwise the match is exact and
			// case-sensitive, unlike Same.
			return Kind(kind).Where(r => companyID == null || r.GetString("CompanyID") == companyID);
		}

		/// <summary>A new row holding the values of the rows given, the later ones winning.</summary>
		private static Dictionary<string, object> Merge(params Dictionary<string, object>[] parts)
		{
			var merged = new Dictionary<string, object>();
			// Null parts are skipped, so a detail row whose company or employee row is missing
			// still comes back, just with its own values.
			foreach (var part in parts.Where(p => p != null))
				foreach (var pair in part)
					merged[pair.Key] = pair.Value;
			return merged;
		}

		private Dictionary<string, object> CompanyRow(string companyID)
		{
			// Returns null when the company has no Company row; Merge then drops it.
			return Kind("Company").FirstOrDefault(c => c.GetString("CompanyID") == companyID);
		}

		private Dictionary<string, object> EmployeeRow(string companyID, string employeeID)
		{
			// Both IDs must match exactly; the first such Employee row in the file is used.
			return Kind("Employee").FirstOrDefault(e => e.GetString("CompanyID") == companyID && e.GetString("EmployeeID") == employeeID);
		}

		/// <summary>"US-NY", "NY" and "ny" are one jurisdiction; "US" is federal. A null wanted matches all.</summary>
		private static bool SameJurisdiction(string wanted, object actual)
		{
			if (wanted == null)
				return true;
			// Normal(null) is "", so a row without a jurisdiction matches only a wanted value that
			// normalises to "".
			return Normal(wanted) == Normal(actual as string);
		}

		private static string Normal(string jurisdiction)
		{
			if (jurisdiction == null)
				return "";
			jurisdiction = jurisdiction.Trim().ToUpperInvariant();
			// Only a leading "US-" is removed: "us-ny " becomes "NY", "US" stays "US", and
			// "US-NY-Local" becomes "NY-LOCAL".
			return jurisdiction.StartsWith("US-") ? jurisdiction.Substring(3) : jurisdiction;
		}

		private static bool Same(string wanted, Dictionary<string, object> row, string column)
		{
			// The comparison ignores case. A row that lacks the column never matches a non-null
			// wanted value.
			return wanted == null || string.Equals(wanted, row.GetString(column), StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>Whether a row holds something in the column: a non-zero amount, true, or text other than "0"/"N".</summary>
		private static bool Has(Dictionary<string, object> row, string column)
		{
			object value;
			if (!row.TryGetValue(column, out value) || value == null)
				return false;
			// Amounts count only when non-zero, so 0m and an absent value both say "nothing here".
			if (value is decimal)
				return (decimal)value != 0m;
			if (value is bool)
				return (bool)value;
			string text = value.ToString().Trim();
			// Text counts unless it is "0", "N" or "No" (case ignored), so "Y", "Yes" or a name
			// all count.
			return text.Length > 0 && text != "0" && !text.Equals("N", StringComparison.OrdinalIgnoreCase) && !text.Equals("No", StringComparison.OrdinalIgnoreCase);
		}

		private static decimal Sum(IEnumerable<Dictionary<string, object>> list, string column)
		{
			// Rows without the column, or with a null value, are skipped; an empty list sums to 0.
			return list.Where(r => r.ContainsKey(column) && r[column] != null).Sum(r => r.GetDecimal(column));
		}

		private static int Count(IEnumerable<Dictionary<string, object>> list, string column)
		{
			// Counts rows, not distinct employees.
			return list.Count(r => Has(r, column));
		}

		private static bool Between(Dictionary<string, object> row, string column, DateTime start, DateTime end)
		{
			if (!row.ContainsKey(column) || row[column] == null)
				return false;
			DateTime date = row.GetDateTime(column);
			// The time of day is ignored and both ends are inclusive. A row without the date is
			// never in the period.
			return date.Date >= start.Date && date.Date <= end.Date;
		}

		// ---- companies ----

		public List<Dictionary<string, object>> Companies
		{
			get { return Kind("Company").Select(c => Merge(c)).ToList(); }
		}

		public List<Dictionary<string, object>> CompaniesForCanada
		{
			// The company's own values go in first and the Canada row's values win; for example, a
			// Name on both rows yields the Canada Name.
			get { return Kind("CompanyCanada").Select(c => Merge(CompanyRow(c.GetString("CompanyID")), c)).ToList(); }
		}

		public List<Dictionary<string, object>> EParameters
		{
			get { return Kind("EParameter").Select(p => Merge(p)).ToList(); }
		}

		public List<Dictionary<string, object>> Submitter
		{
			get { return Kind("Submitter").Select(s => Merge(s)).ToList(); }
		}

		/// <summary>The companies with an account in the state (all states when null), with their company values.</summary>
		public List<Dictionary<string, object>> CompaniesForState(string state = null)
		{
			// A null state takes every StateCompany row; "NY", "ny" and "US-NY" all pick the same
			// rows.
			return Kind("StateCompany").Where(s => SameJurisdiction(state, s.GetString("State")))
				.Select(s => Merge(CompanyRow(s.GetString("CompanyID")), s)).ToList();
		}

		public List<Dictionary<string, object>> CompaniesForLocal(string state, string localJurisdiction = null)
		{
			// A null localJurisdiction takes every local row of the state.
			return Kind("LocalCompany").Where(l => SameJurisdiction(state, l.GetString("State")) && SameJurisdiction(localJurisdiction, l.GetString("LocalJurisdiction")))
				.Select(l => Merge(CompanyRow(l.GetString("CompanyID")), l)).ToList();
		}

		public List<Dictionary<string, object>> Worksites(string companyID)
		{
			return Of("Worksite", companyID).Select(w => Merge(w)).ToList();
		}

		// ---- employees ----

		public List<Dictionary<string, object>> Employees(string companyID)
		{
			return Of("Employee", companyID).Select(e => Merge(e)).ToList();
		}

		/// <summary>The employees with federal (W-2, 1095) values.</summary>
		public List<Dictionary<string, object>> FederalEmployees(string companyID)
		{
			// Returns the same rows as Employees; there is no separate federal row kind.
			return Employees(companyID);
		}

		private IEnumerable<Dictionary<string, object>> StateRows(string companyID, string employeeID, string state)
		{
			// The employee match ignores case. The state row's values override the employee's own,
			// so a column on both rows reads the state value.
			return Of("StateEmployee", companyID).Where(s => Same(employeeID, s, "EmployeeID") && SameJurisdiction(state, s.GetString("State")))
				.Select(s => Merge(EmployeeRow(s.GetString("CompanyID"), s.GetString("EmployeeID")), s));
		}

		public List<Dictionary<string, object>> EmployeesForState(string companyID, string state)
		{
			return StateRows(companyID, null, state).ToList();
		}

		public List<Dictionary<string, object>> EmployeeForState(string companyID, string employeeID, string state)
		{
			return StateRows(companyID, employeeID, state).ToList();
		}

		/// <summary>
		/// Local rows of the state. localType null means the local income taxes (rows without LocalType), otherwise the
		/// named other local tax; with pa the jurisdiction is the Act 32 collection district (TaxCollectionDistrict) when the row has one.
		/// </summary>
		private IEnumerable<Dictionary<string, object>> LocalRows(string companyID, string employeeID, string state, string localJurisdiction,
			string municipalityCode, string localType, bool other, bool pa = false)
		{
			return Of("LocalEmployee", companyID).Where(l => Same(employeeID, l, "EmployeeID")
					&& SameJurisdiction(state, l.GetString("State"))
					&& SameJurisdiction(localJurisdiction, pa && l.GetString("TaxCollectionDistrict") != null ? l.GetString("TaxCollectionDistrict") : l.GetString("LocalJurisdiction"))
					&& Same(municipalityCode, l, "MunicipalityCode")
					&& (other ? l.GetString("LocalType") != null && Same(localType, l, "LocalType") : l.GetString("LocalType") == null))
				.Select(l => Merge(EmployeeRow(l.GetString("CompanyID"), l.GetString("EmployeeID")), l));
		}

		public List<Dictionary<string, object>> EmployeesForLocal(string companyID, string state, string localJurisdiction, string municipalityCode = null)
		{
			// Local income-tax rows of every employee, with each employee's own values merged
			// under the row.
			return LocalRows(companyID, null, state, localJurisdiction, municipalityCode, null, false).ToList();
		}

		public List<Dictionary<string, object>> EmployeeForLocal(string companyID, string employeeID, string state, string localJurisdiction = null, string municipalityCode = null)
		{
			return LocalRows(companyID, employeeID, state, localJurisdiction, municipalityCode, null, false).ToList();
		}

		public List<Dictionary<string, object>> EmployeeForLocalOther(string companyID, string employeeID, string state, string localJurisdiction, string municipalityCode, string localType)
		{
			// Unlike the two calls above, this one asks for rows that do have a LocalType.
			return LocalRows(companyID, employeeID, state, localJurisdiction, municipalityCode, localType, true).ToList();
		}

		/// <summary>How many of the company's employees in the state have an amount in the column (only those working in the local jurisdiction when one is given).</summary>
		public int CountEmployeesForStateColumn(string companyID, string state, string column, string localJurisdiction = null)
		{
			// Has is tested on merged rows, so a column carried only by the employee's own row
			// also counts.
			var employees = StateRows(companyID, null, state).Where(s => Has(s, column));
			if (localJurisdiction != null)
			{
				// The set compares IDs exactly, while StateRows matches employees without regard
				// to case.
				var local = new HashSet<string>(LocalRows(companyID, null, state, localJurisdiction, null, null, false).Select(l => l.GetString("EmployeeID")));
				employees = employees.Where(s => local.Contains(s.GetString("EmployeeID")));
			}
			// Distinct IDs mean an employee with two qualifying state rows counts once: rows for
			// IDs 7, 7 and 9 give 2.
			return employees.Select(s => s.GetString("EmployeeID")).Distinct().Count();
		}

		public int CountEmployeesForLocalColumn(string companyID, string state, string localJurisdiction, string municipalityCode, string column)
		{
			// Counts distinct employees who have local income-tax rows with a value in the column.
			return LocalRows(companyID, null, state, localJurisdiction, municipalityCode, null, false).Where(l => Has(l, column)).Select(l => l.GetString("EmployeeID")).Distinct().Count();
		}

		public int CountEmployeesForLocalPAColumn(string companyID, string state, string localJurisdiction, string municipalityCode, string column)
		{
			// The same count, with Pennsylvania rows matched on their collection district (pa
			// set).
			return LocalRows(companyID, null, state, localJurisdiction, municipalityCode, null, false, true).Where(l => Has(l, column)).Select(l => l.GetString("EmployeeID")).Distinct().Count();
		}

		public int CountEmployeesForLocalOtherColumn(string companyID, string state, string localJurisdiction, string municipalityCode, string localType, string column)
		{
			// The same count over rows of the named other local tax.
			return LocalRows(companyID, null, state, localJurisdiction, municipalityCode, localType, true).Where(l => Has(l, column)).Select(l => l.GetString("EmployeeID")).Distinct().Count();
		}

		public int TotalEmployees(string companyID)
		{
			// Counts Employee rows, so a duplicated EmployeeID counts twice here but once in the
			// state and local totals.
			return Of("Employee", companyID).Count();
		}

		public int TotalEmployeesForState(string companyID, string state)
		{
			// Distinct employees with at least one state row, whether or not it holds wages.
			return StateRows(companyID, null, state).Select(s => s.GetString("EmployeeID")).Distinct().Count();
		}

		public int TotalEmployeesForLocal(string companyID, string state, string localJurisdiction, string municipalityCode)
		{
			return LocalRows(companyID, null, state, localJurisdiction, municipalityCode, null, false).Select(l => l.GetString("EmployeeID")).Distinct().Count();
		}

		public int TotalFederalEmployees(string companyID)
		{
			// Equal to TotalEmployees, because FederalEmployees returns the same rows.
			return FederalEmployees(companyID).Count;
		}

		/// <summary>Employees hired in the period: new-hire rows, and employee rows with a HireDate in it.</summary>
		public int TotalNewHireEmployees(string companyID, DateTime start, DateTime end)
		{
			// Rows without a HireDate drop out. An employee found both as a new hire and as an
			// employee is counted once, by exact EmployeeID.
			return Of("NewHire", companyID).Concat(Of("Employee", companyID)).Where(e => Between(e, "HireDate", start, end))
				.Select(e => e.GetString("EmployeeID")).Distinct().Count();
		}

		public decimal TotalEmployeesForStateColumn(string companyID, string state, string column)
		{
			// Sums row by row, so an employee with two state rows adds both amounts.
			return Sum(StateRows(companyID, null, state), column);
		}

		public decimal TotalEmployeesForLocalColumn(string companyID, string state, string localJurisdiction, string municipalityCode, string column)
		{
			// Sums the column over local income-tax rows, merged with each employee's own values.
			return Sum(LocalRows(companyID, null, state, localJurisdiction, municipalityCode, null, false), column);
		}

		public decimal TotalEmployeesForLocalPAColumn(string companyID, string state, string localJurisdiction, string municipalityCode, string column)
		{
			return Sum(LocalRows(companyID, null, state, localJurisdiction, municipalityCode, null, false, true), column);
		}

		public decimal TotalEmployeesForLocalOtherColumn(string companyID, string state, string localJurisdiction, string municipalityCode, string localType, string column)
		{
			return Sum(LocalRows(companyID, null, state, localJurisdiction, municipalityCode, localType, true), column);
		}

		public decimal TotalFederalEmployeeColumn(string companyID, string column)
		{
			// Sums over every Employee row of the company, or of all companies when companyID is
			// null.
			return Sum(FederalEmployees(companyID), column);
		}

		public int Total1095Cs(string companyID)
		{
			// Counts Employee1095C rows, one per row.
			return Of("Employee1095C", companyID).Count();
		}

		// ---- liabilities and payments ----

		private IEnumerable<Dictionary<string, object>> Ledger(string kind, string companyID, string jurisdiction, string type, string subType)
		{
			// A null jurisdiction, type or subType leaves that filter off; Type and SubType match
			// without regard to case.
			return Of(kind, companyID).Where(l => SameJurisdiction(jurisdiction, l.GetString("Jurisdiction")) && Same(type, l, "Type") && Same(subType, l, "SubType"));
		}

		/// <summary>The liability rows (LiabilityDate, LiabilityAmount, ...) of a tax; a null type or subtype takes all.</summary>
		public List<Dictionary<string, object>> Liabilities(string companyID, string jurisdiction, string type, string subType)
		{
			return Ledger("Liability", companyID, jurisdiction, type, subType).Select(l => Merge(l)).ToList();
		}

		public List<Dictionary<string, object>> LiabilitiesBetweenDates(string companyID, string jurisdiction, string type, string subType, DateTime start, DateTime end)
		{
			// Keeps only the liabilities dated inside the period, both ends included.
			return Ledger("Liability", companyID, jurisdiction, type, subType).Where(l => Between(l, "LiabilityDate", start, end)).Select(l => Merge(l)).ToList();
		}

		public decimal TotalLiability(string companyID, string jurisdiction, string type, string subType = null)
		{
			// With subType left null, all subtypes of the tax are added together.
			return Sum(Ledger("Liability", companyID, jurisdiction, type, subType), "LiabilityAmount");
		}

		public decimal TotalLiabilityBetweenDates(string companyID, string jurisdiction, string type, string subType, DateTime start, DateTime end)
		{
			return Sum(LiabilitiesBetweenDates(companyID, jurisdiction, type, subType, start, end), "LiabilityAmount");
		}

		/// <summary>The deposits made for a tax in the period (PaymentHistory rows).</summary>
		public decimal TotalPaymentHistory(string companyID, string jurisdiction = null, string type = null, string subType = null)
		{
			// Sums every matching PaymentHistory row whatever its PaymentDate; the method below
			// applies the period.
			return Sum(Ledger("PaymentHistory", companyID, jurisdiction, type, subType), "PaymentAmount");
		}

		public decimal TotalPaymentHistoryBetweenDates(string companyID, string jurisdiction, string type, string subType, DateTime start, DateTime end)
		{
			return Sum(Ledger("PaymentHistory", companyID, jurisdiction, type, subType).Where(p => Between(p, "PaymentDate", start, end)), "PaymentAmount");
		}

		/// <summary>The payments made with this submission (Payment rows).</summary>
		public decimal TotalPayment(string companyID)
		{
			// Sums every Payment row of the company, with no tax filter.
			return Sum(Of("Payment", companyID), "PaymentAmount");
		}

		/// <summary>The wages subject to a tax, as the liability rows carry them (SubjectWages).</summary>
		public decimal TotalSubjectWages(string companyID, string jurisdiction, string type, string subType)
		{
			// Same filters as TotalLiability, summing SubjectWages instead of LiabilityAmount.
			return Sum(Ledger("Liability", companyID, jurisdiction, type, subType), "SubjectWages");
		}

		public decimal TotalSubjectWagesBetweenDates(string companyID, string jurisdiction, string type, string subType, DateTime start, DateTime end)
		{
			return Sum(LiabilitiesBetweenDates(companyID, jurisdiction, type, subType, start, end), "SubjectWages");
		}

		public List<Dictionary<string, object>> Company941ScheduleRs(string companyID)
		{
			return Of("Company941ScheduleR", companyID).Select(r => Merge(r)).ToList();
		}

		public List<Dictionary<string, object>> Company940StateCreditReductions(string companyID)
		{
			return Of("Company940StateCreditReduction", companyID).Select(r => Merge(r)).ToList();
		}

		public decimal Total940StateCreditReductionColumn(string companyID, string column)
		{
			// Sums any column of the company's state credit-reduction rows.
			return Sum(Of("Company940StateCreditReduction", companyID), column);
		}

		// ---- wage bases over the year (New Jersey's disability and family leave) ----

		private decimal WageBase(string jurisdiction, string type, string subType, DateTime date)
		{
			// Takes the row with the latest EffectiveDate on or before the date. When there is
			// none, FirstOrDefault gives 0, which makes every wage excess.
			return Kind("AdditionalWageBase").Where(w => SameJurisdiction(jurisdiction, w.GetString("Jurisdiction")) && Same(type, w, "Type") && Same(subType, w, "SubType")
					&& w.GetDateTime("EffectiveDate") <= date)
				.OrderByDescending(w => w.GetDateTime("EffectiveDate")).Select(w => w.GetDecimal("WageBase")).FirstOrDefault();
		}

		private static List<Dictionary<string, object>> Answer(decimal value)
		{
			// Wraps a single figure as one row with a ReturnValue column, the shape these
			// wage-base queries return.
			return new List<Dictionary<string, object>> { new Dictionary<string, object> { { "ReturnValue", value } } };
		}

		/// <summary>The wage base of the tax in force on the date.</summary>
		public List<Dictionary<string, object>> AdditionalWageBase(string jurisdiction, string type, string subType, DateTime date)
		{
			return Answer(WageBase(jurisdiction, type, subType, date));
		}

		/// <summary>Per employee, the quarter's wages under the year's wage base: (taxable, excess).</summary>
		private IEnumerable<Tuple<decimal, decimal>> TaxableAndExcess(string companyID, string state, string type, string subType, DateTime date)
		{
			// The state is also the jurisdiction used to look up the wage base.
			decimal wageBase = WageBase(state, type, subType, date);
			foreach (var employee in StateRows(companyID, null, state))
			{
				decimal quarter = employee.GetDecimal("QuarterlySutaWages");
				// Without a year-to-date figure, the quarter is taken as the whole year so far,
				// which leaves no earlier wages.
				decimal yearToDate = employee.ContainsKey("YTDSutaWages") ? employee.GetDecimal("YTDSutaWages") : quarter;
				// The share of the quarter that falls under the base. With base 10,000,
				// year-to-date 12,000 and quarter 5,000, earlier wages are 7,000: 10,000 − 7,000 =
				// 3,000 taxable, and 2,000 is excess. Max keeps the result at 0 or above.
				decimal taxable = Math.Max(0m, Math.Min(yearToDate, wageBase) - Math.Min(yearToDate - quarter, wageBase));
				yield return Tuple.Create(taxable, quarter - taxable);
			}
		}

		public List<Dictionary<string, object>> AdditionalWageBaseTotalTaxableWages(string companyID, string state, string type, string subType, DateTime date)
		{
			return Answer(TaxableAndExcess(companyID, state, type, subType, date).Sum(t => t.Item1));
		}

		public List<Dictionary<string, object>> AdditionalWageBaseTotalExcessWages(string companyID, string state, string type, string subType, DateTime date)
		{
			return Answer(TaxableAndExcess(companyID, state, type, subType, date).Sum(t => t.Item2));
		}

		public List<Dictionary<string, object>> AdditionalWageBaseTotalTaxAmount(string companyID, string state, string type, string subType, DateTime date, decimal rate)
		{
			// The tax is rounded per employee before summing, so the total can differ by cents
			// from the rounded product of the total taxable wages. For example, 3,000 at rate
			// 0.005 gives 15.00.
			return Answer(TaxableAndExcess(companyID, state, type, subType, date).Sum(t => Math.Round(t.Item1 * rate, 2)));
		}

		// ---- vendors and recipients ----

		private IEnumerable<Dictionary<string, object>> Vendors(string companyID, string vendorID, string form)
		{
			// Form matches without regard to case, so "1099-misc" selects 1099-MISC rows.
			return Of("Vendor", companyID).Where(v => Same(vendorID, v, "VendorID") && Same(form, v, "Form"));
		}

		/// <summary>The vendor rows of the company that get the form ("1099-MISC", "1042-S", ...; all when null).</summary>
		public List<Dictionary<string, object>> Vendors(string companyID, string form)
		{
			return Vendors(companyID, null, form).Select(v => Merge(v)).ToList();
		}

		public int TotalVendors(string companyID)
		{
			// Distinct VendorIDs across all forms, so a vendor with both 1099-MISC and 1099-NEC
			// rows counts once.
			return Vendors(companyID, null, null).Select(v => v.GetString("VendorID")).Distinct().Count();
		}

		/// <summary>
		/// These form totals cover the whole company; the ones taking a vendorID below narrow to
		/// one vendor, or cover all vendors when it is null.
		/// </summary>
		public decimal Total1042SColumn(string companyID, string column) { return Sum(Vendors(companyID, null, "1042-S"), column); }
		public decimal Total1098Column(string companyID, string column) { return Sum(Vendors(companyID, null, "1098"), column); }
		public decimal Total1098CColumn(string companyID, string column) { return Sum(Vendors(companyID, null, "1098-C"), column); }
		public decimal Total1098EColumn(string companyID, string column) { return Sum(Vendors(companyID, null, "1098-E"), column); }
		public decimal Total1098TColumn(string companyID, string column) { return Sum(Vendors(companyID, null, "1098-T"), column); }
		public decimal Total1099CColumn(string companyID, string column) { return Sum(Vendors(companyID, null, "1099-C"), column); }
		public decimal Total1099SColumn(string companyID, string column) { return Sum(Vendors(companyID, null, "1099-S"), column); }
		public decimal Total1099BColumn(string companyID, string vendorID, string column) { return Sum(Vendors(companyID, vendorID, "1099-B"), column); }
		public decimal Total1099DivColumn(string companyID, string vendorID, string column) { return Sum(Vendors(companyID, vendorID, "1099-DIV"), column); }
		public decimal Total1099IntColumn(string companyID, string vendorID, string column) { return Sum(Vendors(companyID, vendorID, "1099-INT"), column); }
		public decimal Total1099KColumn(string companyID, string vendorID, string column) { return Sum(Vendors(companyID, vendorID, "1099-K"), column); }
		public decimal Total1099MiscColumn(string companyID, string vendorID, string column) { return Sum(Vendors(companyID, vendorID, "1099-MISC"), column); }
		public decimal Total1099NecColumn(string companyID, string vendorID, string column) { return Sum(Vendors(companyID, vendorID, "1099-NEC"), column); }
		public decimal Total1099OidColumn(string companyID, string vendorID, string column) { return Sum(Vendors(companyID, vendorID, "1099-OID"), column); }
		public decimal Total1099PatrColumn(string companyID, string vendorID, string column) { return Sum(Vendors(companyID, vendorID, "1099-PATR"), column); }
		public decimal Total1099RColumn(string companyID, string vendorID, string column) { return Sum(Vendors(companyID, vendorID, "1099-R"), column); }
		public decimal TotalW2GColumn(string companyID, string vendorID, string column) { return Sum(Vendors(companyID, vendorID, "W-2G"), column); }

		public List<Dictionary<string, object>> RecipientT4s(string companyID) { return Of("RecipientT4", companyID).Select(r => Merge(r)).ToList(); }
		/// <summary>
		/// Recipient totals count rows, one per slip row in the export.
		/// </summary>
		public int TotalRecipientT4s(string companyID) { return Of("RecipientT4", companyID).Count(); }
		public int TotalRecipientT4As(string companyID) { return Of("RecipientT4A", companyID).Count(); }
		public int TotalRecipientT5s(string companyID) { return Of("RecipientT5", companyID).Count(); }
		public int TotalRecipientRL1s(string companyID) { return Of("RecipientRL1", companyID).Count(); }
		public decimal TotalRecipientT4Column(string companyID, string column) { return Sum(Of("RecipientT4", companyID), column); }
		public decimal TotalRecipientT4AColumn(string companyID, string column) { return Sum(Of("RecipientT4A", companyID), column); }
		public decimal TotalRecipientT5Column(string companyID, string column) { return Sum(Of("RecipientT5", companyID), column); }
		public decimal TotalRecipientRL1Column(string companyID, string column) { return Sum(Of("RecipientRL1", companyID), column); }

		// ---- parameters ----

		private string EParameter(string name)
		{
			// The first EParameter row whose Name matches exactly; its Value stays text because
			// Typed leaves parameters unconverted. Null when there is no such row.
			return Kind("EParameter").Where(p => p.GetString("Name") == name).Select(p => p.GetString("Value")).FirstOrDefault();
		}

		public decimal GetEParameterDecimal(string name)
		{
			decimal value;
			// A missing or unparseable parameter reads as 0; surrounding spaces are allowed by
			// NumberStyles.Number.
			return decimal.TryParse(EParameter(name), NumberStyles.Number, CultureInfo.InvariantCulture, out value) ? value : 0m;
		}

		public bool GetEParameterBoolean(string name)
		{
			string value = (EParameter(name) ?? "").Trim();
			// Only "true", "yes" (either in any case) or "1" mean true; "Y", "on" or a missing
			// parameter read as false.
			return value.Equals("true", StringComparison.OrdinalIgnoreCase) || value.Equals("yes", StringComparison.OrdinalIgnoreCase) || value == "1";
		}

		/// <summary>A reimbursing employer pays its former employees' benefits instead of unemployment tax.</summary>
		public bool IsReimbursingEmployerForSuta()
		{
			// Read from the EParameter row named IsReimbursingEmployerForSuta; false when it is
			// absent.
			return GetEParameterBoolean("IsReimbursingEmployerForSuta");
		}
	}
}
