using System;
using System.ServiceModel;
using System.Threading;
using GSC.Messenger.Manager;
using GSClientSecurityCommon.GSSecureService;
using Syvetix.GSUtils;

namespace Syvetix.IntelligentCalendarLogger
{
	/// <summary>
	/// The company the tax calendar works for. The program makes one when it knows its
	/// registration; that one is the Instance every calendar action is logged for.
	/// </summary>
	public class CompanyCalendarInfo
	{
		public static CompanyCalendarInfo Instance { get; private set; }

		public CompanyCalendarInfo(int parentCompanyID, string theirID, string theirCompanyName, int accountingPackageID)
		{
			ParentCompanyID = parentCompanyID;
			TheirID = theirID;
			TheirCompanyName = theirCompanyName;
			AccountingPackageID = accountingPackageID;
			Instance = this;
		}

		public int ParentCompanyID { get; private set; }
		public string TheirID { get; private set; }
		public string TheirCompanyName { get; private set; }
		public int AccountingPackageID { get; private set; }
	}

	/// <summary>
	/// Tells the maker's GSAPI what the user did in the tax calendar (opened a calendar, completed,
	/// enabled or disabled a deadline, added a tracker, ...). It sends in the background and only
	/// logs a failure: the calendar never waits for it nor fails by it.
	/// </summary>
	public static class TFCCalendarLogger
	{
		public static void Log(IntelligentCalendarAction action, CompanyCalendarInfo company)
		{
			Log(action, company, null, null);
		}

		public static void Log(IntelligentCalendarAction action, CompanyCalendarInfo company, TrackerCollection tracker, FilingPaymentCollection filingPayment)
		{
			if (company == null)
			{
				Logger.WriteToLog("Calendar action " + action + " not logged: no company is known yet.");
				return;
			}
			string route = "gsc/logcalendaraction?parentCompanyID=" + company.ParentCompanyID
				+ "&theirCompanyID=" + Escape(company.TheirID)
				+ "&companyName=" + Escape(company.TheirCompanyName)
				+ "&accountingPackageID=" + company.AccountingPackageID
				+ "&action=" + action
				+ "&appGuid=" + TFCCommon.Common.AppGuid;
			if (tracker != null)
				route += "&filingType=" + Escape(tracker.FilingType) + "&filingJurisdiction=" + Escape(tracker.FilingJurisdiction);
			if (filingPayment != null)
				route += "&specID=" + filingPayment.SpecID + "&filingOrPayment=" + Escape(filingPayment.FilingOrPayment);
			ThreadPool.QueueUserWorkItem(state => Send(company.ParentCompanyID, route));
		}

		private static void Send(int parentCompanyID, string route)
		{
			try
			{
				GSAPIMessenger.GetResult(parentCompanyID, route);
			}
			catch (Exception ex)
			{
				Logger.WriteToLog(ex, "The calendar action could not be logged: " + route);
			}
		}

		private static string Escape(string value)
		{
			return Uri.EscapeDataString(value ?? "");
		}
	}
}
