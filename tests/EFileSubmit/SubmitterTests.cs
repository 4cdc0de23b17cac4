/*
 * Tests the pages that follow a build, against the server fixture. One test goes from the main
 * form's shortcut through building, sending, the history and the deadline calendar. The other
 * tests start from a prebuilt 941 wrapped in SubmitterWizard. Held reads a submission's status
 * fields back from the server by name, and Recorded reads the EFPSubmissionCollection that a send
 * writes into the history folder. Routing is checked by asking a submitter which page follows a
 * given page name for the state it holds.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using GSClientSecurityCommon.GSSecureService;
using GSC.Messenger.Manager;
using Syvetix.StandAloneFiler;
using Syvetix.StandAloneFiler.HistoryClasses;
using Syvetix.Submitter.CommonPages;
using Syvetix.Submitter.S94x;
using Syvetix.EFP.DeadlineCalculator;
using Syvetix.EFP.EFPCommon;
using Syvetix.GSUtils;
using Syvetix.TalreVia;
using Syvetix.Tests.Behind;
using Syvetix.Tests.EFPCreate;
using System.Windows.Forms;
using Xunit;
using Wizard = Syvetix.WizardControl.WizardControl;

namespace Syvetix.Tests.EFileSubmit
{
	/// <summary>The submitters' pages after the filer's "ViewFilingInfo", against the stand-in server.</summary>
	[Collection("StandInServer")]
	public class SubmitterTests
	{
		private readonly StandInServerFixture server;

		public SubmitterTests(StandInServerFixture server)
		{
			this.server = server;
			GSClientSecurityCommon.ServiceAddresses.BaseUrl = server.BaseUrl;
			GSAPIMessenger.BaseUrl = server.BaseUrl + "/GSAPI/";
		}

		/// <summary>What the stand-in says of a submission: its status lines by name.</summary>
		static string Held(string id, string name)
		{
			string[] names, vals;
			// The call fills parallel name and value arrays; if the requested name is absent,
			// IndexOf returns -1 and the indexing throws.
			Assert.True(new GSService("").GetGenericEFileStatus(out names, out vals, id));
			return vals[Array.IndexOf(names, name)];
		}

		static EFPSubmissionCollection Recorded(string history)
		{
			return EFPSubmissionCollection.DeserializeEFPSubmissionCollection(history);
		}

		[Fact]
		public void A941BuiltFromTheExportIsSentFromTheFilersWizardRecordedInItsHistoryAndMarkedOnTheCalendar()
		{
			EFPWebService.Url = server.BaseUrl + "/EFPWebService.svc";
			// A saved calendar that tracks US Withholding through an earlier period end; the final
			// assertion expects the send to move it forward to the return's period end.
			var calendar = new CloudDeadlineTrackerInfo(1001, "1001");
			calendar.FilingTrackingInfos.Add(new FilingTrackingInfo { Type = "Withholding", Jurisdiction = "US", TrackingStatus = "Active", ReportedPeriodsThrough = new DateTime(2023, 12, 31) });
			calendar.SaveAll();
			GeneralProperties.GSCDataDirectory = null;
			using (var b = new BehindTheCheck(server, BehindTheCheck.Registration(), BehindTheCheck.Package())) // the README's start, on the example export
			{
				// The calendar the main form tracks when the filer hands it a payroll viewer.
				var tracked = new CloudDeadlineTrackerInfo(1001, "1001");
				// Assigned on the UI thread, so the main form tracks this instance rather than one
				// it loads itself.
				b.On(() => b.Form.deadlineTrackerInfo = tracked);
				b.Click("shortEFile_Click");
				Wizard wizard = b.On(() => b.Screen<EFile>().Controls.OfType<Wizard>().Single());
				b.On(() =>
				{
					var list = (ListBox)wizard.CurrentPage.Controls.Find("lstReturns", true).Single();
					list.SelectedItem = list.Items.Cast<EFileReturn>().Single(r => r.SubType == "941");
				});
				Press(b, wizard, "bNext");
				Press(b, wizard, "bNext");
				Assert.IsType<ViewFilingInfo>(b.On(() => wizard.CurrentPage));
				// Kept because the send sets EFileID on this state, which the wait below polls.
				var filer = (StandAloneFilerWizardState)b.On(() => wizard.CurrentPage.State);
				Press(b, wizard, "bNext");
				Assert.IsType<NCC>(b.On(() => wizard.CurrentPage));
				Press(b, wizard, "bNext");
				b.On(() => wizard.CurrentPage.Controls.Find("tbName", true).Single().Text = "Dana Acme");
				b.On(() => wizard.CurrentPage.Controls.Find("tbEmail", true).Single().Text = "dana@acme.example");
				// Queued with BeginInvoke because the send raises a modal question; Answer then
				// clicks Yes on it.
				b.Form.BeginInvoke(new Action(() => ((Button)wizard.Controls.Find("bNext", true).Single()).PerformClick()));
				Assert.True(SubmitterWizard.Answer(b.Form, "Return Past Due", "Yes"));
				Assert.True(b.WaitFor(() => filer.FilingInfo.EFileID != null, 60));
				Assert.IsType<GenericSubmit>(b.On(() => wizard.CurrentPage));

				string id = filer.FilingInfo.EFileID;
				Assert.Contains("<IRS941", File.ReadAllText(filer.FilingInfo.OutputFile));
				// The server reports the size as the output file's byte length followed by "
				// bytes".
				Assert.Equal(new FileInfo(filer.FilingInfo.OutputFile).Length + " bytes", Held(id, "Size"));
				Assert.True(File.Exists(Path.Combine(filer.HistoryPath, "EFPSubmissionCollection.xml")));
				SubmissionInfo recorded = Recorded(filer.HistoryPath).Submissions.Single();
				Assert.Equal(id, recorded.SubmissionID);
				Assert.Equal(HistoryUtils.SubmissionMode.AUTOMATIC, recorded.SubmissionMode);

				Press(b, wizard, "bNext");
				Assert.True(b.WaitFor(() => b.Screen<EFile>() == null, 30));

				// Reopened from its history folder (the history viewer's resubmit), the build goes on to the submission's status.
				b.Form.BeginInvoke(new Action(() => StandAloneFiler.StandAloneFiler.DisplaySubmissionWizardWithBuildResult(BehindTheCheck.Registration(), filer.HistoryPath)));
				Wizard reopened = null;
				// Every open form is polled, since the reopened wizard is hosted in a window the
				// test did not create.
				Assert.True(b.WaitFor(() => (reopened = Application.OpenForms.Cast<Form>().SelectMany(f => f.Controls.OfType<Wizard>()).FirstOrDefault()) != null, 30));
				Assert.IsType<ViewFilingInfo>(b.On(() => reopened.CurrentPage));
				Press(b, reopened, "bNext");
				Assert.IsType<Status>(b.On(() => reopened.CurrentPage));
				Assert.True(b.On(() => reopened.CurrentPage.Controls.Find("lvStatus", true).OfType<ListView>().Single().Items.Cast<ListViewItem>()
					.Any(i => i.Text == "SubmissionID" && i.SubItems[1].Text == id)));
				Press(b, reopened, "bQuit");
			}
			// A new CloudDeadlineTrackerInfo reads the saved calendar, so the advance must have
			// been saved and not only held in memory.
			Assert.Equal(new DateTime(2024, 3, 31), new CloudDeadlineTrackerInfo(1001, "1001").FilingTrackingInfos.Single(f => f.Jurisdiction == "US" && f.Type == "Withholding").ReportedPeriodsThrough);
		}

		private static void Press(BehindTheCheck b, Wizard wizard, string button)
		{
			b.On(() => ((Button)wizard.Controls.Find(button, true).Single()).PerformClick());
		}

		[Fact]
		public void TheSubmitterIsChosenByTheReturnAndNamesItsPagesFromWhatTheStateHolds()
		{
			// Submitters is searched in order and the first that supports the tax type is used;
			// Submitter94x rejects an option with no tax type.
			Assert.IsType<Submitter94x>(SubmitterHandOn.Submitters().First(s => s.IsSupported(new EFileOption { TaxType = "94x" })));
			Assert.IsType<CommonSubmitter>(SubmitterHandOn.Submitters().First(s => s.IsSupported(new EFileOption { TaxType = "W2" })));
			Assert.False(new Submitter94x().IsSupported(new EFileOption()));

			StandAloneFilerWizardState built = SubmitterWizard.Built941();
			try
			{
				var s94x = new Submitter94x();
				var state = (CommonSubmitterWizardState)s94x.GetState();
				state.FilingInfo = built.FilingInfo;
				Assert.IsType<NCC>(s94x.GetNext("ViewFilingInfo"));
				Assert.IsType<VerifyContactInfo>(s94x.GetNext("NCC"));
				// While the built file exists, the page after VerifyContactInfo is GenericSubmit;
				// once OutputFile points at a missing file it becomes Submit.
				Assert.IsType<GenericSubmit>(s94x.GetNext("VerifyContactInfo"));
				state.FilingInfo.OutputFile = Path.Combine(built.HistoryPath, "none.xml");
				Assert.IsType<Submit>(s94x.GetNext("VerifyContactInfo"));
				// Submit is the last page, so nothing follows it.
				Assert.Null(s94x.GetNext("Submit"));
				state.FilingInfo.FromHistory = true;
				// FromHistory alone still leads to NCC; only an EFileID sends ViewFilingInfo
				// straight to Status.
				Assert.IsType<NCC>(s94x.GetNext("ViewFilingInfo"));
				state.FilingInfo.EFileID = "EFP1";
				Assert.IsType<Status>(s94x.GetNext("ViewFilingInfo"));

				var common = new CommonSubmitter();
				Assert.IsType<GenericSubmit>(common.GetNext("VerifyContactInfo"));
				Assert.IsType<Status>(common.GetNext("GenericSubmit"));
			}
			finally { Directory.Delete(built.HistoryPath, true); }
		}

		[Fact]
		public void AFileTheServiceRefusesShowsItsErrorAndNothingIsRecorded()
		{
			using (var w = new SubmitterWizard(SubmitterWizard.Built941()))
			{
				w.Press("bNext");
				Assert.True(w.WaitFor(() => w.Wizard.CurrentPage is VerifyContactInfo, 30));
				w.Type("tbName", "Someone Else");
				w.Type("tbEmail", "someone@elsewhere.example");
				w.Press("bNext");
				// The result of this Answer is not asserted, so the test goes on whether or not
				// that question appears.
				w.Answer("Return Already Submitted", "Yes", 5);
				Assert.True(w.Answer("Return Past Due", "Yes"));
				Assert.True(w.Answer("Submission Error", "OK"));
				Assert.True(w.WaitFor(() => w.Wizard.CurrentPage.Controls.Find("labTrans", true).Single().Text == "Submission failed", 30));
				// A refused file leaves no EFileID, no submission collection and no successful
				// entry.
				Assert.Null(w.State.FilingInfo.EFileID);
				Assert.False(File.Exists(Path.Combine(w.Filer.HistoryPath, EFPSubmissionCollection.FileName)));
				Assert.Empty(w.Successful);
			}
		}

		[Fact]
		public void A94xSentFromItsFilingSnapshotIsNotSentAgainWhenTheCustomerSaysNo()
		{
			StandAloneFilerWizardState first = SubmitterWizard.Built941(keepFile: false);
			// Both runs use the same period end and contact, so the second build counts as the
			// same return.
			first.FilingInfo.RepDate = new DateTime(2023, 12, 31);
			first.FilingInfo.ContactInfo = new ContactInfo { Name = "Dana Acme", Email = "dana@acme.example" };
			string id;
			using (var w = new SubmitterWizard(first))
			{
				w.Press("bNext");
				Assert.True(w.WaitFor(() => w.Wizard.CurrentPage is VerifyContactInfo, 30));
				w.Press("bNext");
				Assert.True(w.Answer("Return Past Due", "Yes"));
				Assert.True(w.WaitFor(() => w.State.FilingInfo.EFileID != null, 60));
				Assert.Equal("Submit", w.Page);
				id = w.State.FilingInfo.EFileID;
				// The send is recorded as the last submission in the first build's own history
				// folder.
				Assert.Equal(id, Recorded(first.HistoryPath).LastSubmission.SubmissionID);
				// The server's Return field names the 941 and its period end.
				Assert.Contains("941 for 2023-12-31", Held(id, "Return"));
			}

			StandAloneFilerWizardState again = SubmitterWizard.Built941(keepFile: false);
			again.FilingInfo.RepDate = new DateTime(2023, 12, 31);
			again.FilingInfo.ContactInfo = first.FilingInfo.ContactInfo;
			using (var w = new SubmitterWizard(again))
			{
				w.Press("bNext");
				Assert.True(w.WaitFor(() => w.Wizard.CurrentPage is VerifyContactInfo, 30));
				w.Press("bNext");
				// Answering No stops the send before anything is sent or recorded.
				Assert.True(w.Answer("Return Already Submitted", "No"));
				Assert.True(w.WaitFor(() => w.Wizard.CurrentPage.Controls.Find("labTrans", true).Single().Text == "Submission cancelled.", 30));
				Assert.Null(w.State.FilingInfo.EFileID);
				Assert.Null(Recorded(again.HistoryPath).LastSubmission);
			}
		}
		[Fact]
		public void A1095CTheServiceAcceptsIsKeptWhereACorrectionFindsItAndItsStatusShown()
		{
			// The original value is kept, possibly null, and restored in finally; setting null
			// removes the variable again.
			string user = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
			StandAloneFilerWizardState built = SubmitterWizard.Built941();
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(built.HistoryPath, "user"));
			try
			{
				// The prebuilt 941's filing info is replaced with a 1095-C for CA, whose output
				// file is placed in the same history folder.
				built.FilingInfo = new FilingInfo { TaxType = "1095C", SubType = "1095C", JurisdictionAbbr = "CA", RepDate = new DateTime(2025, 12, 31),
					OutputFile = Path.Combine(built.HistoryPath, "1095C.xml"), ContactInfo = new ContactInfo { Name = "Dana Acme", Email = "dana@acme.example" } };
				File.WriteAllText(built.FilingInfo.OutputFile, "<Form1094C><EmployerEIN>751234567</EmployerEIN></Form1094C>");
				using (var w = new SubmitterWizard(built))
				{
					// For the 1095C tax type, HandOn must pick CommonSubmitter.
					Assert.IsType<CommonSubmitter>(w.HandOn.Submitter);
					w.Press("bNext");
					Assert.True(w.WaitFor(() => w.Wizard.CurrentPage is VerifyContactInfo, 30));
					w.Press("bNext");
					Assert.True(w.Answer("Return Past Due", "Yes"));
					Assert.True(w.WaitFor(() => w.State.FilingInfo.EFileID != null, 60));
					w.Press("bNext");
					Assert.True(w.WaitFor(() => w.Wizard.CurrentPage is Status, 30));
					// The receipt id comes from the server, and the Status list must show the same
					// value.
					string receipt = Held(w.State.FilingInfo.EFileID, "ReceiptID");
					Assert.True(w.On(() => w.Wizard.CurrentPage.Controls.Find("lvStatus", true).Cast<System.Windows.Forms.ListView>().Single().Items
						.Cast<System.Windows.Forms.ListViewItem>().Any(i => i.Text == "ReceiptID" && i.SubItems[1].Text == receipt)));
					// The filing key joins the jurisdictions, the tax type, the period end and the
					// kind.
					Assert.Equal(new[] { "US-CA/1095C/2025-12-31/File" }, w.Successful);

					var correction = new Syvetix.Ten95CCorrectionIntegration.Ten95CCorrectionOption(w.State.RegistrationInfo, new DateTime(2025, 12, 31), "1001");
					// The accepted file must make the correction option find a correctable filing
					// for the same period.
					Assert.True(correction.HasCorrectableFilesForRepDate);
					string sent = Path.Combine(Syvetix.GSUtils.GeneralProperties.TFCUserApplicationTen95CorrectionXmlFilesPath, "1001", "1001", "Sent", "2025", receipt);
					// The sent folder keeps files named by the receipt: the sent XML, the
					// submission id in .sub and the acknowledgement in .ack.
					Assert.Equal(File.ReadAllText(built.FilingInfo.OutputFile), File.ReadAllText(sent + ".xml"));
					Assert.Equal(w.State.FilingInfo.EFileID, File.ReadAllText(sent + ".sub"));
					Assert.Contains("Accepted", File.ReadAllText(sent + ".ack"));
				}
			}
			finally { Environment.SetEnvironmentVariable("XDG_DATA_HOME", user); }
		}
	}
}
