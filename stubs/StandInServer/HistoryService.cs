// STAND-IN: the maker's EFP web service, for the two operations that the filing history's viewer calls: the
// submission a friendly id names, and the HTML page of a submission's status. It answers from the submissions the
// server holds (data/history/Submissions.txt, one row a submission); a submission it doesn't hold is left to the
// other services of the path.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Xml.Linq;

namespace Syvetix.StandIn
{
	public class EFPHistoryService : Service
	{
		public override string Path { get { return "/EFPWebService"; } }

		public override XElement Call(string operation, XElement request)
		{
			switch (operation)
			{
				case "GetSubmissionInfoFromFriendlySubmissionID":
				{
					Dictionary<string, string> s = Find(Arg(request, "friendlySubmissionID"));
					return s == null ? null : Result(request, s["SubmissionID"]);
				}
				case "GetHTMLForTFCHistory":
				{
					Dictionary<string, string> s = Find(Arg(request, "submissionID"));
					if (s == null)
						return null;
					DateTime repDate = DateTime.Parse(s["RepDate"], CultureInfo.InvariantCulture);
					DateTime received = DateTime.Parse(s["Received"], CultureInfo.InvariantCulture);
					var rows = new[]
					{
						new[] { "Submission", s["SubmissionID"] }, new[] { "Company", s["CompanyName"] },
						new[] { "Return", (s["SubType"].Length > 0 ? s["SubType"] : s["TaxType"]) + " for the period ending " + repDate.ToString("MM/dd/yyyy") },
						new[] { "Received", received.ToString("MM/dd/yyyy HH:mm") }, new[] { "Status", s["Status"] }
					};
					return Result(request, "<HTML><BODY><TABLE>" + string.Concat(rows.Select(r => "<TR><TD>" + WebUtility.HtmlEncode(r[0]) + "</TD><TD>" + WebUtility.HtmlEncode(r[1]) + "</TD></TR>")) + "</TABLE></BODY></HTML>");
				}
			}
			return null;
		}

		/// <summary>The submission of an id as the service hands it out ("EFP501") or in its friendly form ("FGS00000501").</summary>
		private Dictionary<string, string> Find(string id)
		{
			id = (id ?? "").Trim();
			if (id.StartsWith("FGS"))
				id = "EFP" + id.Substring(3).TrimStart('0');
			return TabSeparatedRows(DataFile(System.IO.Path.Combine("history", "Submissions.txt"))).FirstOrDefault(r => r["SubmissionID"] == id);
		}
	}
}
