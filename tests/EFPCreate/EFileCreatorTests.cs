/*
 * Runs the shipped spec files through EFileCreatorText and PdfCreator over the test export merged
 * with ExportAdditions.xml. The output is checked by position: record order and lengths,
 * fixed-width fields, control totals, and the creators' Totals and Errors. Export and ExportFile
 * build the merged data, optionally changing or removing one attribute; Spec reads a spec from the
 * Specs folder, and Run creates the file and splits it into CRLF lines. Run941 builds a one-call
 * spec inline to reach WriteMultiYear941 for a chosen year, and PdfStreams decodes a filled PDF so
 * its text can be searched.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using iTextSharp.text.pdf;
using Syvetix.EFP;
using Syvetix.StandAloneFiler;
using Xunit;

namespace Syvetix.Tests.EFPCreate
{
	/// <summary>The shipped specs, run by the creators over the test export (with the year-end rows of ExportAdditions.xml).</summary>
	public class EFileCreatorTests
	{
		/// <summary>
		/// The export, its additions and the specs are all read from folders beside the test
		/// assembly.
		/// </summary>
		static readonly string Bin = Path.GetDirectoryName(typeof(EFileCreatorTests).Assembly.Location);

		/// <summary>The test export with the additions, and one attribute of a row changed (or removed when value is null).</summary>
		internal static EFileDataProvider Export(string element = null, string id = null, string attribute = null, string value = null)
		{
			// The temporary file is deleted once the provider is built, even if construction
			// throws.
			string path = ExportFile(element, id, attribute, value);
			try { return new EFileDataProvider(path); }
			finally { File.Delete(path); }
		}

		/// <summary>The same export, written to a temporary file (the caller deletes it).</summary>
		internal static string ExportFile(string element = null, string id = null, string attribute = null, string value = null)
		{
			XDocument export = XDocument.Load(Path.Combine(Bin, "EFP", "Export.xml"));
			// Each addition row either updates a matching export row in place or is appended.
			foreach (XElement row in XDocument.Load(Path.Combine(Bin, "EFPCreate", "ExportAdditions.xml")).Root.Elements())
			{
				// A row matches when it has the same element name, CompanyID and EmployeeID; two
				// missing EmployeeIDs compare equal, so a Company addition for C100 updates the
				// existing C100 Company row. Additions with no CompanyID, and every Vendor row,
				// never match and are appended.
				XElement same = export.Root.Elements(row.Name).FirstOrDefault(e => (string)e.Attribute("CompanyID") == (string)row.Attribute("CompanyID")
					&& (string)e.Attribute("EmployeeID") == (string)row.Attribute("EmployeeID") && row.Attribute("CompanyID") != null && row.Name != "Vendor");
				if (same == null)
					export.Root.Add(row);
				else
					foreach (XAttribute a in row.Attributes())
						same.SetAttributeValue(a.Name, a.Value);
			}
			if (element != null)
				export.Root.Elements(element).First(e => e.Attributes().Any(a => a.Value == id)).SetAttributeValue(attribute, value);
			// The caller owns this file and must delete it.
			string path = Path.Combine(Path.GetTempPath(), "export-" + Guid.NewGuid().ToString("N") + ".xml");
			export.Save(path);
			return path;
		}

		internal static byte[] Spec(string name)
		{
			return File.ReadAllBytes(Path.Combine(Bin, "Specs", name));
		}

		static string[] Lines(byte[] file)
		{
			// Splits on CRLF only and drops empty entries, so a trailing line break adds no line
			// and empty output gives an empty array.
			return Encoding.UTF8.GetString(file).Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
		}

		static EFileCreatorText Run(string spec, EFileDataProvider export, out string[] lines, out string friendly, bool validateOnly = false)
		{
			var creator = new EFileCreatorText();
			byte[] friendlyFile;
			// CreateEFile also fills friendlyFile; both outputs are decoded as UTF-8.
			lines = Lines(creator.CreateEFile(Spec(spec), export, out friendlyFile, validateOnly));
			friendly = Encoding.UTF8.GetString(friendlyFile);
			// The creator is returned so a test can read its Errors and Totals after the run.
			return creator;
		}

		[Fact]
		public void TheW2SpecWritesTheEFW2File()
		{
			string[] lines;
			string friendly;
			EFileCreatorText creator = Run("FedW2.xml", Export(), out lines, out friendly);

			Assert.Empty(creator.Errors);
			// The RO record follows the second RW record, not the last.
			Assert.Equal(new[] { "RA", "RE", "RW", "RW", "RO", "RW", "RT", "RF" }, lines.Select(l => l.Substring(0, 2)));
			Assert.All(lines, l => Assert.Equal(512, l.Length));
			Assert.Equal("RA751234567LSWIDGET", lines[0].Substring(0, 19));
			Assert.Equal("RE2024", lines[1].Substring(0, 6));
			// RW: SSN at 3, the name in capitals, federal wages in cents at 188, the retirement plan indicator at 488.
			Assert.Equal("400112222ANA", lines[2].Substring(2, 12));
			// Positions 188 to 198 hold 15000.00 in cents, 1500000, zero-padded to 11 digits.
			Assert.Equal("00001500000", lines[2].Substring(187, 11));
			Assert.Equal("1", lines[2].Substring(487, 1));
			// lines[4] is the RO record; 00000025000 at positions 12 to 22 is 250.00 in cents.
			Assert.Equal("00000025000", lines[4].Substring(11, 11));
			// RT: three RW records and the totals of their amounts.
			Assert.Equal("0000003", lines[6].Substring(2, 7));
			// The RT amounts are 45000.00 and 5400.00 in cents, each padded to 15 digits.
			Assert.Equal("000000004500000", lines[6].Substring(9, 15));
			Assert.Equal("000000000540000", lines[6].Substring(24, 15));
			// The RF record repeats the count of RW records, 3, at positions 8 to 16.
			Assert.Equal("000000003", lines[7].Substring(7, 9));
			Assert.Equal(45000m, creator.Totals.Single(t => t.TotalType == TotalType.Box1FedWages).NumericValue);
			Assert.Contains("400112222,Ana,,Reyes,", friendly);
		}

		[Fact]
		public void AMissingRequiredFieldIsReportedAndTheRecordStillWritten()
		{
			string[] lines;
			string friendly;
			// Removing E3's LastName must give exactly one error, tied to that employee and
			// company.
			EFileCreatorText creator = Run("FedW2.xml", Export("Employee", "E3", "LastName", null), out lines, out friendly);

			EFPError error = Assert.Single(creator.Errors);
			Assert.Equal("The required field 'LastName' is missing.", error.Message);
			Assert.Equal("LastName", error.Field);
			Assert.Equal(EFPErrorType.Missing, error.ErrorType);
			Assert.Equal(5019, error.Code);
			Assert.Equal("C100", error.CompanyID);
			Assert.Equal("E3", error.EmployeeID);
			// Eight lines is the full file, so the record lacking the field is still written.
			Assert.Equal(8, lines.Length);
		}

		[Fact]
		public void ValidatingOnlyWritesNothingButKeepsTheTotals()
		{
			string[] lines;
			string friendly;
			// With validateOnly true no output is produced, yet the employee count is still
			// totalled.
			EFileCreatorText creator = Run("FedW2.xml", Export(), out lines, out friendly, true);

			Assert.Empty(lines);
			Assert.Equal(3m, creator.Totals.Single(t => t.TotalType == TotalType.EmployeeCount).NumericValue);
		}

		[Fact]
		public void ThePuertoRicoTipsTotalHoldsOnlyTheTips()
		{
			string[] lines;
			string friendly;
			// Gives E2 40.00 of Puerto Rico tips; the total must equal that amount alone.
			EFileCreatorText creator = Run("FedW2.xml", Export("Employee", "E2", "PuertoRicoTips", "40.00"), out lines, out friendly);

			Assert.Equal(40m, creator.Totals.Single(t => t.TotalType == TotalType.Box5EPuertoRicoTips).NumericValue);
		}

		[Fact]
		public void AW2cAmountThatDiffersFromTheOriginalIsKeptAsACorrection()
		{
			// Under Mono, 1310.73 and 1.00 share a hash code.
			var rcw = new Syvetix.EFP.W2CClasses.W2RCW { OriginalFederalWages = 1310.73m, CorrectedFederalWages = 1.00m, OriginalMedicareWages = 5.0m, CorrectedMedicareWages = 5.00m };
			var rct = new Syvetix.EFP.W2CClasses.W2RCT { OriginalSocialSecurityWages = 1310.73m, CorrectedSocialSecurityWages = 1.00m };
			var accumulator = new Syvetix.EFP.W2CClasses.TotalsAdjustment.AdjustmentAccumulator();
			List<string> corrected;
			accumulator.RemoveUncorrectedRCWFields(rcw, out corrected);
			accumulator.RemoveUncorrectedRCTFields(rct, corrected);

			// Only federal wages changed, from 1310.73 to 1.00. For Medicare, 5.0m and 5.00m are
			// equal decimals despite their different scales, so that correction is cleared to
			// null.
			Assert.Equal(new[] { "FederalWages" }, corrected);
			Assert.Equal(1.00m, rcw.CorrectedFederalWages);
			Assert.Null(rcw.CorrectedMedicareWages);
			// The RCT's social security correction, also from 1310.73 to 1.00, is kept.
			Assert.Equal(1.00m, rct.CorrectedSocialSecurityWages);
		}

		[Fact]
		public void The1099MiscSpecWritesTheFireFile()
		{
			string[] lines;
			string friendly;
			EFileCreatorText creator = Run("Fed1099MISC.xml", Export(), out lines, out friendly);

			Assert.Empty(creator.Errors);
			// The first characters give the record order: T, A, two B records, C, then F.
			Assert.Equal("TABBCF", string.Concat(lines.Select(l => l[0])));
			Assert.All(lines, l => Assert.Equal(750, l.Length));
			// Positions 500 to 507 hold each record's sequence number, 1 through 6.
			Assert.Equal(new[] { "00000001", "00000002", "00000003", "00000004", "00000005", "00000006" }, lines.Select(l => l.Substring(499, 8)));
			Assert.Equal("00000002", lines[0].Substring(295, 8));
			// B: the name control, the TIN type and number, the payee's account, rents in cents at 55.
			Assert.Equal("B2024 HILL1747654321V1", lines[2].Substring(0, 22));
			// Rents of 24000.00 in cents, as 12 digits at positions 55 to 66.
			Assert.Equal("000002400000", lines[2].Substring(54, 12));
			Assert.Equal("LOPE2400556666", lines[3].Substring(6, 14));
			// C: two payees; control totals 1 (rents), 2 (royalties) and 3 (other income).
			Assert.Equal("C00000002", lines[4].Substring(0, 9));
			// Three 18-digit cent amounts from position 16 onward, one for each control total.
			Assert.Equal("000000000002400000000000000000150000000000000000065000", lines[4].Substring(15, 54));
			Assert.Equal("F00000001", lines[5].Substring(0, 9));
		}

		[Fact]
		public void TheWashingtonSpecWritesADelimitedFile()
		{
			string[] lines;
			string friendly;
			EFileCreatorText creator = Run("WA_UnemploymentWages.xml", Export(), out lines, out friendly);

			// One header line and one employee line: the file is comma-delimited rather than
			// fixed-width.
			Assert.Equal(new[] { "SSN,Last Name,First Name,Hours,Gross Wages", "400114444,Okafor,Cy,520,18000.00" }, lines);
			Assert.Empty(creator.Errors);
		}

		[Fact]
		public void The941SpecWritesTheReturnThroughWriteMultiYear941()
		{
			string[] lines;
			string friendly;
			EFileCreatorText creator = Run("Fed941_2021.xml", Export(), out lines, out friendly);

			XNamespace efile = "http://www.irs.gov/efile";
			// The lines are rejoined with CRLF, since Lines split them apart, before the XML is
			// parsed.
			XElement form = XDocument.Parse(string.Join("\r\n", lines)).Root;
			Assert.Equal("751234567", form.Descendants(efile + "EIN").First().Value);
			XElement irs941 = form.Descendants(efile + "IRS941").Single();
			Assert.Equal("45000.00", irs941.Element(efile + "WagesAmt").Value);
			Assert.Equal("6885.00", irs941.Element(efile + "TotalSSMdcrTaxAmt").Value);
			Assert.Equal("12285.00", irs941.Element(efile + "TotalTaxBeforeAdjustmentAmt").Value);
			Assert.Equal(45000m, creator.Totals.Single(t => t.TotalType == TotalType.EmployerDefined3).NumericValue);
			// A missing signer name is reported with code 5019, the same code as a missing
			// required field, while the return is still written.
			Assert.Contains(creator.Errors, e => e.Field == "ReturnSignerName" && e.Code == 5019);
		}

		/// <summary>The 941 of the given year for company C100, with the given attributes of the company set.</summary>
		static XElement Run941(int year, EFileCreatorText creator, params string[] attributes)
		{
			string path = ExportFile();
			XDocument export = XDocument.Load(path);
			XElement company = export.Root.Elements("Company").First(e => (string)e.Attribute("CompanyID") == "C100");
			// Attributes are read as name, value pairs: "PayrollTaxCreditAmount", "250.00" sets
			// one attribute.
			for (int i = 0; i < attributes.Length; i += 2)
				company.SetAttributeValue(attributes[i], attributes[i + 1]);
			export.Save(path);
			EFileDataProvider data;
			try { data = new EFileDataProvider(path); }
			finally { File.Delete(path); }
			byte[] friendly;
			// A spec with a single Call element makes the creator run WriteMultiYear941 for
			// reportingYear.
			string spec = "<Spec Jurisdiction=\"US\" AtlasType=\"Withholding\"><Call Method=\"WriteMultiYear941\" reportingYear=\"" + year + "\" /></Spec>";
			// The creator belongs to the caller, so its Errors stay readable after this returns.
			return XDocument.Parse(Encoding.UTF8.GetString(creator.CreateEFile(Encoding.UTF8.GetBytes(spec), data, out friendly))).Root;
		}

		[Theory]
		[InlineData(2020)]
		[InlineData(2021)]
		public void AForm8974AttachmentIsCountedAndItsCreditWritten(int year)
		{
			var creator = new EFileCreatorText();
			XElement form = Run941(year, creator, "Form8974FileNameAndExt", "f8974.pdf", "PayrollTaxCreditAmount", "250.00");

			XNamespace efile = "http://www.irs.gov/efile";
			// The attachment shows in the counts: one binary attachment and two documents.
			Assert.Equal("1", (string)form.Descendants(efile + "ReturnHeader").Single().Attribute("binaryAttachmentCnt"));
			Assert.Equal("2", (string)form.Descendants(efile + "ReturnData").Single().Attribute("documentCnt"));
			XElement credit = form.Descendants(efile + "PayrollTaxCreditAmt").Single();
			Assert.Equal("250.00", credit.Value);
			// The credit must point at the attachment through its referenceDocumentId.
			Assert.Equal((string)form.Descendants(efile + "BinaryAttachment").Single().Attribute("documentId"), (string)credit.Attribute("referenceDocumentId"));
			Assert.DoesNotContain(creator.Errors, e => e.Code == 5021);
		}

		[Fact]
		public void RefundableCreditsArePartOfThe2021NetPaymentsAndTheOverpayment()
		{
			XElement form = Run941(2021, new EFileCreatorText(), "RefundableEmployeeRetentionCredit", "1000.00");

			XNamespace efile = "http://www.irs.gov/efile";
			XElement irs941 = form.Descendants(efile + "IRS941").Single();
			// 13285.00 is 1000.00 above the 12285.00 tax before adjustment seen for 2021 in the
			// 941 spec test, so the refundable credit is part of net payments; the overpayment
			// equals that credit.
			Assert.Equal("13285.00", irs941.Element(efile + "NetTotalPaymentRefundableCrAmt").Value);
			Assert.Equal("1000.00", irs941.Descendants(efile + "OverpaidAmt").Single().Value);
		}

		[Fact]
		public void AFinal2020ReturnWritesTheBusinessClosedGroupAndTheFinalStatement()
		{
			XElement form = Run941(2020, new EFileCreatorText(), "Final941ReturnIndicator", "true", "FinalWagesPaidDate", "2020-09-30");

			XNamespace efile = "http://www.irs.gov/efile";
			Assert.Single(form.Descendants(efile + "BusinessClosedGrp"));
			Assert.Single(form.Descendants(efile + "FinalPayrollInfoStatement"));
			Assert.Equal("2", (string)form.Descendants(efile + "ReturnData").Single().Attribute("documentCnt"));
		}

		[Theory]
		[InlineData("<Spec><Call Method=\"RemoveNonASCII\" value=\"x\" /></Spec>")]
		[InlineData("<Spec><Call Method=\"Write\" Name=\"A\" Start=\"1\" /></Spec>")]
		[InlineData("<Spec><ForEach Method=\"WriteLine\" /></Spec>")]
		public void ASpecCallsOnlyTheCreatorsSpecMethodsWithArgumentsTheyTake(string spec)
		{
			var creator = new EFileCreatorText();
			byte[] friendly;
			// Each spec must make CreateEFile throw InvalidOperationException.
			Assert.Throws<InvalidOperationException>(() => creator.CreateEFile(Encoding.UTF8.GetBytes(spec), Export(), out friendly));
		}

		/// <summary>Every stream of the PDF, decoded, as text.</summary>
		static string PdfStreams(PdfReader reader)
		{
			var text = new StringBuilder();
			// Object 0 of a PDF cross-reference table is always the head of the free list, so the
			// loop starts at 1.
			for (int i = 1; i < reader.XrefSize; i++)
			{
				// Indirect references are resolved and only streams are kept; GetStreamBytes
				// undoes their filters before the bytes are read as ASCII.
				var stream = PdfReader.GetPdfObject(reader.GetPdfObject(i)) as PrStream;
				if (stream != null)
					text.Append(Encoding.ASCII.GetString(PdfReader.GetStreamBytes(stream)));
			}
			return text.ToString();
		}

		[Theory]
		[InlineData("2024-03-31", "(75-1234567)")]
		[InlineData("2020-09-30", "(6885.00)")]
		public void ThePdfSpecFillsTheTemplate(string reportingDate, string filled)
		{
			// ReportingDate is passed in as a parameter, and each date has its own expected value
			// besides the wages.
			var creator = new PdfCreator { EParameters = new Dictionary<string, object> { { "ReportingDate", DateTime.Parse(reportingDate) } } };
			byte[] pdf = creator.CreatePdf(Spec("Fed941Pdf.xml"), Spec("Fed941Summary.pdf"), Export());

			var reader = new PdfReader(pdf);
			Assert.Equal(1, reader.NumberOfPages);
			// No form fields remain in the result, so the values must be in the page content,
			// where PdfStreams finds them.
			Assert.Empty(reader.AcroFields.Fields);
			string streams = PdfStreams(reader);
			// Text in PDF content appears as a literal in parentheses, which is why the expected
			// strings carry brackets.
			Assert.Contains("(45000.00)", streams);
			Assert.Contains(filled, streams);
			Assert.Equal(PdfCreator.PDFFileType.Receipt, creator.PDFType);
		}
	}
}
