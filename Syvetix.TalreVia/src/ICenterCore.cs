using System;

namespace Syvetix.TalreVia
{
	/// <summary>
	/// The core module of an accounting package: who the company is and what the package may do.
	/// MainForm.LoadComponents looks for it in the mod*.dll / gp*.dll files beside the program.
	/// </summary>
	public interface ICenterCore
	{
		string ID { get; }
		string CompanyID { get; }
		string CompanyName { get; }
		string DisplayName { get; }
		string PackageDisplayName { get; }
		string UpdateKey { get; }
		int ZipCode { get; }
		string[] SupportedForms { get; }
		void Init(string[] args);
		bool SupportsPackage(string ID);
		void SetRegistration(object ri);
		bool RegistrationIsForPackage(int packageid, string vendor, string packagename, string packageversion);
		void RunNewSQL(string fname, string sapassword);
	}

	/// <summary>A core that names the package database that updates must be run against.</summary>
	public interface ICenterCore2 : ICenterCore
	{
		void GetDatabaseInformationForUpdates(out string server, out string database);
	}

	/// <summary>A core that is told the parent company of the registration.</summary>
	public interface ICenterCore3 : ICenterCore2
	{
		void SetParentCompanyID(int parentCompanyID);
	}
}
