// STAND-IN: the Dynamics GP package's core and filer. The real ones read GP's SQL Server database, which
// can't run here; this one is found by MainForm.LoadComponents for a GP package key (GP2010, GP2013, ...),
// names the company from GPPayrollData.xml and hands in the cached payroll viewer for the tax calendar.
// GP's own e-file wizard is not in this code: it hands in no wizard pages and keeps the return it is asked for.
using System;
using System.IO;
using System.Xml.Linq;
using Syvetix.TalreVia;
using Syvetix.WizardControl;

namespace Syvetix.GPWizard
{
	/// <summary>The return the e-file wizard was last asked to build (InitNewReturn).</summary>
	public class GPReturnState : WizardState
	{
		public int AtlasID;
		public string SubmissionType;
		public string Jurisdiction;
		public string Type;
		public string ReturnName;
		public string AgencyName;
		public DateTime DueDate;
		public DateTime ReportingBeginDate;
		public DateTime ReportingEndDate;
	}

	public class GPCore : IFilingWizard6
	{
		private string id;
		private string server;
		private string companyID;
		private string companyName;
		private int zipCode;
		private object registration;
		private GPPayrollViewerCached payrollViewer;
		private GPReturnState state = new GPReturnState();

		/// <summary>The arguments of a GP start: package key, update-only, SQL server, company database, user, password.</summary>
		public void Init(string[] args)
		{
			id = args.Length > 0 ? args[0] : null;
			if (args.Length < 6 || !SupportsPackage(id))
				throw new ArgumentException("The GP core was not initialized with a GP package key, server, company database, user and password.");
			server = args[2];
			companyID = args[3];
			payrollViewer = new GPPayrollViewerCached();
			XElement company = XElement.Load(Path.Combine(Path.GetDirectoryName(typeof(GPPayrollViewerCached).Assembly.Location), "GPPayrollData.xml"));
			companyName = (string)company.Attribute("CompanyName");
			zipCode = (int?)company.Attribute("ZipCode") ?? 0;
		}

		/// <summary>GP's keys are "GP" and its version (GP2010, GP2015, ...); "gpold" is another package's.</summary>
		public bool SupportsPackage(string ID)
		{
			return ID != null && ID.Length > 2 && ID.StartsWith("GP", StringComparison.OrdinalIgnoreCase) && char.IsDigit(ID[2]);
		}

		public string ID { get { return id; } }
		public string CompanyID { get { return companyID; } }
		public string CompanyName { get { return companyName; } }
		public string DisplayName { get { return companyName; } }
		public string PackageDisplayName { get { return "Microsoft Dynamics GP"; } }
		public string UpdateKey { get { return "GPCenter"; } }
		public int ZipCode { get { return zipCode; } }
		public string[] SupportedForms { get { return new string[] { "W2", "1099", "1095C" }; } }

		public void SetRegistration(object ri)
		{
			registration = ri;
		}

		public bool RegistrationIsForPackage(int packageid, string vendor, string packagename, string packageversion)
		{
			return packagename != null && packagename.IndexOf("GP", StringComparison.OrdinalIgnoreCase) >= 0;
		}

		/// <summary>Update scripts run against GP's database, which is not here.</summary>
		public void RunNewSQL(string fname, string sapassword)
		{
		}

		public void GetDatabaseInformationForUpdates(out string server, out string database)
		{
			server = this.server;
			database = companyID;
		}

		public bool IsAbleToCombineCompanies { get { return false; } }

		public bool SupportsPayrollViewer { get { return true; } }

		public object PayrollViewer { get { return payrollViewer; } }

		/// <summary>GP's e-file wizard pages are not in this code.</summary>
		public object WizardFactory { get { return null; } }

		public object GetWizardState()
		{
			return state;
		}

		public void ResetWizard()
		{
			state = new GPReturnState();
		}

		public void InitNewReturn(int atlasID, string submissionType, string jurisdiction, string type, string returnName, string agencyName, DateTime dueDate, DateTime reportingBeginDate, DateTime reportingEndDate, object[] otherInfo)
		{
			state = new GPReturnState() { AtlasID = atlasID, SubmissionType = submissionType, Jurisdiction = jurisdiction, Type = type, ReturnName = returnName, AgencyName = agencyName, DueDate = dueDate, ReportingBeginDate = reportingBeginDate, ReportingEndDate = reportingEndDate };
		}

		public void InitOldReturnWithNewInfo(string submissionType, string jurisdiction, string type, DateTime reportingBeginDate, DateTime reportingEndDate)
		{
			state = new GPReturnState() { SubmissionType = submissionType, Jurisdiction = jurisdiction, Type = type, ReportingBeginDate = reportingBeginDate, ReportingEndDate = reportingEndDate };
		}

		/// <summary>GP's forms pages are not in this code.</summary>
		public object GetNextPageOfPortion(int year, string portion, string currentpage)
		{
			return null;
		}

		public Stream GetFinalXML()
		{
			return null;
		}
	}
}
