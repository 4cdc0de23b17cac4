// STAND-IN: the media specs of the maker's services, for the media engine (SyveTix, InternalDll): the MagNET
// service's list of the specs a package may use (GetAvailableSpecs, from data/specs/Specs.txt) and the GS
// service's download of a spec by its id (GetSecureSpec, data/specs/<id>.xsl: the stylesheet that merges a
// package's data into the spec's records).
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Syvetix.StandIn
{
	public class MagNETService : Service
	{
		public override string Path { get { return "/webservices/magnetservice/magnetservice.asmx"; } }

		public override XElement Call(string operation, XElement request)
		{
			if (operation != "GetAvailableSpecs")
				return null;
			// The descriptors ("id~abbreviation~media type~file name") listed for the package, as an object[] of strings.
			XNamespace ns = request.Name.Namespace, xsi = "http://www.w3.org/2001/XMLSchema-instance", xsd = "http://www.w3.org/2001/XMLSchema";
			XElement answer = Result(request, TabSeparatedRows(DataFile(System.IO.Path.Combine("specs", "Specs.txt")))
				.Where(r => r["PackageId"] == Arg(request, "packid"))
				.Select(r => new XElement(ns + "anyType", new XAttribute(xsi + "type", "xsd:string"), r["Spec"])));
			answer.Add(new XAttribute(XNamespace.Xmlns + "xsi", xsi), new XAttribute(XNamespace.Xmlns + "xsd", xsd));
			return answer;
		}
	}

	public class GSSpecService : Service
	{
		public override string Path { get { return "/webservices/gsservice/gsservice.asmx"; } }

		public override XElement Call(string operation, XElement request)
		{
			if (operation != "GetSecureSpec")
				return null;
			string file = DataFile(System.IO.Path.Combine("specs", int.Parse(Arg(request, "specid")) + ".xsl"));
			if (!File.Exists(file))
				throw new FileNotFoundException("There is no spec " + Arg(request, "specid") + ".");
			return Result(request, Convert.ToBase64String(File.ReadAllBytes(file)));
		}
	}
}
