// STAND-IN: the maker's GS service (gsservice.asmx, SOAP), for the operations the classic tax calendar calls when a
// reminder is added: the filing and payment deadlines the service supports and the filings that are filed together
// with their payment ("married"), both read from data/gsservice/FilingDeadlines.txt.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Syvetix.StandIn
{
	public class GSServiceDeadlines : Service
	{
		private static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";
		private static readonly XNamespace Xsd = "http://www.w3.org/2001/XMLSchema";

		/// <summary>The columns of a deadline record, in the order the calendar reads them.</summary>
		private static readonly string[] Columns = { "FileorPay", "Title", "Jurisdiction", "TaxType", "IsPrimary", "RecurrenceType", "Info1", "Info2", "RecurrenceDescription" };

		public override string Path { get { return "/webservices/gsservice/gsservice.asmx"; } }

		public override XElement Call(string operation, XElement request)
		{
			XNamespace ns = request.Name.Namespace;
			switch (operation)
			{
				case "GetSupportedFilingDeadlinesNew":
				{
					// Each deadline is one string: its columns joined by tabs (an object[] of strings in the contract).
					XElement answer = Result(request, Deadlines().Select(r => new XElement(ns + "anyType", new XAttribute(Xsi + "type", "xsd:string"),
						string.Join("\t", Columns.Select(c => r[c])))));
					answer.Add(new XAttribute(XNamespace.Xmlns + "xsi", Xsi), new XAttribute(XNamespace.Xmlns + "xsd", Xsd));
					return answer;
				}
				case "MarriedFilings":
					// "Jurisdiction~TaxType" of every filing whose return goes with its payment.
					return Result(request, Deadlines().Where(r => r["FiledWithPayment"] == "yes").Select(r => r["Jurisdiction"] + "~" + r["TaxType"])
						.Distinct().Select(m => new XElement(ns + "string", m)));
			}
			return null;
		}

		private IEnumerable<Dictionary<string, string>> Deadlines()
		{
			return TabSeparatedRows(DataFile(System.IO.Path.Combine("gsservice", "FilingDeadlines.txt")));
		}
	}
}
