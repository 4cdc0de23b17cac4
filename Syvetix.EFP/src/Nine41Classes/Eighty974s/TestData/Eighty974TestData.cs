/*
 * Serves fixed test records as string-keyed dictionaries, one set for 8974 filings and one for
 * employer payroll tax elections. Eighty974ID links the two sets: each election's allocated credit
 * matches the maximum credit on the filing with the same ID. Both queries are lazy iterators, so
 * the filtering only runs when a caller enumerates the result. Each enumeration builds new
 * dictionaries, so a caller can change one record without affecting later reads.
 */
using Syvetix.EFP.Nine41Classes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Syvetix.EFP.Nine41Classes.Eighty974s.TestData
{
	public abstract class Eighty974TestData
	{
		/// <summary>
		/// Both filing records carry this CompanyID, so Eighty974s returns both for it and nothing
		/// for any other ID.
		/// </summary>
		private static readonly string testCompanyIDFromTestScenarioXML = "CompID_0";

		public static IEnumerable<Dictionary<string, object>> Eighty974s(string companyID)
		{
			var q =
				from e in GetTest8974s()
				where e.GetString("CompanyID") == companyID
				select e;

			foreach (var eighty974 in q) { yield return eighty974; }
		}

		/// <summary>
		/// Election 1 links to the filing with ID 1 and election 2 to the filing with ID 2.
		/// </summary>
		public static IEnumerable<Dictionary<string, object>> EmployerPayrollTaxElections(int eighty974ID)
		{
			var q =
				from e in GetTestEmployerPayrollTaxElections()
				where e.GetInt("Eighty974ID") == eighty974ID
				select e;

			foreach (var employerPayrollTaxElection in q) { yield return employerPayrollTaxElection; }
		}

		private static IEnumerable<Dictionary<string, object>> GetTest8974s()
		{
			yield return Get8974One();
			yield return Get8974Two();
		}

		private static IEnumerable<Dictionary<string, object>> GetTestEmployerPayrollTaxElections()
		{
			yield return GetEmployerPayrollTaxElectionsOne();
			yield return GetEmployerPayrollTaxElectionsTwo();
		}

		/// <summary>
		/// The adjusted social security tax here is half the tax amount, 497 to 248.50, and the
		/// credit amount equals that adjusted value.
		/// </summary>
		private static Dictionary<string, object> Get8974One()
		{
			return new Dictionary<string, object>()
			{
				{ "CompanyID", testCompanyIDFromTestScenarioXML },
				{ "Eighty974ID", 1 },
				{ "EIN", "00-3222220" },
				{ "BusinessNameLine1", "Marty Azalea" },
				{ "MaximumAllowablePayrollTaxCredit", 3975.25m },
				{ "SocialSecurityTaxAmount", 497m },
				{ "AdjustedSocialSecurityTax", 248.50m },
				{ "PayrollTaxCreditAmount", 248.50m },
			};
		}

		/// <summary>
		/// This record keeps the same ratio: 746.48 halves to 373.24.
		/// </summary>
		private static Dictionary<string, object> Get8974Two()
		{
			return new Dictionary<string, object>()
			{
				{ "CompanyID", testCompanyIDFromTestScenarioXML },
				{ "Eighty974ID", 2 },
				{ "EIN", "00-3234567" },
				{ "BusinessNameLine1", "Plumerna Partnership" },
				{ "MaximumAllowablePayrollTaxCredit", 2050.25m },
				{ "SocialSecurityTaxAmount", 746.48m },
				{ "AdjustedSocialSecurityTax", 373.24m },
				{ "PayrollTaxCreditAmount", 373.24m },
			};
		}

		/// <summary>
		/// The remaining credit starts equal to the allocated credit, 3975.25.
		/// </summary>
		private static Dictionary<string, object> GetEmployerPayrollTaxElectionsOne()
		{
			return new Dictionary<string, object>()
			{
				{ "Eighty974ID", 1 },
				{ "EndDate", new DateTime(2019, 12, 31) },
				{ "ReturnType", "1040" },
				{ "ReturnFiledDate", new DateTime(2020, 3, 15) },
				{ "PayrollTaxCreditAllocatedAmount", 3975.25m },
				{ "RemainingPayrollTaxCreditAmount", 3975.25m }
			};
		}

		private static Dictionary<string, object> GetEmployerPayrollTaxElectionsTwo()
		{
			return new Dictionary<string, object>()
			{
				{ "Eighty974ID", 2 },
				{ "EndDate", new DateTime(2019, 12, 31) },
				{ "ReturnType", "1040" },
				{ "ReturnFiledDate", new DateTime(2020, 3, 15) },
				{ "PayrollTaxCreditAllocatedAmount", 2050.25m },
				{ "RemainingPayrollTaxCreditAmount", 2050.25m }
			};
		}
	}
}
