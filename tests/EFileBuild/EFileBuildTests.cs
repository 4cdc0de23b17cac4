/*
 * Drives the filer's e-file wizard end to end and checks what each build writes. Some tests start
 * the whole main form through BehindTheCheck, whose On and Click run work on its UI thread. Others
 * host the wizard in a bare Form through Open, which points the data directory at a new temporary
 * folder and records it so Dispose can delete it. WizardOf, Press, Text, Choose and State find
 * controls by name and read the current page's state as StandAloneFilerWizardState, so those names
 * must match the wizard's pages. Each build is checked through its output files, its history
 * folder and the history screen.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using Syvetix.EFP.EFPCommon;
using Syvetix.GSUtils;
using Syvetix.StandAloneFiler;
using Syvetix.TalreVia;
using Syvetix.TalreVia.MainPanelControls;
using Syvetix.Tests.Behind;
using Syvetix.Tests.EFPCreate;
using Syvetix.WizardControl;
using XPListview;
using Xunit;
using Wizard = Syvetix.WizardControl.WizardControl;

namespace Syvetix.Tests.EFileBuild
{
	/// <summary>"Create E-File Returns": the stand-alone filer's wizard builds the returns of the package's export and records each build in the history.</summary>
	[Collection("StandInServer")]
	public class EFileBuildTests : IDisposable
	{
		/// <summary>
		/// Kept so Start can hand the fixture's server to every BehindTheCheck it creates.
		/// </summary>
		private readonly StandInServerFixture server;
		/// <summary>
		/// Data directories created by Open during this test; Dispose deletes those that exist,
		/// recursively.
		/// </summary>
		private readonly System.Collections.Generic.List<string> dataFolders = new System.Collections.Generic.List<string>();

		/// <summary>
		/// xUnit creates a new instance for every test, so the service addresses are pointed at the
		/// fixture's base URL before each test runs.
		/// </summary>
		public EFileBuildTests(StandInServerFixture server)
		{
			this.server = server;
			EFPWebService.Url = server.BaseUrl + "/EFPWebService.svc";
			GSClientSecurityCommon.ServiceAddresses.BaseUrl = server.BaseUrl;
		}

		public void Dispose()
		{
			// The Exists filter skips folders that were never created, such as the one for a
			// failed validation, so Delete does not throw.
			foreach (string folder in dataFolders.Where(Directory.Exists))
				Directory.Delete(folder, true);
		}

		/// <summary>MainForm on an export (the test export with the year-end additions), with a data folder and a filer of its own.</summary>
		private BehindTheCheck Start(string export)
		{
			// Both are reset so a data directory or filing wizard left by an earlier test does not
			// carry over into the new main form.
			GeneralProperties.GSCDataDirectory = null;
			MainForm.modFilingWizard = null;
			// The package's default arguments are used with slot 5 replaced by this test's export
			// path.
			string[] args = BehindTheCheck.Package();
			args[5] = export;
			return new BehindTheCheck(server, BehindTheCheck.Registration(), args);
		}

		private static Wizard WizardOf(BehindTheCheck b)
		{
			// Runs on the UI thread; Single fails if the EFile screen holds no wizard or more than
			// one.
			return b.On(() => b.Screen<EFile>().Controls.OfType<Wizard>().Single());
		}

		private static void Press(BehindTheCheck b, Wizard wizard, string button)
		{
			// The search includes nested children, so the button is found wherever it sits under
			// the wizard, and the click happens on the UI thread.
			b.On(() => ((Button)wizard.Controls.Find(button, true).Single()).PerformClick());
		}

		private static string Text(BehindTheCheck b, Wizard wizard, string control)
		{
			// Only the current page is searched, so this must be called after the wizard has moved
			// to the page that holds the control.
			return b.On(() => wizard.CurrentPage.Controls.Find(control, true).Single().Text);
		}

		/// <summary>Chooses the return of the given subtype on ChooseFiling and goes on to the build.</summary>
		private static void Choose(BehindTheCheck b, Wizard wizard, string subType)
		{
			b.On(() =>
			{
				var list = (ListBox)wizard.CurrentPage.Controls.Find("lstReturns", true).Single();
				// Single fails the test if no listed return, or more than one, has the subtype.
				list.SelectedItem = list.Items.Cast<EFileReturn>().Single(r => r.SubType == subType);
			});
			Press(b, wizard, "bNext");
			// Choose always leaves the wizard on BuildEFile, and callers read the build's results
			// from that page.
			Assert.IsType<BuildEFile>(wizard.CurrentPage);
		}

		private static StandAloneFilerWizardState State(Wizard wizard)
		{
			// A page holding any other state type makes this cast throw InvalidCastException.
			return (StandAloneFilerWizardState)wizard.CurrentPage.State;
		}

		[Fact]
		public void TheShortcutsWizardBuildsThe941AndTheW2OfTheExportAndTheHistoryListsThem()
		{
			// A temporary export that is deleted once the main form has been disposed.
			string export = EFileCreatorTests.ExportFile();
			using (BehindTheCheck b = Start(export))
			{
				b.Click("shortEFile_Click");
				Wizard wizard = WizardOf(b);
				Assert.IsType<ChooseFiling>(wizard.CurrentPage);

				Choose(b, wizard, "941");
				Assert.Contains("Total 941 Wages: 45000.00", Text(b, wizard, "txtResults"));
				Press(b, wizard, "bNext");
				Assert.IsType<ViewFilingInfo>(wizard.CurrentPage);
				// Saved while the wizard is still on ViewFilingInfo, because the output and the
				// history folder are checked again after the wizard is closed.
				FilingInfo nine41 = State(wizard).FilingInfo;
				string nine41Folder = State(wizard).HistoryPath;
				Assert.Contains("File: 941.xml", Text(b, wizard, "lblInfo"));
				XNamespace efile = "http://www.irs.gov/efile";
				// The 941 XML is read in the efile namespace, and Single requires exactly one
				// IRS941 element.
				XElement irs941 = XDocument.Load(nine41.OutputFile).Descendants(efile + "IRS941").Single();
				Assert.Equal("45000.00", irs941.Element(efile + "WagesAmt").Value);
				// For wages of 45000.00 the return must report 12285.00 before adjustments, and
				// both values are compared as exact strings.
				Assert.Equal("12285.00", irs941.Element(efile + "TotalTaxBeforeAdjustmentAmt").Value);
				// A PDF with the same base name is expected next to the XML, and it must be one
				// page long.
				Assert.Equal(1, new iTextSharp.text.pdf.PdfReader(Path.ChangeExtension(nine41.OutputFile, ".pdf")).NumberOfPages);
				Press(b, wizard, "bQuit");
				// The EFile screen must close before the shortcut is clicked again, so that
				// WizardOf finds the new wizard.
				Assert.True(b.WaitFor(() => b.Screen<EFile>() == null, 10));

				b.Click("shortEFile_Click");
				wizard = WizardOf(b);
				Choose(b, wizard, "W2");
				Press(b, wizard, "bNext");
				FilingInfo w2 = State(wizard).FilingInfo;
				// The W-2 output is a text file of CRLF-separated records; empty entries are
				// dropped, so a trailing line break adds no record.
				string[] lines = File.ReadAllText(w2.OutputFile).Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
				// Record types are compared in file order by their first two characters, so this
				// checks both the set of records and where each one sits.
				Assert.Equal(new[] { "RA", "RE", "RW", "RW", "RO", "RW", "RT", "RF" }, lines.Select(l => l.Substring(0, 2)));
				// lines[6] is the RT record: wages of 45000.00 in cents give 4500000, zero-padded
				// to the 15 characters that start at position 9.
				Assert.Equal("000000004500000", lines[6].Substring(9, 15));
				Assert.Contains("Federal Wages: 45000.00", Text(b, wizard, "txtResults"));
				Press(b, wizard, "bQuit");

				// Each build has its folder, as the history reads it.
				Assert.Equal(new DateTime(2024, 3, 31), nine41.RepDate);
				// The folder holds the serialized filing info and AtlasEFiling.xml, which are the
				// two files the history reads back.
				Assert.Equal("941", StandAloneFiler.StandAloneFiler.GetSerializedFilingInfo(nine41Folder).SubType);
				Assert.Equal("Withholding", History.DeserializeAtlasEfilingFromHistory(Path.Combine(nine41Folder, "AtlasEFiling.xml")).Type);
				Assert.Equal("US-US 94x--941", Path.GetFileName(nine41Folder));
				Assert.Equal("US-US W2--W2", Path.GetFileName(Path.GetDirectoryName(w2.OutputFile)));

				b.Click("shortHistory_Click");
				Assert.True(b.WaitFor(() => b.Screen<History>() != null, 20));
				// Each row is joined from subitems 1, 3 and 5 and then sorted, so the check does
				// not depend on the order of the listing.
				string[] listed = b.On(() => b.Screen<History>().Controls.Find("view", true).OfType<XPListView>().Single().Items.Cast<ListViewItem>()
					.Select(i => i.SubItems[1].Text + " " + i.SubItems[3].Text + " " + i.SubItems[5].Text).OrderBy(t => t).ToArray());
				Assert.Equal(new[] { "941 94x US 03/31/2024", "W2 W2 US 03/31/2024" }, listed);
			}
			File.Delete(export);
		}
	
		/// <summary>The filer's wizard on an export, in a form of its own, with the history in a folder of its own.</summary>
		private Wizard Open(Action<StandAloneFiler.StandAloneFiler> init, Form form)
		{
			// Every call gets a new GUID-named folder, so tests do not share a history; the folder
			// is added to dataFolders for Dispose.
			GeneralProperties.GSCDataDirectory = Path.Combine(Path.GetTempPath(), "history-" + Guid.NewGuid().ToString("N"));
			dataFolders.Add(GeneralProperties.GSCDataDirectory);
			var filer = new StandAloneFiler.StandAloneFiler();
			// init runs before the wizard exists, so the filer is set up before Init asks its
			// factory for pages.
			init(filer);
			var wizard = new Wizard();
			form.Controls.Add(wizard);
			form.Show();
			wizard.Init(filer.StandAloneFilerFactory);
			return wizard;
		}

		private Wizard Open(string export, SelectedReports reports, Form form)
		{
			// The period and the company name are fixed here, so tests can check the period start
			// that a preselected return receives.
			return Open(f => f.InitFromEFile(export, reports, new DateTime(2023, 4, 1), new DateTime(2024, 3, 31), "Acme Payroll", BehindTheCheck.Registration()), form);
		}

		private static Button ButtonOf(Wizard wizard, string name)
		{
			// Unlike Press, this runs on the calling thread, because the tests that use it host
			// the wizard on their own thread.
			return (Button)wizard.Controls.Find(name, true).Single();
		}

		[Fact]
		public void AnExportWithAnUnreadableReportingDateStillOpensTheWizard()
		{
			string export = EFileCreatorTests.ExportFile("ReportingDate", "03/31/2024", "Value", "");
			try
			{
				// There is no assertion: the test passes as long as building the EFile control on
				// this export throws nothing.
				using (var form = new Form())
					form.Controls.Add(new EFile(export, null, "Acme Payroll", BehindTheCheck.Registration()));
			}
			finally { File.Delete(export); }
		}

		[Fact]
		public void TheReturnBuiltIsTheOneChosenOrTheOneMarked()
		{
			string export = EFileCreatorTests.ExportFile();
			using (var form = new Form())
			{
				Wizard wizard = Open(export, null, form);
				var list = (ListBox)wizard.CurrentPage.Controls.Find("lstReturns", true).Single();
				// Every return the export supports is listed in this order; with nothing selected,
				// Next is disabled and leaving the page forward is refused.
				Assert.Equal(new[] { "1099-MISC", "941", "W2", "SUTA" }, list.Items.Cast<EFileReturn>().Select(r => r.SubType));
				Assert.Null(list.SelectedItem);
				Assert.False(ButtonOf(wizard, "bNext").Enabled);
				Assert.False(wizard.CurrentPage.WizLeavingPage(NavigationDirection.Forward));

				list.SelectedIndex = 0;
				ButtonOf(wizard, "bNext").PerformClick();
				Assert.IsType<BuildEFile>(wizard.CurrentPage);
				Assert.Equal("1099-MISC", State(wizard).FilingInfo.SubType);
				// The 1099-MISC output is a text file whose first record begins with T.
				Assert.StartsWith("T", File.ReadAllText(State(wizard).FilingInfo.OutputFile));
			}
			using (var form = new Form())
			{
				// When a report is marked, the matching return is preselected and takes the period
				// start that was passed to InitFromEFile.
				Wizard wizard = Open(export, new SelectedReports { FederalW2 = true, ReportingAnnual = true }, form);
				var list = (ListBox)wizard.CurrentPage.Controls.Find("lstReturns", true).Single();
				Assert.Equal("W2", ((EFileReturn)list.SelectedItem).SubType);
				Assert.Equal(new DateTime(2023, 4, 1), ((EFileReturn)list.SelectedItem).PeriodStart);
			}
			using (var form = new Form())
			{
				// The calendar's new build goes straight to its one return, and is recorded where the history keeps new builds.
				Wizard wizard = Open(f => f.InitForNewBuild(export, 1, "Filing", "US", "Withholding", "941", "Internal Revenue Service", new DateTime(2024, 4, 30),
					new DateTime(2024, 1, 1), new DateTime(2024, 3, 31), "Acme Payroll", BehindTheCheck.Registration()), form);
				// InitForNewBuild skips ChooseFiling, so the first page shown is already the
				// build.
				Assert.IsType<BuildEFile>(wizard.CurrentPage);
				// The path is made of the data directory, NewBuildProcess, the period end in
				// year-month-day form, the company, and the jurisdiction with subtype and kind.
				string folder = Path.Combine(GeneralProperties.GSCDataDirectory, "NewBuildProcess", "2024-03-31", "Acme Payroll", "US - 941 Filing");
				Assert.Equal(folder, State(wizard).HistoryPath);
				// The id read back from AtlasEFiling.xml is the 1 that was passed as
				// InitForNewBuild's second argument.
				Assert.Equal(1, History.DeserializeAtlasEfilingFromHistory(Path.Combine(folder, "AtlasEFiling.xml")).AtlasEFilingID);
				Assert.True(File.Exists(Path.Combine(folder, "Totals.txt")));
			}
			File.Delete(export);
		}

		[Fact]
		public void AnExportMissingTheStatesWagesGetsTheValidatorsErrorAndStaysOnTheBuild()
		{
			string export = EFileCreatorTests.ExportFile("StateEmployee", "WA", "QuarterlySutaWages", null);
			using (var form = new Form())
			{
				Wizard wizard = Open(export, new SelectedReports { SUTA = true }, form);
				ButtonOf(wizard, "bNext").PerformClick();
				Assert.IsType<BuildEFile>(wizard.CurrentPage);

				string results = wizard.CurrentPage.Controls.Find("txtResults", true).Single().Text;
				// Passing results as the message prints the whole validator text if the check
				// fails.
				Assert.True(results.Contains("Must be fixed (C100, QuarterlySutaWages): No state payroll amounts (QuarterlySutaWages, MonthlySutaWages) were found for WA."), results);
				Assert.False(ButtonOf(wizard, "bNext").Enabled);
				Assert.False(wizard.CurrentPage.WizLeavingPage(NavigationDirection.Forward));
				// A failed validation writes no history: the state has no folder path and the data
				// directory is never created.
				Assert.Null(State(wizard).HistoryPath);
				Assert.False(Directory.Exists(GeneralProperties.GSCDataDirectory));
			}
			File.Delete(export);
		}
	
		[Fact]
		public void ABuildIsRebuiltFromItsHistoryFolderAndOpensOnItsFilingInfo()
		{
			string export = EFileCreatorTests.ExportFile();
			using (BehindTheCheck b = Start(export))
			{
				b.Click("shortEFile_Click");
				Wizard wizard = WizardOf(b);
				Choose(b, wizard, "941");
				Press(b, wizard, "bNext");
				string folder = State(wizard).HistoryPath;
				Press(b, wizard, "bQuit");
				// The export is deleted here, so the rebuild can only use the copy kept in the
				// history folder.
				File.Delete(export);

				// The history's "Rebuild Electronic Media" opens the wizard on the export kept in the folder, with the return marked.
				b.Click("shortHistory_Click");
				Assert.True(b.WaitFor(() => b.Screen<History>() != null, 20));
				b.On(() =>
				{
					var view = (XPListView)b.Screen<History>().Controls.Find("view", true).Single();
					view.Items[0].Selected = true;
					// ReRun is private, so it is invoked by reflection the way its click handler
					// would call it, with a null sender.
					typeof(History).GetMethod("ReRun", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(b.Screen<History>(), new object[] { null, EventArgs.Empty });
				});
				wizard = WizardOf(b);
				Assert.IsType<ChooseFiling>(wizard.CurrentPage);
				// The first Next leaves ChooseFiling with the marked return and builds it; the
				// second moves on to ViewFilingInfo.
				Press(b, wizard, "bNext");
				Press(b, wizard, "bNext");
				Assert.IsType<ViewFilingInfo>(wizard.CurrentPage);
				// A rebuild gets a new history folder, yet its IRS941 element must match the
				// original's text exactly.
				Assert.NotEqual(folder, State(wizard).HistoryPath);
				Func<string, string> return941 = file => XDocument.Load(file).Descendants(XName.Get("IRS941", "http://www.irs.gov/efile")).Single().ToString();
				Assert.Equal(return941(Path.Combine(folder, "941.xml")), return941(State(wizard).FilingInfo.OutputFile));

				// The history and its viewer open the submission wizard on the folder, at the built file.
				b.Form.BeginInvoke((Action)(() => StandAloneFiler.StandAloneFiler.DisplaySubmissionWizardWithBuildResult(BehindTheCheck.Registration(), folder)));
				Func<Wizard> opened = () => Application.OpenForms.Cast<Form>().SelectMany(f => f.Controls.OfType<Wizard>()).FirstOrDefault();
				Assert.True(b.WaitFor(() => opened() != null, 20));
				Wizard fromHistory = b.On(opened);
				Assert.IsType<ViewFilingInfo>(fromHistory.CurrentPage);
				Assert.True(State(fromHistory).FilingInfo.FromHistory);
				Assert.Contains("File: 941.xml", Text(b, fromHistory, "lblInfo"));
				// After a reopen the results show a tab between the label and the amount, not the
				// colon seen after a fresh build.
				Assert.Contains("Total 941 Wages\t45000.00", Text(b, fromHistory, "txtResults"));
				Press(b, fromHistory, "bQuit");
				Assert.True(b.WaitFor(() => opened() == null, 20));
			}
		}
	
		[Fact]
		public void A1095CCorrectionIsChosenBeforeTheWizardWhichBuildsFromTheCorrectionFile()
		{
			string export = EFileCreatorTests.ExportFile();
			XDocument withForms = XDocument.Load(export);
			// The export is given an Employee1095C form for company C100 and employee E1 before
			// the main form starts.
			withForms.Root.Add(new XElement("Employee1095C", new XAttribute("CompanyID", "C100"), new XAttribute("EmployeeID", "E1")));
			withForms.Save(export);
			using (BehindTheCheck b = Start(export))
			{
				// A 1095-C file for 2024 was sent and accepted before: the export's filing may correct it.
				string sent = Path.Combine(GeneralProperties.TFCUserApplicationTen95CorrectionXmlFilesPath, "1001", "1001", "Sent", "2024");
				Directory.CreateDirectory(sent);
				File.WriteAllText(Path.Combine(sent, "1095C-RCPT-1.xml"), withForms.ToString());
				// An accepted acknowledgement next to the sent file, for the same receipt name.
				File.WriteAllText(Path.Combine(sent, "1095C-RCPT-1.ack"), "<Ack Status=\"Accepted\" />");

				// Invoked through BeginInvoke because the handler raises a modal dialog, and a
				// direct call would block the test until the dialog closed.
				b.Form.BeginInvoke((Action)(() => typeof(MainForm).GetMethod("shortEFile_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(b.Form, new object[] { null, EventArgs.Empty })));
				Func<Form> dialog = () => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Corrected 1095-C");
				Assert.True(b.WaitFor(() => dialog() != null, 20));
				b.On(() =>
				{
					dialog().Controls.OfType<RadioButton>().Single(r => r.Text == "A correction").Checked = true;
					dialog().Controls.OfType<Button>().Single(r => r.Text == "OK").PerformClick();
				});
				Assert.True(b.WaitFor(() => b.Screen<EFile>() != null, 20));

				Wizard wizard = WizardOf(b);
				string correction = Path.Combine(GeneralProperties.TFCUserApplicationTen95CorrectionXmlFilesPath, "1001", "1001", "Ten95Correction.xml");
				// The wizard builds from Ten95Correction.xml rather than from the export and is
				// flagged as a replacement; the file names the accepted receipt it corrects.
				Assert.Equal(correction, State(wizard).XmlPath);
				Assert.True(State(wizard).IsReplacement);
				Assert.Equal("1095C-RCPT-1", (string)XDocument.Load(correction).Root.Attribute("CorrectedReceiptID"));
				Choose(b, wizard, "941");
				Press(b, wizard, "bNext");
				Assert.IsType<ViewFilingInfo>(wizard.CurrentPage);
				// The build kept the export it was made from: the correction file, its forms marked corrected.
				string kept = Path.Combine(b.UserDirectory, "kept.xml");
				// xml.tmp is stored packed, and DeCompRess writes a readable copy into the user
				// directory.
				Crypto.DeCompRess(Path.Combine(State(wizard).HistoryPath, "xml.tmp"), kept);
				Assert.Equal("true", (string)XDocument.Load(kept).Root.Element("Employee1095C").Attribute("Corrected"));
			}
			File.Delete(export);
		}
	}
}
