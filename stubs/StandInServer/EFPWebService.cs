// STAND-IN: the maker's EFP web service (EFPWebService.svc, SOAP), for the operations that the e-file
// totalers and validators call. Every answer is looked up in the data files of data/EFPWebService/.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;

namespace Syvetix.StandIn
{
	public class EFPWebService : Service
	{
		public static readonly XNamespace Contracts = "http://schemas.datacontract.org/2004/07/Syvetix.EFP";
		public static readonly XNamespace NullableArrays = "http://schemas.datacontract.org/2004/07/System";
		public static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";

		public override string Path { get { return "/EFPWebService"; } }

		public override XElement Call(string operation, XElement request)
		{
			switch (operation)
			{
				case "GetRegExForEIN":
					// The account-number pattern of a state for one kind of account; empty when none is known.
					return Result(request, Rows("StateEINPatterns.txt")
						.Where(r => r["Jurisdiction"] == Arg(request, "jurisdiction") && r["StateEINType"] == Arg(request, "stateEINType"))
						.Select(r => r["Pattern"]).FirstOrDefault() ?? "");
				case "GetWageBasesForJurisdictionAndStartDate":
				{
					// The wage bases in force on the start date: the standard base and the lower one (or nil).
					DateTime start = DateTime.Parse(Arg(request, "startDate"), CultureInfo.InvariantCulture);
					var row = InForce(Rows("WageBases.txt").Where(r => r["Jurisdiction"] == Arg(request, "jurisdiction")), start);
					if (row == null)
						return Result(request, new XAttribute(Xsi + "nil", true));
					return Result(request, new XAttribute(XNamespace.Xmlns + "a", NullableArrays), new XAttribute(XNamespace.Xmlns + "i", Xsi),
						Decimal(NullableArrays + "decimal", row["WageBase"]), Decimal(NullableArrays + "decimal", row["LowerWageBase"]));
				}
				case "Get940StateCreditReductionRates":
					return Result(request, new XAttribute(XNamespace.Xmlns + "a", Contracts),
						Rows("CreditReductionRates.txt").Where(r => r["Year"] == Arg(request, "year"))
							.Select(r => new XElement(Contracts + "StateCreditReductionRate",
								new XElement(Contracts + "ReductionRate", r["ReductionRate"]),
								new XElement(Contracts + "State", r["State"]))));
				case "GetTaxRates":
				{
					// The rates in force on the date for the jurisdiction, tax type and subtype.
					DateTime date = DateTime.Parse(Arg(request, "date"), CultureInfo.InvariantCulture);
					var row = InForce(Rows("TaxRates.txt").Where(r => r["Jurisdiction"] == Arg(request, "jurisdiction")
						&& r["Type"] == Arg(request, "type") && r["SubType"] == (Arg(request, "subType") ?? "")), date);
					var rates = new List<XElement>();
					if (row != null)
					{
						var rate = new XElement(Contracts + "TaxRate");
						for (int tier = 1; tier <= 4; tier++)
						{
							rate.Add(Decimal(Contracts + ("Tier" + tier + "MaxAmount"), row["Tier" + tier + "MaxAmount"]));
							rate.Add(Decimal(Contracts + ("Tier" + tier + "TaxRate"), row["Tier" + tier + "TaxRate"]));
						}
						rates.Add(rate);
					}
					return Result(request, new XAttribute(XNamespace.Xmlns + "a", Contracts), new XAttribute(XNamespace.Xmlns + "i", Xsi), rates);
				}
				case "GetLocalJurisdictionNameFromLocalJurisdiction":
				{
					string code = Arg(request, "localJurisdiction") ?? "";
					return Result(request, Rows("JurisdictionNames.txt").Where(r => r["Jurisdiction"] == code)
						.Select(r => r["Name"]).FirstOrDefault() ?? code.Split('-').Last());
				}
				case "DoesAZPasswordNeedToBeChanged":
				{
					// Arizona wants a new password every 90 days: true when the workspace still sends the
					// password it has used since more than 90 days ago.
					string hash;
					using (var sha = SHA256.Create())
						hash = BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(Arg(request, "password") ?? ""))).Replace("-", "");
					var row = Rows("AZPasswords.txt").FirstOrDefault(r => r["SourceWorkspaceType"] == Arg(request, "sourceWorkspaceType")
						&& r["SourceWorkspaceID"] == Arg(request, "sourceWorkspaceID"));
					bool old = row != null && string.Equals(row["PasswordSHA256"], hash, StringComparison.OrdinalIgnoreCase)
						&& DateTime.Parse(row["SetOn"], CultureInfo.InvariantCulture).AddDays(90) < DateTime.Today;
					return Result(request, old ? "true" : "false");
				}
			}
			return null;
		}

		private static XElement Decimal(XName name, string value)
		{
			return value == "" ? new XElement(name, new XAttribute(Xsi + "nil", true)) : new XElement(name, value);
		}

		/// <summary>The row with the latest EffectiveDate on or before the date, or null.</summary>
		private static Dictionary<string, string> InForce(IEnumerable<Dictionary<string, string>> rows, DateTime date)
		{
			return rows.Select(r => new { r, from = DateTime.Parse(r["EffectiveDate"], CultureInfo.InvariantCulture) })
				.Where(x => x.from <= date).OrderByDescending(x => x.from).Select(x => x.r).FirstOrDefault();
		}

		/// <summary>The rows of a tab-separated data file whose first line names the columns.</summary>
		private IEnumerable<Dictionary<string, string>> Rows(string file)
		{
			return TabSeparatedRows(DataFile(System.IO.Path.Combine("EFPWebService", file)));
		}
	}
}
