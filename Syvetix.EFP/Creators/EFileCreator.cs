using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using XmlExecutor;

namespace Syvetix.EFP
{
	public enum SsnFormat { NumbersOnly, Dashes }

	public enum EinFormat { NumbersOnly, Dashes }

	/// <summary>
	/// The base of the e-file creators. A creator runs a spec (see EFileCreator.Spec.cs) over the rows of a data
	/// provider: the rows being looped over sit on dataStack (the innermost on top), and the Get* helpers read a
	/// field from the spec's variables, then from the rows on the stack top down, then from the filing's
	/// parameters (EParameters). Creators collect their findings in Errors and their running totals in Totals.
	/// </summary>
	public abstract partial class EFileCreator
	{
		protected IDataProvider dataProvider;

		/// <summary>The rows being read, the innermost on top.</summary>
		protected Stack<Dictionary<string, object>> dataStack = new Stack<Dictionary<string, object>>();

		/// <summary>The variables the spec (or a creator's method) has set.</summary>
		protected Dictionary<string, object> variables = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

		/// <summary>The filing's parameters (a Dictionary of name and value): the reporting date and what the filer chose.</summary>
		public object EParameters { get; set; }

		public List<EFPError> Errors = new List<EFPError>();
		public List<EFPTotal> Totals = new List<EFPTotal>();

		/// <summary>Set while a spec is run only to validate: nothing is written.</summary>
		public bool dontWrite;

		/// <summary>Set while a field is read for a message only, so that LastGetValue keeps the field the spec last read.</summary>
		public bool dontStore;

		/// <summary>The name of the field last read.</summary>
		public string LastGetValue;

		protected StringFormat defaultStringFormat = StringFormat.Normal;
		protected MoneyFormat defaultMoneyFormat = MoneyFormat.ImpliedDecimal;
		protected DateFormat defaultDateFormat = DateFormat.YMD_Hyphens;

		public SsnFormat DefaultSsnFormat { get; set; }
		public EinFormat DefaultEinFormat { get; set; }
		public PhoneFormat DefaultPhoneFormat { get; set; }

		public virtual string CreatorType
		{
			get { return "Base"; }
		}

		/// <summary>
		/// Runs the spec over the data and returns the e-file. This base runs the spec; a creator that writes a file
		/// opens its output around this call and returns what was written.
		/// </summary>
		public virtual byte[] CreateEFile(byte[] spec, IDataProvider dataProvider, out byte[] friendlyFile, bool validateOnly = false)
		{
			this.dataProvider = dataProvider;
			Errors = new List<EFPError>();
			Totals = new List<EFPTotal>();
			variables.Clear();
			dataStack.Clear();
			dontWrite = validateOnly;
			FillMethodsDictionaries();
			ProcessXml(spec);
			friendlyFile = new byte[0];
			return new byte[0];
		}

		/// <summary>The parameters as a dictionary: the ones set on the creator, else the data provider's parameter rows.</summary>
		protected Dictionary<string, object> EParametersDictionary()
		{
			var parameters = EParameters as Dictionary<string, object>;
			if (parameters == null)
			{
				parameters = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
				if (dataProvider != null)
				{
					foreach (Dictionary<string, object> row in dataProvider.EParameters)
					{
						string name = row.GetString("Name");
						if (name == null)
							continue;
						string text = row.GetString("Value");
						DateTime date;
						if (name.EndsWith("Date") && DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
							parameters[name] = date;
						else
							parameters[name] = text;
					}
				}
				EParameters = parameters;
			}
			return parameters;
		}

		#region Reading values

		/// <summary>A value by name: a variable, else the nearest row on the stack that has it, else a parameter; null when none has it.</summary>
		[Method("Gets the value of a field of the current rows, a variable or a parameter.")]
		public object Get(string name)
		{
			if (!dontStore)
				LastGetValue = name;
			object value;
			if (variables.TryGetValue(name, out value))
				return value;
			foreach (Dictionary<string, object> row in dataStack)
			{
				if (row != null && row.TryGetValue(name, out value))
					return value is DBNull ? null : value;
			}
			Dictionary<string, object> parameters = EParameters as Dictionary<string, object>;
			if (parameters != null && parameters.TryGetValue(name, out value))
				return value;
			return null;
		}

		/// <summary>Whether a variable, a row on the stack or a parameter has the field (whatever its value).</summary>
		[ConditionalMethod("Determines if the field is in the current rows, the variables or the parameters.")]
		public bool IfExists(string name)
		{
			if (!dontStore)
				LastGetValue = name;
			Dictionary<string, object> parameters = EParameters as Dictionary<string, object>;
			return variables.ContainsKey(name) || dataStack.Any(row => row != null && row.ContainsKey(name)) || (parameters != null && parameters.ContainsKey(name));
		}

		public string GetString(string name)
		{
			object value = Get(name);
			if (value == null)
				return null;
			return value is IFormattable ? ((IFormattable)value).ToString(null, CultureInfo.InvariantCulture) : value.ToString();
		}

		public decimal GetDecimal(string name)
		{
			return (decimal)ObjectExtensions.Convert(Get(name), typeof(decimal));
		}

		public int GetInt(string name)
		{
			return (int)ObjectExtensions.Convert(Get(name), typeof(int));
		}

		public bool GetBool(string name)
		{
			return (bool)ObjectExtensions.Convert(Get(name), typeof(bool));
		}

		public DateTime GetDateTime(string name)
		{
			return (DateTime)ObjectExtensions.Convert(Get(name), typeof(DateTime));
		}

		/// <summary>The last day of the period filed for (parameter or field ReportingDate).</summary>
		public DateTime GetReportingDate()
		{
			return GetDateTime("ReportingDate");
		}

		public DateTime GetDate()
		{
			return DateTime.Today;
		}

		public DateTime GetDateUTC()
		{
			return DateTime.UtcNow;
		}

		/// <summary>Sets a variable of the spec; the value is text and is kept as its type.</summary>
		[Method("Sets a variable to a value of the given type.")]
		public void SetVariable(string Name, VariableType Type, string Value)
		{
			object value;
			switch (Type)
			{
				case VariableType.Integer:
					value = string.IsNullOrEmpty(Value) ? 0 : (int)decimal.Parse(Value, NumberStyles.Number, CultureInfo.InvariantCulture);
					break;
				case VariableType.Number:
					// Whole numbers stay whole (a counter read back with "as int?"), others are amounts.
					decimal number = string.IsNullOrEmpty(Value) ? 0m : decimal.Parse(Value, NumberStyles.Number, CultureInfo.InvariantCulture);
					value = number == decimal.Truncate(number) && Math.Abs(number) < int.MaxValue ? (object)(int)number : number;
					break;
				case VariableType.Boolean:
					value = ObjectExtensions.Convert(Value, typeof(bool));
					break;
				case VariableType.Date:
					value = string.IsNullOrEmpty(Value) ? (object)null : DateTime.Parse(Value, CultureInfo.InvariantCulture);
					break;
				default:
					value = Value;
					break;
			}
			variables[Name] = value;
		}

		public string GetEmployeeOrVendorID()
		{
			bool store = dontStore;
			dontStore = true;
			string id = GetString("EmployeeID") ?? GetString("VendorID");
			dontStore = store;
			return id;
		}

		/// <summary>Who a finding is about, as a person reads it: the employee, else the vendor, else the company.</summary>
		public string GetFriendlyEmployeeOrCompany()
		{
			bool store = dontStore;
			dontStore = true;
			string name;
			if (GetString("EmployeeID") != null)
				name = string.Join(", ", new[] { GetString("LastName"), GetString("FirstName") }.Where(n => !string.IsNullOrEmpty(n)));
			else if (GetString("VendorID") != null)
				name = GetString("VendorName");
			else
				name = GetString("CompanyName");
			dontStore = store;
			return name;
		}

		public string GetFriendlyCompanyName()
		{
			bool store = dontStore;
			dontStore = true;
			string name = GetString("CompanyName");
			dontStore = store;
			return name;
		}

		public DateTime GetRelativeDate(DateTime date, RelativeDateType type)
		{
			switch (type)
			{
				case RelativeDateType.MonthToDate:
					return new DateTime(date.Year, date.Month, 1);
				case RelativeDateType.QuarterToDate:
					return new DateTime(date.Year, (date.Month - 1) / 3 * 3 + 1, 1);
				case RelativeDateType.YearToDate:
					return new DateTime(date.Year, 1, 1);
				default:
					return new DateTime(date.Year - 1, 1, 1);
			}
		}

		#endregion

		#region Rows to loop over

		/// <summary>The filing's jurisdiction, as the spec names it ("US" when it names none).</summary>
		protected string SpecJurisdiction = "US";

		[LoopingMethod("For each submitter of the filing.")]
		public IEnumerable<Dictionary<string, object>> ForEachSubmitter()
		{
			return dataProvider.Submitter;
		}

		[LoopingMethod("For each company of the filing's jurisdiction.", LoopingMethod.AvailableFieldType.Company)]
		public IEnumerable<Dictionary<string, object>> ForEachCompany()
		{
			return EFPSelectionHelper.CompaniesFor(dataProvider, SpecJurisdiction);
		}

		[LoopingMethod("For each company that files a 941.", LoopingMethod.AvailableFieldType.Company)]
		public virtual IEnumerable<Dictionary<string, object>> ForEach941Company()
		{
			return dataProvider.Companies;
		}

		[LoopingMethod("For each company with an account in the state.", LoopingMethod.AvailableFieldType.Company)]
		public IEnumerable<Dictionary<string, object>> ForEachStateCompany(string State)
		{
			return dataProvider.CompaniesForState(State);
		}

		[LoopingMethod("For each employee of the current company with federal (W-2) values.", LoopingMethod.AvailableFieldType.Employee)]
		public IEnumerable<Dictionary<string, object>> ForEachFederalEmployee()
		{
			return dataProvider.FederalEmployees(GetString("CompanyID"));
		}

		[LoopingMethod("For each employee of the current company in the state.", LoopingMethod.AvailableFieldType.Employee)]
		public IEnumerable<Dictionary<string, object>> ForEachStateEmployee(string State)
		{
			return dataProvider.EmployeesForState(GetString("CompanyID"), State);
		}

		[LoopingMethod("For each vendor of the current company that gets the form (1099-MISC, 1042-S, ...).", LoopingMethod.AvailableFieldType.Vendor)]
		public IEnumerable<Dictionary<string, object>> ForEachVendor(string Form)
		{
			return dataProvider.Vendors(GetString("CompanyID"), Form);
		}

		/// <summary>The 941 liabilities of one month of the quarter that ends on the reporting date (Month 1 to 3).</summary>
		[LoopingMethod("For each federal withholding liability of the month of the quarter.")]
		public IEnumerable<Dictionary<string, object>> ForEachMonthly941TaxLiability(int Month)
		{
			DateTime reportingDate = GetReportingDate();
			DateTime start = new DateTime(reportingDate.Year, reportingDate.Month, 1).AddMonths(Month - 3);
			return dataProvider.LiabilitiesBetweenDates(GetString("CompanyID"), "US", "Withholding", null, start, start.AddMonths(1).AddDays(-1))
				.OrderBy(l => l.GetDateTime("LiabilityDate"));
		}

		public decimal TotalFederalEmployeeColumn(string field)
		{
			return dataProvider.TotalFederalEmployeeColumn(GetString("CompanyID"), field);
		}

		#endregion

		#region Totals and validation

		/// <summary>Adds to the current company's running total of the type (a count or an amount).</summary>
		[Method("Adds the value to the running total of the type for the current company.")]
		public void TotalForValidation(TotalType Type, decimal Value, bool Confirmable = true)
		{
			string companyID = GetCompanyIDForMessage();
			EFPTotal total = Totals.FirstOrDefault(t => t.TotalType == Type && t.CompanyID == companyID);
			if (total == null)
				Totals.Add(new EFPTotal(Type.ToString(), Value, companyID, Type, Confirmable));
			else
				total.Value = (total.NumericValue ?? 0m) + Value;
		}

		/// <summary>The current company's running total of the type (for a totals record).</summary>
		[Method("Gets the running total of the type for the current company.")]
		public decimal GetTotal(TotalType Type)
		{
			string companyID = GetCompanyIDForMessage();
			return Totals.Where(t => t.TotalType == Type && t.CompanyID == companyID).Select(t => t.NumericValue ?? 0m).Sum();
		}

		/// <summary>The running total of the type over every company of the file (for a file's final record).</summary>
		[Method("Gets the running total of the type over all companies.")]
		public decimal GetFileTotal(TotalType Type)
		{
			return Totals.Where(t => t.TotalType == Type).Select(t => t.NumericValue ?? 0m).Sum();
		}

		/// <summary>A running count (records, employees) of the current company, or of the whole file, as a whole number.</summary>
		[Method("Gets the running count of the type for the current company, or for all companies.")]
		public int GetCount(TotalType Type, bool File = false)
		{
			return (int)(File ? GetFileTotal(Type) : GetTotal(Type));
		}

		/// <summary>Adds one to a whole-number variable (a record counter) and returns the new value.</summary>
		[Method("Adds one to the variable and returns its new value.")]
		public int IncrementVariable(string Name)
		{
			object value;
			int number = variables.TryGetValue(Name, out value) && value != null ? (int)ObjectExtensions.Convert(value, typeof(int)) + 1 : 1;
			variables[Name] = number;
			return number;
		}

		/// <summary>Counts a yes.</summary>
		public void TotalForValidation(TotalType Type, bool Value)
		{
			TotalForValidation(Type, Value ? 1m : 0m);
		}

		/// <summary>Checks a total that the data states (a totals record) against the running total of the type.</summary>
		public void ValidateTotal(TotalType type, decimal value, int errorId)
		{
			string companyID = GetCompanyIDForMessage();
			decimal running = GetTotal(type);
			if (running != value)
				Errors.Add(new EFPError(string.Format(CultureInfo.InvariantCulture, "The total {0} ({1}) does not match the sum of the records ({2}).", type, value, running),
					EFPErrorType.Totals, EFPErrorSeverity.Error, companyID, null, GetFriendlyCompanyName(), type.ToString(), null, errorId));
		}

		private string GetCompanyIDForMessage()
		{
			bool store = dontStore;
			dontStore = true;
			string id = GetString("CompanyID");
			dontStore = store;
			return id;
		}

		protected static EFPErrorSeverity ToErrorSeverity(Severity severity)
		{
			switch (severity)
			{
				case Severity.MustFix:
					return EFPErrorSeverity.MustFix;
				case Severity.High:
					return EFPErrorSeverity.Critical;
				case Severity.Error:
					return EFPErrorSeverity.Error;
				default:
					return EFPErrorSeverity.Warning;
			}
		}

		protected void AddValidationError(string message, Severity severity, int errorID, string field = null)
		{
			bool store = dontStore;
			dontStore = true;
			Errors.Add(new EFPError(message, EFPErrorType.Validation, ToErrorSeverity(severity), GetString("CompanyID"), GetEmployeeOrVendorID(),
				GetFriendlyEmployeeOrCompany(), field ?? LastGetValue, null, errorID));
			dontStore = store;
		}

		protected static bool Compare(decimal left, RelativeOperator op, decimal right)
		{
			switch (op)
			{
				case RelativeOperator.Equal: return left == right;
				case RelativeOperator.NotEqual: return left != right;
				case RelativeOperator.GreaterThan: return left > right;
				case RelativeOperator.GreaterThanEqual: return left >= right;
				case RelativeOperator.LessThan: return left < right;
				default: return left <= right;
			}
		}

		/// <summary>A finding when the condition does not hold.</summary>
		[Method("Adds an error when the condition is false.")]
		public void ValidateCondition(decimal Value1, RelativeOperator Operator, decimal Value2, string Message, Severity Severity, int ErrorID)
		{
			if (!Compare(Value1, Operator, Value2))
				AddValidationError(Message, Severity, ErrorID);
		}

		/// <summary>A finding when neither condition holds.</summary>
		public void ValidateFalseCondition1AndCondition2(decimal Value1, RelativeOperator Operator1, decimal Value2, decimal Value3, RelativeOperator Operator2, decimal Value4,
			string Message, Severity Severity, int ErrorID)
		{
			if (!Compare(Value1, Operator1, Value2) && !Compare(Value3, Operator2, Value4))
				AddValidationError(Message, Severity, ErrorID);
		}

		/// <summary>A finding when the flag (a detected fault) is set.</summary>
		public void ValidateBool(bool Value, string Message, Severity Severity, int ErrorID)
		{
			if (Value)
				AddValidationError(Message, Severity, ErrorID);
		}

		private const string StateCodes = "AL AK AZ AR CA CO CT DE DC FL GA HI ID IL IN IA KS KY LA ME MD MA MI MN MS MO MT NE NV NH NJ NM NY NC ND OH OK OR PA RI SC SD TN TX UT VT VA WA WV WI WY AS GU MP PR VI AA AE AP";

		/// <summary>The state code as written; a finding when it is no US state code (or is blank and required).</summary>
		public string ValidateState(string State, bool Required, int ErrorID)
		{
			string code = (State ?? "").Trim().ToUpperInvariant();
			if ((code.Length == 0 && Required) || (code.Length > 0 && (code.Length != 2 || !StateCodes.Split(' ').Contains(code))))
				AddValidationError(string.Format("'{0}' is not a valid state code.", State), Severity.Error, ErrorID, "State");
			return code;
		}

		/// <summary>A Pennsylvania PSD code has six digits.</summary>
		public string ValidatePSDCode(string PSDCode)
		{
			string code = StripCharacters("- ", PSDCode) ?? "";
			if (code.Length > 0 && (code.Length != 6 || !code.All(char.IsDigit)))
				AddValidationError(string.Format("'{0}' is not a valid PSD code (six digits).", PSDCode), Severity.Error, 5015, "PSDCode");
			return code;
		}

		/// <summary>A payee's TIN as nine digits; a finding when it has another form (a blank TIN is reported by type " ").</summary>
		public string Validate1099TIN(string tin, string indicator)
		{
			string digits = StripCharacters("- ", tin) ?? "";
			if (indicator != " " && (digits.Length != 9 || !digits.All(char.IsDigit)))
				AddValidationError(string.Format("The TIN '{0}' must have nine digits.", tin), Severity.Error, 5015, "TIN");
			return digits;
		}

		#endregion

		#region Formatting

		[Method("Sets the format of the text written from now on.")]
		public void SetDefaultStringFormat(StringFormat Format)
		{
			defaultStringFormat = Format;
		}

		[Method("Sets the format of the amounts written from now on.")]
		public void SetDefaultMoneyFormat(MoneyFormat Format)
		{
			defaultMoneyFormat = Format;
		}

		/// <summary>A value in the default format of its type: text, amounts, dates, flags ("1" for yes, empty for no), numbers.</summary>
		public string FormatTypedValue(object value)
		{
			if (value == null || value is DBNull)
				return "";
			if (value is string)
				return FormatString((string)value, defaultStringFormat);
			if (value is decimal)
				return FormatMoney((decimal)value, defaultMoneyFormat);
			if (value is DateTime)
				return FormatDate((DateTime)value, defaultDateFormat);
			if (value is bool)
				return (bool)value ? "1" : "";
			if (value is IFormattable)
				return ((IFormattable)value).ToString(null, CultureInfo.InvariantCulture);
			return FormatString(value.ToString(), defaultStringFormat);
		}

		public string FormatMoney(decimal value, MoneyFormat format)
		{
			if (format == MoneyFormat.AsInputted)
				return value.ToString(CultureInfo.InvariantCulture);
			return Math.Round(value * 100m, 0, MidpointRounding.AwayFromZero).ToString("0", CultureInfo.InvariantCulture);
		}

		public string Format(object value, string format)
		{
			return string.Format(CultureInfo.InvariantCulture, "{0:" + format + "}", value);
		}

		public string FormatDate(DateTime date, DateFormat format)
		{
			switch (format)
			{
				case DateFormat.CCYYMMDD:
					return date.ToString("yyyyMMdd", CultureInfo.InvariantCulture);
				case DateFormat.MMDDCCYY:
					return date.ToString("MMddyyyy", CultureInfo.InvariantCulture);
				case DateFormat.FormatQuarter:
					return ((date.Month - 1) / 3 + 1).ToString(CultureInfo.InvariantCulture);
				case DateFormat.FormatYear:
					return date.Year.ToString(CultureInfo.InvariantCulture);
				default:
					return date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
			}
		}

		public string FormatString(string value, StringFormat format)
		{
			if (value == null)
				return null;
			switch (format)
			{
				case StringFormat.ASCII:
					return RemoveNonASCII(value);
				case StringFormat.OEM:
					return WithoutAccents(value);
				case StringFormat.Name:
					return new string(WithoutAccents(value).ToUpperInvariant().Where(c => char.IsLetter(c) || c == ' ' || c == '-' || c == '\'').ToArray()).Trim();
				case StringFormat.UpperCase:
					return value.ToUpperInvariant();
				case StringFormat.ProperCase:
					return CultureInfo.InvariantCulture.TextInfo.ToTitleCase(value.ToLowerInvariant());
				case StringFormat.AlphaNumeric:
					return new string(value.Where(c => char.IsLetterOrDigit(c) || c == ' ').ToArray());
				case StringFormat.NormalizeWhiteSpaces:
					return NormalizeWhiteSpace(value);
				case StringFormat.RemoveReservedChars:
					return StripCharacters("<>&'\"", value);
				default:
					return value;
			}
		}

		private static string WithoutAccents(string value)
		{
			var text = new StringBuilder();
			foreach (char c in value.Normalize(NormalizationForm.FormD))
				if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
					text.Append(c);
			return text.ToString().Normalize(NormalizationForm.FormC);
		}

		public string FormatSsn(string ssn, SsnFormat format)
		{
			string digits = StripCharacters("- ", ssn);
			if (format == SsnFormat.Dashes && digits != null && digits.Length == 9)
				return digits.Substring(0, 3) + "-" + digits.Substring(3, 2) + "-" + digits.Substring(5);
			return digits;
		}

		public string FormatEin(string ein, EinFormat format)
		{
			string digits = StripCharacters("- ", ein);
			if (format == EinFormat.Dashes && digits != null && digits.Length == 9)
				return digits.Substring(0, 2) + "-" + digits.Substring(2);
			return digits;
		}

		public string FormatPhone(string phone, PhoneFormat format)
		{
			if (phone == null)
				return null;
			string digits = new string(phone.Where(char.IsDigit).ToArray());
			if (digits.Length != 10 || format == PhoneFormat.NumbersOnly)
				return digits;
			if (format == PhoneFormat.Dashes)
				return digits.Substring(0, 3) + "-" + digits.Substring(3, 3) + "-" + digits.Substring(6);
			return "(" + digits.Substring(0, 3) + ") " + digits.Substring(3, 3) + "-" + digits.Substring(6);
		}

		/// <summary>The IRS name control of a payee: the first four letters or digits of a business name, of the last name of a person.</summary>
		public string FormatVendorNameControl(string tinType, string name)
		{
			if (string.IsNullOrWhiteSpace(name))
				return "";
			string[] words = name.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			string source = tinType == "EIN" ? string.Join("", words.SkipWhile((w, i) => i == 0 && words.Length > 1 && w.Equals("The", StringComparison.OrdinalIgnoreCase)))
				: words[words.Length - 1];
			string control = new string(source.ToUpperInvariant().Where(c => char.IsLetterOrDigit(c) || c == '-' || c == '&').ToArray());
			return control.Length > 4 ? control.Substring(0, 4) : control;
		}

		public string StripCharacters(string chars, string value)
		{
			if (value == null || chars == null)
				return value;
			return new string(value.Where(c => chars.IndexOf(c) < 0).ToArray());
		}

		public string RemoveNonASCII(string value)
		{
			if (value == null)
				return null;
			return new string(value.Where(c => c < 128).ToArray());
		}

		public decimal Round(decimal value, int decimals)
		{
			return Math.Round(value, decimals, MidpointRounding.AwayFromZero);
		}

		public string SubString(int start, int length, string value)
		{
			if (value == null || start >= value.Length)
				return "";
			return value.Substring(start, Math.Min(length, value.Length - start));
		}

		public string Left(int length, string value)
		{
			return SubString(0, length, value);
		}

		public string Trim(string value)
		{
			return value == null ? null : value.Trim();
		}

		public string MaxLength(int length, string value)
		{
			return value == null || value.Length <= length ? value : value.Substring(0, length);
		}

		public string NormalizeWhiteSpace(string value)
		{
			return value == null ? null : string.Join(" ", value.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));
		}

		public string Replace(string oldValue, string newValue, string value)
		{
			return value == null || string.IsNullOrEmpty(oldValue) ? value : value.Replace(oldValue, newValue ?? "");
		}

		public bool AnyGreaterThan(decimal threshold, params decimal[] values)
		{
			return values.Any(v => v > threshold);
		}

		// The codes of the IRS Combined Federal/State Filing program.
		private const string CombinedFilingCodes = "AL01 AZ04 AR05 CA06 CO07 CT08 DE10 GA13 HI15 ID16 IN18 KS20 LA22 ME23 MD24 MA25 MI26 MN27 MS28 MO29 MT30 NE31 NJ34 NM35 NC37 ND38 OH39 OK40 SC45 WI55";

		/// <summary>The state's code in the combined federal/state filing of 1099s; empty when the state is not in it.</summary>
		public string GetStateFipsCodesFor1099CombinedReporting(string state)
		{
			if (string.IsNullOrEmpty(state))
				return "";
			string code = CombinedFilingCodes.Split(' ').FirstOrDefault(c => c.StartsWith(state.Trim().ToUpperInvariant()));
			return code == null ? "" : code.Substring(2);
		}

		#endregion
	}
}
