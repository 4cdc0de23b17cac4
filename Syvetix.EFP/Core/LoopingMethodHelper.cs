using System.Collections.Generic;
using System.Linq;

namespace Syvetix.EFP
{
	/// <summary>Walks the local rows of the filings that total across several localities of one collector.</summary>
	public static class LoopingMethodHelper
	{
		public const string KentonCountyCollection = "US-KY-KentonCountyCollection";

		/// <summary>The employee amounts of the federal W-2 file that go in the optional RO record.</summary>
		public static readonly string[] OptionalFederalEFW2Fields =
		{
			"AllocatedTips", "Box12A", "Box12B", "Box12R", "Box12S", "Box12T", "Box12M", "Box12N", "Box12Z", "Box12CC", "Box12EE", "Box12GG", "Box12HH",
			"PuertoRicoWages", "PuertoRicoCommissions", "PuertoRicoAllowances", "PuertoRicoTips", "PuertoRicoTaxWithheld",
			"RetirementFundAnnualContribution", "VIGuamOtherWages", "VIGuamOtherTaxWithheld"
		};

		/// <summary>
		/// One row per employee withheld for a locality that Kenton County collects for: the employee's first such
		/// locality (ReadableJurisdiction, CityTaxRate, FeeDue) and, in AllOtherJurs, every such locality with its
		/// earnings, rate and fee.
		/// </summary>
		public static IEnumerable<Dictionary<string, object>> ForEachSpecialKentonCountyWithholdingWithLocalInfo(IDataProvider dataProvider, string companyID)
		{
			var rows = dataProvider.EmployeeForLocal(companyID, null, "KY", KentonCountyCollection);
			var result = new List<Dictionary<string, object>>();
			foreach (var employeeRows in rows.GroupBy(r => r.GetString("EmployeeID")))
			{
				var first = employeeRows.First();
				var all = new Dictionary<string, Dictionary<string, decimal>>();
				foreach (var row in employeeRows)
				{
					string locality = Locality(row);
					Dictionary<string, decimal> sums;
					if (!all.TryGetValue(locality, out sums))
						all[locality] = sums = new Dictionary<string, decimal>
						{
							{ "TotalEarnings", 0m }, { "ExcludedEarnings", 0m }, { "SubjectEarnings", 0m },
							{ "CityTaxRate", row.GetDecimal("CityTaxRate") }, { "FeeDue", 0m }
						};
					sums["TotalEarnings"] += row.GetDecimal("TotalEarnings");
					sums["ExcludedEarnings"] += row.GetDecimal("ExcludedEarnings");
					sums["SubjectEarnings"] += row.GetDecimal("SubjectEarnings");
					sums["FeeDue"] += row.GetDecimal("FeeDue");
				}
				result.Add(new Dictionary<string, object>
				{
					{ "EmployeeID", employeeRows.Key },
					{ "ReadableJurisdiction", Locality(first) },
					{ "CityTaxRate", first.GetDecimal("CityTaxRate") },
					{ "FeeDue", first.GetDecimal("FeeDue") },
					{ "AllOtherJurs", all }
				});
			}
			return result;
		}

		/// <summary>
		/// Every Ohio local row of the employees who have Cincinnati ("CINCI") withholding: their Cincinnati rows and
		/// the rows of the other localities (residency credit), each with EmployeeID and OHEntityAlphaCode.
		/// </summary>
		public static IEnumerable<Dictionary<string, object>> ForEachSpecialCincinnatiAnnualWithholdingWithLocalInfo(IDataProvider dataProvider, string companyID)
		{
			var rows = dataProvider.EmployeeForLocal(companyID, null, "OH");
			var cincinnatiEmployees = new HashSet<string>(rows.Where(r => r.GetString("OHEntityAlphaCode") == "CINCI").Select(r => r.GetString("EmployeeID")));
			return rows.Where(r => cincinnatiEmployees.Contains(r.GetString("EmployeeID")) && r.GetString("OHEntityAlphaCode") != null).ToList();
		}

		private static string Locality(Dictionary<string, object> row)
		{
			return row.GetString("LocalityName") ?? row.GetString("MunicipalityCode") ?? row.GetString("LocalJurisdiction");
		}
	}
}
