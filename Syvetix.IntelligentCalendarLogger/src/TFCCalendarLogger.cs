using System;
using GSClientSecurityCommon.GSSecureService;
using Syvetix.GSUtils;

namespace Syvetix.IntelligentCalendarLogger
{
	/// <summary>The company whose calendar is in use; the latest one made is the Instance every screen logs for.</summary>
	public class CompanyCalendarInfo
	{
		public static CompanyCalendarInfo Instance { get; private set; }

		public int ParentCompanyID { get; private set; }
		public string TheirID { get; private set; }
		public string TheirCompanyName { get; private set; }
		public int AccountingPackageID { get; private set; }

		public CompanyCalendarInfo(int parentCompanyID, string theirID, string theirCompanyName, int accountingPackageID)
		{
			ParentCompanyID = parentCompanyID;
			TheirID = theirID;
			TheirCompanyName = theirCompanyName;
			AccountingPackageID = accountingPackageID;
			Instance = this;
		}
	}

	/// <summary>Records what the user does with the tax calendar (opened, enabled, filed, ...) in the program's log.</summary>
	public static class TFCCalendarLogger
	{
		public static void Log(IntelligentCalendarAction action, CompanyCalendarInfo company)
		{
			Log(action, company, null, null);
		}

		public static void Log(IntelligentCalendarAction action, CompanyCalendarInfo company, TrackerCollection tracker, FilingPaymentCollection filingOrPayment)
		{
			string line = "Calendar action " + action;
			if (company != null)
				line += string.Format(" for company {0} ({1}, parent company {2}, package {3})", company.TheirCompanyName, company.TheirID, company.ParentCompanyID, company.AccountingPackageID);
			if (tracker != null)
				line += string.Format(": {0} {1}", tracker.FilingJurisdiction, tracker.FilingType);
			if (filingOrPayment != null)
				line += string.Format(", spec {0} ({1})", filingOrPayment.SpecID, filingOrPayment.FilingOrPayment);
			Logger.WriteToLog(line);
		}
	}
}
