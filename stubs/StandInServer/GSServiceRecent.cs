// STAND-IN: the maker's GS service (gsservice.asmx, SOAP), for the "Recent Tax Changes" screen: the recent changes
// of tax law (GetRecentChanges), one a row of data/gsservice/RecentChanges.txt (type, jurisdiction, title and the
// change's text as HTML).
using System.Linq;
using System.Xml.Linq;

namespace Syvetix.StandIn
{
	public class GSRecentService : Service
	{
		public override string Path { get { return "/webservices/gsservice/gsservice.asmx"; } }

		public override XElement Call(string operation, XElement request)
		{
			if (operation != "GetRecentChanges")
				return null;
			XNamespace ns = request.Name.Namespace;
			return Result(request, TabSeparatedRows(DataFile(System.IO.Path.Combine("gsservice", "RecentChanges.txt")))
				.Select(r => new XElement(ns + "RecentChange", new XElement(ns + "type", r["Type"]), new XElement(ns + "jurisdiction", r["Jurisdiction"]),
					new XElement(ns + "title", r["Title"]), new XElement(ns + "desc", r["Description"]))));
		}
	}
}
