using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Syvetix.TalreVia;
using Syvetix.Tests.Behind;
using Xunit;

namespace Syvetix.Tests.Panels
{
	/// <summary>
	/// Around the main screens, behind the registration check: the home screen's weather box, ads and help links, the
	/// update check with an update waiting, the forms-only switch and the introduction, against the stand-in server and
	/// the stand-in programs (the browser, the updater).
	/// </summary>
	[Collection("StandInServer")]
	public class PanelsTests
	{
		private readonly StandInServerFixture server;

		public PanelsTests(StandInServerFixture server)
		{
			this.server = server;
		}

		private static object Field(object owner, string name)
		{
			return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
		}

		private static void Call(object owner, string name, params object[] args)
		{
			owner.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, args);
		}

		/// <summary>Waits until the file (a stand-in program's record) holds the text.</summary>
		private static bool Recorded(string file, string text, int seconds)
		{
			for (DateTime end = DateTime.Now.AddSeconds(seconds); DateTime.Now < end; Thread.Sleep(200))
				if (File.Exists(file) && File.ReadAllText(file).Contains(text))
					return true;
			return false;
		}

		private static Control Weather(BehindTheCheck b)
		{
			return b.On(() => b.Form.Controls.Find("RssWeather", true).Single());
		}

		private static string Text(BehindTheCheck b, Control owner, string name)
		{
			return b.On(() => owner.Controls.Find(name, false).Single().Text);
		}

		[Fact]
		public void TheHomeScreenShowsTheWeatherOfTheCompanysZipCodeItsAdsAndHelpThatOpenInTheBrowser()
		{
			string browser = Path.Combine(Path.GetTempPath(), "iexplore-" + Path.GetRandomFileName());
			Environment.SetEnvironmentVariable("IEXPLORE_LOG", browser);
			try
			{
				using (var b = new BehindTheCheck(server, BehindTheCheck.Registration(), BehindTheCheck.Package(zip: "32601")))
				{
					Control weather = Weather(b);
					Assert.True(b.WaitFor(() => ((PictureBox)weather.Controls.Find("pbWeather", false).Single()).Image != null, 60));
					Assert.Equal("Weather for Gainesville, FL", Text(b, weather, "labPlace"));
					Assert.Equal("78°F", Text(b, weather, "labTemp"));
					Assert.Equal("Currently: Sunny", Text(b, weather, "labTitle"));
					Assert.Equal("Tomorrow: Scattered Showers", Text(b, weather, "labTomorrowTitle"));
					Assert.NotNull(b.On(() => ((PictureBox)weather.Controls.Find("pbforecast", false).Single()).Image));

					// The ads for company 1001 (ads.xml's "*" ad): its picture shows, and a click opens its address.
					AdPanel ads = b.On(() => b.Form.Controls.Find("AdPanel", true).OfType<AdPanel>().Single());
					Assert.True(b.WaitFor(() => ads.Visible && ((PictureBox)Field(ads, "adbox")).Image != null, 60));
					Assert.False(b.On(() => ads.InvokeRequired)); // its window is the UI thread's, whose messages paint it
					Assert.Equal(new[] { new System.Drawing.Size(18, 17), new System.Drawing.Size(18, 18) }, b.On(() => new[] { ((PictureBox)Field(ads, "picXWhite")).Size, ((PictureBox)Field(ads, "picXDark")).Size }));
					b.On(() => Call(ads, "adbox_MouseUp", null, new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0)));
					Assert.True(Recorded(browser, "http://127.0.0.1:8731/ads/year-end-forms", 20));

					// The help button and a helpful link open their pages in the browser.
					b.Click("picHelp_Click");
					Assert.True(Recorded(browser, "/TalreViaHelp/FilingCenterHome.html", 20));
					Control links = b.On(() => b.Form.Controls.Find("HelpfulLinks", true).Single());
					LinkLabel faq = b.On(() => links.Controls.OfType<LinkLabel>().Single(l => l.Text == "Frequently asked questions"));
					b.On(() => Call(links, "link_LinkClicked", faq, null));
					Assert.True(Recorded(browser, "/TalreViaHelp/FAQ.html", 20));
				}
				using (var b = new BehindTheCheck(server, BehindTheCheck.Registration(), BehindTheCheck.Package(zip: "55401")))
				{
					Control weather = Weather(b);
					Assert.True(b.WaitFor(() => ((PictureBox)weather.Controls.Find("pbWeather", false).Single()).Image != null, 60));
					Assert.Equal("Weather for Minneapolis, MN", Text(b, weather, "labPlace"));
					Assert.Equal("Currently: Cloudy", Text(b, weather, "labTitle"));
				}
			}
			finally
			{
				Environment.SetEnvironmentVariable("IEXPLORE_LOG", null);
				File.Delete(browser);
			}
		}

		[Fact]
		public void WithoutAZipCodeTheLookUpByAddressFailsQuicklyWithNoNetworkAndTheWeatherBoxStaysEmpty()
		{
			using (var b = new BehindTheCheck(server, BehindTheCheck.Registration(), BehindTheCheck.Package(zip: "0")))
			{
				string log = Path.Combine(b.UserDirectory, "Syvetix", "Logs", "xunit.console.log");
				Assert.True(Recorded(log, "Weather retrieved from GS for zip 0 is null, no weather will be shown", 20));
				Control weather = Weather(b);
				Assert.Equal("", Text(b, weather, "labPlace"));
				Assert.Equal("", Text(b, weather, "labTitle"));
			}
		}
	
		[Fact]
		public void AnUpdateWaitingIsDownloadedFromTheServerAndTheUpdaterRunsOnTheProgramsFolderWhenItCloses()
		{
			// The installed copy of a file that the stand-in's file list (UpdateFiles.txt) holds newer for the exact package.
			string installed = Path.Combine(BehindTheCheck.Release, "ExactExportMap.xml");
			string updater = Path.Combine(Path.GetTempPath(), "updatepro-" + Path.GetRandomFileName());
			File.WriteAllText(installed, "<ExportMap package=\"exact\" version=\"2020-01-01\" />");
			File.SetLastWriteTime(installed, new DateTime(2020, 1, 1));
			Environment.SetEnvironmentVariable("UPDATEPRO_LOG", updater);
			try
			{
				using (var b = new BehindTheCheck(server, BehindTheCheck.Registration(), BehindTheCheck.Package("exact")))
				{
					Assert.True(b.WaitFor(() => (bool)Field(b.Form, "updateOnClose"), 60)); // downloaded: the updater runs when it closes
					Assert.Contains("version=\"2026-12-01\"", File.ReadAllText(installed));
				}
				Assert.True(Recorded(updater, "UpdatePro.exe [" + BehindTheCheck.Release + "] [none]", 30));
			}
			finally
			{
				Environment.SetEnvironmentVariable("UPDATEPRO_LOG", null);
				File.Delete(installed);
				File.Delete(updater);
			}
		}

		[Fact]
		public void AFormsOnlyCustomerKeepsOnlyTheYearEndFormsWhoseHandlerRuns()
		{
			var registration = BehindTheCheck.Registration();
			registration.ParentCompanyID = 5150; // forms-only in the stand-in's companies.xml
			// The forms wizard is tested with its own screen: an error it reports while the start opens it is closed.
			var started = new ManualResetEventSlim();
			var closer = System.Threading.Tasks.Task.Run(() => { while (!started.IsSet) Start.X11Windows.WaitFor("Forms Wizard Error", 1, close: true); });
			using (var b = new BehindTheCheck(server, registration, BehindTheCheck.Package()))
			{
				started.Set();
				closer.Wait();
				Assert.True(Recorded(Path.Combine(b.UserDirectory, "Syvetix", "Logs", "xunit.console.log"), "Forms Wizard was Run", 60));
				string[] shortcuts = { "shortDeadlines", "shortEFile", "shortHistory", "shortRecent", "shortForms" };
				Assert.Equal(new[] { "shortForms" }, b.On(() => shortcuts.Where(s => b.Form.Controls.Find(s, true).Single().Visible).ToArray()));
			}
		}

		[Fact]
		public void TheIntroductionShowsOnAStartUntilItsDontShowBoxIsTicked()
		{
			string user = Path.Combine(Path.GetTempPath(), "behind-" + Path.GetRandomFileName());
			try
			{
				using (var b = new BehindTheCheck(user, server, BehindTheCheck.Registration(), BehindTheCheck.Package()))
				{
					GSCTutorial tutorial = b.Form.gscTutorial;
					Assert.True(b.On(() => tutorial != null && tutorial.Visible));
					b.On(() => ((CheckBox)Field(tutorial, "ckSkip")).Checked = true);
					b.On(() => tutorial.Close());
				}
				using (var b = new BehindTheCheck(user, server, BehindTheCheck.Registration(), BehindTheCheck.Package()))
					Assert.Null(b.Form.gscTutorial);
			}
			finally
			{
				Directory.Delete(user, true);
			}
		}
	
		[Fact]
		public void ClosingTheMainWindowEndsItsMessageLoopAsTheProgramEnds()
		{
			using (var b = new BehindTheCheck(server, BehindTheCheck.Registration(), BehindTheCheck.Package()))
			{
				var ui = (Thread)Field(b, "ui");
				Assert.True(b.WaitFor(() => b.Form.Controls.Find("AdPanel", true).Single().Visible, 60)); // the home screen's threads have run
				b.On(() => { b.Form.gscTutorial.Dispose(); b.Form.Close(); }); // the intro ends with the program; no window is left to a thread that has ended
				Assert.True(ui.Join(TimeSpan.FromSeconds(30)));
				Assert.True(b.Form.IsDisposed);
			}
		}
	}
}
