using System;

namespace Syvetix
{
	/// <summary>
	/// A filing as the history names it (jurisdiction abbreviation, tax type, subtype) in the tax-data names: the
	/// Atlas jurisdiction ("US", "US-IL", "US-PA-xxx"), the Atlas type ("Withholding", "Unemployment", "Annual
	/// Withholding", "New Hire", ...) and the media type of the filing ("941", "940", "SUTA", "W2", "1099", "NewHire").
	/// </summary>
	public class JurType
	{
		public JurType(string jurisdiction, string type, string subType)
		{
			string jur = (jurisdiction ?? "").Trim().ToUpperInvariant();
			string t = (type ?? "").Trim();
			string sub = (subType ?? "").Trim();

			if (jur == "US" || jur == "FED" || jur == "FEDERAL")
				AtlasJurisdiction = "US";
			else if (jur.StartsWith("US-"))
				AtlasJurisdiction = jur;
			else if (jur.Length <= 2)
				AtlasJurisdiction = "US-" + jur;
			else
				AtlasJurisdiction = "US-" + jur.Substring(0, 2) + "-" + jur.Substring(2).Trim('-', ' ');
			bool federal = AtlasJurisdiction == "US";

			string lower = t.ToLowerInvariant().Replace("-", "").Replace(" ", "");
			if (t.Contains("1099") || sub.Contains("1099"))
			{
				AtlasType = t;
				CrmMagMediaType = "1099";
			}
			else if (lower.StartsWith("unemployment") || lower == "suta" || (federal && sub == "940"))
			{
				AtlasType = "Unemployment";
				CrmMagMediaType = federal ? "940" : "SUTA";
			}
			else if (lower == "w2" || lower == "localw2" || lower == "annualwithholding" || lower.Contains("reconciliation"))
			{
				AtlasType = "Annual Withholding";
				CrmMagMediaType = "W2";
			}
			else if (lower.StartsWith("withholding") || lower == "94x" || lower == "localother" || (federal && sub.StartsWith("94")))
			{
				AtlasType = "Withholding";
				CrmMagMediaType = federal ? (sub.Length > 0 ? sub : "941") : "Withholding";
			}
			else if (lower == "newhire")
			{
				AtlasType = "New Hire";
				CrmMagMediaType = "NewHire";
			}
			else
			{
				AtlasType = t;
				CrmMagMediaType = t;
			}
		}

		public string AtlasJurisdiction { get; private set; }
		public string AtlasType { get; private set; }
		public string CrmMagMediaType { get; private set; }
	}
}
