using System;
using System.Collections.Generic;
using System.Globalization;
using GSC.Messaging.Objects.Nine4x;
using GSC.Messaging.Objects.Nine4x.Nine41;
using GSC.Messaging.Objects.Nine4x.Nine41.Twenty20;

namespace FilePay.PDFMapping.Nine4x.FieldMapping
{
	/// <summary>
	/// The fields of the PDF of the 941 for the second to fourth quarters of 2020 and their values: the employer, the
	/// quarter, the lines (the computed ones worked out as the form's instructions say) and, for a semiweekly
	/// depositor, Schedule B's daily liabilities (Month1Day1 ...). Check boxes hold "X"; amounts are dollars and cents.
	/// </summary>
	public class Form941Twenty20FieldMapper
	{
		/// <summary>
		/// Held by reference and read only when GetFieldMapping runs, so edits made to the
		/// collection after construction show up in the next mapping.
		/// </summary>
		private readonly Form941CollectionTwenty20Q234 form;

		public Form941Twenty20FieldMapper(Form941CollectionTwenty20Q234 form)
		{
			this.form = form;
		}

		/// <summary>
		/// Uses the invariant culture, so the separator is always a dot and no group separators
		/// appear: 1234.5 becomes "1234.50" and -5 becomes "-5.00".
		/// </summary>
		private static string Money(decimal value)
		{
			return value.ToString("0.00", CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Rounds the product to cents with halves going away from zero, where Math.Round's default
		/// would round to even: 25.00 at rate 0.009 gives 0.225, kept as 0.23 rather than 0.22.
		/// </summary>
		private static decimal Tax(decimal wages, decimal rate)
		{
			return Math.Round(wages * rate, 2, MidpointRounding.AwayFromZero);
		}

		/// <summary>
		/// Builds the list in form order, and no field name is added twice. Unchecked boxes and
		/// skipped sections produce no entry at all rather than an empty one.
		/// </summary>
		public IEnumerable<KeyValuePair<string, string>> GetFieldMapping()
		{
			var fields = new List<KeyValuePair<string, string>>();
			// Every value passes through here, so a null string such as an absent TradeName
			// becomes an empty value instead of a null.
			Action<string, string> add = (name, value) => fields.Add(new KeyValuePair<string, string>(name, value ?? ""));
			// Adds "X" only for true, so a false flag leaves the field out of the list entirely.
			Action<string, bool> check = (name, value) => { if (value) add(name, "X"); };

			Form94xEmployerInfo employer = form.CompanyInfo;
			// Dashes are removed, so "12-3456789" fills the field as "123456789"; a null Ein
			// yields an empty value.
			add("EIN", (employer.Ein ?? "").Replace("-", ""));
			add("Name", employer.CompanyName);
			add("TradeName", employer.TradeName);
			add("Address", employer.CompanyAddress);
			add("City", employer.CompanyCity);
			add("State", employer.CompanyState);
			add("Zip", employer.CompanyZip);
			// Foreign fields are written only for a non-empty CountryCode other than "US"; null,
			// empty or "US" leave them out.
			if (!string.IsNullOrEmpty(employer.CountryCode) && employer.CountryCode != "US")
			{
				add("ForeignCountry", employer.CountryCode);
				add("ForeignProvince", employer.ForeignState);
				add("ForeignPostalCode", employer.ForeignPostal);
			}

			Form941Info data = form.Data941;
			Form941InfoTwenty20Q234 extra = form.Extra941Data;
			// The box name is built from the number, so FilingQuarter 3 marks "Quarter3".
			check("Quarter" + data.FilingQuarter, true);
			add("Year", data.FilingYear.ToString(CultureInfo.InvariantCulture));
			add("Line1", data.Total941Employees.ToString(CultureInfo.InvariantCulture));
			add("Line2", Money(data.Total941Wages));
			add("Line3", Money(data.Total941IncomeTaxWithheld));
			check("Line4", data.NotSubjectToIndicator);

			// Each column 2 amount is its column 1 base times the rate, rounded by Tax: 10,000.00
			// of social security wages gives 1,240.00 here, and the sick and family leave wages
			// use half that rate, 0.062.
			decimal line5a = Tax(data.TaxableSocialSecurityWages, 0.124m);
			decimal line5ai = Tax(extra.QualifiedSickLeaveWages, 0.062m);
			decimal line5aii = Tax(extra.QualifiedFamilyLeaveWages, 0.062m);
			decimal line5b = Tax(data.TaxableSocialSecurityTips, 0.124m);
			decimal line5c = Tax(data.TaxableMedicareWagesTips, 0.029m);
			decimal line5d = Tax(data.AdditionalTaxableMedicareWagesTips, 0.009m);
			decimal line5e = line5a + line5ai + line5aii + line5b + line5c + line5d;
			add("Line5aColumn1", Money(data.TaxableSocialSecurityWages));
			add("Line5aColumn2", Money(line5a));
			add("Line5aiColumn1", Money(extra.QualifiedSickLeaveWages));
			add("Line5aiColumn2", Money(line5ai));
			add("Line5aiiColumn1", Money(extra.QualifiedFamilyLeaveWages));
			add("Line5aiiColumn2", Money(line5aii));
			add("Line5bColumn1", Money(data.TaxableSocialSecurityTips));
			add("Line5bColumn2", Money(line5b));
			add("Line5cColumn1", Money(data.TaxableMedicareWagesTips));
			add("Line5cColumn2", Money(line5c));
			add("Line5dColumn1", Money(data.AdditionalTaxableMedicareWagesTips));
			add("Line5dColumn2", Money(line5d));
			add("Line5e", Money(line5e));
			add("Line5f", Money(data.TaxDueOnUnreportedTips));

			decimal line6 = data.Total941IncomeTaxWithheld + line5e + data.TaxDueOnUnreportedTips;
			decimal line10 = line6 + data.FractionOfCentsAdjustment + data.SickPayAdjustment + data.OtherAdjustment;
			decimal line11d = data.ResearchCredits + extra.NonrefundableSickAndFamilyLeaveCredit + extra.NonrefundableEmployeeRetentionCredit;
			decimal line12 = line10 - line11d;
			decimal line13e = data.Total941Deposits + extra.DeferredEmployerShareSocialSecurityTax + extra.RefundableSickAndFamilyLeaveCredit + extra.RefundableEmployeeRetentionCredit;
			decimal line13g = line13e - extra.Form7200TotalQuarterlyAdvancesReceived;
			add("Line6", Money(line6));
			add("Line7", Money(data.FractionOfCentsAdjustment));
			add("Line8", Money(data.SickPayAdjustment));
			add("Line9", Money(data.OtherAdjustment));
			add("Line10", Money(line10));
			add("Line11a", Money(data.ResearchCredits));
			add("Line11b", Money(extra.NonrefundableSickAndFamilyLeaveCredit));
			add("Line11c", Money(extra.NonrefundableEmployeeRetentionCredit));
			add("Line11d", Money(line11d));
			add("Line12", Money(line12));
			add("Line13a", Money(data.Total941Deposits));
			add("Line13b", Money(extra.DeferredEmployerShareSocialSecurityTax));
			add("Line13c", Money(extra.RefundableSickAndFamilyLeaveCredit));
			add("Line13d", Money(extra.RefundableEmployeeRetentionCredit));
			add("Line13e", Money(line13e));
			add("Line13f", Money(extra.Form7200TotalQuarterlyAdvancesReceived));
			add("Line13g", Money(line13g));
			add("Line14", Money(Math.Max(line12 - line13g, 0m)));
			add("Line15", Money(Math.Max(line13g - line12, 0m)));
			check("ApplyToNextReturn", data.ApplyToNextIndicator);
			check("SendRefund", data.RefundIndicator);

			// Each deposit box follows its own flag, independently of the others.
			check("MinimusException", data.MinimusExceptionIndicator);
			check("MonthlyDepositor", data.MonthlyDepositorIndicator);
			check("SemiweeklyDepositor", data.SemiweeklyDepositorIndicator);
			// Monthly liabilities and their total appear only for a monthly depositor; 100.00,
			// 200.00 and 300.50 give a TotalLiability of 600.50.
			if (data.MonthlyDepositorIndicator)
			{
				add("Month1", Money(data.FirstMonthLiability));
				add("Month2", Money(data.SecondMonthLiability));
				add("Month3", Money(data.ThirdMonthLiability));
				add("TotalLiability", Money(data.FirstMonthLiability + data.SecondMonthLiability + data.ThirdMonthLiability));
			}
			// The final wages date is written, as month/day/year with slashes, only alongside the
			// final return box; otherwise the date property is not read.
			if (data.Final941ReturnIndicator)
			{
				check("FinalReturn", true);
				add("FinalWagesPaidDate", data.FinalWagesPaidDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture));
			}
			check("SeasonalEmployer", data.SeasonalEmployerIndicator);

			add("Line19", Money(extra.QualifiedHealthPlanExpensesAndSickLeaveWages));
			add("Line20", Money(extra.QualifiedHealthPlanExpensesAndFamilyLeaveWages));
			add("Line21", Money(extra.QualifiedEmployeeRetentionCreditWages));
			add("Line22", Money(extra.QualifiedHealthPlanExpensesFromEmployeeRetentionCreditWages));
			add("Line23", Money(extra.Form5884CQuarterlyCredit));
			add("Line24", Money(extra.QualifiedMarchEmployeeRetentionCreditWages));
			add("Line25", Money(extra.QualifiedHealthPlanExpensesFromMarchEmployeeRetentionCreditWages));

			// Exactly one of the two designee boxes is marked, and the name, phone and PIN are
			// written only for a designee.
			if (employer.ThirdPartyDesigneeIndicator)
			{
				check("ThirdPartyDesigneeYes", true);
				add("DesigneeName", employer.ThirdPartyDesigneeName);
				add("DesigneePhone", employer.ThirdPartyDesigneePhone);
				add("DesigneePin", employer.ThirdPartyDesigneePin);
			}
			else
				check("ThirdPartyDesigneeNo", true);
			add("SignerName", employer.ContactName);
			add("SignerTitle", employer.ContactTitle);
			add("SignerPhone", employer.ContactPhone);

			Form941ScheduleBInfo scheduleB = form.DataScheduleB;
			// Without a Schedule B no daily fields or month totals are written.
			if (scheduleB != null)
			{
				AddMonth(add, "Month1", scheduleB.Month1);
				AddMonth(add, "Month2", scheduleB.Month2);
				AddMonth(add, "Month3", scheduleB.Month3);
			}
			return fields;
		}

		/// <summary>
		/// Writes one month of Schedule B under names built from the month prefix and the day
		/// number; a null month adds nothing, not even a total.
		/// </summary>
		private static void AddMonth(Action<string, string> add, string month, ScheduleBMonthlyAmounts amounts)
		{
			if (amounts == null)
				return;
			decimal total = 0m;
			// All 31 day properties are read for every month; zero days are left out, but the
			// total is always written, as 0.00 when every day is zero.
			for (int day = 1; day <= 31; day++)
			{
				// Properties are found by name through reflection, so the DayNAmount names and
				// their decimal type must stay as they are; Day1 at 500.00 and Day15 at 250.25
				// yield Month1Day1 "500.00", Month1Day15 "250.25" and Month1Total "750.25".
				decimal amount = (decimal)typeof(ScheduleBMonthlyAmounts).GetProperty("Day" + day + "Amount").GetValue(amounts);
				if (amount != 0m)
					add(month + "Day" + day, Money(amount));
				total += amount;
			}
			add(month + "Total", Money(total));
		}
	}
}
