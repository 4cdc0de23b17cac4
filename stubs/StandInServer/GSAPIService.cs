// STAND-IN: the maker's GSAPI (REST) service. Answers the routes the program asks for (the ads, the
// forms-only check, the CRM contact look-up, the calendar's action log) from data/gsapi/ads.xml and companies.xml.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace Syvetix.StandIn
{
	public class GSAPIService : Service
	{
		public override string Path { get { return "/GSAPI"; } }

		public override string Get(string method, string path, string query, string body)
		{
			string[] parts = path.Trim('/').Split('/');
			if (parts.Length < 2 || !parts[0].Equals("gsc", StringComparison.OrdinalIgnoreCase))
				return null;
			Dictionary<string, string> args = Query(query);
			switch (parts[1].ToLowerInvariant())
			{
				case "getads":
					return Ads(int.Parse(parts[2]));
				case "getisyefonlyparentcompanyid":
					XElement company = Company(int.Parse(parts[2]));
					return (company != null && (bool)company.Attribute("formsOnly")) ? "true" : "false";
				case "getcrmcontactid":
					return ContactID(int.Parse(args["parentCompanyID"]), args["contactEmail"]);
				case "logcalendaraction":
					// A calendar action is taken for a known company that names the action.
					return (Company(int.Parse(args["parentCompanyID"])) != null && args.ContainsKey("action")) ? "true" : "false";
				default:
					return null;
			}
		}

		/// <summary>The ads shown to a parent company, as a JSON list of TFCAdvertisementsDto.</summary>
		private string Ads(int parentCompanyID)
		{
			XDocument ads = XDocument.Load(DataFile("gsapi/ads.xml"));
			IEnumerable<string> items = ads.Root.Elements("ad")
				.Where(a => (string)a.Attribute("parentCompanyIDs") == "*" ||
					((string)a.Attribute("parentCompanyIDs")).Split(',').Contains(parentCompanyID.ToString()))
				.Select(a => string.Format("{{\"Advertisements\":{{\"imageBytes\":\"{0}\",\"url\":\"{1}\",\"rotationSeconds\":{2}}}}}",
					Convert.ToBase64String(File.ReadAllBytes(DataFile("gsapi/" + (string)a.Attribute("image")))),
					(string)a.Attribute("url"), (int)a.Attribute("rotationSeconds")));
			return "[" + string.Join(",", items) + "]";
		}

		private XElement Company(int parentCompanyID)
		{
			return XDocument.Load(DataFile("gsapi/companies.xml")).Root.Elements("company")
				.FirstOrDefault(c => (int)c.Attribute("parentCompanyID") == parentCompanyID);
		}

		/// <summary>The CRM id of the company's contact with that e-mail address, or "null".</summary>
		private string ContactID(int parentCompanyID, string email)
		{
			XElement company = Company(parentCompanyID);
			XElement contact = company == null || email == null ? null : company.Elements("contact")
				.FirstOrDefault(c => string.Equals((string)c.Attribute("email"), email.Trim(), StringComparison.OrdinalIgnoreCase));
			return contact == null ? "null" : (string)contact.Attribute("id");
		}

		private static Dictionary<string, string> Query(string query)
		{
			var args = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			foreach (string pair in query.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
			{
				int eq = pair.IndexOf('=');
				string name = Uri.UnescapeDataString(eq < 0 ? pair : pair.Substring(0, eq));
				args[name] = eq < 0 ? "" : Uri.UnescapeDataString(pair.Substring(eq + 1).Replace('+', ' '));
			}
			return args;
		}
	}
}
