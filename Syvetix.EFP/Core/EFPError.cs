/*
 * A mutable record of one finding. The constructor fills every property from its optional
 * arguments, and the payroll check and the form checks add instances to their error lists.
 */
namespace Syvetix.EFP
{
	/// <summary>A problem found in a filing's data, for a company (and an employee), on one field.</summary>
	public class EFPError
	{
		public EFPError(string message, EFPErrorType errorType, EFPErrorSeverity severity = EFPErrorSeverity.Error,
			string companyID = null, string employeeID = null, string companyName = null, string field = null,
			string employeeName = null, int code = 0, object addtionalValues = null, string clientCompanyID = null,
			string fieldname = null)
		{
			Message = message;
			ErrorType = errorType;
			Severity = severity;
			CompanyID = companyID;
			EmployeeID = employeeID;
			CompanyName = companyName;
			// field and fieldname both set Field, and field wins when both are given.
			Field = field ?? fieldname;
			EmployeeName = employeeName;
			// Code stays 0 unless a code is passed.
			Code = code;
			AdditionalValues = addtionalValues;
			ClientCompanyID = clientCompanyID;
		}

		public string Message { get; set; }
		public EFPErrorType ErrorType { get; set; }
		public EFPErrorSeverity Severity { get; set; }
		public string CompanyID { get; set; }
		public string ClientCompanyID { get; set; }
		public string EmployeeID { get; set; }
		public string CompanyName { get; set; }
		public string EmployeeName { get; set; }
		public string Field { get; set; }
		public int Code { get; set; }
		public object AdditionalValues { get; set; }
	}
}
