/*
 * Drives "View Filing History" through the running program. Start clears
 * GeneralProperties.GSCDataDirectory, starts MainForm through BehindTheCheck against the fixture's
 * server, and waits until MainForm has set the data folder. NewBuild, OlderBuild, FilerBuild and
 * WriteHistoryDat then lay out build folders in the shapes the history reads. Listed opens the
 * history screen, Rows reads the HistoryInfo tags of its ListView on the UI thread, and Run
 * selects a row and queues one of the screen's private handlers. Opened waits for the form a
 * handler shows, and CloseViews closes leftovers in finally, so one failed check does not leave a
 * modal dialog in front of the next test. Private members are reached by name through reflection,
 * so renaming them breaks these tests.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.Xml.Serialization;
using Syvetix.EFP;
using Syvetix.EFP.EFPCommon;
using Syvetix.GSUtils;
using Syvetix.StandAloneFiler;
using Syvetix.StandAloneFiler.HistoryClasses;
using Syvetix.TalreVia;
using Syvetix.TalreVia.MainPanelControls;
using Syvetix.Tests.Behind;
using Syvetix.Tests.Start;
using Xunit;
using HistoryScreen = Syvetix.TalreVia.MainPanelControls.History;
using HistoryViewerForm = Syvetix.TalreVia.HistoryViewer.HistoryViewer;

namespace Syvetix.Tests.FilingHistory
{
	/// <summary>"View Filing History": the history lists the builds' folders of the data folder and opens each one's view.</summary>
	[Collection("StandInServer")]
	public class HistoryTests
	{
		/// <summary>
		/// Every build folder is placed under this company's folder.
		/// </summary>
		private const string Company = "Acme Payroll";

		public HistoryTests(StandInServerFixture server)
		{
			// The service URL is static, so every call of the service in these tests goes to the
			// fixture's server.
			EFPWebService.Url = server.BaseUrl + "/EFPWebService.svc";
			this.server = server;
		}

		private readonly StandInServerFixture server;

		/// <summary>MainForm behind the check, with the data folder it set for this run.</summary>
		private BehindTheCheck Start(out string data)
		{
			// Clearing the value first means the wait below sees the folder MainForm sets in this
			// run, not one left over from an earlier test.
			GeneralProperties.GSCDataDirectory = null; // as in a new run of the program
			var b = new BehindTheCheck(server, BehindTheCheck.Registration(), BehindTheCheck.Package());
			// Fails the test if MainForm has not set the data folder within the wait.
			Assert.True(b.WaitFor(() => GeneralProperties.GSCDataDirectory != null, 60));
			data = GeneralProperties.GSCDataDirectory;
			return b;
		}

		private static void Write<T>(string path, T value)
		{
			using (FileStream fs = File.Create(path))
				new XmlSerializer(typeof(T)).Serialize(fs, value);
		}

		/// <summary>A new build's folder as the filer writes it: its filing, totals and, when it was sent, its submissions.</summary>
		private static string NewBuild(string data, string reportingDate, string name, AtlasEFiling filing, params SubmissionInfo[] submissions)
		{
			// The reporting date and build name become folders, e.g.
			// data\NewBuildProcess\2022-06-30\<company>\US - 941 Filing.
			string folder = Path.Combine(data, "NewBuildProcess", reportingDate, Company, name);
			Directory.CreateDirectory(folder);
			// A tab-separated header and two rows; the payment build's check later finds 85000.00
			// and 1234.56 in the totals page made from them.
			File.WriteAllText(Path.Combine(folder, "Totals.txt"), "Total\tValue\r\nTotal Wages\t85000.00\r\nTotal Tax\t1234.56\r\n");
			// A null filing writes no AtlasEFiling.xml, which is how the payment build is laid
			// out.
			if (filing != null)
				Write(Path.Combine(folder, "AtlasEFiling.xml"), filing);
			// The submissions file is written only when submissions are given.
			if (submissions.Length > 0)
			{
				var collection = new EFPSubmissionCollection();
				collection.Submissions.AddRange(submissions);
				Write(Path.Combine(folder, EFPSubmissionCollection.FileName), collection);
			}
			return folder;
		}

		/// <summary>An older build's folder: {yyyyMMdd_HHmmss}\{company}\{abbr}-{jur} {type}--{subtype}, with the media file, its totals and messages.</summary>
		private static string OlderBuild(string data, string name)
		{
			// The timestamp folder 20231231_101500 gives the reporting date 2023-12-31. A name
			// like "US-US W2--W2" yields jurisdiction US, type W2 and subtype W2.
			string folder = Path.Combine(data, "20231231_101500", Company, name);
			Directory.CreateDirectory(folder);
			File.WriteAllText(Path.Combine(folder, "W2REPORT.txt"), "RAAcme Payroll W-2 media\r\n");
			File.WriteAllText(Path.Combine(folder, "tot.tmp"), "<Totals><Total Name=\"Total Wages\" Value=\"85000.00\"/></Totals>");
			// The WARNING line for Employer Contact is what the report screen renders as "Missing
			// the Employer Contact.".
			File.WriteAllText(Path.Combine(folder, "log.tmp"), "Company[EIN:123456789]\r\nWARNING~Employer Contact~no value or default value\r\n\r\n");
			return folder;
		}

		/// <summary>history.dat as an older build saves it: where its spec came from and the spec's media file.</summary>
		private static void WriteHistoryDat(string folder)
		{
			var spec = new SyveTix.SpecType(null) { filename = "W2REPORT.txt" };
			// The reader expects this order in the array: the LocalInfo first, then the spec
			// naming the media file.
			using (FileStream fs = File.Create(Path.Combine(folder, "history.dat")))
				new BinaryFormatter().Serialize(fs, new object[] { new SyveTix.LocalInfo { SpecId = 12 }, spec });
		}

		private static HistoryScreen Listed(BehindTheCheck b)
		{
			// Click runs MainForm's handler of that name.
			b.Click("shortHistory_Click");
			return b.Screen<HistoryScreen>();
		}

		private static ListView View(HistoryScreen history)
		{
			return Field<ListView>(history, "view");
		}

		private static HistoryInfo[] Rows(BehindTheCheck b, HistoryScreen history)
		{
			// The ListView belongs to the UI thread, so its items are read through b.On.
			return b.On(() => View(history).Items.Cast<ListViewItem>().Select(i => (HistoryInfo)i.Tag).ToArray());
		}

		/// <summary>Selects the row of the folder and runs one of the screen's handlers on it, as the customer's click does (without waiting for a dialog it opens).</summary>
		private static void Run(BehindTheCheck b, HistoryScreen history, string folder, string handler)
		{
			// The handler must be a private instance method; a wrong name gives null here and
			// fails at Invoke.
			MethodInfo method = typeof(HistoryScreen).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance);
			b.On(() =>
			{
				// Every row is set, so exactly the folder's row ends up selected and any earlier
				// selection is cleared.
				foreach (ListViewItem item in View(history).Items)
					item.Selected = ((HistoryInfo)item.Tag).Path == folder;
			});
			// BeginInvoke queues the handler and returns at once, because the handler may show a
			// modal dialog that would block a synchronous call. The handler receives a null sender
			// and EventArgs.Empty.
			b.Form.BeginInvoke(new Action(() => method.Invoke(history, new object[] { null, EventArgs.Empty })));
		}

		private static T Field<T>(object owner, string name)
		{
			// GetField returns null for a missing name, so a renamed field fails with a
			// NullReferenceException.
			return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
		}

		/// <summary>Closes the views that a failed check left open (a report screen is modal).</summary>
		private static void CloseViews(BehindTheCheck b)
		{
			// ToList takes a copy first, because closing forms changes Application.OpenForms
			// during the loop.
			b.On(() => Application.OpenForms.Cast<Form>().Where(f => f != b.Form && f.Visible).ToList().ForEach(f => f.Close()));
		}

		private static T Opened<T>(BehindTheCheck b) where T : Form
		{
			T form = null;
			// The lambda assigns form as it looks, so the found form is returned. It must also be
			// Visible, not just created.
			Assert.True(b.WaitFor(() => (form = Application.OpenForms.OfType<T>().FirstOrDefault()) != null && form.Visible, 60), typeof(T).Name + " did not open");
			return form;
		}

		[Fact]
		public void TheHistoryListsTheBuildsAndEachViewShowsItsFiling()
		{
			string data;
			using (BehindTheCheck b = Start(out data))
			try
			{
				// A 941 of the test export that the filer built.
				string export = BehindTheCheck.Package()[5];
				var build = new StandAloneFilerWizardState { XmlPath = export, CompanyName = Company, RegistrationInfo = BehindTheCheck.Registration() };
				// Single throws unless the export offers exactly one return with SubType 941.
				build.Return = EFileBuilder.ReturnsIn(new EFileDataProvider(export), DateTime.MinValue, EFileBuilder.ReadReportingDate(export)).Single(r => r.SubType == "941");
				EFileBuilder.Build(build);
				// HistoryPath is set by Build and names the folder it wrote.
				string built = build.HistoryPath;
				// A calendar's 941 built and sent: the service holds the submission.
				string error;
				// The upload returns the submission's ID or fills error. The ID is then written
				// into the sent build's submissions, so the viewer can ask the service about it.
				string id = new GSClientSecurityCommon.GSSecureService.GSService("").UploadSubmission("", false, 1001, Company, new DateTime(2022, 6, 30), "94x", "941",
					"Dana Acme", "dana@acme.example", "", System.Text.Encoding.UTF8.GetBytes("<IRS941 />"), "", "", out error);
				Assert.True(!string.IsNullOrEmpty(id), error);
				string sent = NewBuild(data, "2022-06-30", "US - 941 Filing",
					new AtlasEFiling { Jurisdiction = "US", Type = "941", DefaultFrequency = "Quarterly", ReportingPeriodEndDate = new DateTime(2022, 6, 30), SubmissionType = SubmissionType.FilingOnly },
					new SubmissionInfo { SubmissionID = id, UserName = "payroll", SubmissionDate = DateTime.Now, SubmissionMode = HistoryUtils.SubmissionMode.AUTOMATIC });
				// With no AtlasEFiling.xml, the row takes its type, filing type and jurisdiction
				// from the folder name ("Unemployment", "Form and Payment", "WA"). Its date comes
				// from the 2024-06-30 folder.
				string payment = NewBuild(data, "2024-06-30", "US-WA - Unemployment FilingAndPayment", null);
				string older = OlderBuild(data, "US-US W2--W2");
				WriteHistoryDat(older);
				string form = OlderBuild(data, "US-US W2--W-3(Form)");
				WriteHistoryDat(form);
				// form.gsf in the folder makes the row a form build (Form is true).
				File.WriteAllText(Path.Combine(form, "form.gsf"), "W-3");
				string formsLiteLog = Path.Combine(data, "FormsLite.log");
				// The last checks expect FormsLite, once started, to leave in this file the path
				// of the forms file it opened.
				Environment.SetEnvironmentVariable("FORMSLITE_LOG", formsLiteLog);

				var history = Listed(b);
				HistoryInfo[] rows = Rows(b, history);
				// Both sides are sorted, so the screen's own order does not matter.
				Assert.Equal(new[] { older, form, payment, sent, built }.OrderBy(p => p), rows.Select(r => r.Path).OrderBy(p => p));
				Assert.True(rows.Single(r => r.Path == form).Form);
				HistoryInfo row = rows.Single(r => r.Path == sent);
				// FilingOnly in AtlasEFiling is shown as the filing type "Return".
				Assert.Equal(new object[] { "941", "Return", new DateTime(2022, 6, 30) }, new object[] { row.Type, row.FilingType, row.ReportingDate });
				row = rows.Single(r => r.Path == built);
				// The filer's own build is marked CreatedBySAF and HasSavedXML, and its date is
				// the chosen return's PeriodEnd.
				Assert.Equal(new object[] { "941", true, true, build.Return.PeriodEnd }, new object[] { row.Type, row.CreatedBySAF, row.HasSavedXML, row.ReportingDate });
				row = rows.Single(r => r.Path == payment);
				Assert.Equal(new object[] { "Unemployment", "Form and Payment", "WA", new DateTime(2024, 6, 30) }, new object[] { row.Type, row.FilingType, row.JurisdictionAbbr, row.ReportingDate });
				row = rows.Single(r => r.Path == older);
				Assert.Equal(new object[] { "W2", "W2", "US", new DateTime(2023, 12, 31) }, new object[] { row.Type, row.SubType, row.JurisdictionAbbr, row.ReportingDate });

				// The sent build: its submission's status page, as the EFP service makes it for that submission.
				Run(b, history, sent, "view_DoubleClick");
				HistoryViewerForm viewer = Opened<HistoryViewerForm>(b);
				// A quarterly filing ending June 30 gives the title "Q2 2022 US 941 History".
				Assert.Equal("Q2 2022 US 941 History", b.On(() => viewer.Text));
				// (Mono's browser keeps no page: the status page is the one the viewer asks the service for, for its last submission.)
				string status = b.On(() =>
				{
					// The viewer keeps the build's submissions in a private property; its
					// LastSubmission supplies the ID passed to the status call.
					var held = (EFPSubmissionCollection)typeof(HistoryViewerForm).GetProperty("efpSubmissionCollection", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(viewer);
					return (string)typeof(HistoryViewerForm).GetMethod("GetSubmissionStatusHTML", BindingFlags.NonPublic | BindingFlags.Instance)
						.Invoke(viewer, new object[] { "941", held.LastSubmission.SubmissionID, null, null });
				});
				// The status page names the submission's ID and its period.
				Assert.Contains("<td>" + id + "</td>", status);
				Assert.Contains("941 for the period ending 2022-06-30", status);
				b.On(() => viewer.Close());

				// The payment build has no build result: its totals page.
				Run(b, history, payment, "view_DoubleClick");
				Form detail = Opened<PTSHistoryDetail>(b);
				// The viewer writes historyTotalsAndDetails.html into the build's folder from
				// Totals.txt, keeping the values' text as written.
				string totals = File.ReadAllText(Path.Combine(payment, "historyTotalsAndDetails.html"));
				Assert.Contains("<td>Total Wages</td><td style=\"text-align:Right\">85000.00</td>", totals);
				Assert.Contains("<td>Total Tax</td><td style=\"text-align:Right\">1234.56</td>", totals);
				b.On(() => detail.Close());

				// The older build: the report screen, with its messages, totals and media file.
				Run(b, history, older, "view_DoubleClick");
				StandAlone.ReportScreen report = Opened<StandAlone.ReportScreen>(b);
				Assert.Contains("Missing the Employer Contact.", File.ReadAllText(Path.Combine(older, "rsHome.html")));
				b.On(() =>
				{
					var tc = Field<TabControl>(report, "tc");
					// The rsTotals.html check follows these tab switches. Its "85,000" shows the
					// older build's totals formatted with a group separator and no decimals.
					tc.SelectedIndex = 1;
					tc.SelectedIndex = 4;
				});
				Assert.Contains("<td>Total Wages</td><td>85,000</td>", File.ReadAllText(Path.Combine(older, "rsTotals.html")));
				// The rich text box shows the media file named in history.dat.
				Assert.Contains("RAAcme Payroll W-2 media", b.On(() => Field<RichTextBox>(report, "rtb").Text));
				b.On(() => report.Close());

				// A form: FormsLite opens its forms file.
				Run(b, history, form, "view_DoubleClick");
				// The log file appearing is the sign that FormsLite started.
				Assert.True(b.WaitFor(() => File.Exists(formsLiteLog), 60), "FormsLite did not start");
				Assert.Equal(form + "\\form.gsf", File.ReadAllText(formsLiteLog).Trim());
			}
			finally
			{
				// Runs even when a check fails, so no view or environment setting outlives the
				// test.
				CloseViews(b);
				Environment.SetEnvironmentVariable("FORMSLITE_LOG", null);
			}
		}
		[Fact]
		public void ABuildWhoseSubmissionsListIsEmptyOpensItsViewerAndItsInstructions()
		{
			string data;
			using (BehindTheCheck b = Start(out data))
			try
			{
				string unsent = NewBuild(data, "2024-06-30", "US - 941 Filing",
					new AtlasEFiling { Jurisdiction = "US", Type = "941", DefaultFrequency = "Quarterly", ReportingPeriodEndDate = new DateTime(2024, 6, 30), SubmissionType = SubmissionType.FilingOnly });
				// An empty submissions file is written after NewBuild, which writes none for no
				// submissions.
				Write(Path.Combine(unsent, EFPSubmissionCollection.FileName), new EFPSubmissionCollection());
				File.WriteAllText(Path.Combine(unsent, "SubmissionInstructions.html"), "<HTML>Mail it.</HTML>");

				Run(b, Listed(b), unsent, "view_DoubleClick");
				HistoryViewerForm viewer = Opened<HistoryViewerForm>(b);
				Assert.Equal("Q2 2024 US 941 History", b.On(() => viewer.Text));
				// The instructions link's handler is run with the link label as its sender.
				b.On(() => viewer.GetType().GetMethod("tabClick_LinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
					.Invoke(viewer, new object[] { Field<LinkLabel>(viewer, "lnkSubmissionInstructions"), null }));
				// With no submission there is nothing to send again, so Resubmit stays hidden.
				Assert.False(b.On(() => Field<Button>(viewer, "btnResubmit").Visible));
				b.On(() => viewer.Close());
			}
			finally
			{
				CloseViews(b);
			}
		}

			/// <summary>An older build's folder of the filer: its filing (fi.dat) and, when saved, its export (xml.tmp).</summary>
		private static string FilerBuild(string data, string name, FilingInfo filing, bool savedExport)
		{
			// An older filer build's timestamp folder; the build's date comes from fi.dat.
			string folder = Path.Combine(data, "20240331_090000", Company, name);
			Directory.CreateDirectory(folder);
			using (FileStream fs = File.Create(Path.Combine(folder, "fi.dat")))
				new BinaryFormatter().Serialize(fs, filing);
			if (savedExport)
				File.WriteAllBytes(Path.Combine(folder, "xml.tmp"), Crypto.CompressFileToBytes(BehindTheCheck.Package()[5]));
			return folder;
		}

		private static SubmissionInfo Manual(string id)
		{
			return new SubmissionInfo { SubmissionID = id, UserName = "payroll", SubmissionDate = DateTime.Now, SubmissionMode = HistoryUtils.SubmissionMode.MANUAL };
		}

		[Fact]
		public void TheViewerNamesTheFilingFromItsAtlasEFilingOrElseFromItsFilingInfo()
		{
			string data;
			using (BehindTheCheck b = Start(out data))
			try
			{
				// FilingAndPayment in AtlasEFiling is shown as "Return and Payment", while the
				// name-derived payment build above shows "Form and Payment".
				string atlas = NewBuild(data, "2024-12-31", "US-PA-Pittsburgh-CityEWT - EIT Filing",
					new AtlasEFiling { Jurisdiction = "US-PA-Pittsburgh-CityEWT", Type = "EIT", DefaultFrequency = "Annual", ReportingPeriodEndDate = new DateTime(2024, 12, 31), SubmissionType = SubmissionType.FilingAndPayment },
					Manual("EFP2002"));
				string filingInfo = FilerBuild(data, "US-US 94x--941", new FilingInfo { TaxType = "94x", SubType = "941", JurisdictionAbbr = "US", RepDate = new DateTime(2024, 3, 31) }, false);
				var collection = new EFPSubmissionCollection();
				collection.Submissions.Add(Manual("EFP2001"));
				Write(Path.Combine(filingInfo, EFPSubmissionCollection.FileName), collection);

				var history = Listed(b);
				HistoryInfo[] rows = Rows(b, history);
				Assert.Equal("Return and Payment", rows.Single(r => r.Path == atlas).FilingType);
				// A folder holding fi.dat is taken as built by the filer.
				Assert.True(rows.Single(r => r.Path == filingInfo).CreatedBySAF);

				Run(b, history, atlas, "view_DoubleClick");
				HistoryViewerForm viewer = Opened<HistoryViewerForm>(b);
				// An annual filing's title carries only the year. The jurisdiction
				// "US-PA-Pittsburgh-CityEWT" is shown as "Pittsburgh-City E W T".
				Assert.Equal("2024 Pittsburgh-City E W T EIT History", b.On(() => viewer.Text));
				Assert.True(b.On(() => Field<Button>(viewer, "btnResubmit").Visible)); // a manual submission may be sent again
				b.On(() => viewer.Close());

				Run(b, history, filingInfo, "view_DoubleClick");
				viewer = Opened<HistoryViewerForm>(b);
				// With no AtlasEFiling.xml, the title comes from fi.dat: RepDate March 31 gives Q1
				// 2024.
				Assert.Equal("Q1 2024 US 941 History", b.On(() => viewer.Text));
				b.On(() => viewer.Close());
			}
			finally
			{
				CloseViews(b);
			}
		}

		[Fact]
		public void AnOlderBuildsSavedReportOpensWithItsXmlDecompressedInItsFolder()
		{
			string data;
			using (BehindTheCheck b = Start(out data))
			try
			{
				string older = OlderBuild(data, "US-US 94x--941");
				string export = BehindTheCheck.Package()[5];
				// compressedXML is the Base64 text of the Crypto-compressed export.
				var info = new StandAlone.ReportInfo
				{
					compname = Company, compressedXML = Convert.ToBase64String(Crypto.CompressFileToBytes(export)),
					mmfile = "W2REPORT.txt", packid = "gssa", regkey = "", specid = "941", others = new ArrayList()
				};
				using (FileStream fs = File.Create(Path.Combine(older, "RegInfogInfo.dat")))
					new BinaryFormatter().Serialize(fs, info);

				Run(b, Listed(b), older, "view_DoubleClick");
				StandAlone.ReportScreen report = Opened<StandAlone.ReportScreen>(b);
				// Opening the report writes uncomp.xml into the build's folder, equal to the
				// export.
				Assert.Equal(File.ReadAllText(export), File.ReadAllText(Path.Combine(older, "uncomp.xml")));
				Assert.Contains("Missing the Employer Contact.", File.ReadAllText(Path.Combine(older, "rsHome.html")));
				b.On(() => report.Close());
			}
			finally
			{
				CloseViews(b);
			}
		}

		[Fact]
		public void AFilingIsRebuiltOnlyFromItsSavedExport()
		{
			string data;
			using (BehindTheCheck b = Start(out data))
			try
			{
				string saved = FilerBuild(data, "US-US 94x--941", new FilingInfo { TaxType = "94x", SubType = "941", JurisdictionAbbr = "US", RepDate = new DateTime(2024, 3, 31) }, true);
				string lost = FilerBuild(data, "US-US W2--W2", new FilingInfo { TaxType = "W2", SubType = "W2", JurisdictionAbbr = "US", RepDate = new DateTime(2023, 12, 31) }, true);
				var history = Listed(b);
				// Both folders hold xml.tmp when the history is listed.
				Assert.True(Rows(b, history).All(r => r.HasSavedXML));

				// The export is gone since the history was listed: "Cannot Rebuild".
				File.Delete(Path.Combine(lost, "xml.tmp"));
				Run(b, history, lost, "ReRun");
				// WaitFor finds the message window by its title and closes it, so the test can go
				// on.
				Assert.True(X11Windows.WaitFor("Cannot Rebuild", 30, close: true), "no Cannot Rebuild message");
				// Nothing is decompressed when the export is missing.
				Assert.False(File.Exists(Path.Combine(lost, "out.xml")));

				// The saved export is decompressed beside it, and the filer's wizard opens on it.
				Run(b, history, saved, "ReRun");
				Assert.True(b.WaitFor(() => b.Screen<EFile>() != null, 60), "the e-file wizard did not open");
				// ReRun decompresses xml.tmp to out.xml, equal to the original export.
				Assert.Equal(File.ReadAllText(BehindTheCheck.Package()[5]), File.ReadAllText(Path.Combine(saved, "out.xml")));
				// The wizard has read the export when its returns list is filled.
				Assert.True(b.WaitFor(() => ((ListBox)b.Screen<EFile>().Controls.Find("lstReturns", true).Single()).Items.Count > 0, 60), "the wizard offers no return of the export");
			}
			finally
			{
				CloseViews(b);
			}
		}

		[Fact]
		public void BuildsOlderThanTheArchiveCutOffLeaveTheHistoryForTheArchive()
		{
			string data;
			using (BehindTheCheck b = Start(out data))
			{
				string recent = OlderBuild(data, "US-US W2--W2");
				WriteHistoryDat(recent);
				// The same company and build name, under an earlier timestamp folder.
				string old = Path.Combine(data, "20230930_080000", Company, "US-US W2--W2");
				Directory.CreateDirectory(Path.GetDirectoryName(old));
				CopyFolder(recent, old);
				// With ArchiveCutOff at 10, the files are dated 11 days back.
				DateTime longAgo = DateTime.Now.AddDays(-(StandAloneFiler.StandAloneFiler.ArchiveCutOff + 1));
				// The recent build's folder name is also long past, yet it stays listed, so the
				// cut-off goes by the files' last-write times.
				foreach (string file in Directory.GetFiles(old))
					File.SetLastWriteTime(file, longAgo);

				HistoryInfo[] rows = Rows(b, Listed(b));
				Assert.Equal(10d, StandAloneFiler.StandAloneFiler.ArchiveCutOff); // the setting's first value
				Assert.Equal(new[] { recent }, rows.Select(r => r.Path));
				// The old build is moved out of the data folder.
				Assert.False(Directory.Exists(old));
				// The build lands under Archive at the same relative path, history.dat included.
				Assert.True(File.Exists(Path.Combine(data, "Archive", "20230930_080000", Company, "US-US W2--W2", "history.dat")));
			}
		}

		/// <summary>Copies a folder with its files and folders; returns the copy's path.</summary>
		internal static string CopyFolder(string from, string to)
		{
			// File.Copy throws if a file already exists in the target, so the target should be
			// new.
			Directory.CreateDirectory(to);
			foreach (string file in Directory.GetFiles(from))
				File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
			foreach (string folder in Directory.GetDirectories(from))
				CopyFolder(folder, Path.Combine(to, Path.GetFileName(folder)));
			return to;
		}
	}
}
