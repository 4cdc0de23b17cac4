using System;
using System.IO;

namespace Syvetix.TalreVia
{
	/// <summary>
	/// The filer of an accounting package: it hands the program the package's data for e-files and forms.
	/// MainForm.LoadComponents looks for it beside the core module.
	/// </summary>
	public interface IFilingWizard
	{
		string ID { get; }
		string DisplayName { get; }
		string UpdateKey { get; }
		void Init(string[] args);
		bool SupportsPackage(string ID);
		void SetRegistration(object ri);
		object GetWizardState();
		object GetNextPageOfPortion(int year, string portion, string currentpage);
		Stream GetFinalXML();
	}

	/// <summary>A filer that can say whether its companies may be combined into one forms upload.</summary>
	public interface IFilingWizard2 : IFilingWizard
	{
		bool IsAbleToCombineCompanies { get; }
	}

	/// <summary>A filer whose forms pages depend on the tax type and sub type chosen.</summary>
	public interface IFilingWizard3 : IFilingWizard
	{
		object GetNextPageOfPortionWithDetail(int year, string portion, string currentpage, string taxtype, string subtype, object[] options);
	}

	/// <summary>A filer that keeps several companies and lets the forms wizard choose one.</summary>
	public interface IFilingWizard4 : IFilingWizard
	{
		Syvetix.GSUtils.CompanyInformation[] TheirCompanyIDsForForms { get; }
		void SetCompanyIDForForms(string theirID);
	}

	/// <summary>
	/// The filer of this program's version: it hosts the e-file wizard and may hand in a payroll viewer.
	/// It is the package's core as well (a package plug-in is both), so it is found as either.
	/// </summary>
	public interface IFilingWizard6 : IFilingWizard2, ICenterCore2
	{
		bool SupportsPayrollViewer { get; }
		object PayrollViewer { get; }
		object WizardFactory { get; }
		void ResetWizard();
		void InitNewReturn(int atlasID, string submissionType, string jurisdiction, string type, string returnName, string agencyName, DateTime dueDate, DateTime reportingBeginDate, DateTime reportingEndDate, object[] otherInfo);
		void InitOldReturnWithNewInfo(string submissionType, string jurisdiction, string type, DateTime reportingBeginDate, DateTime reportingEndDate);
	}

	/// <summary>A filer that has started a forms import of its own.</summary>
	public interface IFilingWizard7 : IFilingWizard
	{
		int ImportID();
	}
}
