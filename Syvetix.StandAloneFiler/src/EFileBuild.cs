using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using Syvetix.EFP;
using Syvetix.GSUtils;
using EngineFilingInfo = Syvetix.EFP.EFPCommon.EFPWebServiceSpace.FilingInfo;

namespace Syvetix.StandAloneFiler
{
	/// <summary>
	/// A return the export can be filed as: the shipped spec (Syvetix.EFP/Specs) that writes it, the engine's
	/// jurisdiction and Atlas type, the names the history gives it (FilingInfo's TaxType and SubType) and its period.
	/// </summary>
	[Serializable]
	public class EFileReturn
	{
		public string Name;
		public string SpecFile;
		public string Jurisdiction;
		public string AtlasType;
		public string TaxType;
		public string SubType;
		public string DefaultFrequency;
		public DateTime PeriodStart;
		public DateTime PeriodEnd;

		/// <summary>"US" for federal returns, else the state's code ("WA").</summary>
		public string JurisdictionAbbr
		{
			get { return Jurisdiction == "US" ? "US" : Jurisdiction.Substring(3, 2); }
		}

		public override string ToString()
		{
			return Name;
		}
	}

	/// <summary>
	/// Builds a return from the export as the e-file engine joins it: the spec's creator writes the e-file, the
	/// totaler chosen by EFPSelectionHelper totals it, the validators (and the spec's schemas, when it names them)
	/// check it; a build with no error that must be fixed is recorded in the history.
	/// </summary>
	public static class EFileBuilder
	{
		/// <summary>Where the shipped specs are: beside the e-file engine.</summary>
		public static string SpecsDirectory
		{
			get { return Path.Combine(Path.GetDirectoryName(typeof(EFileCreator).Assembly.Location), "Specs"); }
		}

		/// <summary>The last day of the period in the export (its ReportingDate), or DateTime.MinValue.</summary>
		public static DateTime ReadReportingDate(string xmlPath)
		{
			DateTime date = DateTime.MinValue;
			using (XmlTextReader reader = new XmlTextReader(xmlPath) { XmlResolver = null })
			{
				while (reader.Read())
				{
					if (reader.Name == "ReportingDate" && DateTime.TryParse(reader.GetAttribute("Value"), CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
						break;
				}
			}
			return date;
		}

		/// <summary>The returns that the export holds data for, one per shipped spec (PDF copies aside), for the period ending on the given day.</summary>
		public static List<EFileReturn> ReturnsIn(EFileDataProvider export, DateTime periodStart, DateTime periodEnd)
		{
			var returns = new List<EFileReturn>();
			foreach (string spec in Directory.GetFiles(SpecsDirectory, "*.xml").OrderBy(f => f))
			{
				XElement root = XDocument.Load(spec).Root;
				if (root.Descendants().Any(e => (string)e.Attribute("Method") == "SetPDFType"))
					continue;
				string jurisdiction = (string)root.Attribute("Jurisdiction");
				JurType jurType = new JurType(jurisdiction, (string)root.Attribute("AtlasType"), null);
				bool quarterly = jurType.AtlasType == "Withholding" || jurType.AtlasType == "Unemployment";
				var r = new EFileReturn
				{
					SpecFile = Path.GetFileName(spec), Jurisdiction = jurType.AtlasJurisdiction, AtlasType = jurType.AtlasType,
					TaxType = jurType.CrmMagMediaType.StartsWith("94") ? "94x" : jurType.CrmMagMediaType,
					SubType = jurType.CrmMagMediaType == "1099" ? (string)root.Attribute("AtlasType") : jurType.CrmMagMediaType,
					DefaultFrequency = quarterly ? "Quarterly" : "Annual", PeriodEnd = periodEnd,
					PeriodStart = quarterly || periodStart == DateTime.MinValue ? periodEnd.AddDays(1).AddMonths(quarterly ? -3 : -12) : periodStart
				};
				r.Name = string.Format("{0} {1} {2} ({3} to {4:d})", r.JurisdictionAbbr, r.SubType, jurType.AtlasType, r.PeriodStart.ToShortDateString(), r.PeriodEnd);
				if (EFPSelectionHelper.CompaniesFor(export, r.Jurisdiction).Any(c => Holds(export, r, c)))
					returns.Add(r);
			}
			return returns;
		}

		/// <summary>Whether a company of the export has the data of the return: its 941 totals, W-2 wages, forms of the 1099, or a state account.</summary>
		private static bool Holds(EFileDataProvider export, EFileReturn r, Dictionary<string, object> company)
		{
			string companyID = company.GetString("CompanyID");
			if (r.Jurisdiction != "US")
				return true;
			switch (r.TaxType)
			{
				case "94x": return company.ContainsKey("Total941Wages");
				case "W2": return export.TotalFederalEmployeeColumn(companyID, "FederalWages") > 0;
				default: return export.Vendors(companyID, r.SubType).Count > 0;
			}
		}

		/// <summary>Errors that stop the build from going on: what the engine says must be fixed.</summary>
		public static bool MustBeFixed(EFPError error)
		{
			return error.Severity == EFPErrorSeverity.Critical || error.Severity == EFPErrorSeverity.MustFix || error.Severity == EFPErrorSeverity.Error;
		}

		/// <summary>
		/// Checks and builds the chosen return: the validators before the build, then the spec's creator and the
		/// totaler. Sets the state's errors and totals; a build without errors that must be fixed is written to the
		/// history (the state's HistoryPath and FilingInfo then tell where).
		/// </summary>
		public static void Build(StandAloneFilerWizardState state)
		{
			EFileReturn r = state.Return;
			state.Errors = new List<EFPError>();
			state.Totals = new List<EFPTotal>();
			state.HistoryPath = null;
			state.HasBuildResult = false;
			byte[] efile = null, pdf = null;
			EFileDataProvider export = null;
			try
			{
				export = new EFileDataProvider(state.XmlPath);
				var filing = new EngineFilingInfo { Jurisdiction = r.Jurisdiction, DefaultFrequency = r.DefaultFrequency };
				state.Errors.AddRange(EFPSelectionHelper.Validate(export, SubmissionType.Filing, SourceWorkspaceType.GSC, 0, r.AtlasType, state.AtlasID,
					r.PeriodStart, r.PeriodEnd, filing, null, false));

				XElement spec = XDocument.Load(Path.Combine(SpecsDirectory, r.SpecFile)).Root;
				var creator = new EFileCreatorText { EParameters = Parameters(export, r.PeriodEnd) };
				byte[] friendly;
				efile = creator.CreateEFile(File.ReadAllBytes(Path.Combine(SpecsDirectory, r.SpecFile)), export, out friendly);
				state.Errors.AddRange(creator.Errors);
				IEFPXsdValidator xsd = spec.Attribute("SpecID") == null ? null : EFPXsdValidationHelper.GetXSDValidatorForSpec((int)spec.Attribute("SpecID"));
				if (xsd != null && spec.Attribute("Schemas") != null)
					state.Errors.AddRange(xsd.ValidateFile((int)spec.Attribute("SpecID"), efile, File.ReadAllBytes(Path.Combine(SpecsDirectory, (string)spec.Attribute("Schemas")))));

				pdf = CopyFor(r, export, state.Errors);
				state.Totals = EFPSelectionHelper.GetTotals(export, SubmissionType.Filing, r.AtlasType, filing, r.PeriodStart, r.PeriodEnd, creator.Totals, state.Errors, SourceWorkspaceType.GSC);
				if (state.Totals.Count == 0)
					state.Totals = creator.Totals;
			}
			catch (Exception ex)
			{
				Logger.WriteToLog(ex, "Building " + r.Name + " from " + state.XmlPath);
				state.Errors.Add(new EFPError("The return could not be built from the export: " + ex.Message, EFPErrorType.InternalError, EFPErrorSeverity.Critical));
			}
			if (state.Errors.Any(MustBeFixed))
				return;
			WriteHistory(state, export, efile, pdf);
		}

		/// <summary>The customer's PDF copy of the return, when a PDF spec (with its Template) of the same filing is shipped; else null.</summary>
		private static byte[] CopyFor(EFileReturn r, EFileDataProvider export, List<EFPError> errors)
		{
			foreach (string spec in Directory.GetFiles(SpecsDirectory, "*.xml"))
			{
				XElement root = XDocument.Load(spec).Root;
				JurType jurType = new JurType((string)root.Attribute("Jurisdiction"), (string)root.Attribute("AtlasType"), null);
				if (root.Attribute("Template") == null || jurType.AtlasJurisdiction != r.Jurisdiction || jurType.AtlasType != r.AtlasType)
					continue;
				var creator = new PdfCreator { EParameters = Parameters(export, r.PeriodEnd) };
				byte[] pdf = creator.CreatePdf(File.ReadAllBytes(spec), File.ReadAllBytes(Path.Combine(SpecsDirectory, (string)root.Attribute("Template"))), export);
				errors.AddRange(creator.Errors);
				return pdf;
			}
			return null;
		}

		/// <summary>The export's parameters, with the last day of the period filed for as ReportingDate.</summary>
		private static Dictionary<string, object> Parameters(EFileDataProvider export, DateTime reportingDate)
		{
			var parameters = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
			foreach (Dictionary<string, object> row in export.EParameters.Where(p => p.GetString("Name") != null))
				parameters[row.GetString("Name")] = row.GetString("Value");
			parameters["ReportingDate"] = reportingDate;
			return parameters;
		}

		/// <summary>
		/// Writes the build's history folder where the Tax Filing Center's history reads it: a build from the export under
		/// {data}\{yyyyMMdd_HHmmss}\{company}\{abbr}-{abbr} {TaxType}--{SubType}, a new build of a calendar return under
		/// {data}\NewBuildProcess\{yyyy-MM-dd}\{company}\{jurisdiction} - {return} Filing. It holds the e-file, fi.dat
		/// (FilingInfo), AtlasEFiling.xml, the PDF copy when there is one, Totals.txt and totals.html, and the export compressed (xml.tmp) for rebuilds.
		/// </summary>
		private static void WriteHistory(StandAloneFilerWizardState state, EFileDataProvider export, byte[] efile, byte[] pdf)
		{
			EFileReturn r = state.Return;
			string company = FileUtils.GetFileSafeName(state.CompanyName ?? export.Companies.Select(c => c.GetString("CompanyName")).FirstOrDefault() ?? "Company");
			string folder = state.IsNewBuild
				? Path.Combine(GeneralProperties.GSCDataDirectory, "NewBuildProcess", r.PeriodEnd.ToString("yyyy-MM-dd"), company,
					FileUtils.GetFileSafeName(string.Format("{0} - {1} Filing", r.Jurisdiction, state.ReturnName ?? r.SubType)))
				: Path.Combine(GeneralProperties.GSCDataDirectory, r.PeriodEnd.ToString("yyyyMMdd") + DateTime.Now.ToString("_HHmmssfff"), company,
					string.Format("{0}-{0} {1}--{2}", r.JurisdictionAbbr, r.TaxType, r.SubType));
			Directory.CreateDirectory(folder);

			bool xml = efile.Length > 0 && efile[0] == (byte)'<';
			string output = Path.Combine(folder, FileUtils.GetFileSafeName(r.SubType) + (xml ? ".xml" : ".txt"));
			File.WriteAllBytes(output, efile);
			if (pdf != null)
				File.WriteAllBytes(Path.ChangeExtension(output, ".pdf"), pdf);
			File.WriteAllBytes(Path.Combine(folder, "xml.tmp"), Crypto.CompressFileToBytes(state.XmlPath));

			state.FilingInfo = new FilingInfo { TaxType = r.TaxType, SubType = r.SubType, JurisdictionAbbr = r.JurisdictionAbbr, RepDate = r.PeriodEnd, OutputFile = output };
			using (FileStream fs = File.Create(Path.Combine(folder, "fi.dat")))
				new BinaryFormatter().Serialize(fs, state.FilingInfo);
			var atlasEFiling = new AtlasEFiling
			{
				AtlasEFilingID = state.AtlasID, Jurisdiction = r.Jurisdiction, Type = r.AtlasType, DefaultFrequency = r.DefaultFrequency,
				ReportingPeriodEndDate = r.PeriodEnd, SubmissionType = SubmissionType.FilingOnly
			};
			using (FileStream fs = File.Create(Path.Combine(folder, "AtlasEFiling.xml")))
				new XmlSerializer(typeof(AtlasEFiling)).Serialize(fs, atlasEFiling);

			var totals = new StringBuilder("Total\tValue\r\n");
			var html = new StringBuilder("<html><body><h3>" + System.Net.WebUtility.HtmlEncode(r.Name) + "</h3><table>");
			foreach (EFPTotal total in state.Totals)
			{
				string label = total.Label ?? total.TotalType.ToString();
				totals.AppendFormat("{0}\t{1}\r\n", label, total.Value);
				html.AppendFormat("<tr><td>{0}</td><td>{1}</td></tr>", System.Net.WebUtility.HtmlEncode(label), System.Net.WebUtility.HtmlEncode(Convert.ToString(total.Value)));
			}
			File.WriteAllText(Path.Combine(folder, "Totals.txt"), totals.ToString());
			File.WriteAllText(Path.Combine(folder, "totals.html"), html.Append("</table></body></html>").ToString());
			state.HistoryPath = folder;
			state.HasBuildResult = true;
		}
	}
}
