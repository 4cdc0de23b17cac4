/*
 * Runs MainForm as Dynamics GP would start it, for a company whose tracking is saved in advance
 * through the EFP service at the fixture's address, and checks the intelligent and classic
 * calendars it shows. Company gives each test a new company ID, so no test sees another's
 * tracking. The calendar mode file is deleted around every test, so each starts with no mode
 * saved. Opens fires a dialog-showing handler asynchronously and waits for the dialog, and Run
 * calls non-public handlers by reflection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Syvetix.EFP.DeadlineCalculator;
using Syvetix.EFP.EFPCommon;
using Syvetix.GPWizard;
using Syvetix.Registration;
using Syvetix.TalreVia;
using Syvetix.Tests.Behind;
using Xunit;

namespace Syvetix.Tests.SmartCalendar
{
	/// <summary>
	/// The intelligent tax calendar of a Dynamics GP company (the GP package's stand-in, its payroll in GPPayrollData.xml),
	/// behind the registration check, with the tracking kept by the EFP service's stand-in.
	/// </summary>
	[Collection("StandInServer")]
	public class SmartCalendarTests : IDisposable
	{
		/// <summary>
		/// The calendar saves its last mode in this file, so deleting it makes the calendar open in
		/// its default mode.
		/// </summary>
		private static readonly string ModeFile = Path.Combine(BehindTheCheck.Release, "deadlinesettings.xml");
		/// <summary>
		/// This counter is static and raised for each new company, so each test's tracking lives
		/// under its own ParentCompanyID.
		/// </summary>
		private static int lastCompany = 1800;
		private readonly StandInServerFixture server;

		public SmartCalendarTests(StandInServerFixture server)
		{
			this.server = server;
			// The service address is static, so every instance points it at the fixture before
			// MainForm starts.
			EFPWebService.Url = server.BaseUrl + "/EFPWebService.svc";
			File.Delete(ModeFile);
		}

		public void Dispose()
		{
			File.Delete(ModeFile);
		}

		/// <summary>A company of its own, tracking the federal deposits and the 941 from the first quarter of 2024 on.</summary>
		private static RegistrationInfo Company(bool allowEPay)
		{
			// The tracking is saved before MainForm starts, so the calendar reads it at load.
			RegistrationInfo registration = BehindTheCheck.Registration(allowEPay);
			registration.ParentCompanyID = ++lastCompany;
			registration.TheirID = "TWO";
			CloudDeadlineTrackerInfo tracking = new CloudDeadlineTrackerInfo(registration.ParentCompanyID, "TWO");
			// Paid and reported through March 31, so the next deposit is for April's payroll and
			// the next 941 covers the second quarter.
			tracking.PaymentTrackingInfos.Add(new PaymentTrackingInfo { Type = "Withholding", Jurisdiction = "US", TrackingStatus = "Active", LiabilityPaidThrough = new DateTime(2024, 3, 31) });
			tracking.FilingTrackingInfos.Add(new FilingTrackingInfo { Type = "Withholding", Jurisdiction = "US", TrackingStatus = "Active", ReportedPeriodsThrough = new DateTime(2024, 3, 31) });
			tracking.SaveAll();
			return registration;
		}

		/// <summary>MainForm as Dynamics GP starts it: package key, update-only, SQL server, company database, user, password.</summary>
		private BehindTheCheck StartGP(RegistrationInfo registration)
		{
			return new BehindTheCheck(server, registration, "GP2015", "False", "localhost", "TWO", "sa", "password");
		}

		private static DeadlineContainer OpenDeadlines(BehindTheCheck b)
		{
			b.Click("shortDeadlines_Click");
			return b.Screen<DeadlineContainer>();
		}

		private static T Find<T>(BehindTheCheck b, Control parent, string name) where T : Control
		{
			return b.On(() => parent.Controls.Find(name, true).OfType<T>().Single());
		}

		/// <summary>The intelligent calendar's rows: due, name, jurisdiction, type, period, amount, status.</summary>
		private static List<string[]> Rows(BehindTheCheck b, ListView list)
		{
			return b.On(() => list.Items.Cast<ListViewItem>().Select(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray()).ToList());
		}

		private static string[] Row(DateTime due, string name, string jurisdiction, string period, decimal amount)
		{
			// The type is always Withholding and the status Past Due. Dates and amounts use the
			// current culture's short date and currency formats, as the list does.
			return new[] { due.ToShortDateString(), name, jurisdiction, "Withholding", period, amount.ToString("c"), "Past Due" };
		}

		private static void Run(object target, string handler, params object[] args)
		{
			// The handler is found by name among the non-public instance methods, and args must
			// match its parameters.
			target.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
		}

		/// <summary>Runs a handler that shows a dialog, as a click does, and returns the dialog once it is shown.</summary>
		private static T Opens<T>(BehindTheCheck b, Action click) where T : Form
		{
			// BeginInvoke queues the click on the form's thread, so a modal ShowDialog there does
			// not block the test while it waits for the dialog.
			b.Form.BeginInvoke(click);
			Assert.True(b.WaitFor(() => Application.OpenForms.OfType<T>().Any(f => f.Visible), 60), typeof(T).Name + " did not open");
			return b.On(() => Application.OpenForms.OfType<T>().First());
		}

		[Fact]
		public void IntelligentCalendarShowsTheDeadlinesWorkedOutFromTheGPPayrollAndTracksATaxSetUpThere()
		{
			RegistrationInfo registration = Company(allowEPay: true);
			using (BehindTheCheck b = StartGP(registration))
			{
				DeadlineContainer calendar = OpenDeadlines(b);
				ListView deadlines = Find<ListView>(b, calendar, "lvDeadlines");
				// At first only the two tracked taxes give deadlines: the federal deposit and the
				// 941.
				Assert.True(b.WaitFor(() => deadlines.Items.Count == 2, 60), "the deadlines were not worked out");
				string april = new DateTime(2024, 4, 1).ToShortDateString() + " - " + new DateTime(2024, 4, 30).ToShortDateString();
				Assert.Equal(new[]
				{
					Row(new DateTime(2024, 5, 15), "Federal Tax Deposit", "US", april, 4200m),   // April's payroll, paid monthly
					Row(new DateTime(2024, 7, 31), "941", "US", "2nd Quarter 2024", 8400m)
				}, Rows(b, deadlines));

				NewDeadlines intelligent = Find<NewDeadlines>(b, calendar, "NewDeadlines");
				SetupTrackingList setup = Opens<SetupTrackingList>(b, () => Run(intelligent, "linkSetup_LinkClicked", null, null));
				DataGridView taxes = b.On(() => setup.Controls.Find("gridTrackingList", true).Single().Controls.OfType<DataGridView>().Single());
				// Rows are identified by the Tag of their first cell, not by position.
				int illinois = b.On(() => taxes.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Tag == "US-IL Withholding").Index);
				// OnCellContentClick is the grid's own protected method, called for column 0 of
				// the Illinois row as a click on that cell would.
				SetupTrackingEntry entry = Opens<SetupTrackingEntry>(b, () => Run(taxes, "OnCellContentClick", new DataGridViewCellEventArgs(0, illinois)));
				b.On(() =>
				{
					Find<CheckBox>(b, entry, "chkTrackThis").Checked = true;
					// The paid-through choice is selected by its short date text, and March 12
					// leaves April's payroll as the next deposit.
					Find<ComboBox>(b, entry, "cbPaidThrough").SelectedValue = new DateTime(2024, 3, 12).ToShortDateString();
					Find<DateTimePicker>(b, entry, "dtFiledThrough1").Value = new DateTime(2024, 3, 31);
					Run(entry, "btnSaveClose_Click", null, EventArgs.Empty);
				});
				// The entry dialog must close and the Illinois row must read Tracking before the
				// list is closed.
				Assert.True(b.WaitFor(() => !entry.Visible && taxes.Rows.Cast<DataGridViewRow>().Any(r => (string)r.Cells[0].Tag == "US-IL Withholding" && (string)r.Cells[2].Value == "Tracking"), 60));
				b.On(() => setup.Close());

				// Closing the setup list makes the calendar work the deadlines out again, and the
				// Illinois deposit, due May 15 like the federal one, comes second.
				Assert.True(b.WaitFor(() => deadlines.Items.Count == 3, 60), "the Illinois deadline did not appear");
				Assert.Equal(Row(new DateTime(2024, 5, 15), "IL-501", "US-IL", april, 1500m), Rows(b, deadlines)[1]);   // paid through March 12th: April's payroll

				// A fresh tracker reads back what the entry saved. NextDueDateUTC is converted to
				// local time before comparing.
				CloudDeadlineTrackerInfo saved = new CloudDeadlineTrackerInfo(registration.ParentCompanyID, "TWO");
				PaymentTrackingInfo payment = saved.PaymentTrackingInfos.Single(p => p.Jurisdiction == "US-IL");
				Assert.Equal("Active", payment.TrackingStatus);
				Assert.Equal(new DateTime(2024, 3, 12), payment.LiabilityPaidThrough);
				Assert.Equal(new DateTime(2024, 5, 15), payment.NextDueDateUTC.Value.ToLocalTime());
				Assert.Equal(new DateTime(2024, 3, 31), saved.FilingTrackingInfos.Single(f => f.Jurisdiction == "US-IL").ReportedPeriodsThrough);
			}
		}

		private static Control Shown(BehindTheCheck b, DeadlineContainer calendar)
		{
			Panel content = Find<Panel>(b, calendar, "plContent");
			// plContent holds exactly one control, the calendar now shown, either OldDeadlines or
			// NewDeadlines.
			return b.On(() => content.Controls.Cast<Control>().Single());
		}

		[Fact]
		public void WithoutEPayTheCalendarIsTheClassicOneWithNoToggle()
		{
			using (BehindTheCheck b = StartGP(Company(allowEPay: false)))
			{
				DeadlineContainer calendar = OpenDeadlines(b);

				Assert.IsType<OldDeadlines>(Shown(b, calendar));
				// Without e-pay, the classic calendar is shown and the panel that switches modes
				// stays hidden.
				Assert.False(b.On(() => calendar.ShowTogglePanel));
			}
		}

		[Fact]
		public void TheCalendarOpensInTheModeTheToggleLastLeft()
		{
			RegistrationInfo registration = Company(allowEPay: true);
			using (BehindTheCheck b = StartGP(registration))
			{
				DeadlineContainer calendar = OpenDeadlines(b);
				Assert.IsType<NewDeadlines>(Shown(b, calendar));   // no mode saved yet
				Assert.True(b.On(() => calendar.ShowTogglePanel));

				// The toggle switches to the classic calendar and records OldCalendar as the last
				// mode used.
				b.On(() => Run(calendar, "llToggle_LinkClicked", null, null));

				Assert.IsType<OldDeadlines>(Shown(b, calendar));
				Assert.Equal("OldCalendar", DeadlineContainer.LastModeUsed);
			}
			// A new MainForm for the same company reads the saved mode, so it opens the classic
			// calendar, and the link now offers the intelligent one.
			using (BehindTheCheck b = StartGP(registration))
			{
				DeadlineContainer calendar = OpenDeadlines(b);

				Assert.IsType<OldDeadlines>(Shown(b, calendar));
				Assert.Equal("Show Intelligent Calendar", Find<LinkLabel>(b, calendar, "llToggle").Text);
			}
		}

		[Fact]
		public void FilingTheCalendarsReturnMovesItsNextDueDateToTheNextQuarter()
		{
			RegistrationInfo registration = Company(allowEPay: true);
			using (BehindTheCheck b = StartGP(registration))
			{
				DeadlineContainer calendar = OpenDeadlines(b);
				ListView deadlines = Find<ListView>(b, calendar, "lvDeadlines");
				Assert.True(b.WaitFor(() => deadlines.Items.Count == 2, 60), "the deadlines were not worked out");
				NewDeadlines intelligent = Find<NewDeadlines>(b, calendar, "NewDeadlines");

				// Row 1 is the 941, which is selected before FileSelectedDeadline runs on the
				// form's thread.
				b.On(() => { deadlines.Items[1].Selected = true; Run(intelligent, "FileSelectedDeadline"); });

				Assert.NotNull(b.Screen<EFile>());
				// The filing wizard's state holds what the calendar asked to file: the second
				// quarter, April 1 to June 30, due July 31.
				GPReturnState asked = (GPReturnState)((IFilingWizard6)MainForm.modFilingWizard).GetWizardState();
				Assert.Equal(new object[] { 1, "File", "US", "Withholding", "941", "IRS", new DateTime(2024, 7, 31), new DateTime(2024, 4, 1), new DateTime(2024, 6, 30) },
					new object[] { asked.AtlasID, asked.SubmissionType, asked.Jurisdiction, asked.Type, asked.ReturnName, asked.AgencyName, asked.DueDate, asked.ReportingBeginDate, asked.ReportingEndDate });

				// the e-file wizard's successful submission of the quarter
				b.On(() => b.Form.MarkSubmissionSuccessful("US", "Withholding", new DateTime(2024, 4, 1), new DateTime(2024, 6, 30), "File"));

				// The one filing entry now reports through June 30 and is next due October 31. The
				// calendar row moves to the third quarter with no amount yet.
				FilingTrackingInfo filed = new CloudDeadlineTrackerInfo(registration.ParentCompanyID, "TWO").FilingTrackingInfos.Single();
				Assert.Equal(new DateTime(2024, 6, 30), filed.ReportedPeriodsThrough);
				Assert.Equal(new DateTime(2024, 10, 31), filed.NextDueDateUTC.Value.ToLocalTime());
				Assert.Equal(Row(new DateTime(2024, 10, 31), "941", "US", "3rd Quarter 2024", 0m), Rows(b, deadlines)[1]);
			}
		}
	}
}
