using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Syvetix.TalreVia;
using Syvetix.Tests.Behind;
using Xunit;

namespace Syvetix.Tests.Calendar
{
	/// <summary>
	/// "Your Upcoming Deadlines" for a GenericIntegration customer: the classic calendar, its reminders and their
	/// completions kept beside the program (bin/Release) from one start to the next.
	/// </summary>
	[Collection("StandInServer")]
	public class ClassicCalendarJobTests : IDisposable
	{
		/// <summary>What the calendar writes beside the program.</summary>
		private static readonly string[] Written = { "Completed.xml", "Completed.bak", "MasterDeadlines.dat", "MasterDeadlines.bak", "deadlinesettings.xml" };
		private readonly StandInServerFixture server;

		public ClassicCalendarJobTests(StandInServerFixture server)
		{
			this.server = server;
			Dispose();
		}

		public void Dispose()
		{
			foreach (string name in Written)
				File.Delete(Path.Combine(BehindTheCheck.Release, name));
		}

		private static T Field<T>(object owner, string name)
		{
			return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
		}

		private static void Call(object owner, string handler)
		{
			owner.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, new object[] { null, null });
		}

		/// <summary>The classic calendar that the deadlines shortcut shows.</summary>
		private static OldDeadlines ShowDeadlines(BehindTheCheck b)
		{
			b.Click("shortDeadlines_Click");
			return b.On(() => (OldDeadlines)b.Screen<DeadlineContainer>().Controls.Find("OldDeadlines", true).Single());
		}

		/// <summary>The rows the calendar shows: "Return for Federal 941 2027-01-31".</summary>
		private static string[] Rows(BehindTheCheck b, OldDeadlines calendar)
		{
			return b.On(() => Field<Panel>(calendar, "panDeadlines").Controls.OfType<VisualDeadline>().Where(v => v.Visible)
				.Select(v => v.td.filepaytype + " for " + v.td.name + " " + v.td.deadline.ToString("yyyy-MM-dd")).ToArray());
		}

		/// <summary>The calls of the handlers that opened the dialogs: each ends when its dialog is closed and the handler has returned.</summary>
		private readonly Dictionary<Form, IAsyncResult> opened = new Dictionary<Form, IAsyncResult>();

		/// <summary>Runs a handler that opens a dialog, without waiting for it, and gives the dialog once it shows.</summary>
		private T Opens<T>(BehindTheCheck b, object owner, string handler) where T : Form
		{
			Exception failed = null;
			IAsyncResult call = b.Form.BeginInvoke((MethodInvoker)(() =>
			{
				try { Call(owner, handler); }
				catch (Exception ex) { failed = ex; }
			}));
			T dialog = null;
			Assert.True(b.WaitFor(() => failed != null || (dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && !opened.ContainsKey(f))) != null, 30), typeof(T).Name + " did not open");
			Assert.Null(failed);
			opened[dialog] = call;
			return dialog;
		}

		/// <summary>Closes a dialog with one of its handlers ("OnSave", ...) and waits until the handler that opened it has returned.</summary>
		private void Closes(BehindTheCheck b, Form dialog, string handler)
		{
			b.On(() => Call(dialog, handler));
			Assert.True(b.WaitFor(() => opened[dialog].IsCompleted, 30), dialog.Name + " did not close");
		}

		/// <summary>Opens a reminder of the list in EditTask, as a double click does.</summary>
		private EditTask Edit(BehindTheCheck b, ViewTasks tasks, string title)
		{
			b.On(() =>
			{
				foreach (ListViewItem item in Field<ListView>(tasks, "view").Items)
					item.Selected = ((DeadlineMaster)item.Tag).Title == title;
			});
			return Opens<EditTask>(b, tasks, "view_DoubleClick");
		}

		/// <summary>Checks a recurrence type ("Monthly", ...) in EditTask and gives the radio buttons of its rows.</summary>
		private static RadioButton[] ChooseType(BehindTheCheck b, EditTask edit, string type)
		{
			return b.On(() =>
			{
				Field<Control>(edit, "panRecurTypes").Controls.OfType<RadioButton>().Single(r => r.Text == type).Checked = true;
				return Field<Control>(edit, "panRecurrences").Controls[0].Controls.OfType<RadioButton>().ToArray();
			});
		}

		private static string Log(BehindTheCheck b)
		{
			string log = Path.Combine(b.UserDirectory, "Syvetix", "Logs", "xunit.console.log");
			return File.Exists(log) ? File.ReadAllText(log) : "";
		}

		[Fact]
		public void TheDeadlinesShortcutShowsTheRemindersAndTheyAreKeptWithTheirCompletions()
		{
			string completed;
			DateTime today = DateTime.Today;
			DateTime twentieth = new DateTime(today.Year, today.Month, 20).AddMonths(today.Day > 20 ? 1 : 0);
			DateTime quarterEnd = new DateTime(today.Year, (today.Month - 1) / 3 * 3 + 1, 1).AddMonths(3).AddDays(-1);
			string[] reminders = { "Payment for Federal Withholding " + twentieth.ToString("yyyy-MM-dd"), "Return for State Withholding " + quarterEnd.ToString("yyyy-MM-dd") };
			ClassicCalendarRulesTests.GsServiceAt(server.BaseUrl);
			using (var b = new BehindTheCheck(server, BehindTheCheck.Registration(), BehindTheCheck.Package()))
			{
				OldDeadlines calendar = ShowDeadlines(b);
				Assert.False(b.On(() => b.Form.supportsNewDeadlines));
				string[] rows = Rows(b, calendar);
				Assert.Contains(rows, r => r.StartsWith("Return for Federal 941 "));
				Assert.Contains(rows, r => r.StartsWith("Return for Federal Year End W-2 "));
				Assert.Contains(rows, r => r.StartsWith("Return for Federal Unemployment "));

				// "Edit Reminders": the customer adds a reminder from the service's deadlines, monthly on the 20th.
				ViewTasks tasks = Opens<ViewTasks>(b, calendar, "linkEditReminders_LinkClicked");
				// The deadline types, as the program's first AddTask reads them from the service. They are read here, off the UI thread:
				// under Mono a service call made on a thread that runs a message loop at times waits out its timeout.
				typeof(AddTask).GetField("deadtab", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, DeadlineType.LoadDeadlineTable());
				AddTask add = Opens<AddTask>(b, tasks, "NewClick");
				Assert.Equal(new[] { "File and Pay", "Payment", "Return" }, b.On(() => Field<ComboBox>(add, "cbFilePay").Items.Cast<string>().ToArray()));
				// Nothing chosen yet: "Add" adds nothing.
				b.On(() => Call(add, "AddClick"));
				Assert.True(b.On(() => add.Visible && add.added == null));
				b.On(() =>
				{
					Field<ComboBox>(add, "cbFilePay").SelectedItem = "Payment";
					Field<ComboBox>(add, "cbTitle").SelectedItem = "Federal Withholding";
					Field<ComboBox>(add, "cbJur").SelectedItem = "US";
				});
				EditTask edit = Opens<EditTask>(b, add, "AddClick");
				Assert.Equal(new[] { "Monthly", "Weekly" }, b.On(() => Field<Control>(edit, "panRecurTypes").Controls.OfType<RadioButton>().Select(r => r.Text).ToArray()));
				Assert.True(ChooseType(b, edit, "Monthly").Single().Checked);
				b.On(() => Field<Control>(edit, "panRecurrences").Controls[0].Controls.OfType<NumericUpDown>().Single().Value = 20);
				Closes(b, edit, "OnSave");
				Assert.True(b.WaitFor(() => opened[add].IsCompleted, 30));

				// They change State Withholding to the last day of each quarter, and leave Federal Unemployment out.
				edit = Edit(b, tasks, "State Withholding");
				RadioButton[] quarterly = ChooseType(b, edit, "Quarterly");
				b.On(() => quarterly[1].Checked = true);
				Assert.False(b.On(() => quarterly[0].Checked));
				Closes(b, edit, "OnSave");
				edit = Edit(b, tasks, "Federal Unemployment");
				b.On(() => Field<CheckBox>(edit, "ckEnabled").Checked = false);
				Closes(b, edit, "OnSave");
				Closes(b, tasks, "CloseClick");
				Assert.Equal(6, b.On(() => calendar.masterDeadlines.Count));
				rows = Rows(b, calendar);
				Assert.Subset(new HashSet<string>(rows), new HashSet<string>(reminders));
				Assert.DoesNotContain(rows, r => r.Contains("Federal Unemployment"));

				// The customer marks the first 941 done: it leaves the pending list.
				completed = rows.First(r => r.StartsWith("Return for Federal 941 "));
				b.On(() => Field<Panel>(calendar, "panDeadlines").Controls.OfType<VisualDeadline>()
					.First(v => v.td.name == "Federal 941").Checked = true);
				Assert.DoesNotContain(completed, Rows(b, calendar));

				Thread.Sleep(1000);
				Assert.DoesNotContain("not logged", Log(b));
				Assert.DoesNotContain("could not be logged", Log(b));
			}
			Assert.True(File.Exists(Path.Combine(BehindTheCheck.Release, "Completed.xml")));

			// The program starts again: the completion is found again.
			using (var b = new BehindTheCheck(server, BehindTheCheck.Registration(), BehindTheCheck.Package()))
			{
				OldDeadlines calendar = ShowDeadlines(b);
				string[] rows = Rows(b, calendar);
				Assert.Subset(new HashSet<string>(rows), new HashSet<string>(reminders));
				Assert.DoesNotContain(rows, r => r.Contains("Federal Unemployment"));
				Assert.DoesNotContain(completed, rows);
				Assert.Contains(rows, r => r.StartsWith("Return for Federal 941 "));

				b.On(() => Field<RadioButton>(calendar, "rdCompleted").Checked = true);
				Assert.Equal(new[] { completed }, Rows(b, calendar));
			}
		}
	}
}
