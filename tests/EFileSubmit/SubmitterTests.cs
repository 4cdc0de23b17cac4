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
using Xunit;

namespace Syvetix.Tests.EFileSubmit
{
	/// <summary>The submitters' pages after the filer's "ViewFilingInfo", against the stand-in server.</summary>
	[Collection("StandInServer")]
	public class SubmitterTests
	{
		public SubmitterTests(StandInServerFixture server)
		{
			GSClientSecurityCommon.ServiceAddresses.BaseUrl = server.BaseUrl;
			GSAPIMessenger.BaseUrl = server.BaseUrl + "/GSAPI/";
		}

		/// <summary>What the stand-in says of a submission: its status lines by name.</summary>
		static string Held(string id, string name)
		{
			string[] names, vals;
			Assert.True(new GSService("").GetGenericEFileStatus(out names, out vals, id));
			return vals[Array.IndexOf(names, name)];
		}

		static EFPSubmissionCollection Recorded(string history)
		{
			return EFPSubmissionCollection.DeserializeEFPSubmissionCollection(history);
		}

		[Fact]
		public void A941SentThroughTheSubmitterPagesIsHeldByTheServiceRecordedInTheHistoryAndToldToTheWizard()
		{
			using (var w = new SubmitterWizard(SubmitterWizard.Built941()))
			{
				Assert.IsType<Submitter94x>(w.HandOn.Submitter);
				Assert.Equal("NCC", w.Page);
				w.Press("bNext");
				Assert.True(w.WaitFor(() => w.Wizard.CurrentPage is VerifyContactInfo, 30));
				w.Type("tbName", "Dana Acme");
				w.Type("tbEmail", "dana@acme.example");
				w.Press("bNext");
				Assert.True(w.Answer("Return Past Due", "Yes"));
				Assert.True(w.WaitFor(() => w.State.FilingInfo.EFileID != null, 60));
				Assert.Equal("GenericSubmit", w.Page);

				string id = w.State.FilingInfo.EFileID;
				Assert.Equal(new FileInfo(w.Filer.FilingInfo.OutputFile).Length + " bytes", Held(id, "Size"));
				SubmissionInfo recorded = Recorded(w.Filer.HistoryPath).Submissions.Single();
				Assert.Equal(id, recorded.SubmissionID);
				Assert.Equal(HistoryUtils.SubmissionMode.AUTOMATIC, recorded.SubmissionMode);
				Assert.Contains("<SubmissionMode>AUTOMATIC</SubmissionMode>", File.ReadAllText(Path.Combine(w.Filer.HistoryPath, EFPSubmissionCollection.FileName)));

				w.Press("bNext");
				Assert.True(w.WaitFor(() => w.Successful.Count > 0, 30));
				Assert.Equal(new[] { "US/Withholding/2024-03-31/File" }, w.Successful);
			}
		}

		[Fact]
		public void TheSubmitterIsChosenByTheReturnAndNamesItsPagesFromWhatTheStateHolds()
		{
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
				Assert.IsType<GenericSubmit>(s94x.GetNext("VerifyContactInfo"));
				state.FilingInfo.OutputFile = Path.Combine(built.HistoryPath, "none.xml");
				Assert.IsType<Submit>(s94x.GetNext("VerifyContactInfo"));
				Assert.Null(s94x.GetNext("Submit"));
				state.FilingInfo.FromHistory = true;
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
				w.Answer("Return Already Submitted", "Yes", 5);
				Assert.True(w.Answer("Return Past Due", "Yes"));
				Assert.True(w.Answer("Submission Error", "OK"));
				Assert.True(w.WaitFor(() => w.Wizard.CurrentPage.Controls.Find("labTrans", true).Single().Text == "Submission failed", 30));
				Assert.Null(w.State.FilingInfo.EFileID);
				Assert.False(File.Exists(Path.Combine(w.Filer.HistoryPath, EFPSubmissionCollection.FileName)));
				Assert.Empty(w.Successful);
			}
		}

		[Fact]
		public void A94xSentFromItsFilingSnapshotIsNotSentAgainWhenTheCustomerSaysNo()
		{
			StandAloneFilerWizardState first = SubmitterWizard.Built941(keepFile: false);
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
				Assert.Equal(id, Recorded(first.HistoryPath).LastSubmission.SubmissionID);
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
				Assert.True(w.Answer("Return Already Submitted", "No"));
				Assert.True(w.WaitFor(() => w.Wizard.CurrentPage.Controls.Find("labTrans", true).Single().Text == "Submission cancelled.", 30));
				Assert.Null(w.State.FilingInfo.EFileID);
				Assert.Null(Recorded(again.HistoryPath).LastSubmission);
			}
		}
		[Fact]
		public void A1095CTheServiceAcceptsIsKeptWhereACorrectionFindsItAndItsStatusShown()
		{
			string user = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
			StandAloneFilerWizardState built = SubmitterWizard.Built941();
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(built.HistoryPath, "user"));
			try
			{
				built.FilingInfo = new FilingInfo { TaxType = "1095C", SubType = "1095C", JurisdictionAbbr = "CA", RepDate = new DateTime(2025, 12, 31),
					OutputFile = Path.Combine(built.HistoryPath, "1095C.xml"), ContactInfo = new ContactInfo { Name = "Dana Acme", Email = "dana@acme.example" } };
				File.WriteAllText(built.FilingInfo.OutputFile, "<Form1094C><EmployerEIN>751234567</EmployerEIN></Form1094C>");
				using (var w = new SubmitterWizard(built))
				{
					Assert.IsType<CommonSubmitter>(w.HandOn.Submitter);
					w.Press("bNext");
					Assert.True(w.WaitFor(() => w.Wizard.CurrentPage is VerifyContactInfo, 30));
					w.Press("bNext");
					Assert.True(w.Answer("Return Past Due", "Yes"));
					Assert.True(w.WaitFor(() => w.State.FilingInfo.EFileID != null, 60));
					w.Press("bNext");
					Assert.True(w.WaitFor(() => w.Wizard.CurrentPage is Status, 30));
					string receipt = Held(w.State.FilingInfo.EFileID, "ReceiptID");
					Assert.True(w.On(() => w.Wizard.CurrentPage.Controls.Find("lvStatus", true).Cast<System.Windows.Forms.ListView>().Single().Items
						.Cast<System.Windows.Forms.ListViewItem>().Any(i => i.Text == "ReceiptID" && i.SubItems[1].Text == receipt)));
					Assert.Equal(new[] { "US-CA/1095C/2025-12-31/File" }, w.Successful);

					var correction = new Syvetix.Ten95CCorrectionIntegration.Ten95CCorrectionOption(w.State.RegistrationInfo, new DateTime(2025, 12, 31), "1001");
					Assert.True(correction.HasCorrectableFilesForRepDate);
					string sent = Path.Combine(Syvetix.GSUtils.GeneralProperties.TFCUserApplicationTen95CorrectionXmlFilesPath, "1001", "1001", "Sent", "2025", receipt);
					Assert.Equal(File.ReadAllText(built.FilingInfo.OutputFile), File.ReadAllText(sent + ".xml"));
					Assert.Equal(w.State.FilingInfo.EFileID, File.ReadAllText(sent + ".sub"));
					Assert.Contains("Accepted", File.ReadAllText(sent + ".ack"));
				}
			}
			finally { Environment.SetEnvironmentVariable("XDG_DATA_HOME", user); }
		}
	}
}
