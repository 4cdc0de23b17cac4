// STAND-IN: the maker's GS service (gsservice.asmx, SOAP), for the operations the program calls when it starts:
// the connection test, the update blocking level of the computer's .NET Framework and the files of each product
// that the update check compares with its own (data/gsservice/).
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Syvetix.StandIn
{
	public class GSService : Service
	{
		public override string Path { get { return "/webservices/gsservice/gsservice.asmx"; } }

		public override XElement Call(string operation, XElement request)
		{
			switch (operation)
			{
				case "TestProofOfConcept":
					// The connection test: the service tells when it answered.
					return Result(request, "GSService answered at " + DateTime.UtcNow.ToString("u"));
				case "GetUpdateBlockingLevel2":
				{
					// The highest level (0: allow, 1: warn, 2: block) of the rows whose version the computer's .NET Framework is below.
					Version dotnet;
					if (!Version.TryParse(Arg(request, "dotnetversion") ?? "", out dotnet))
						dotnet = new Version(0, 0);
					string[] row = File.ReadAllLines(DataFile(System.IO.Path.Combine("gsservice", "UpdateBlocking.txt"))).Skip(1)
						.Select(l => l.Split('\t')).Where(r => r.Length >= 4 && dotnet < Version.Parse(r[0]))
						.OrderByDescending(r => int.Parse(r[1])).FirstOrDefault();
					XNamespace ns = request.Name.Namespace;
					XElement answer = Result(request, row == null ? "0" : row[1]);
					answer.Add(new XElement(ns + "textForUpdateScreen", row == null ? "" : row[2]), new XElement(ns + "directLink", row == null ? "" : row[3]));
					return answer;
				}
				case "GetFileInfos":
				{
					// The files the update server has for the product (update key), with their versions, as of now.
					XNamespace ns = request.Name.Namespace;
					string now = DateTime.Now.ToString("s");
					return Result(request, File.ReadAllLines(DataFile(System.IO.Path.Combine("gsservice", "UpdateFiles.txt"))).Skip(1)
						.Select(l => l.Split('\t')).Where(r => r.Length >= 6 && string.Equals(r[0], Arg(request, "productname"), StringComparison.OrdinalIgnoreCase))
						.Select(r => new XElement(ns + "SerFileInfo", new XElement(ns + "filename", r[1]), new XElement(ns + "nowtime", now),
							new XElement(ns + "modified", r[2] + "T00:00:00"), new XElement(ns + "filemaj", r[3]), new XElement(ns + "filemin", r[4]), new XElement(ns + "filebuild", r[5]))));
				}
			}
			return null;
		}
	}
}
