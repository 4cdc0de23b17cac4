using System;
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
			owner.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, new object[] { null, EventArgs.Empty });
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

		private static string Log(BehindTheCheck b)
		{
			string log = Path.Combine(b.UserDirectory, "Syvetix", "Logs", "xunit.console.log");
			return File.Exists(log) ? File.ReadAllText(log) : "";
		}

		[Fact]
		public void TheDeadlinesShortcutShowsTheRemindersAndTheyAreKeptWithTheirCompletions()
		{
			string completed;
			using (var b = new BehindTheCheck(server, BehindTheCheck.Registration(), BehindTheCheck.Package()))
			{
				OldDeadlines calendar = ShowDeadlines(b);
				Assert.False(b.On(() => b.Form.supportsNewDeadlines));
				string[] rows = Rows(b, calendar);
				Assert.Contains(rows, r => r.StartsWith("Return for Federal 941 "));
				Assert.Contains(rows, r => r.StartsWith("Return for Federal Year End W-2 "));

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
				Assert.DoesNotContain(completed, rows);
				Assert.Contains(rows, r => r.StartsWith("Return for Federal 941 "));

				b.On(() => Field<RadioButton>(calendar, "rdCompleted").Checked = true);
				Assert.Equal(new[] { completed }, Rows(b, calendar));
			}
		}
	}
}
