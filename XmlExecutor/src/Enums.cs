namespace XmlExecutor
{
	/// <summary>How serious a spec's validation finding is.</summary>
	public enum Severity
	{
		Normal,
		Error,
		High,
		MustFix
	}

	/// <summary>The comparison of a spec's validation.</summary>
	public enum RelativeOperator
	{
		Equal,
		NotEqual,
		GreaterThan,
		GreaterThanEqual,
		LessThan,
		LessThanEqual
	}

	/// <summary>The type of a spec variable's value.</summary>
	public enum VariableType
	{
		Integer,
		Number,
		String,
		Boolean,
		Date
	}

	/// <summary>How text is written: as it is (Normal), in ASCII or OEM characters only, as a name, in one case, or cleaned.</summary>
	public enum StringFormat
	{
		Normal,
		ASCII,
		OEM,
		Name,
		UpperCase,
		ProperCase,
		AlphaNumeric,
		NormalizeWhiteSpaces,
		RemoveReservedChars
	}

	/// <summary>How amounts are written: in cents with the decimal point implied (fixed-width files), or as the amount reads.</summary>
	public enum MoneyFormat
	{
		ImpliedDecimal,
		AsInputted
	}

	/// <summary>How dates are written.</summary>
	public enum DateFormat
	{
		YMD_Hyphens,
		CCYYMMDD,
		MMDDCCYY,
		FormatQuarter,
		FormatYear
	}

	/// <summary>How phone numbers are written.</summary>
	public enum PhoneFormat
	{
		NumbersOnly,
		NumberOnly = NumbersOnly,
		Dashes,
		Parentheses
	}

	/// <summary>Which side of a fixed-width field the value goes (Left: filled on the right; Right: filled on the left).</summary>
	public enum Justification
	{
		Left,
		Right
	}

	/// <summary>The first day of a period that ends on a date.</summary>
	public enum RelativeDateType
	{
		MonthToDate,
		QuarterToDate,
		YearToDate,
		Prior_YearToDate
	}
}
