/*
 * The fixture gives these tests a server of their own, reading a copy of the data folder, so that
 * rewriting RecentChanges.txt cannot change what other servers answer. Each test saves the file's
 * shipped text and writes it back in a finally block, which keeps it the same for the tests that
 * follow. Show waits until MainForm's background load has produced the shipped three changes. The
 * other helpers run on the form's thread through b.On, reading the RecentChangeControl children of
 * panControls, their headers and the two filter combos, or calling non-public handlers through
 * reflection.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using GSClientSecurityCommon.GSSecureService;
using Syvetix.TalreVia.Controls;
using Syvetix.TalreVia.MainPanelControls;
using Syvetix.Tests.Behind;
using Xunit;

namespace Syvetix.Tests.Recent
{
	/// <summary>
	/// "View Recent Tax Changes", behind the registration check: the changes that the stand-in GS service lists
	/// (gsservice/RecentChanges.txt, which a test may rewrite for a while, in its server's own copy of the data),
	/// their filters, the refresh, and their links, which open in the browser stand-in.
	/// </summary>
	public class RecentTests : IClassFixture<RecentTests.OwnData>
	{
		/// <summary>The stand-in server on a copy of the shipped data, which no other test's server reads.</summary>
		public sealed class OwnData : StandInServerFixture
		{
			/// <summary>
			/// The shipped data folder is copied into a randomly named temporary folder, and that
			/// copy becomes the server's data directory.
			/// </summary>
			public OwnData() : base(FilingHistory.HistoryTests.CopyFolder(Path.Combine(BehindTheCheck.Release, "StandInServerData"), Path.Combine(Path.GetTempPath(), "standin-" + Path.GetRandomFileName())))
			{
			}

			public override void Dispose()
			{
				// The server is disposed before its folder is deleted, so it is no longer reading
				// the files that are being removed.
				base.Dispose();
				Directory.Delete(DataDirectory, true);
			}
		}

		private readonly string Changes;
		private readonly StandInServerFixture server;

		public RecentTests(OwnData server)
		{
			this.server = server;
			// Each line holds a tab-separated type, jurisdiction, title and HTML description. The
			// first line is not a change, since a file with only that line lists none.
			Changes = Path.Combine(server.DataDirectory, "gsservice", "RecentChanges.txt");
		}

		/// <summary>MainForm behind the check, once its background load of the changes has the shipped three, showing them.</summary>
		private static Syvetix.TalreVia.MainPanelControls.Recent Show(BehindTheCheck b)
		{
			// The private field holds the changes the background load produced. Once it has all
			// three, the screen can be shown without racing that load.
			FieldInfo changes = typeof(Syvetix.TalreVia.MainPanelControls.Recent).GetField("changes", BindingFlags.NonPublic | BindingFlags.Instance);
			Assert.True(b.WaitFor(() => b.Form.recent != null && ((RecentChange[])changes.GetValue(b.Form.recent)).Length == 3, 60));
			b.Click("shortRecent_Click");
			return b.Screen<Syvetix.TalreVia.MainPanelControls.Recent>();
		}

		private static RecentChangeControl[] Controls(Control recent)
		{
			// The change controls come in the order of the changes, so an index picks one change:
			// 1 is the W-2 one and 2 is the SUI one.
			return recent.Controls.Find("panControls", true).Single().Controls.OfType<RecentChangeControl>().ToArray();
		}

		/// <summary>The titles of the changes the screen shows (all of them, or only those its filters leave visible).</summary>
		private static string[] Titles(BehindTheCheck b, Control recent, bool visibleOnly = false)
		{
			return b.On(() => Controls(recent).Where(c => !visibleOnly || c.Visible).Select(c => c.Controls.Find("lHeader", true).Single().Text).ToArray());
		}

		private static ComboBox Combo(Control recent, string name)
		{
			return (ComboBox)recent.Controls.Find(name, true).Single();
		}

		private static string[] Items(BehindTheCheck b, Control recent, string combo)
		{
			return b.On(() => Combo(recent, combo).Items.Cast<object>().Select(o => o.ToString()).ToArray());
		}

		private static void Filter(BehindTheCheck b, Control recent, string jurisdiction, string type)
		{
			// Setting SelectedItem applies the filter at once. The jurisdiction and type filters
			// combine, so a change must match both.
			b.On(() => { Combo(recent, "cbJurisdiction").SelectedItem = jurisdiction; Combo(recent, "cbType").SelectedItem = type; });
		}

		/// <summary>Runs the refresh button's handler (the designer keeps the button hidden).</summary>
		private static void Refresh(BehindTheCheck b, Control recent)
		{
			// The handler gets a null sender and EventArgs.Empty, as a click would send. The
			// reload finishes later, so callers wait on WaitFor.
			b.On(() => recent.GetType().GetMethod("bRefresh_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(recent, new object[] { null, EventArgs.Empty }));
		}

		private static bool Recorded(string file, string text, int seconds)
		{
			// Checks every 200 ms until the given seconds are up. The file may not exist yet when
			// polling starts.
			for (DateTime end = DateTime.Now.AddSeconds(seconds); DateTime.Now < end; Thread.Sleep(200))
				if (File.Exists(file) && File.ReadAllText(file).Contains(text))
					return true;
			return false;
		}

		/// <summary>
		/// These are the shipped changes' titles, in the order the file lists them.
		/// </summary>
		private const string Wage = "Social Security wage base for the new year", W2 = "W-2 filing deadline is January 31", Sui = "California SUI taxable wage limit";

		[Fact]
		public void TheRecentShortcutShowsTheServicesChangesItsFiltersNarrowThemAndRefreshShowsANewOne()
		{
			string shipped = File.ReadAllText(Changes);
			try
			{
				using (var b = new BehindTheCheck(server, BehindTheCheck.Registration(), BehindTheCheck.Package()))
				{
					var recent = Show(b);
					Assert.Equal(new[] { Wage, W2, Sui }, Titles(b, recent));
					Assert.Equal(new[] { Wage, W2, Sui }, Titles(b, recent, visibleOnly: true));
					// Each combo starts with "All", followed by the distinct values of the changes
					// in sorted order.
					Assert.Equal(new[] { "All", "CA", "Federal" }, Items(b, recent, "cbJurisdiction"));
					Assert.Equal(new[] { "All", "941", "SUI", "W-2" }, Items(b, recent, "cbType"));
					Assert.Contains("https://www.ssa.example/employer/", b.On(() => Controls(recent)[1].Description));

					// CA with All types leaves only the SUI change, and Federal with W-2 leaves
					// only the W-2 deadline.
					Filter(b, recent, "CA", "All");
					Assert.Equal(new[] { Sui }, Titles(b, recent, visibleOnly: true));
					Filter(b, recent, "Federal", "W-2");
					Assert.Equal(new[] { W2 }, Titles(b, recent, visibleOnly: true));

					// A fourth change, of type 941 for NY, is added to the data. After the refresh
					// all four are visible even though Federal and W-2 were selected, and NY is
					// appended to the jurisdiction combo.
					File.AppendAllText(Changes, "941\tNY\tNew York withholding tables\t<p>New withholding tables apply from July 1.</p>\n");
					Refresh(b, recent);
					Assert.True(b.WaitFor(() => Controls(recent).Length == 4, 60));
					Assert.Equal(new[] { Wage, W2, Sui, "New York withholding tables" }, Titles(b, recent, visibleOnly: true));
					Assert.Equal(new[] { "All", "CA", "Federal", "NY" }, Items(b, recent, "cbJurisdiction"));
				}
			}
			finally
			{
				File.WriteAllText(Changes, shipped);
			}
		}

		[Fact]
		public void WhenTheServiceFailsOrListsNoChangesRefreshLeavesAnEmptyListAndAfterAFailureTheServiceIsAskedAgain()
		{
			string shipped = File.ReadAllText(Changes);
			try
			{
				using (var b = new BehindTheCheck(server, BehindTheCheck.Registration(), BehindTheCheck.Package()))
				{
					var recent = Show(b);
					Assert.Equal(3, Titles(b, recent).Length);

					// No data file: the service fails; the list is empty.
					File.Delete(Changes);
					Refresh(b, recent);
					Assert.True(b.WaitFor(() => Combo(recent, "cbJurisdiction").Items.Count == 1, 60));
					Assert.Empty(Titles(b, recent));
					Assert.Equal(new[] { "All" }, Items(b, recent, "cbType"));

					// The file is restored, and three changes come back on refresh, showing that
					// the service is asked again after a failure.
					File.WriteAllText(Changes, shipped);
					Refresh(b, recent);
					Assert.True(b.WaitFor(() => Controls(recent).Length == 3, 60));

					// The service lists no change.
					File.WriteAllText(Changes, shipped.Split('\n')[0] + "\n");
					Refresh(b, recent);
					Assert.True(b.WaitFor(() => Combo(recent, "cbJurisdiction").Items.Count == 1, 60));
					Assert.Empty(Titles(b, recent));
				}
			}
			finally
			{
				File.WriteAllText(Changes, shipped);
			}
		}

		[Fact]
		public void AChangesLinkOpensInTheBrowserAndTheScreensHelpOpensItsTopic()
		{
			string browser = Path.Combine(Path.GetTempPath(), "iexplore-" + Path.GetRandomFileName());
			// The opened addresses are expected in the file named by IEXPLORE_LOG, which is what
			// Recorded polls.
			Environment.SetEnvironmentVariable("IEXPLORE_LOG", browser);
			try
			{
				using (var b = new BehindTheCheck(server, BehindTheCheck.Registration(), BehindTheCheck.Package()))
				{
					var recent = Show(b);
					RecentChangeControl sui = b.On(() => Controls(recent)[2]);
					// The first href in the SUI change's HTML description is taken as its link.
					string link = Regex.Match(b.On(() => sui.Description), "href=\"([^\"]+)\"").Groups[1].Value;
					Assert.Equal("https://edd.ca.example/payroll_taxes/rates_and_withholding.htm", link);

					// Loading the change's text goes ahead; the link, clicked in the change, opens in the browser instead.
					var blank = new WebBrowserNavigatingEventArgs(new Uri("about:blank"), "");
					var click = new WebBrowserNavigatingEventArgs(new Uri(link), "");
					// The about:blank navigation, which loads the change's text, goes ahead.
					// Navigating to the link is cancelled, and the link is handed to the browser.
					b.On(() => { sui.webBrowserContent_Navigating(sui, blank); sui.webBrowserContent_Navigating(sui, click); });
					Assert.False(blank.Cancel);
					Assert.True(click.Cancel);
					Assert.True(Recorded(browser, link, 20));

					b.On(() => recent.GetType().GetMethod("picHelp_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(recent, new object[] { null, EventArgs.Empty }));
					Assert.True(Recorded(browser, "ViewRecentTaxChanges", 20));
					// Only the link and the help topic reach the browser, never about:blank.
					Assert.DoesNotContain("about:blank", File.ReadAllText(browser));
				}
			}
			finally
			{
				// The variable is cleared and the log is deleted so that other tests start without
				// either.
				Environment.SetEnvironmentVariable("IEXPLORE_LOG", null);
				File.Delete(browser);
			}
		}
	}
}
