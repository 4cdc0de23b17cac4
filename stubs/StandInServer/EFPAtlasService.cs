// STAND-IN: the maker's EFP web service, for the operations that read the agencies' payments, payment
// frequencies, returns, jurisdictions and supported taxes (the deadline calculator's data), from data/EFPWebService/.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Syvetix.StandIn
{
	public class EFPAtlasService : Service
	{
		public override string Path { get { return "/EFPWebService"; } }

		public override XElement Call(string operation, XElement request)
		{
			switch (operation)
			{
				case "GetAtlasEPayments":
					return Answer(request, "EPayment", Rows("EPayments.txt"));
				case "GetAtlasEPaymentFrequencies":
					return Answer(request, "EPaymentFrequency", Rows("EPaymentFrequencies.txt"));
				case "GetAtlasEFilings":
					return Answer(request, "EFiling", Rows("EFilings.txt"));
				case "GetAtlasJurisdictions":
					// The abbreviation is the id's last part: "US-IL" is IL.
					return Answer(request, "JurisdictionRow", Rows("JurisdictionNames.txt")
						.Select(r => { r["Abbreviation"] = r["Jurisdiction"].Split('-').Last(); return r; }));
				case "GetSupportedTypeJursForPayrollViewerSource":
				{
					// The rows whose PayrollSources list names the source.
					string source = Arg(request, "payrollSource") ?? "";
					return Answer(request, "TypeJurAndMore", Rows("SupportedTypeJurs.txt")
						.Where(r => r["PayrollSources"].Split(',').Select(s => s.Trim()).Contains(source))
						.Select(r => { r.Remove("PayrollSources"); return r; }));
				}
			}
			return null;
		}

		/// <summary>An array of data contracts, one per row; the members in the ordinal order the serializer reads them in, an empty value nil.</summary>
		private static XElement Answer(XElement request, string contract, IEnumerable<Dictionary<string, string>> rows)
		{
			return Result(request, new XAttribute(XNamespace.Xmlns + "a", EFPWebService.Contracts), new XAttribute(XNamespace.Xmlns + "i", EFPWebService.Xsi),
				rows.Select(r => new XElement(EFPWebService.Contracts + contract, r.OrderBy(m => m.Key, StringComparer.Ordinal)
					.Select(m => m.Value == "" ? new XElement(EFPWebService.Contracts + m.Key, new XAttribute(EFPWebService.Xsi + "nil", true)) : new XElement(EFPWebService.Contracts + m.Key, m.Value)))));
		}

		/// <summary>The rows of a tab-separated data file whose first line names the columns.</summary>
		private IEnumerable<Dictionary<string, string>> Rows(string file)
		{
			return TabSeparatedRows(DataFile(System.IO.Path.Combine("EFPWebService", file)));
		}
	}
}
