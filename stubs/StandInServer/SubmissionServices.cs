// STAND-IN: the maker's submission operations: the GS service's e-file operations (upload a file, the last submission
// of a return, a submission's status, cancelling a 94x), the EFP service's status of a submission for the history
// viewer, the 94x forms service (a 94x built and sent from the company's
// filing snapshot, data/submissions/snapshots.txt) and the GSAPI's snapshot validation. The server keeps each submission
// it accepts, under an id it hands out, for as long as it runs, and answers from what it holds.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Syvetix.StandIn
{
	/// <summary>A submission the server accepted.</summary>
	public class Submission
	{
		private static readonly List<Submission> held = new List<Submission>();

		public string ID, TheirID, CompanyName, TaxType, SubType, ContactEmail, ReceiptID;
		public int ParentCompanyID;
		public DateTime RepDate, Received;
		public bool Test;
		public byte[] File;

		/// <summary>Keeps a submission under the next id ("EFP" and a number).</summary>
		public static Submission Hold(Submission s)
		{
			lock (held)
			{
				s.ID = "EFP" + (1001 + held.Count);
				s.Received = DateTime.Now;
				if ((s.TaxType + s.SubType).Contains("1095"))
					s.ReceiptID = "1095C-" + s.Received.ToString("yyyyMMdd") + "-" + s.ID;
				held.Add(s);
			}
			return s;
		}

		public static Submission Find(string id)
		{
			lock (held)
				return held.FirstOrDefault(s => s.ID == id);
		}

		public static Submission Last(int parentCompanyID, string theirID, string type, DateTime repDate)
		{
			lock (held)
				return held.Where(s => s.ParentCompanyID == parentCompanyID && s.TheirID == theirID && s.RepDate.Date == repDate.Date
					&& (s.SubType == type || s.TaxType == type)).OrderBy(s => s.Received).LastOrDefault();
		}

		/// <summary>The CRM contacts' e-mail addresses of a parent company (data/gsapi/companies.xml), and whether it is in-house.</summary>
		public static XElement Company(string dataDirectory, int parentCompanyID)
		{
			return XDocument.Load(System.IO.Path.Combine(dataDirectory, "gsapi", "companies.xml")).Root.Elements("company")
				.FirstOrDefault(c => (int)c.Attribute("parentCompanyID") == parentCompanyID);
		}

		public static bool IsContact(string dataDirectory, int parentCompanyID, string email)
		{
			XElement company = Company(dataDirectory, parentCompanyID);
			return company != null && email != null && company.Elements("contact").Any(c => string.Equals((string)c.Attribute("email"), email.Trim(), StringComparison.OrdinalIgnoreCase));
		}
	}

	public class GSSubmissionService : Service
	{
		public override string Path { get { return "/webservices/gsservice/gsservice.asmx"; } }

		public override XElement Call(string operation, XElement request)
		{
			XNamespace ns = request.Name.Namespace;
			switch (operation)
			{
				case "IsInHouse":
				{
					XElement company = Submission.Company(DataDirectory, int.Parse(Arg(request, "parentcompanyid")));
					return Result(request, company != null && (bool?)company.Attribute("inHouse") == true ? "true" : "false");
				}
				case "GetLastEFileSubmission":
				{
					XElement e = request.Elements().First(x => x.Name.LocalName == "einfo");
					Func<string, string> field = n => e.Elements().Where(x => x.Name.LocalName == n).Select(x => x.Value).FirstOrDefault();
					Submission last = Submission.Last(int.Parse(field("ParentCompanyID")), field("TheirID"), string.IsNullOrEmpty(field("SubType")) ? field("TaxType") : field("SubType"),
						DateTime.Parse(field("RepDate"), CultureInfo.InvariantCulture));
					return Result(request, (last == null ? DateTime.MinValue : last.Received).ToString("s"));
				}
				case "UploadSubmission":
				{
					// Refused: a file that is empty, or sent in the name of someone the company has no contact for.
					int company = int.Parse(Arg(request, "CompanyID"));
					byte[] file = Convert.FromBase64String(Arg(request, "fileToSubmit") ?? "");
					string error = file.Length == 0 ? "The file is empty." :
						!Submission.IsContact(DataDirectory, company, Arg(request, "contactEmail")) ? "The e-mail address " + Arg(request, "contactEmail") + " is not on record for this company." : null;
					string id = "";
					if (error == null)
						id = Submission.Hold(new Submission { ParentCompanyID = company, TheirID = company.ToString(), CompanyName = Arg(request, "CompanyName"), TaxType = Arg(request, "taxType"),
							SubType = Arg(request, "subType"), RepDate = DateTime.Parse(Arg(request, "repDate"), CultureInfo.InvariantCulture), ContactEmail = Arg(request, "contactEmail"),
							Test = Arg(request, "isTest") == "true", File = file }).ID;
					XElement answer = Result(request, id);
					answer.Add(new XElement(ns + "error", error ?? ""));
					return answer;
				}
				case "Get94xSubStatus":
				{
					// Held submissions are received at once; an unknown id was never sent.
					Submission s = Submission.Find(Arg(request, "GSid"));
					XElement answer = Result(request, s == null ? "Aborted" : "Submitted");
					answer.Add(new XElement(ns + "errorString", s == null ? "There is no submission " + Arg(request, "GSid") + "." : ""));
					return answer;
				}
				case "Cancel94xSubsmission":
					// A submission is received as it is sent, so there is none left to cancel.
					return Result(request, "false");
				case "GetGenericEFileStatus":
				{
					Submission s = Submission.Find(Arg(request, "submissionid"));
					var status = new List<KeyValuePair<string, string>>();
					if (s != null)
					{
						status.Add(new KeyValuePair<string, string>("SubmissionID", s.ID));
						status.Add(new KeyValuePair<string, string>("Status", s.Test ? "Received (test)" : "Received"));
						status.Add(new KeyValuePair<string, string>("Received", s.Received.ToString("s")));
						status.Add(new KeyValuePair<string, string>("Return", (s.SubType ?? s.TaxType) + " for " + s.RepDate.ToString("yyyy-MM-dd")));
						status.Add(new KeyValuePair<string, string>("Size", s.File.Length + " bytes"));
						if (s.ReceiptID != null)
						{
							status.Add(new KeyValuePair<string, string>("ReceiptID", s.ReceiptID));
							status.Add(new KeyValuePair<string, string>("Acknowledgement", new XElement("Acknowledgement", new XElement("ReceiptId", s.ReceiptID),
								new XElement("SubmissionId", s.ID), new XElement("Status", "Accepted")).ToString()));
						}
					}
					XElement answer = Result(request, s != null ? "true" : "false");
					answer.Add(new XElement(ns + "names", status.Select(p => new XElement(ns + "string", p.Key))),
						new XElement(ns + "vals", status.Select(p => new XElement(ns + "string", p.Value))));
					return answer;
				}
			}
			return null;
		}
	}

	public class EFPSubmissionService : Service
	{
		public override string Path { get { return "/EFPWebService"; } }

		/// <summary>A submission by its id or its friendly id ("FGS" and the number padded to eight digits).</summary>
		private static Submission Find(string id)
		{
			int number;
			if (id != null && id.StartsWith("FGS") && int.TryParse(id.Substring(3), out number))
				id = "EFP" + number;
			return Submission.Find(id);
		}

		public override XElement Call(string operation, XElement request)
		{
			switch (operation)
			{
				case "GetSubmissionInfoFromFriendlySubmissionID":
				{
					Submission s = Find(Arg(request, "friendlySubmissionID"));
					return Result(request, s == null ? "" : s.ID + " " + (s.SubType ?? s.TaxType) + " " + s.RepDate.ToString("yyyy-MM-dd") + " received " + s.Received.ToString("s"));
				}
				case "GetHTMLForTFCHistory":
				{
					Submission s = Find(Arg(request, "submissionID"));
					XElement html = s == null ? new XElement("HTML", "There is no submission " + Arg(request, "submissionID") + ".")
						: new XElement("HTML", new XElement("table",
							new XElement("tr", new XElement("td", "Submission"), new XElement("td", s.ID)),
							new XElement("tr", new XElement("td", "Return"), new XElement("td", (s.SubType ?? s.TaxType) + " for the period ending " + s.RepDate.ToString("yyyy-MM-dd"))),
							new XElement("tr", new XElement("td", "Status"), new XElement("td", (s.Test ? "Received (test) on " : "Received on ") + s.Received.ToString("s")))));
					return Result(request, html.ToString(SaveOptions.DisableFormatting));
				}
			}
			return null;
		}
	}

	public class Forms94xService : Service
	{
		public override string Path { get { return "/webservices/forms94xservice/forms94xservice.asmx"; } }

		/// <summary>The id of the company's filing snapshot of the form for the quarter of the date, or 0.</summary>
		internal static int SnapshotID(string dataDirectory, string parentCompanyID, string theirCompanyID, string atlasFormID, DateTime date)
		{
			DateTime quarterEnd = new DateTime(date.Year, (date.Month - 1) / 3 * 3 + 3, 1).AddMonths(1).AddDays(-1);
			return TabSeparatedRows(System.IO.Path.Combine(dataDirectory, "submissions", "snapshots.txt"))
				.Where(r => r["parentCompanyID"] == parentCompanyID && r["theirCompanyID"] == theirCompanyID && r["atlasFormID"] == atlasFormID
					&& DateTime.Parse(r["periodEnd"], CultureInfo.InvariantCulture) == quarterEnd)
				.Select(r => int.Parse(r["snapshotID"])).FirstOrDefault();
		}

		public override XElement Call(string operation, XElement request)
		{
			switch (operation)
			{
				case "GetExistingFilingSnapshotID":
					return Result(request, SnapshotID(DataDirectory, Arg(request, "parentCompanyID"), Arg(request, "theirCompanyID"), Arg(request, "atlasFormID"),
						DateTime.Parse(Arg(request, "reportingDate"), CultureInfo.InvariantCulture)).ToString());
				case "BuildAndSubmitFilingSnapshot3":
				{
					// The return is built from the snapshot, which must be the company's for that form and quarter.
					DateTime date = DateTime.Parse(Arg(request, "reportingDate"), CultureInfo.InvariantCulture);
					string snapshot = Arg(request, "filingSnapshotID");
					if (snapshot == "0" || SnapshotID(DataDirectory, Arg(request, "parentCompanyID"), Arg(request, "theirCompanyID"), Arg(request, "atlasFormID"), date).ToString() != snapshot)
						return new XElement(Soap + "Fault", new XElement("faultcode", "soap:Server"),
							new XElement("faultstring", "There is no filing snapshot " + snapshot + " of this company for the period ending " + date.ToString("yyyy-MM-dd") + "."));
					string subType = Arg(request, "atlasFormID") == "5" ? "940" : "941";
					return Result(request, Submission.Hold(new Submission { ParentCompanyID = int.Parse(Arg(request, "parentCompanyID")), TheirID = Arg(request, "theirCompanyID"),
						TaxType = "94x", SubType = subType, RepDate = date, Test = Arg(request, "sendTest") == "true",
						File = System.Text.Encoding.UTF8.GetBytes("filing snapshot " + snapshot + " as " + subType + ", CRM contact " + Arg(request, "crmContactID")) }).ID);
				}
			}
			return null;
		}
	}

	public class GSAPISubmissionService : Service
	{
		public override string Path { get { return "/GSAPI"; } }

		public override string Get(string method, string path, string query, string body)
		{
			if (!path.Trim('/').Equals("gsc/validatefilingsnapshot", StringComparison.OrdinalIgnoreCase))
				return null;
			var args = query.Split('&').Select(p => p.Split(new[] { '=' }, 2)).ToDictionary(p => Uri.UnescapeDataString(p[0]).ToLowerInvariant(), p => p.Length > 1 ? Uri.UnescapeDataString(p[1]) : "");
			DateTime date = DateTime.Parse(args["reportingdate"], CultureInfo.InvariantCulture);
			bool valid = args["snapshotid"] != "0" && Forms94xService.SnapshotID(DataDirectory, args["parentcompanyid"], args["theircompanyid"], args["atlasefilingid"], date).ToString() == args["snapshotid"];
			return "{\"SnapshotID\":" + args["snapshotid"] + ",\"IsValid\":" + (valid ? "true" : "false") + "}";
		}
	}
}
