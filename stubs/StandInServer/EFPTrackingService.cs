// STAND-IN: the maker's EFP web service, for the operations that load and save a company's deadline
// tracking records. What is saved is kept in memory per company while the server runs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Syvetix.StandIn
{
	public class EFPTrackingService : Service
	{
		private readonly Dictionary<string, List<XElement>> saved = new Dictionary<string, List<XElement>>();
		private int lastID;

		public override string Path { get { return "/EFPWebService"; } }

		public override XElement Call(string operation, XElement request)
		{
			switch (operation)
			{
				case "GetFilingTrackingInfosForCompany":
					return Load(request, "FilingTrackingInfo");
				case "GetPaymentTrackingInfosForCompany":
					return Load(request, "PaymentTrackingInfo");
				case "SaveFilingTrackingInfosForCompany":
					return Save(request, "FilingTrackingInfo");
				case "SavePaymentTrackingInfosForCompany":
					return Save(request, "PaymentTrackingInfo");
			}
			return null;
		}

		private static string Key(XElement request, string kind)
		{
			return kind + "|" + Arg(request, "parentCompanyID") + "|" + Arg(request, "theirCompanyID");
		}

		/// <summary>The company's records of that kind, narrowed by type and jurisdiction when they are given.</summary>
		private XElement Load(XElement request, string kind)
		{
			string type = Arg(request, "type"), jurisdiction = Arg(request, "jurisdiction");
			List<XElement> records;
			lock (saved)
				records = saved.TryGetValue(Key(request, kind), out records) ? records.ToList() : new List<XElement>();
			return Result(request, new XAttribute(XNamespace.Xmlns + "a", EFPWebService.Contracts), new XAttribute(XNamespace.Xmlns + "i", EFPWebService.Xsi),
				records.Where(r => string.IsNullOrEmpty(type) || Member(r, "Type") == type)
					.Where(r => string.IsNullOrEmpty(jurisdiction) || Member(r, "Jurisdiction") == jurisdiction)
					.Select(r => new XElement(r)));
		}

		/// <summary>
		/// Stores the records: a record with ID 0 is new and gets the next ID, one with an ID replaces
		/// the stored one; with replaceAll the records not sent are dropped.
		/// </summary>
		private XElement Save(XElement request, string kind)
		{
			XElement array = request.Elements().First(e => e.Name.LocalName == "trackingInfos");
			bool replaceAll = Arg(request, "replaceAll") == "true";
			string idName = kind.Replace("Info", "ID");
			lock (saved)
			{
				List<XElement> records;
				if (!saved.TryGetValue(Key(request, kind), out records) || replaceAll)
					records = new List<XElement>();
				foreach (XElement sent in array.Elements())
				{
					XElement record = new XElement(EFPWebService.Contracts + kind, sent.Elements().Select(e => new XElement(EFPWebService.Contracts + e.Name.LocalName, e.Attributes().Where(a => !a.IsNamespaceDeclaration), e.Value)));
					XElement id = record.Elements().First(e => e.Name.LocalName == idName);
					if (id.Value == "0")
						id.Value = (++lastID).ToString();
					records.RemoveAll(r => Member(r, idName) == id.Value);
					records.Add(record);
				}
				saved[Key(request, kind)] = records;
			}
			return new XElement(request.Name.Namespace + (request.Name.LocalName + "Response"));
		}

		private static string Member(XElement record, string name)
		{
			XElement member = record.Elements().FirstOrDefault(e => e.Name.LocalName == name);
			return member == null ? null : member.Value;
		}
	}
}
