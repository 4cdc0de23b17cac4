// STAND-IN: the maker's GS service (gsservice.asmx, SOAP), for the operations of the year-end forms wizard: the fee
// for uploading forms and whether the accounting package shows it (data/gsservice/FormFees.txt), the applications a
// company has and whether its pay stubs go through a third party (data/gsservice/CompanyApplications.txt), and the
// boxes of the year-end forms (data/gsservice/FormBoxes.txt).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace Syvetix.StandIn
{
	public class GSServiceForms : Service
	{
		public override string Path { get { return "/webservices/gsservice/gsservice.asmx"; } }

		public override XElement Call(string operation, XElement request)
		{
			XNamespace ns = request.Name.Namespace;
			switch (operation)
			{
				case "GetSoftwareFeeVisible":
					// The fee is shown to the users of a package that has fees.
					return Result(request, Rows("FormFees.txt").Any(r => r["AccountingPackageID"] == Arg(request, "accountingPackageID")) ? "true" : "false");
				case "GetDMFTaxFormUploadOrConsentFeeCost":
				{
					// The package's fee of the latest row that applies to the tax year; none is free.
					int year = int.Parse(Arg(request, "taxYear"));
					var fee = Rows("FormFees.txt").Where(r => r["AccountingPackageID"] == Arg(request, "accountingPackageID") && int.Parse(r["FromYear"]) <= year)
						.OrderByDescending(r => int.Parse(r["FromYear"])).FirstOrDefault();
					return Result(request, fee == null ? "0" : fee["Fee"]);
				}
				case "GetCompanyApplicationInfos":
					return Result(request, Rows("CompanyApplications.txt").Where(r => r["ParentCompanyID"] == Arg(request, "parentCompanyID"))
						.Select(r => new XElement(ns + "GOUpdaterCompanyApplicationInfo")));
				case "IsThirdPartyPaystubClient":
					return Result(request, Rows("CompanyApplications.txt").Any(r => r["ParentCompanyID"] == Arg(request, "parentCompanyId") && r["ThirdPartyPaystub"] == "true") ? "true" : "false");
				case "GetAtlasFormBoxes":
				{
					// A row of the data file stands for each year from its FromYear up to its ToYear (or next year).
					int last = DateTime.Today.Year + 1;
					return Result(request, Rows("FormBoxes.txt").SelectMany(r => Enumerable.Range(int.Parse(r["FromYear"]),
						Math.Max(0, (r["ToYear"] == "" ? last : int.Parse(r["ToYear"])) - int.Parse(r["FromYear"]) + 1)).Select(year => new XElement(ns + "AtlasFormBoxRow", new XElement(ns + "Year", year.ToString(CultureInfo.InvariantCulture)),
							new XElement(ns + "Type", r["Type"]), new XElement(ns + "BoxCode", r["BoxCode"]), new XElement(ns + "TFCBoxCode", r["TFCBoxCode"]),
							new XElement(ns + "DataType", r["DataType"]), new XElement(ns + "Summable", r["Summable"])))));
				}
			}
			return null;
		}

		private IEnumerable<Dictionary<string, string>> Rows(string file)
		{
			return TabSeparatedRows(DataFile(System.IO.Path.Combine("gsservice", file)));
		}
	}
}
