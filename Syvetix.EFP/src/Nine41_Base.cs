/*
 * Holds the data and helpers for building one quarterly return file. Callers fill the public
 * fields with line amounts, flags and company, preparer, agent and signer details. GetTotals
 * passes selected amounts to the inherited TotalForValidation, and Write941Nodes replays a
 * prepared node list through the inherited XML writer methods. The two validation helpers add
 * warnings to the inherited Errors collection and hand back their input unchanged. The two monthly
 * methods use one month window, counted back from the reporting date, to query the data provider
 * given to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Syvetix.EFP.Nine41Classes;
using System.Linq;
using XmlExecutor;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Net.Http;
using System.Security.Authentication;
using System.IO.Compression;

namespace Syvetix.EFP
{
    public class Nine41_Base : EFileCreatorText
    {

		#region public members

		public bool seasonalEmployerIndicator = false;
		public bool final941ReturnIndicator = false;
		public bool minimusExceptionIndicator = false;
		public bool reportingAgentIndicator = false;
		public bool paidPreparerSelfEmployedIndicator = false;
		public bool paidPreparerIndicator = false;
		public bool thirdPartyDesigneeIndicator = false;
		public bool applyToNextIndicator = false;
		public bool monthlyDepositorIndicator = false;
		public bool semiweeklyDepositorIndicator = false;
		public bool preparerEmailExists = false;
		public int employeeCount = 0;

        public decimal monthlySum;
        public decimal quarterlySum;

		/// <summary>
		/// line1 is an int count, while the other line amounts are decimals; GetTotals reports it
		/// under TotalType.None as the employee count.
		/// </summary>
		public int line1 = 0;
		public decimal line2 = 0.0M;
		public decimal line3 = 0.0M;
		public decimal line5aColumn1 = 0.0M;
		public decimal line5aColumn2 = 0.0M;
		public decimal line5aiColumn1 = 0.0M;
		public decimal line5aiColumn2 = 0.0M;
		public decimal line5aiiColumn1 = 0.0M;
		public decimal line5aiiColumn2 = 0.0M;
		public decimal line5bColumn1 = 0.0M;
		public decimal line5bColumn2 = 0.0M;
		public decimal line5cColumn1 = 0.0M;
		public decimal line5cColumn2 = 0.0M;
		public decimal line5dColumn1 = 0.0M;
		public decimal line5dColumn2 = 0.0M;
		public decimal line5e = 0.0M;
		public decimal line5f = 0.0M;
		public decimal line6 = 0.0M;
		public decimal line7 = 0.0M;
		public decimal line8 = 0.0M;
		public decimal line9 = 0.0M;
		public decimal line10 = 0.0M;
		public decimal line11 = 0.0M;
		public decimal line11b = 0.0M;
		public decimal line11c = 0.0M;
		public decimal line11d = 0.0M;
		public decimal line12 = 0.0M;
		public decimal line13 = 0.0M;
		public decimal line13b = 0.0M;
		public decimal line13c = 0.0M;
		public decimal line13d = 0.0M;
		public decimal line13e = 0.0M;
		public decimal line13f = 0.0M;
		public decimal line13g = 0.0M;
		public decimal line14 = 0.0M;
		public decimal line15 = 0.0M;
		public decimal line19 = 0.0M;
		public decimal line20 = 0.0M;
		public decimal line21 = 0.0M;
		public decimal line22 = 0.0M;
		public decimal line23 = 0.0M;
		public decimal line24 = 0.0M;		
		public decimal line25 = 0.0M;		
		/// <summary>
		/// The three monthly liabilities go to GetTotals as EmployerDefined9 to EmployerDefined11.
		/// </summary>
		public decimal month1Liability = 0.0M;
		public decimal month2Liability = 0.0M;
		public decimal month3Liability = 0.0M;
		public decimal quarterLiability = 0.0M;	
		public DateTime reportingDate;
		public DateTime finalWagesPaidDate;
		public string documentRefID;
		/// <summary>
		/// The validation helpers below add to the inherited Errors collection, not to this list.
		/// </summary>
		public List<EFPError> eFPErrors = new List<EFPError>();
		public List<EFPTotal> eFPTotals = new List<EFPTotal>();

		/// <summary>
		/// Write941Nodes takes its own list parameter, which hides this field inside that method.
		/// </summary>
		public List<Nine41XmlNode> nodes = new List<Nine41XmlNode>();
		public bool isUSAddress = true;
		public int docCount = 1;
		public int counterFor8974 = 1;
		public string thirdPartyDesigneePin = "";
		public string returnVersion = "";
		public string form8974FileNameAndExt = "";
		public string PTIN = "";
		public string paidPreparerCity = "";
		public string paidPreparerPhone = "";
		public string reportingAgentCity = "";
		public string returnSignerName = "";
		public string returnSignerTitle = "";
		public string returnSignerPhone = "";
		public string returnSignerEmail = "";
		public string returnSignerSignature = "";
		public string returnSignerDate = "";
		public string paidPreparerEIN = "";
		public string paidPreparerAddress = "";
		public string paidPreparerZip = "";	
		public string paidPreparerEmail = "";
		public string reportingAgentEIN = "";
		public string reportingAgentBNC = "";
		public string reportingAgentAddressLine1 = "";
		public string reportingAgentAddressLine2 = "";
		public string reportingAgentZip = "";
		public string ein = "";
		public string companyName = "";
		public string tradeName = "";
		public string BNC = "";
		public string efin = "";
		public string reportingAgent = "";
		public string reportingAgentPin = "";
		public string contactName = "";
		public string companyID = "";
		public string cCity = "";
		public string cForeignState = "";
		public string cForeignPostal = "";
		public string cState = "";
		public string cZip = "";
		public string cZipExtension = "";
		public string countryCode = "";
		public string thirdPartyDesigneeName = "";
		public string thirdPartyDesigneePhone = "";
		public string paidPreparerName = "";
		public string paidPreparerState = "";
		public string reportingAgentCompanyName = "";
		public string reportingAgentState = "";		
		public string finalWagesPaidDatestring = "";
		public string softwareId = "";
		public string cAddress1 = "";

		#endregion

		#region constructor

		/// <summary>
		/// The provider is stored for the monthly liability queries, so it must be set before
		/// either of them runs.
		/// </summary>
		public Nine41_Base(IDataProvider dataProvider)
        {

			this.dataProvider = dataProvider;
		}

		#endregion

		#region public methods

		public void Write941Nodes(List<Nine41XmlNode> nodes)
		{
			var tmpFile = new StreamWriter(Path.GetTempFileName());

			// Nodes are written strictly in list order, so the caller must pair each Beginning
			// node with a later End node.
			foreach (var node in nodes)
			{
				// A node type with no case here is skipped without output.
				switch (node.nodeType)
				{
					case NodeType.Beginning:
						WriteXmlBeginNode(node.nodeName);
						foreach (var attribute in node.AttributeList)
						{
							WriteXmlAttribute(attribute.name, attribute.value);
						}
						break;
					case NodeType.Standard:
						// The boxed dataValue must be exactly the type named by dataType, or the
						// cast throws InvalidCastException; an unmatched dataType writes no value
						// but still writes the attributes.
						switch (node.dataType)
						{
							case DataType.Decimal:
								WriteXmlNode(node.nodeName, (decimal)node.dataValue);
								break;
							case DataType.DateTime:
								WriteXmlNode(node.nodeName, (DateTime)node.dataValue);
								break;
							case DataType.Integer:
								WriteXmlNode(node.nodeName, (int)node.dataValue);
								break;
							case DataType.String:
								WriteXmlNode(node.nodeName, (string)node.dataValue);
								break;
						}
						foreach (var attribute in node.AttributeList)
						{
							WriteXmlAttribute(attribute.name, attribute.value);
						}
						break;
					case NodeType.End:
						WriteXmlEndNode(node.nodeName);
						foreach (var attribute in node.AttributeList)
						{
							WriteXmlAttribute(attribute.name, attribute.value);
						}
						break;
				}
			}
		}

		/// <summary>
		/// The text to check is Text; value is the warning message. Every failure is logged at
		/// Warning severity with ErrorID, and Text comes back unchanged, including null.
		/// </summary>
		public string ValidateRegEx(string Text, string friendlyName, string RegEx, string value, XmlExecutor.Severity Severity = default(XmlExecutor.Severity), int ErrorID = 5015, bool validateForSQLInjection = false)
		{
			// Adding the anchors makes the pattern match the whole string, so "[0-9]{9}" becomes
			// "^[0-9]{9}$" and "12345678" fails it.
			Regex r = new Regex("^" + RegEx + "$"); //must be the exact regular expression

			// Null is checked as an empty string, so a pattern that accepts empty text also
			// accepts null.
			string s = Text == null ? "" : Text;
			// With both anchors, the count is 1 only when the whole string matches, and anything
			// else adds the warning.
			if (r.Matches(s).Count != 1)
				Errors.Add(new EFPError(value,
			EFPErrorType.Validation,
			EFPErrorSeverity.Warning,
			GetString("CompanyID"),
			GetEmployeeOrVendorID(),
			GetFriendlyEmployeeOrCompany(),
			friendlyName, null, ErrorID));
			// This check only looks for "--". It adds a second warning with the same ErrorID, so
			// one value can produce two errors.
			if (validateForSQLInjection)
				if (s.Contains("--"))
					Errors.Add(new EFPError(value + " because it contains two hyphens in a row",
			EFPErrorType.Validation,
			EFPErrorSeverity.Warning,
			GetString("CompanyID"),
			GetEmployeeOrVendorID(),
			GetFriendlyEmployeeOrCompany(),
			friendlyName, null, ErrorID));

			return Text;
		}

		/// <summary>
		/// Only null or "" count as missing; whitespace-only text passes. The value is returned
		/// unchanged either way.
		/// </summary>
		public string ValidateStringHasValue(string value, string friendlyName, int ErrorID = 5019)
		{
			// dontStore is raised only around the possible error add and is reset before
			// returning.
			dontStore = true;

			if (value == null || value == String.Empty)
			{
				Errors.Add(new EFPError(String.Format("The required field '{0}' is missing.", friendlyName),
				EFPErrorType.Validation,
				EFPErrorSeverity.Warning,
				GetString("CompanyID"),
				GetEmployeeOrVendorID(),
				GetFriendlyCompanyName(),
				friendlyName, null, ErrorID));
			}

			dontStore = false;
			return value;
		}

		/// <summary>
		/// Month is the position within the quarter, and reportingDate is taken as the quarter's
		/// third month. In month six, Month 1 gives an offset of -2, which selects the first
		/// through the last day of month four.
		/// </summary>
		public decimal TotalMonthlyTaxLiabilityInQuarter(int Month, string Jurisdiction, string Type, string SubType, DateTime reportingDate)
		{
			var quarterMonthOffset = Month - 3; // Where's the search date relative to start of quarter
			DateTime startDate = new DateTime(reportingDate.Year, reportingDate.Month, 1).AddMonths(quarterMonthOffset);
			// Adding one month and then subtracting a day gives the last day of the start month,
			// whatever its length.
			DateTime endDate = startDate.AddMonths(1).AddDays(-1);

			return dataProvider.TotalLiabilityBetweenDates(GetString("CompanyID"), Jurisdiction, Type, SubType, startDate, endDate);
		}

		public void GetTotals()
		{
            TotalForValidation(TotalType.None, 0); // employee count
			TotalForValidation(TotalType.EmployerDefined3, 0.0M); // line2
			TotalForValidation(TotalType.EmployerDefined4, 0.0M); // line3
			TotalForValidation(TotalType.EmployerDefined5, 0.0M); // line5aColumn1
			TotalForValidation(TotalType.EmployerDefined6, 0.0M); // line5bColumn1
			TotalForValidation(TotalType.EmployerDefined7, 0.0M); // line5cColumn1
			TotalForValidation(TotalType.EmployerDefined8, 0.0M); // line5dColumn1
			TotalForValidation(TotalType.EmployerDefined9, 0.0M); // month1Liability
			TotalForValidation(TotalType.EmployerDefined10, 0.0M); // month2Liability
			TotalForValidation(TotalType.EmployerDefined11, 0.0M); // month3Liability
			TotalForValidation(TotalType.None, line1); // employee count
			TotalForValidation(TotalType.EmployerDefined3, line2); // line2
			TotalForValidation(TotalType.EmployerDefined4, line3); // line3
			TotalForValidation(TotalType.EmployerDefined5, line5aColumn1); // line5aColumn1
			TotalForValidation(TotalType.EmployerDefined6, line5bColumn1); // line5bColumn1
			TotalForValidation(TotalType.EmployerDefined7, line5cColumn1); // line5cColumn1
			TotalForValidation(TotalType.EmployerDefined8, line5dColumn1); // line5dColumn1
			TotalForValidation(TotalType.EmployerDefined9, month1Liability); // month1Liability
			TotalForValidation(TotalType.EmployerDefined10, month2Liability); // month2Liability
			TotalForValidation(TotalType.EmployerDefined11, month3Liability); // month3Liability
		}

        /// <summary>
        /// Uses the same month window as TotalMonthlyTaxLiabilityInQuarter, but lists the US
        /// Withholding items with no subtype instead of summing them. The list is built in full
        /// before it is returned.
        /// </summary>
        public IEnumerable<Dictionary<string, object>> ForEachMonthly941TaxLiability(int Month, DateTime reportingDate)
        {
            var quarterMonthOffset = Month - 3; // Where's the search date relative to start of quarter
            DateTime startDate = new DateTime(reportingDate.Year, reportingDate.Month, 1).AddMonths(quarterMonthOffset);
            DateTime endDate = startDate.AddMonths(1).AddDays(-1);

			var liabilities = new List<Dictionary<string, object>>();
			DateTime lastLiabilityDate = DateTime.MinValue;
			Dictionary<string, object> lastliability = new Dictionary<string, object>();
			
            foreach (var item in dataProvider.LiabilitiesBetweenDates(GetString("CompanyID"), "US", "Withholding", null, startDate, endDate)) 
            {
				// Items that lack either key, or hold null in either, are skipped without updating
				// lastLiabilityDate. A skipped item between two items with the same date therefore
				// does not stop them merging.
				if (item.ContainsKey("LiabilityDate") && item.ContainsKey("LiabilityAmount") &&
						item["LiabilityDate"] != null && item["LiabilityAmount"] != null)
				{
					// Only adjacent items are merged, so the provider's ordering matters; two
					// same-date items separated by another date stay as separate entries.
					if (lastLiabilityDate == (DateTime)item["LiabilityDate"])
					{
						// This adds into the first dictionary of the group, which is the
						// provider's own item. For example, 100 and then 50 on one date leave a
						// single entry of 150. Both values must be boxed decimals.
						lastliability["LiabilityAmount"] = (decimal)lastliability["LiabilityAmount"] + (decimal)item["LiabilityAmount"];
					}
					else
					{
						// The item starts a new group and is added to the result by reference, so
						// later merges change what the list holds.
						lastliability = item;
						liabilities.Add(lastliability);
					}
					lastLiabilityDate = (DateTime)item["LiabilityDate"];
				}
            }

			return liabilities;
        }

		#endregion

	}
}
