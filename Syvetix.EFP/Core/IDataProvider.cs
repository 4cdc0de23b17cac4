/*
 * Declares the payroll queries that the engine's totalers, validators and helpers run against a
 * filing's data. The interface holds no state, so where the rows come from is up to each
 * implementation. EFPSelectionHelper.CompaniesFor picks among the company lists by jurisdiction.
 * EFPSelectionHelper.Validate hands each company row to every validator, and LoopingMethodHelper
 * groups local employee rows per employee. Rows are dictionaries keyed by column name, so the
 * columns callers read (CompanyID, CompanyName, EmployeeID, CityTaxRate, ...) are part of the
 * contract alongside these signatures.
 */
using System;
using System.Collections.Generic;

namespace Syvetix.EFP
{
	/// <summary>
	/// The payroll data of a filing as rows of named values: companies (federal, per state, per local), employees,
	/// vendors and recipients, liabilities, payments, parameters. The "Total"/"Count" members sum or count one
	/// column over the rows they select; "state" is the two-letter code, "jurisdiction" the engine's ("US-XX").
	/// </summary>
	public interface IDataProvider
	{
		/// <summary>
		/// CompaniesFor returns this list for "US". Validate reads CompanyID and CompanyName from
		/// each row and runs every validator once per row, so a company listed twice is validated
		/// twice.
		/// </summary>
		List<Dictionary<string, object>> Companies { get; }
		/// <summary>
		/// CompaniesFor returns this same list for both "CA" and "CA-QC".
		/// </summary>
		List<Dictionary<string, object>> CompaniesForCanada { get; }
		List<Dictionary<string, object>> EParameters { get; }
		List<Dictionary<string, object>> Submitter { get; }
		/// <summary>
		/// CompaniesFor passes the two letters after "US-" of a five-character jurisdiction:
		/// "US-OH" gives Substring(3, 2) = "OH". The null default is compiled into each calling
		/// site, so changing it affects callers only once they are rebuilt.
		/// </summary>
		List<Dictionary<string, object>> CompaniesForState(string state = null);
		/// <summary>
		/// CompaniesFor sends every other jurisdiction here with its state letters and the full
		/// string. For example, "US-KY-KentonCountyCollection" gives state "KY" and that whole
		/// string as localJurisdiction.
		/// </summary>
		List<Dictionary<string, object>> CompaniesForLocal(string state, string localJurisdiction = null);
		List<Dictionary<string, object>> Employees(string companyID);
		List<Dictionary<string, object>> FederalEmployees(string companyID);
		List<Dictionary<string, object>> EmployeesForState(string companyID, string state);
		List<Dictionary<string, object>> EmployeeForState(string companyID, string employeeID, string state);
		List<Dictionary<string, object>> EmployeesForLocal(string companyID, string state, string localJurisdiction, string municipalityCode = null);
		/// <summary>
		/// LoopingMethodHelper calls this with a null employeeID (and, for Ohio, no
		/// localJurisdiction) and groups the rows that come back by EmployeeID. From each row it
		/// reads LocalityName, MunicipalityCode, LocalJurisdiction, CityTaxRate, TotalEarnings,
		/// ExcludedEarnings, SubjectEarnings, FeeDue and OHEntityAlphaCode.
		/// </summary>
		List<Dictionary<string, object>> EmployeeForLocal(string companyID, string employeeID, string state, string localJurisdiction = null, string municipalityCode = null);
		List<Dictionary<string, object>> EmployeeForLocalOther(string companyID, string employeeID, string state, string localJurisdiction, string municipalityCode, string localType);
		List<Dictionary<string, object>> Worksites(string companyID);
		List<Dictionary<string, object>> RecipientT4s(string companyID);
		List<Dictionary<string, object>> Vendors(string companyID, string form);
		List<Dictionary<string, object>> Liabilities(string companyID, string jurisdiction, string type, string subType);
		List<Dictionary<string, object>> LiabilitiesBetweenDates(string companyID, string jurisdiction, string type, string subType, DateTime start, DateTime end);
		List<Dictionary<string, object>> Company941ScheduleRs(string companyID);
		List<Dictionary<string, object>> Company940StateCreditReductions(string companyID);
		/// <summary>
		/// The four AdditionalWageBase queries share type, subType and a single date. This one
		/// takes a jurisdiction, while the other three take a companyID and a state. Only the
		/// tax-amount query takes a rate, which comes from the caller.
		/// </summary>
		List<Dictionary<string, object>> AdditionalWageBase(string jurisdiction, string type, string subType, DateTime date);
		List<Dictionary<string, object>> AdditionalWageBaseTotalTaxableWages(string companyID, string state, string type, string subType, DateTime date);
		List<Dictionary<string, object>> AdditionalWageBaseTotalExcessWages(string companyID, string state, string type, string subType, DateTime date);
		List<Dictionary<string, object>> AdditionalWageBaseTotalTaxAmount(string companyID, string state, string type, string subType, DateTime date, decimal rate);

		/// <summary>
		/// Unlike TotalEmployeesForStateColumn, which returns a decimal, this query returns an int
		/// and accepts an optional localJurisdiction.
		/// </summary>
		int CountEmployeesForStateColumn(string companyID, string state, string column, string localJurisdiction = null);
		int CountEmployeesForLocalColumn(string companyID, string state, string localJurisdiction, string municipalityCode, string column);
		int CountEmployeesForLocalPAColumn(string companyID, string state, string localJurisdiction, string municipalityCode, string column);
		int CountEmployeesForLocalOtherColumn(string companyID, string state, string localJurisdiction, string municipalityCode, string localType, string column);
		/// <summary>
		/// These int queries count rows for one company. When such a count is stored in an
		/// EFPTotal, NumericValue converts it with Convert.ToDecimal, so a count of 12 reads as
		/// 12m.
		/// </summary>
		int TotalEmployees(string companyID);
		int TotalEmployeesForState(string companyID, string state);
		int TotalEmployeesForLocal(string companyID, string state, string localJurisdiction, string municipalityCode);
		int TotalFederalEmployees(string companyID);
		int TotalNewHireEmployees(string companyID, DateTime start, DateTime end);
		int TotalVendors(string companyID);
		int Total1095Cs(string companyID);
		int TotalRecipientT4s(string companyID);
		int TotalRecipientT4As(string companyID);
		int TotalRecipientT5s(string companyID);
		int TotalRecipientRL1s(string companyID);

		/// <summary>
		/// These queries return decimal amounts. An EFPTotal holding one returns it from
		/// NumericValue without parsing text.
		/// </summary>
		decimal TotalEmployeesForStateColumn(string companyID, string state, string column);
		decimal TotalEmployeesForLocalColumn(string companyID, string state, string localJurisdiction, string municipalityCode, string column);
		decimal TotalEmployeesForLocalPAColumn(string companyID, string state, string localJurisdiction, string municipalityCode, string column);
		decimal TotalEmployeesForLocalOtherColumn(string companyID, string state, string localJurisdiction, string municipalityCode, string localType, string column);
		decimal TotalFederalEmployeeColumn(string companyID, string column);
		/// <summary>
		/// subType defaults to null here but must be passed to TotalLiabilityBetweenDates. Like
		/// every default on this interface, it is fixed in the callers' compiled code.
		/// </summary>
		decimal TotalLiability(string companyID, string jurisdiction, string type, string subType = null);
		decimal TotalLiabilityBetweenDates(string companyID, string jurisdiction, string type, string subType, DateTime start, DateTime end);
		/// <summary>
		/// Every filter except companyID may be omitted, and omitted filters default to null.
		/// </summary>
		decimal TotalPaymentHistory(string companyID, string jurisdiction = null, string type = null, string subType = null);
		decimal TotalPaymentHistoryBetweenDates(string companyID, string jurisdiction, string type, string subType, DateTime start, DateTime end);
		decimal TotalPayment(string companyID);
		decimal TotalSubjectWages(string companyID, string jurisdiction, string type, string subType);
		decimal TotalSubjectWagesBetweenDates(string companyID, string jurisdiction, string type, string subType, DateTime start, DateTime end);
		decimal Total940StateCreditReductionColumn(string companyID, string column);
		decimal Total1042SColumn(string companyID, string column);
		decimal Total1098Column(string companyID, string column);
		decimal Total1098CColumn(string companyID, string column);
		decimal Total1098EColumn(string companyID, string column);
		decimal Total1098TColumn(string companyID, string column);
		decimal Total1099CColumn(string companyID, string column);
		decimal Total1099SColumn(string companyID, string column);
		/// <summary>
		/// From Total1099BColumn through TotalW2GColumn, the queries also take a vendorID, so each
		/// totals one vendor's column. The 1042-S, 1098 and 1099-C/S queries above take only the
		/// company.
		/// </summary>
		decimal Total1099BColumn(string companyID, string vendorID, string column);
		decimal Total1099DivColumn(string companyID, string vendorID, string column);
		decimal Total1099IntColumn(string companyID, string vendorID, string column);
		decimal Total1099KColumn(string companyID, string vendorID, string column);
		decimal Total1099MiscColumn(string companyID, string vendorID, string column);
		decimal Total1099NecColumn(string companyID, string vendorID, string column);
		decimal Total1099OidColumn(string companyID, string vendorID, string column);
		decimal Total1099PatrColumn(string companyID, string vendorID, string column);
		decimal Total1099RColumn(string companyID, string vendorID, string column);
		decimal TotalW2GColumn(string companyID, string vendorID, string column);
		decimal TotalRecipientT4Column(string companyID, string column);
		decimal TotalRecipientT4AColumn(string companyID, string column);
		decimal TotalRecipientT5Column(string companyID, string column);
		decimal TotalRecipientRL1Column(string companyID, string column);

		/// <summary>
		/// These read one e-parameter by name as a typed value, instead of scanning the EParameters
		/// rows.
		/// </summary>
		decimal GetEParameterDecimal(string name);
		bool GetEParameterBoolean(string name);
		bool IsReimbursingEmployerForSuta();
	}
}
