using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using GSClientSecurityCommon;
using GSClientSecurityCommon.GSSecureService;
using Syvetix.TalreVia;
using Xunit;

namespace Syvetix.Tests.Calendar
{
	/// <summary>The rules the classic calendar rests on: the deadline types from the GS service (or the hard-coded ones) and the recurrences' due dates.</summary>
	[Collection("StandInServer")]
	public class ClassicCalendarRulesTests
	{
		private readonly StandInServerFixture server;

		public ClassicCalendarRulesTests(StandInServerFixture server)
		{
			this.server = server;
		}

		/// <summary>
		/// Points MainForm's GS service client at the address, as the program's start makes it (in MainForm's class constructor,
		/// on a thread of its own); gives the client it had. In the test process it may have been made for another address.
		/// </summary>
		internal static object GsServiceAt(string baseUrl)
		{
			FieldInfo client = typeof(MainForm).GetField("_gsService", BindingFlags.NonPublic | BindingFlags.Static);
			ServiceAddresses.BaseUrl = baseUrl;
			RuntimeHelpers.RunClassConstructor(typeof(MainForm).TypeHandle);
			Assert.True(SpinWait.SpinUntil(() => client.GetValue(null) != null, 30000));
			object before = client.GetValue(null);
			client.SetValue(null, null);
			return before;
		}

		/// <summary>Runs the code with MainForm's GS service client at the given address.</summary>
		private static T WithGsServiceAt<T>(string baseUrl, Func<T> code)
		{
			string address = ServiceAddresses.BaseUrl;
			object before = GsServiceAt(baseUrl);
			try
			{
				return code();
			}
			finally
			{
				ServiceAddresses.BaseUrl = address;
				typeof(MainForm).GetField("_gsService", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, before);
			}
		}

		[Fact]
		public void TheDeadlineTypesComeFromTheServiceAndTheHardCodedOnesWhenItFails()
		{
			DataTable served = WithGsServiceAt(server.BaseUrl, DeadlineType.LoadDeadlineTable);

			Assert.Equal(16, served.Rows.Count);
			DataRow[] fit = served.Select("Title = 'Federal Withholding' AND Jurisdiction = 'US'");
			Assert.Equal(new[] { "Payment|Monthly|15|", "Payment|Weekly|1|Wednesday" },
				fit.Select(r => r["FileorPay"] + "|" + r["RecurrenceType"] + "|" + r["Info1"] + "|" + r["Info2"]));
			// A return filed with its payment (the service's married filings) is "File and Pay"; the service's "Filing" is a "Return".
			Assert.Equal("File and Pay", served.Select("Title = 'State Unemployment' AND Jurisdiction = 'FL'").Single()["FileorPay"]);
			Assert.Equal("Return", served.Select("Title = 'State Unemployment' AND Jurisdiction = 'CA'").Single(r => (string)r["Info2"] == "last")["FileorPay"]);
			Assert.Equal("Payment", served.Select("Title = 'State Unemployment' AND Jurisdiction = 'CA'").Single(r => (string)r["Info2"] == "15")["FileorPay"]);
			Assert.Empty(served.Select("FileorPay = 'Filing'"));

			DataTable hardCoded = WithGsServiceAt("http://127.0.0.1:9", DeadlineType.LoadDeadlineTable);
			Assert.Equal(8, hardCoded.Rows.Count);
			Assert.Equal("Federal Quarterly 941", hardCoded.Rows[0]["Title"]);
			Assert.Empty(hardCoded.Select("Jurisdiction <> 'US'"));
		}

		private static DeadlineMaster Reminder(string recurrenceType, string info1, string info2, DateTime start)
		{
			return new DeadlineMaster(new DeadlineType("Return", "941", "Federal Quarterly 941",
				new[] { new RecurrenceDescription(true, recurrenceType, info1, info2) }, "From the service."), null, "US", start);
		}

		[Theory]
		// January 31, 2026 is a Saturday: the classic calendar shows the day the rule gives, it does not move it.
		[InlineData("Annual", "January", "31", "2025-02-01", "2026-01-31 2027-01-31")]
		[InlineData("Annually", "Feb", "31", "2027-03-01", "2028-02-29")]
		[InlineData("Quarterly", "after", "last", "2026-01-01", "2026-01-31 2026-04-30 2026-07-31 2026-10-31")]
		[InlineData("Quarterly", "after", "15", "2026-01-16", "2026-04-15 2026-07-15 2026-10-15")]
		[InlineData("Monthly", "31", "", "2026-01-20", "2026-01-31 2026-02-28 2026-03-31 2026-04-30")]
		[InlineData("Monthly", "15", "", "2026-01-20", "2026-02-15 2026-03-15 2026-04-15")]
		[InlineData("Weekly", "1", "Wednesday", "2026-12-14", "2026-12-16 2026-12-23 2026-12-30")]
		[InlineData("Weekly", "3", "Friday", "2026-12-19", "2026-12-25 2027-01-15 2027-02-05")]
		public void TheSelectedRecurrenceGivesTheDueDatesFromTheStartDate(string type, string info1, string info2, string start, string firstDates)
		{
			DeadlineMaster reminder = Reminder(type, info1, info2, DateTime.Parse(start));

			string[] dates = reminder.GetDeadlineDates().Select(d => d.deadline.ToString("yyyy-MM-dd")).ToArray();

			string[] expected = firstDates.Split(' ');
			Assert.Equal(expected, dates.Take(expected.Length));
			// They run a year ahead: from today, or from a later start.
			DateTime from = DateTime.Parse(start) > DateTime.Today ? DateTime.Parse(start) : DateTime.Today;
			Assert.True(string.CompareOrdinal(dates.Last(), from.AddYears(1).ToString("yyyy-MM-dd")) < 0);
			Assert.All(reminder.GetDeadlineDates(), d => Assert.Equal("Federal Quarterly 941", d.name));
		}

		[Fact]
		public void AReturnFiledWithItsPaymentStaysFileAndPayWhenItsReminderIsSaved()
		{
			var reminder = new DeadlineMaster(new DeadlineType("File and Pay", "SUTA", "State Unemployment",
				new[] { new RecurrenceDescription(true, "Quarterly", "after", "last") }, "From the service."), null, "FL", DateTime.Today);
			using (var edit = new EditTask(reminder, (form, topic) => { }))
			{
				edit.Show();
				Application.DoEvents();
				typeof(EditTask).GetMethod("OnSave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(edit, new object[] { null, null });
			}
			Assert.Equal("File and Pay", reminder.FilePayType);
			Assert.Equal("FL", reminder.jur);
			Assert.False(reminder.GetDeadlineDates().Length == 0);
		}

		[Fact]
		public void ARecurrenceTheCalendarDoesNotKnowOffersTheUsualOnesAndSaysSo()
		{
			DeadlineMaster reminder = Reminder("Semimonthly", "1", "15", new DateTime(2026, 1, 1));

			Assert.Equal(new[] { "Annual", "Annual", "Quarterly", "Quarterly", "Weekly", "Weekly" }, reminder.rs.Select(r => r.RecurrenceType));
			Assert.Same(reminder.rs[0], reminder.selectedRecurrence);
			Assert.Contains("unable to determine any specific recurrence logic", reminder.RecurrenceDescription);
			Assert.Equal("A reminder to file your Federal Quarterly 941 for US agencies.", reminder.desc);

			reminder.Enabled = false;
			Assert.Empty(reminder.GetDeadlineDates());
		}
	}
}
