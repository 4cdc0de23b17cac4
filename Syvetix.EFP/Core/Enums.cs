namespace Syvetix.EFP
{
	/// <summary>
	/// What a submission does. The filing kinds (a state's "Return", the IRS "IRSForm", an "Original" 1099, ...)
	/// are one filing under the names the agencies give it, so they share one value.
	/// </summary>
	public enum SubmissionType
	{
		Filing = 1,
		FilingOnly = Filing,
		IRSForm = Filing,
		Original = Filing,
		Return = Filing,
		CreateNew = Filing,
		StoreForwardOnly = Filing,
		Unspecified = Filing,
		Payment = 2,
		FilingAndPayment = 3
	}

	/// <summary>The workspace a filing's data comes from.</summary>
	public enum SourceWorkspaceType
	{
		DMF,
		GOTFC,
		GSC,
		Payment
	}

	public enum EFPErrorType
	{
		Business,
		ConditionOption,
		Corrective,
		Data,
		EFPSpecific,
		Error,
		Fatal,
		Informational,
		InternalError,
		Missing,
		Notice,
		Schedule,
		TotalInformation,
		Totals,
		Validation,
		ValueError,
		Warning
	}

	public enum EFPErrorSeverity
	{
		Critical,
		Error,
		Info,
		Information,
		Informational,
		Low,
		Medium,
		MustFix,
		VeryLow,
		Warning
	}

	/// <summary>The answer of the social security number verification for an employee.</summary>
	public enum SSNVValidationResult
	{
		Unverified,
		OK,
		SSNInvalid,
		NameIncorrect,
		DOBIncorrect,
		GenderIncorrect,
		DOBAndGenderIncorrect,
		Ignored
	}

	/// <summary>The codes of errors that have a name; the validators number their own errors (3000s, 5000s).</summary>
	public static class EFPErrorCode
	{
		public const int GENERAL_VALIDATION = 1000;
		public const int STATE_EIN_INVALID = 1001;
		public const int FORM_TOTALS_MISMATCH = 1002;
		public const int FORM_SCHEMA_VALIDATION_ERROR = 1003;
		public const int SSNV_INVALID_SSN = 1010;
		public const int SSNV_INCORRECT_NAME = 1011;
		public const int SSNV_INCORRECT_DOB = 1012;
		public const int SSNV_INCORRECT_GENDER = 1013;
		public const int SSNV_INCORRECT_DOB_GENDER = 1014;
		public const int SSNV_IGNORED = 1015;
	}

	/// <summary>The kinds of forms (atlas types) that the code names.</summary>
	public static class AtlasType
	{
		public const string WITHHOLDING = "Withholding";
		public const string Nine45 = "945";
		public const string RL1 = "RL1";
		public const string T4 = "T4";
		public const string T4A = "T4A";
		public const string T5 = "T5";
		public const string TEN95B = "1095-B";
		public const string TEN99NEC = "1099-NEC";
	}
}
