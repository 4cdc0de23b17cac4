/*
 * Checks the deadline calculator against agency data that the service at StandInServerFixture's
 * address returns. Each test builds a TaxWithheldTransaction from the viewer's liability for one
 * check date. It asks PaymentWorker.GetPaymentWorker for the worker of that tax and jurisdiction,
 * then lets the worker set the frequency and the due date. DeadlineTrackingTests stores tracking
 * rows through the service, recalculates them with Main.RecalcAllDeadlines, and reads them back.
 * Both classes share the "StandInServer" collection, so xUnit never runs them in parallel while
 * they set the static EFPWebService.Url.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvetix.EFP.DeadlineCalculator;
using Syvetix.EFP.EFPCommon;
using Syvetix.GPWizard;
using Xunit;

namespace Syvetix.Tests.Deadlines
{
	/// <summary>The agencies' data comes from the EFP service's stand-in, as the program sets it when the deadlines open.</summary>
	[Collection("StandInServer")]
	public class DeadlineCalculatorTests
	{
		/// <summary>
		/// xUnit builds a new instance of the class for each test, so every test gets a fresh
		/// viewer and its own cache.
		/// </summary>
		private readonly GPPayrollViewerCached viewer = new GPPayrollViewerCached();

		public DeadlineCalculatorTests(StandInServerFixture server)
		{
			// Set in the constructor, so the static URL and data interface are in place before any
			// test body calls the service.
			EFPWebService.Url = server.BaseUrl + "/EFPWebService.svc";
			AtlasUtils.SetAtlasDataInterface(new AtlasDataWebService());
		}

		[Theory]
		[InlineData("US-IL", "2024-03-12", "Monthly / Quarterly Return", "2024-04-15", null)] // no look-back liability, small quarter
		[InlineData("US-IL", "2024-08-12", "Semi-Weekly", "2024-08-16", null)]                // quarter over $12,000: Monday's tax due Friday
		[InlineData("US-IL", "2025-01-10", "Semi-Weekly", "2025-01-15", null)]                // $18,000 in the look-back period: Friday's tax due Wednesday
		[InlineData("US-IL", "2024-05-12", "Monthly / Quarterly Return", "2024-06-17", "a weekend")] // the 15th is a Saturday
		[InlineData("US-IL", "2023-12-12", "Monthly / Quarterly Return", "2024-01-16", "Martin Luther King, Jr. Day")]
		[InlineData("US-MI-Lansing", "2024-02-12", "Quarterly", "2024-04-30", null)]          // no month over $100
		[InlineData("US-MI-Lansing", "2024-09-12", "Monthly", "2024-10-31", null)]
		public void PaymentWorkerWorksOutFrequencyAndDueDateFromThePayroll(string jurisdiction, string checkDate, string frequency, string dueDate, string movedBecause)
		{
			TypeJur tj = new TypeJur("Withholding", jurisdiction);
			DateTime date = DateTime.Parse(checkDate);
			// The liability is the viewer's amount for the single day from date to date, so the
			// check date alone chooses the quarter and the look-back data.
			TaxWithheldTransaction liability = new TaxWithheldTransaction(tj, date, viewer.GetPaymentLiability(tj, date, date).Amount);
			PaymentWorker worker = PaymentWorker.GetPaymentWorker(tj, viewer);

			// The test sets the frequency first and the due date second, and the expected dates
			// differ by frequency. For example, 2024-08-12 is a Monday and its semi-weekly tax is
			// due Friday 2024-08-16, while 2025-01-10 is a Friday and is due Wednesday 2025-01-15.
			worker.DetermineFrequencyForLiability(liability);
			worker.CalculateDueDate(liability);

			Assert.Equal(frequency, liability.Frequency);
			Assert.Equal(DateTime.Parse(dueDate), liability.DueDate);
			// A move over a weekend records no holiday, so the expected name is null. For example,
			// June 15, 2024 is a Saturday and the due date becomes Monday the 17th. January 15,
			// 2024 is Martin Luther King, Jr. Day, which moves the due date to the 16th and
			// records that holiday.
			Assert.Equal(movedBecause == "a weekend" ? null : movedBecause, liability.Holidays.Select(h => h.Name).SingleOrDefault());
			// An explanation exists exactly when the date was moved, and it names either "a
			// weekend" or the holiday.
			Assert.Equal(movedBecause == null, liability.ExplanationDueDate2 == null);
			if (movedBecause != null)
				Assert.Contains(movedBecause, liability.ExplanationDueDate2);
		}

		[Fact]
		public void PaymentDeadlineNamesTheStateAgencyAndVoucherFromTheService()
		{
			TypeJur tj = new TypeJur("Withholding", "US-IL");
			DateTime date = new DateTime(2024, 3, 12);
			TaxWithheldTransaction liability = new TaxWithheldTransaction(tj, date, viewer.GetPaymentLiability(tj, date, date).Amount);
			PaymentWorker worker = PaymentWorker.GetPaymentWorker(tj, viewer);
			worker.DetermineFrequencyForLiability(liability);
			worker.CalculateDueDate(liability);

			// The deadline's agency name, abbreviation and description come from its one
			// underlying liability.
			EPaymentDeadline deadline = new EPaymentDeadline(liability.DueDate, TimeZoneInfo.Utc) { underlyingTransactions = new List<TaxWithheldTransaction> { liability } };

			Assert.Equal("Illinois Department of Revenue", deadline.AgencyName);
			Assert.Equal("IL", deadline.JurisdictionAbbreviation);
			// "c" formats with the current culture on both sides, so the expected prefix matches
			// on any machine. Only the start is compared, because the text goes on with the due
			// date.
			Assert.StartsWith("Illinois Withholding Liability of " + liability.Amount.ToString("c") + " (IL-501) must be paid by ", deadline.BriefDescription);
		}

		[Theory]
		[InlineData("Withholding", "US-IL", "ILW2PaymentWorker")]
		[InlineData("Withholding", "US-MI-Lansing", "MIQuarterlyOrMonthlyDependingOnLiabilityWhichIsUsualLocalWithholdingPaymentWorker")]
		[InlineData("Withholding", "US-MI-Jackson", "MIQuarterlyOnlyWhichIsUnusualLocalWithholdingPaymentWorker")]
		[InlineData("Unemployment", "US", "USUIPaymentWorker")]                               // the state fallback would take it too
		[InlineData("Unemployment", "US-IL", "Standard_State_UnemploymentPaymentWorker")]
		[InlineData("Unemployment", "US-NY", null)]                                           // no payment for it
		[InlineData("Withholding", "US-NY", null)]
		public void GetPaymentWorkerPicksTheSpecificWorkerBeforeTheFallbacks(string type, string jurisdiction, string worker)
		{
			// The type's name shows which worker was picked. For US Unemployment a state fallback
			// would also accept it, so USUIPaymentWorker proves that the specific worker is tried
			// first. Null means no worker takes the tax.
			PaymentWorker picked = PaymentWorker.GetPaymentWorker(new TypeJur(type, jurisdiction), viewer);

			Assert.Equal(worker, picked == null ? null : picked.GetType().Name);
		}

		[Theory]
		[InlineData("Monthly", "2024-04-30", "2024-05-01", "2024-05-31", "2024-07-01", "Monthly")]  // due June 30, a Sunday
		[InlineData("Quarterly", "2024-03-31", "2024-04-01", "2024-06-30", "2024-07-31", "2nd Quarter 2024")]
		public void FilingWorkerWorksOutTheNextReturn(string frequency, string reportedThrough, string start, string end, string dueDate, string periodName)
		{
			TypeJur tj = new TypeJur("Withholding", "US-CO-Denver");

			// With Monthly reported through April 30, the next period is May 1 to 31 and the
			// return is due June 30. June 30, 2024 is a Sunday, so the due date becomes July 1.
			// With Quarterly reported through March 31, the next period is the second quarter, due
			// July 31.
			FilingWorkerCalculations next = FilingWorker.GetFilingWorker(tj, viewer).CalculateNextFiling(tj, frequency, DateTime.Parse(reportedThrough), new DateTime(2024, 5, 24));

			Assert.Equal(DateTime.Parse(start), next.ReportingPeriodStart);
			Assert.Equal(DateTime.Parse(end), next.ReportingPeriodEnd);
			Assert.Equal(DateTime.Parse(dueDate), next.FilingDueDateUTC);
			Assert.Equal(periodName, next.ReportingPeriodName);
		}

		[Fact]
		public void TypeJurComparesByValue()
		{
			Dictionary<TypeJur, int> byTaxes = new Dictionary<TypeJur, int> { { new TypeJur("Withholding", "US-IL"), 1 } };

			// A dictionary lookup with a separate but equal instance only succeeds if Equals and
			// GetHashCode compare type and jurisdiction by value.
			Assert.True(byTaxes.ContainsKey(new TypeJur("Withholding", "US-IL")));
			// The == and != operators are checked separately from Equals, because they can be
			// defined apart from it.
			Assert.False(new TypeJur("Withholding", "US-IL") != new TypeJur("Withholding", "US-IL"));
			Assert.False(new TypeJur("Withholding", "US-IL") == new TypeJur("Unemployment", "US-IL"));
		}
	}

	[Collection("StandInServer")]
	public class DeadlineTrackingTests
	{
		public DeadlineTrackingTests(StandInServerFixture server)
		{
			EFPWebService.Url = server.BaseUrl + "/EFPWebService.svc";
			AtlasUtils.SetAtlasDataInterface(new AtlasDataWebService());
		}

		[Fact]
		public void RecalcAllDeadlinesSavesTheNextDueDatesThroughTheService()
		{
			GPPayrollViewerCached viewer = new GPPayrollViewerCached();
			CloudDeadlineTrackerInfo tracker = new CloudDeadlineTrackerInfo(7, "RECALC");
			// The service must hold nothing yet for tracker 7 and "RECALC", or the Single lookups
			// below could find old rows.
			Assert.Empty(tracker.PaymentTrackingInfos);
			tracker.PaymentTrackingInfos.Add(new PaymentTrackingInfo { Type = "Withholding", Jurisdiction = "US-IL", TrackingStatus = "Active", LiabilityPaidThrough = new DateTime(2024, 4, 30) });
			tracker.PaymentTrackingInfos.Add(new PaymentTrackingInfo { Type = "Withholding", Jurisdiction = "US-CO-Denver", TrackingStatus = "Active", CurrentPaymentFrequency = "Monthly" });
			tracker.FilingTrackingInfos.Add(new FilingTrackingInfo { Type = "Withholding", Jurisdiction = "US-CO-Denver", TrackingStatus = "Active", ReportedPeriodsThrough = new DateTime(2024, 4, 30) });
			// SaveAll sends the three rows to the service. The recalculation below reads them from
			// there, not from these in-memory lists.
			tracker.SaveAll();

			// A fresh tracker is passed in, so only what the service stored is recalculated.
			Main.RecalcAllDeadlines(viewer, new CloudDeadlineTrackerInfo(7, "RECALC"), TimeZoneInfo.Utc, true);

			// Read once more, so the asserts check what the recalculation saved and not the
			// objects it changed in memory.
			CloudDeadlineTrackerInfo reread = new CloudDeadlineTrackerInfo(7, "RECALC");
			PaymentTrackingInfo illinois = reread.PaymentTrackingInfos.Single(p => p.Jurisdiction == "US-IL");
			// A nonzero ID shows that the service assigned the row an identity when it was saved.
			Assert.NotEqual(0, illinois.PaymentTrackingID);
			Assert.Equal(new DateTime(2024, 6, 17), illinois.NextDueDateUTC);   // May's $1,500; June 15 is a Saturday
			Assert.Equal(1500m, illinois.NextDueAmount);
			// The paid-through date that was given stays as it was, and only the next due date and
			// amount are filled in.
			Assert.Equal(new DateTime(2024, 4, 30), illinois.LiabilityPaidThrough);
			FilingTrackingInfo denver = reread.FilingTrackingInfos.Single();
			// Denver is reported through April 30, so the next period ends May 31. Its due date,
			// June 30, is a Sunday and becomes July 1.
			Assert.Equal(new DateTime(2024, 7, 1), denver.NextDueDateUTC);
			Assert.Equal("Monthly", denver.CalculatedFilingFrequency);
			Assert.Equal(new DateTime(2024, 5, 31), denver.NextDueReportingPeriodEnd);

			TJTrackingStatusResults statuses = Main.GetTJTrackingStatuses(viewer, reread);
			// Ordered only for this comparison. The index-0 check on the next line uses the list
			// in the order the call returned it.
			Assert.Equal(new[] { "US-CO-Denver Withholding", "US-IL Withholding" }, statuses.InThisWorkspaceAndSupportedAndTracked.Select(s => s.FullJurTypeString).OrderBy(s => s));
			Assert.Equal("No US", statuses.InThisWorkspaceAndSupportedAndTracked[0].CommandString);
			Assert.Equal("US Withholding", statuses.InThisWorkspaceAndSupportedButNotCurrentlyTracked.Single().CommandString);
		}
	}
}
