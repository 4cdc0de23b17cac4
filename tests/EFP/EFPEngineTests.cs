using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using Syvetix.EFP;
using Syvetix.EFP.EFPCommon;
using Syvetix.EFP.EFPCommon.EFPWebServiceSpace;
using Syvetix.StandAloneFiler;
using FilingInfo = Syvetix.EFP.EFPCommon.EFPWebServiceSpace.FilingInfo;
using Xunit;

namespace Syvetix.Tests.EFP
{
	/// <summary>The e-file engine's totals and checks, chosen by the selection, on the data of a package's export file.</summary>
	[Collection("StandInServer")]
	public class EFPEngineTests
	{
		/// <summary>
		/// The reporting quarter used by every call here; TotalsWith takes End unless a test passes
		/// its own end, as the annual Vermont test does with 31 December.
		/// </summary>
		static readonly DateTime Start = new DateTime(2024, 1, 1), End = new DateTime(2024, 3, 31);
		/// <summary>
		/// The export is read from an EFP folder beside the test assembly, so it has to be present
		/// in the output directory.
		/// </summary>
		static readonly string ExportFile = Path.Combine(Path.GetDirectoryName(typeof(EFPEngineTests).Assembly.Location), "EFP", "Export.xml");

		public EFPEngineTests(StandInServerFixture server)
		{
			// EFPWebService.Url is static, so every test in the StandInServer collection shares
			// it; xUnit runs the tests of one collection one at a time, so no other test in the
			// collection changes it mid-run.
			EFPWebService.Url = server.BaseUrl + "/EFPWebService.svc";
		}

		/// <summary>The export with one attribute of its first matching row changed.</summary>
		static EFileDataProvider ExportWith(string element, Func<XElement, bool> which, string attribute, string value)
		{
			// A fresh copy is loaded on each call, so the change stays within the provider built
			// here.
			XDocument export = XDocument.Load(ExportFile);
			// First throws InvalidOperationException when no row of that element matches; when
			// several match, only the first is changed.
			export.Root.Elements(element).First(which).SetAttributeValue(attribute, value);
			return Provider(export);
		}

		/// <summary>The data of the export as the engine reads it from a file.</summary>
		static EFileDataProvider Provider(XDocument export)
		{
			// A GUID in the "N" format gives each provider its own temporary file, so repeated or
			// parallel calls do not overwrite one another's export.
			string path = Path.Combine(Path.GetTempPath(), "export-" + Guid.NewGuid().ToString("N") + ".xml");
			export.Save(path);
			// The finally removes the file whether or not the constructor throws; nothing in these
			// tests reads that path again once the provider is built.
			try { return new EFileDataProvider(path); }
			finally { File.Delete(path); }
		}

		/// <summary>
		/// Single throws when no total, or more than one, has that label for the company, so a
		/// duplicated line also fails. Value is typed object, so Assert.Equal compares boxed values
		/// and the expected value must have the same type: 3 matches only an int total, and
		/// 45000.00m only a decimal one.
		/// </summary>
		static object Total(List<EFPTotal> totals, string label, string companyID = "C100")
		{
			return totals.Single(t => t.Label == label && t.CompanyID == companyID).Value;
		}

		/// <summary>The totals of a filing and payment for the export with the given rows added.</summary>
		static List<EFPTotal> TotalsWith(string rows, string atlasType, string jurisdiction, List<EFPError> errors, string frequency = null, DateTime? end = null,
			List<EFPTotal> fromCreator = null, SubmissionType submissionType = SubmissionType.FilingAndPayment)
		{
			XDocument export = XDocument.Load(ExportFile);
			// Wrapping the fragment in a root lets a string of sibling elements parse as one
			// document. Its children are appended at the end of the export's root, and an empty
			// string adds nothing.
			export.Root.Add(XElement.Parse("<rows>" + rows + "</rows>").Elements());
			// The added rows reach the engine only through the temporary file that Provider
			// writes; frequency becomes the FilingInfo's DefaultFrequency, and fromCreator is
			// passed through untouched.
			return EFPSelectionHelper.GetTotals(Provider(export), submissionType, atlasType,
				new FilingInfo { Jurisdiction = jurisdiction, DefaultFrequency = frequency }, Start, end ?? End, fromCreator, errors, SourceWorkspaceType.GSC);
		}

		/// <summary>
		/// Jurisdictions with a totaler of their own (the federal 941, TX, AR, GA) are paired with
		/// ones that fall back to a default state totaler (WA, WV).
		/// </summary>
		[Theory]
		[InlineData(SubmissionType.IRSForm, "Withholding", "US", "Nine41Totaler")]
		[InlineData(SubmissionType.FilingAndPayment, "Unemployment", "US-TX", "TX_UnemploymentTotaler")]
		[InlineData(SubmissionType.Filing, "Unemployment", "US-AR", "AR_UnemploymentTotaler")]
		[InlineData(SubmissionType.Filing, "Unemployment", "US-WA", "_DefaultStateUnemploymentTotaler")]
		[InlineData(SubmissionType.CreateNew, "Withholding", "US-GA", "GA_WithholdingTotaler")]
		[InlineData(SubmissionType.Filing, "Withholding", "US-WV", "_DefaultStateWithholdingTotaler")]
		public void TheTotalerWrittenForAFilingWinsOverTheDefault(SubmissionType submissionType, string atlasType, string jurisdiction, string totaler)
		{
			// Only the class name of the returned totaler is compared, not its namespace.
			Assert.Equal(totaler, EFPSelectionHelper.GetTotalerFor(submissionType, atlasType, jurisdiction).GetType().Name);
		}

		[Fact]
		public void AValueOfAPlainChildElementIsItsValueAttribute()
		{
			// The employees' year-end amounts as the forms wizard reads them too: <FederalWages Value="15000.00" />.
			var export = new EFileDataProvider(ExportFile);
			// The first argument limits the sum to company C100's employees.
			Assert.Equal(45000m, export.TotalFederalEmployeeColumn("C100", "FederalWages"));
			Assert.Equal(5400m, export.TotalFederalEmployeeColumn("C100", "FederalTaxWithheld"));
		}

		[Fact]
		public void Federal941TotalsComeFromTheExport()
		{
			var errors = new List<EFPError>();
			List<EFPTotal> totals = EFPSelectionHelper.GetTotals(new EFileDataProvider(ExportFile), SubmissionType.IRSForm, "Withholding",
				new FilingInfo { Jurisdiction = "US" }, Start, End, null, errors, SourceWorkspaceType.GSC);

			Assert.Equal(3, Total(totals, "Total Employees"));
			Assert.Equal(45000.00m, Total(totals, "Total 941 Wages"));
			Assert.Equal(5400.00m, Total(totals, "Total 941 Income Tax Withheld"));
			Assert.Equal(4095.00m, Total(totals, "Month 3 Liability"));
			// Every total must belong to C100, so no line for another company, or without a
			// company, may appear.
			Assert.All(totals, t => Assert.Equal("C100", t.CompanyID));
			Assert.Empty(errors);
		}

		/// <summary>
		/// Amounts arrive as double because attribute arguments cannot be decimal constants; each
		/// is cast to decimal before comparing, since the engine's amounts are decimals.
		/// </summary>
		[Theory]
		[InlineData("US-TX", 2, 27000.00, 18000.00, 486.00, 1, 0)]
		[InlineData("US-WA", 1, 18000.00, 18000.00, 216.00, 1, 1)]
		public void StateUnemploymentTotalsComeFromTheExport(string jurisdiction, int employees, double wages, double taxable, double liability, int workedOn12th1, int paymentErrors)
		{
			var errors = new List<EFPError>();
			List<EFPTotal> totals = EFPSelectionHelper.GetTotals(new EFileDataProvider(ExportFile), SubmissionType.FilingAndPayment, "Unemployment",
				new FilingInfo { Jurisdiction = jurisdiction }, Start, End, null, errors, SourceWorkspaceType.GSC);

			Assert.Equal(employees, Total(totals, "Total Employees"));
			// Wages, taxable wages and tax due are found by TotalType rather than by label, so the
			// same assertions fit both states.
			Assert.Equal((decimal)wages, totals.Single(t => t.TotalType == TotalType.TotalWages).Value);
			Assert.Equal((decimal)taxable, totals.Single(t => t.TotalType == TotalType.TotalTaxableWages).Value);
			Assert.Equal((decimal)liability, totals.Single(t => t.TotalType == TotalType.TaxDue).Value);
			// The worked-on-the-12th count is a boxed int, so the int parameter matches it without
			// a cast.
			Assert.Equal(workedOn12th1, totals.Single(t => t.TotalType == TotalType.WorkedOn12thMonth1).Value);
			// WA's payments (200.00) fall short of its liability.
			Assert.Equal(paymentErrors, errors.Count);
		}

		[Theory]
		[InlineData("12-345678-9", false)]
		[InlineData("1234-5678", true)]
		public void AWrongStateAccountNumberGivesTheValidatorsError(string accountNumber, bool invalid)
		{
			// Only the Texas StateCompany row gets the new account number, and the expected error
			// must name that same StateSutaID field.
			IDataProvider provider = ExportWith("StateCompany", e => (string)e.Attribute("State") == "TX", "StateSutaID", accountNumber);

			List<EFPError> errors = EFPSelectionHelper.Validate(provider, SubmissionType.FilingAndPayment, SourceWorkspaceType.GSC, 1, "Unemployment", 0,
				Start, End, new FilingInfo { Jurisdiction = "US-TX" }, null, false);

			// Other errors in the list are ignored; only a STATE_EIN_INVALID error on that field
			// counts.
			Assert.Equal(invalid, errors.Any(e => e.Code == EFPErrorCode.STATE_EIN_INVALID && e.Field == "StateSutaID"));
		}

		[Theory]
		[InlineData("9000", null)]
		[InlineData("8000", "found a Texas unemployment wagebase of $8,000.00 within your payroll system but the Texas wagebase for 2024 is actually $9,000.00")]
		public void AWageBaseOtherThanTheStatesGivesTheValidatorsWarning(string wageBase, string warning)
		{
			// Sets the Texas wage base either to the state's own figure (9000) or to another one
			// (8000).
			IDataProvider provider = ExportWith("StateCompany", e => (string)e.Attribute("State") == "TX", "SutaWageBase", wageBase);

			List<EFPError> errors = EFPSelectionHelper.Validate(provider, SubmissionType.FilingAndPayment, SourceWorkspaceType.GSC, 1, "Unemployment", 0,
				Start, End, new FilingInfo { Jurisdiction = "US-TX" }, null, false);

			// Only SutaWageBase errors count, and SingleOrDefault throws if there are two. The
			// message is cut from "found" to the expected warning's length, ignoring text before
			// or after it. With a null expected warning the length is 0, so any SutaWageBase error
			// would yield an empty string rather than null; the test passes only when no such
			// error exists.
			Assert.Equal(warning, errors.Where(e => e.Field == "SutaWageBase").Select(e => e.Message.Substring(e.Message.IndexOf("found"), warning?.Length ?? 0)).SingleOrDefault());
		}

		[Theory]
		[InlineData("-25.00", true)]
		[InlineData("25.00", false)]
		public void ANegativeLiabilityGivesTheValidatorsError(string amount, bool negative)
		{
			// Changes the liability dated 15 March 2024, which is the row the expected message
			// names.
			IDataProvider provider = ExportWith("Liability", e => (string)e.Attribute("LiabilityDate") == "2024-03-15", "LiabilityAmount", amount);

			List<EFPError> errors = EFPSelectionHelper.Validate(provider, SubmissionType.Filing, SourceWorkspaceType.GSC, 1, "Withholding", 0,
				Start, End, new FilingInfo { Jurisdiction = "US-GA" }, null, true);

			// The message must show the amount with its sign and currency symbol, and the date in
			// month/day/year form.
			Assert.Equal(negative, errors.Any(e => e.Field == "LiabilityAmount" && e.Message.Contains("-$25.00 liability on 3/15/2024")));
			// The liabilities of the quarter add up to the state tax withheld (900.00) only with the correction.
			Assert.Equal(!negative, errors.Any(e => e.Code == EFPErrorCode.FORM_TOTALS_MISMATCH));
		}

		[Fact]
		public void AKansasLateFilingFeeIsPartOfTheAmountDueThatThePaymentsMeet()
		{
			var errors = new List<EFPError>();
			// The employer liability of 800.00 plus the 15.00 late filing penalty is 815.00,
			// exactly the one payment. The test expects no errors, so the penalty must be counted
			// in the amount due that this payment is measured against.
			List<EFPTotal> totals = TotalsWith("<StateCompany CompanyID='C100' State='KS' SutaTaxRate='0.027' />"
				+ "<Liability CompanyID='C100' Jurisdiction='US-KS' Type='Unemployment' SubType='Employer' LiabilityDate='2024-03-31' LiabilityAmount='800.00' />"
				+ "<Liability CompanyID='C100' Jurisdiction='US-KS' Type='Unemployment' SubType='Late Filing Penalty' LiabilityDate='2024-03-31' LiabilityAmount='15.00' />"
				+ "<PaymentHistory CompanyID='C100' Jurisdiction='US-KS' Type='Unemployment' PaymentDate='2024-04-15' PaymentAmount='815.00' />",
				"Unemployment", "US-KS", errors);

			Assert.Equal(815.00m, Total(totals, "Total Amount Due"));
			Assert.Empty(errors);
		}

		[Fact]
		public void KentuckyUnemploymentTotalsDoNotDependOnTheMachinesDateOrder()
		{
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			// en-GB reads dates day first, unlike a US culture, so any date handled through the
			// machine's culture is read differently here.
			Thread.CurrentThread.CurrentCulture = new CultureInfo("en-GB");
			// The culture is restored in finally, so later tests on this thread keep theirs even
			// when the assertion fails.
			try
			{
				// The test only asks that totals come back, without an exception, under this
				// culture.
				Assert.NotEmpty(TotalsWith("<StateCompany CompanyID='C100' State='KY' SutaTaxRate='0.027' />", "Unemployment", "US-KY", new List<EFPError>()));
			}
			finally { Thread.CurrentThread.CurrentCulture = culture; }
		}

		[Fact]
		public void ALexingtonSemiMonthlyPayerGetsTheQuarterlyColumnsAndOnlyItsLocalPayments()
		{
			var errors = new List<EFPError>();
			// The company pays semi-monthly while the filing's default frequency is Quarterly; the
			// one payment goes to the Lexington jurisdiction itself.
			List<EFPTotal> totals = TotalsWith("<LocalCompany CompanyID='C100' State='KY' LocalJurisdiction='US-KY-LexingtonFayetteUrban' PaymentFrequency='Semi-Monthly' />"
				+ "<LocalEmployee CompanyID='C100' EmployeeID='E1' State='KY' LocalJurisdiction='US-KY-LexingtonFayetteUrban' QuarterlyLocalWages='15000.00' QuarterlyLocalTaxWithheld='100.00' />"
				+ "<PaymentHistory CompanyID='C100' Jurisdiction='US-KY-LexingtonFayetteUrban' Type='Withholding' PaymentDate='2024-04-15' PaymentAmount='100.00' />",
				"Withholding", "US-KY-LexingtonFayetteUrban", errors, "Quarterly");

			// Both labels name the company's Semi-Monthly frequency; withheld and paid are each
			// 100.00, which is why no payment error is expected.
			Assert.Equal(100.00m, Total(totals, "Semi-Monthly Local Tax Withheld"));
			Assert.Equal(100.00m, Total(totals, "Semi-Monthly Local Payments Made"));
			Assert.Empty(errors);
		}

		[Fact]
		public void EachCompanysIndianaCountyLineHoldsOnlyItsOwnTaxAndARowWithoutALocalityIsLeftOut()
		{
			// Two companies each have one Marion County row (C100 at 100.00, C200 at 50.00), and
			// C100 has a third row under municipality code 50 with no LocalityName.
			List<EFPTotal> totals = TotalsWith("<Company CompanyID='C200' CompanyName='Other' EIN='75-7654321' />"
				+ "<StateCompany CompanyID='C100' State='IN' /><StateCompany CompanyID='C200' State='IN' />"
				+ "<LocalEmployee CompanyID='C100' EmployeeID='E1' State='IN' LocalJurisdiction='US-IN' LocalCode='US-IN' MunicipalityCode='49' LocalityName='Marion County' QuarterlyLocalTaxWithheld='100.00' />"
				+ "<LocalEmployee CompanyID='C200' EmployeeID='E9' State='IN' LocalJurisdiction='US-IN' LocalCode='US-IN' MunicipalityCode='49' LocalityName='Marion County' QuarterlyLocalTaxWithheld='50.00' />"
				+ "<LocalEmployee CompanyID='C100' EmployeeID='E2' State='IN' LocalJurisdiction='US-IN' LocalCode='US-IN' MunicipalityCode='50' QuarterlyLocalTaxWithheld='10.00' />",
				"Withholding", "US-IN", new List<EFPError>());

			// Single fails if a company's Marion County line appears twice; each line must hold
			// only its own company's amount, not the 150.00 of both.
			Assert.Equal(100.00m, Total(totals, "Marion County Tax Withheld"));
			Assert.Equal(50.00m, Total(totals, "Marion County Tax Withheld", "C200"));
		}

		[Fact]
		public void TexasPenaltyAndInterestPaidWithTheTaxGiveNoPaymentMismatch()
		{
			var errors = new List<EFPError>();
			// A penalty of 20.00 plus interest of 5.00 is 25.00, the amount paid, so the due that
			// the payment is checked against must include both.
			TotalsWith("<Liability CompanyID='C100' Jurisdiction='US-TX' Type='Unemployment' SubType='Penalty' LiabilityDate='2024-03-31' LiabilityAmount='20.00' />"
				+ "<Liability CompanyID='C100' Jurisdiction='US-TX' Type='Unemployment' SubType='Interest' LiabilityDate='2024-03-31' LiabilityAmount='5.00' />"
				+ "<PaymentHistory CompanyID='C100' Jurisdiction='US-TX' Type='Unemployment' PaymentDate='2024-04-15' PaymentAmount='25.00' />",
				"Unemployment", "US-TX", errors);

			Assert.Empty(errors);
		}

		[Fact]
		public void NewYorkTotalsNeedNoUnemploymentAccountNumber()
		{
			// The New York company row has no StateSutaID, yet the Unemployment-Withholding totals
			// must still be produced.
			List<EFPTotal> totals = TotalsWith("<StateCompany CompanyID='C100' State='NY' />"
				+ "<StateEmployee CompanyID='C100' EmployeeID='E1' State='NY' QuarterlySutaWages='1000' QuarterlyTaxableWages='1000' />",
				"Unemployment-Withholding", "US-NY", new List<EFPError>());

			Assert.Equal(7.50m, Total(totals, "Quarterly Reemployment Service Fund Liability"));
		}

		[Fact]
		public void EachNewYorkCompanyGetsItsOwnCombinedCityAndYonkersTotalFromTheCreator()
		{
			// Both creator totals carry the same label and TotalType and differ only in company.
			var fromCreator = new List<EFPTotal> { new EFPTotal("NYC/Yonkers", 40.00m, "C100", TotalType.FormTaxAmount2), new EFPTotal("NYC/Yonkers", 15.00m, "C200", TotalType.FormTaxAmount2) };
			List<EFPTotal> totals = TotalsWith("<Company CompanyID='C200' CompanyName='Other' EIN='75-7654321' />"
				+ "<StateCompany CompanyID='C100' State='NY' /><StateCompany CompanyID='C200' State='NY' />",
				"Unemployment-Withholding", "US-NY", new List<EFPError>(), fromCreator: fromCreator);

			// C200 must get its own 15.00, not C100's 40.00 and not the sum of both.
			Assert.Equal(15.00m, totals.Single(t => t.TotalType == TotalType.FormTaxAmount2 && t.CompanyID == "C200").Value);
		}

		[Theory]
		[InlineData("US-NY")]
		[InlineData("US-UT")]
		public void AStatesWithholdingPaymentsOfAnEarlierQuarterAreNotThisQuartersPayments(string jurisdiction)
		{
			// Drops the "US-" prefix, so "US-NY" gives "NY" for the rows' State attribute.
			string state = jurisdiction.Substring(3);
			var errors = new List<EFPError>();
			// The 280.00 paid on 15 December 2023 falls before Start, and the test expects no
			// errors with only the March payment of 300.00 set against the 300.00 withheld.
			TotalsWith("<StateCompany CompanyID='C100' State='" + state + "' />"
				+ "<StateEmployee CompanyID='C100' EmployeeID='E1' State='" + state + "' QuarterlyStateWages='5000' QuarterlyStateTaxWithheld='300.00' />"
				+ "<PaymentHistory CompanyID='C100' Jurisdiction='" + jurisdiction + "' Type='Withholding' PaymentDate='2023-12-15' PaymentAmount='280.00' />"
				+ "<PaymentHistory CompanyID='C100' Jurisdiction='" + jurisdiction + "' Type='Withholding' PaymentDate='2024-03-15' PaymentAmount='300.00' />",
				"Withholding", jurisdiction, errors, "Quarterly");

			Assert.Empty(errors);
		}

		[Theory]
		[InlineData("Unemployment", "US-NC", "<StateCompany CompanyID='C100' State='NC' />", "Remittance Due", TotalType.TaxDue)]
		[InlineData("1099-MISC", "US", "", "Total Vendors", TotalType.TotalVendors)]
		public void AnAmountDueAndAVendorCountCarryTheirOwnTotalType(string atlasType, string jurisdiction, string rows, string label, TotalType type)
		{
			// The 1099-MISC case adds no rows, so its vendor count comes from the export's own
			// data.
			List<EFPTotal> totals = TotalsWith(rows, atlasType, jurisdiction, new List<EFPError>(), submissionType: SubmissionType.Filing);

			// Single also requires the label to appear exactly once.
			Assert.Equal(type, totals.Single(t => t.Label == label).TotalType);
		}

		[Fact]
		public void A1098EBoxTotalIsTheStudentLoanInterestOfThe1098EForms()
		{
			// Two vendor rows carry student loan interest, but only the 1098-E one (600.00) may
			// count; the 1098-T's 90.00 must be left out.
			List<EFPTotal> totals = TotalsWith("<Vendor CompanyID='C100' VendorID='L1' Form='1098-E' StudentLoanInterest='600.00' />"
				+ "<Vendor CompanyID='C100' VendorID='T1' Form='1098-T' StudentLoanInterest='90.00' />",
				"1098-E", "US", new List<EFPError>(), submissionType: SubmissionType.Filing);

			Assert.Equal(600.00m, totals.Single(t => t.Label.EndsWith("Student Loan Interest")).Value);
		}

		[Theory]
		[InlineData("Quarterly")]
		[InlineData(null)]
		public void ALocalsPaymentsAreThoseMadeToTheLocal(string frequency)
		{
			var errors = new List<EFPError>();
			// The 25.00 paid to Columbus and the 30.00 paid to the state of Ohio differ, so the
			// total shows which of the two payments was taken.
			List<EFPTotal> totals = TotalsWith("<LocalCompany CompanyID='C100' State='OH' LocalJurisdiction='US-OH-Columbus' />"
				+ "<LocalEmployee CompanyID='C100' EmployeeID='E1' State='OH' LocalJurisdiction='US-OH-Columbus' QuarterlyLocalWages='1000' QuarterlyLocalTaxWithheld='25.00' />"
				+ "<PaymentHistory CompanyID='C100' Jurisdiction='US-OH-Columbus' Type='Withholding' PaymentDate='2024-04-15' PaymentAmount='25.00' />"
				+ "<PaymentHistory CompanyID='C100' Jurisdiction='US-OH' Type='Withholding' PaymentDate='2024-04-15' PaymentAmount='30.00' />",
				"Withholding", "US-OH-Columbus", errors, frequency);

			// Both a Quarterly default and no default give the Quarterly label.
			Assert.Equal(25.00m, Total(totals, "Quarterly Local Payments Made"));
			Assert.Empty(errors);
		}

		[Fact]
		public void AnAnnualVermontFilingCountsEachCompanysEmployeesAndChecksTheYearsWithholding()
		{
			string rows = "<Company CompanyID='C200' CompanyName='Other' EIN='75-7654321' />";
			// Builds a company row, an employee and a payment for each company: C100 with a
			// full-time employee and C200 with a part-time one, each withholding 400.00 for the
			// year and paying 400.00 in June.
			foreach (string[] company in new[] { new[] { "C100", "Full-Time" }, new[] { "C200", "Part-Time" } })
				rows += "<StateCompany CompanyID='" + company[0] + "' State='VT' />"
					+ "<StateEmployee CompanyID='" + company[0] + "' EmployeeID='V" + company[0] + "' State='VT' EmploymentType='" + company[1] + "' QuarterlyStateTaxWithheld='100' AnnualStateTaxWithheld='400' />"
					+ "<PaymentHistory CompanyID='" + company[0] + "' Jurisdiction='US-VT' Type='Withholding' PaymentDate='2024-06-15' PaymentAmount='400.00' />";
			var errors = new List<EFPError>();
			// The Annual period runs from the January Start to 31 December, so the June payments
			// fall inside it.
			List<EFPTotal> totals = TotalsWith(rows, "Withholding", "US-VT", errors, "Annual", new DateTime(2024, 12, 31));

			// Total defaults to C100, whose only employee is full-time, so its part-time count
			// must be 0 despite C200's part-time employee.
			Assert.Equal(0, Total(totals, "Number Of Part-Time Employees"));
			Assert.Empty(errors);
		}
	}
}
