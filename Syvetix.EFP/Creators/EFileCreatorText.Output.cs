using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Syvetix.EFP.EFileBuilders.CA1095.XSDObjects.CSeries;
using XmlExecutor;

namespace Syvetix.EFP
{
	/// <summary>The output of the text creator: the e-file (writer) and its friendly file, a readable copy of each record's fields.</summary>
	public partial class EFileCreatorText
	{
		private List<Dictionary<string, string>> friendlyRows = new List<Dictionary<string, string>>();

		public override string CreatorType
		{
			get { return "Text"; }
		}

		/// <summary>Runs the spec into a text (or XML) file; friendlyFile gets the readable copy (comma separated, a header before each new kind of record).</summary>
		public override byte[] CreateEFile(byte[] spec, IDataProvider dataProvider, out byte[] friendlyFile, bool validateOnly = false)
		{
			var output = new MemoryStream();
			writer = new StreamWriter(output, new UTF8Encoding(false));
			friendlyRows = new List<Dictionary<string, string>>();
			currentFriendlyRow = new Dictionary<string, string>();
			xmlNodeStack.Clear();
			isOpenBeginNode = false;
			outputPosition = 1;
			outputLine = 1;
			try
			{
				base.CreateEFile(spec, dataProvider, out friendlyFile, validateOnly);
				EndFriendlyRow();
				writer.Flush();
				friendlyFile = FriendlyFile();
				return output.ToArray();
			}
			finally
			{
				writer.Dispose();
				writer = null;
			}
		}

		/// <summary>Ends the record: a new line in the file and in the friendly file; the next field starts at position 1.</summary>
		[Method("Ends the current record (line) of the underlying file.")]
		public void WriteLine()
		{
			if (!dontWrite && !noCRLF)
				writer.Write("\r\n");
			outputPosition = 1;
			outputLine++;
			EndFriendlyRow();
		}

		/// <summary>Writes an amount in cents, right-aligned and zero-filled (a required amount of zero is missing unless ignoreZeroCheck).</summary>
		[Method("Writes an amount to the underlying file in cents (no decimal point), right aligned and filled with zeros.")]
		public void WriteMoney(string name, int start, int length, decimal value, bool Required = false, bool ignoreZeroCheck = false)
		{
			MoneyFormat format = defaultMoneyFormat;
			defaultMoneyFormat = MoneyFormat.ImpliedDecimal;
			try
			{
				Write(name, start, length, value, Justification.Right, "", '0', Required, ignoreZeroCheck);
			}
			finally
			{
				defaultMoneyFormat = format;
			}
		}

		/// <summary>Keeps the field's value for the friendly file's current row (blank and filler fields are left out).</summary>
		protected void WriteToFriendlyFile(string name, object value)
		{
			if (string.IsNullOrEmpty(name) || columnsToIgnore.Contains(name) || name == "Zeros")
				return;
			if (currentFriendlyRow == null)
				currentFriendlyRow = new Dictionary<string, string>();
			currentFriendlyRow[name] = value == null ? "" : value is IFormattable ? ((IFormattable)value).ToString(null, System.Globalization.CultureInfo.InvariantCulture) : value.ToString();
		}

		private void EndFriendlyRow()
		{
			if (currentFriendlyRow != null && currentFriendlyRow.Count > 0)
				friendlyRows.Add(currentFriendlyRow);
			currentFriendlyRow = new Dictionary<string, string>();
		}

		private byte[] FriendlyFile()
		{
			var text = new StringBuilder();
			string header = null;
			foreach (Dictionary<string, string> row in friendlyRows)
			{
				string names = string.Join(",", row.Keys.Select(Quoted));
				if (names != header)
					text.Append(names).Append("\r\n");
				header = names;
				text.Append(string.Join(",", row.Values.Select(Quoted))).Append("\r\n");
			}
			return Encoding.UTF8.GetBytes(text.ToString());
		}

		private static string Quoted(string value)
		{
			return value.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0 ? value : "\"" + value.Replace("\"", "\"\"") + "\"";
		}

		#region CA 1095-C

		/// <summary>The 1095-C of each employee of the current company who was offered coverage in a month of the year.</summary>
		private IEnumerable<IRSForm1095CType> GetForm1095s()
		{
			var forms = new List<IRSForm1095CType>();
			int index = 1;
			foreach (Dictionary<string, object> employee in dataProvider.FederalEmployees(GetString("CompanyID")))
			{
				var codes = Enumerable.Range(1, 12).Select(m => employee.GetString("OfferOfCoverageCodeMonth" + m) ?? "").ToList();
				if (codes.All(c => c.Length == 0))
					continue;
				dataStack.Push(employee);
				forms.Add(new IRSForm1095CType
				{
					DocumentId = "1095C-" + index++,
					CorrectedInd = GetBool("Corrected1095Indicator"),
					EmployeeFirstName = GetString("FirstName"),
					EmployeeLastName = GetString("LastName"),
					SSN = FormatSsn(GetString("SSN"), SsnFormat.NumbersOnly),
					MailingAddress = Address("e"),
					OfferOfCoverageCodes = codes
				});
				dataStack.Pop();
			}
			return forms;
		}

		private USAddressType Address(string prefix)
		{
			return new USAddressType
			{
				AddressLine1Txt = GetString(prefix + "Address1"),
				AddressLine2Txt = GetString(prefix + "Address2"),
				CityNm = GetString(prefix + "City"),
				StateAbbreviationCd = GetString(prefix + "State"),
				ZIPCd = GetString(prefix + "Zip")
			};
		}

		private ReturnHeaderType GetReturnHeader(int submissionID)
		{
			return new ReturnHeaderType
			{
				SubmissionId = submissionID,
				TaxYr = GetReportingDate().Year,
				TransmitterEIN = FormatEin(GetString("TransmitterEIN") ?? GetString("EIN"), EinFormat.NumbersOnly)
			};
		}

		private EmployerInformationGrpType GetEmployerInformation()
		{
			return new EmployerInformationGrpType
			{
				BusinessName = GetString("CompanyName"),
				EIN = GetString("EIN"),
				MailingAddress = Address("c"),
				ContactFirstName = GetString("ContactFirstName"),
				ContactLastName = GetString("ContactLastName"),
				ContactPhoneNum = FormatPhone(GetString("ContactPhone"), PhoneFormat.NumbersOnly)
			};
		}

		private OriginalSubmissionInformationType GetOriginalSubmissionInformation()
		{
			return new OriginalSubmissionInformationType
			{
				OriginalReceiptId = GetString("OriginalReceiptID"),
				OriginalSubmissionId = GetString("OriginalSubmissionID")
			};
		}

		#endregion
	}
}
