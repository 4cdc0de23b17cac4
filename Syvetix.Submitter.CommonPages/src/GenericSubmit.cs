/*
 * Sends the built e-file once, when the page is reached going forward, and asks before letting the
 * wizard finish without a send. Send fills the submission info from the FilingInfo and the
 * registration, and lets SubmitterUtils cancel a repeat or late filing. It then uploads the file's
 * bytes and, on success, records the id and marks the page as submitted. That flag is what
 * WizLeavingPage reports to the state, and it stops a second upload when the page is shown again.
 */
using System;
using System.IO;
using System.Windows.Forms;
using GSClientSecurityCommon.GSSecureService;
using Syvetix.GSUtils;
using Syvetix.StandAloneFiler.HistoryClasses;
using Syvetix.StandAloneFiler;
using Syvetix.WizardControl;

namespace Syvetix.Submitter.CommonPages
{
	/// <summary>
	/// Sends the return's file as it is (FilingInfo.OutputFile) to the GS service, which hands back the submission's id;
	/// the id is recorded in the build's history folder.
	/// </summary>
	public class GenericSubmit : WizardPage
	{
		private readonly Label labTrans = new Label { Name = "labTrans" };
		private readonly Label labFile = new Label();
		/// <summary>
		/// Set only after the service returns an id and never reset, so the page uploads at most
		/// once.
		/// </summary>
		private bool submitted;

		public GenericSubmit()
		{
			Page.AddRows(this, labTrans, labFile);
			Name = "GenericSubmit";
			StateName = "CommonSubmitterWizardState";
			WizTitle = "EFiling your Return";
			WizDescription = "Transmitting your e-file";
		}

		public override void WizPerformPageAction(NavigationDirection nd)
		{
			base.WizPerformPageAction(nd);
			if (nd == NavigationDirection.Forward && !submitted)
				Send();
		}

		public override bool WizLeavingPage(NavigationDirection nd)
		{
			// Leaving before a successful send needs the user's confirmation. Either way, the
			// state is told whether the submission went out.
			if (!submitted && DialogResult.No == MessageBox.Show("You have not yet transmitted your efile.  Are you sure you wish to quit?", "Confirm Finish", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
				return false;
			((CommonSubmitterWizardState)State).OnSubmissionComplete(submitted);
			return true;
		}

		private void Send()
		{
			var ws = (CommonSubmitterWizardState)State;
			FilingInfo fi = ws.FilingInfo;
			labFile.Text = "File: " + fi.OutputFile;
			labTrans.Text = "Preparing to submit your file.";
			// Prev is turned back on only when the send is cancelled or fails, so after a success
			// the user cannot go back from this page.
			WizButtonsDisablePrev();
			Cursor = Cursors.WaitCursor;
			try
			{
				var einfo = SubmitterUtils.FillEInfo(fi, ws.RegistrationInfo);
				einfo.SendTest = SubmitterUtils.DoTestSubmission(GeneralProperties.AtParks, ws.RegistrationInfo.ParentCompanyID, SubmitterUtils.ServiceKey);
				// Due the last day of the month after the period, as the 94x returns are.
				DateTime due = fi.RepDate.AddMonths(1);
				// For a RepDate in November, AddMonths gives December, and DaysInMonth makes the
				// due date December 31. A false result means the send was cancelled.
				if (!SubmitterUtils.CheckRepeatAndPastDue(einfo, fi, ws.RegistrationInfo, new DateTime(due.Year, due.Month, DateTime.DaysInMonth(due.Year, due.Month))))
				{
					labTrans.Text = "Submission cancelled.";
					WizButtonsEnablePrev();
					return;
				}
				byte[] file = File.ReadAllBytes(fi.OutputFile);
				string error;
				string id = new GSService("").UploadSubmission(SubmitterUtils.ServiceKey, einfo.SendTest, ws.RegistrationInfo.ParentCompanyID, einfo.CompanyName, fi.RepDate, fi.TaxType, fi.SubType,
					fi.ContactInfo.Name, fi.ContactInfo.Email, fi.ContactInfo.Phone, file, GeneralProperties.GlobalThemeInfo.CompanyName, GeneralProperties.GlobalThemeInfo.SupportName, out error);
				// An empty id means the upload was refused. The user sees the service's error
				// text, or a stock message when the service gave none.
				if (string.IsNullOrEmpty(id))
					throw new UserFriendlyException(string.IsNullOrEmpty(error) ? "The service did not accept your file." : error);
				fi.EFileID = id;
				SubmitterUtils.StoreEFileSubmissionCollection(ws.FilePath, HistoryUtils.SubmissionMode.Auto, id);
				// When the tax type and subtype together contain 1095, a copy of the sent bytes is
				// also kept under the id.
				if ((fi.TaxType + fi.SubType).Contains("1095"))
					SubmitterUtils.KeepSentTen95C(fi, ws.RegistrationInfo, file, id);
				submitted = true;
				labTrans.Text = "File Transmitted.  Submission ID: " + id;
				Logger.WriteToLog("User has submitted " + fi.OutputFile + " as " + id);
			}
			catch (UserFriendlyException ufe)
			{
				labTrans.Text = "Submission failed";
				WizButtonsEnablePrev();
				VisualUtils.ShowError(ufe.Message, "Submission Error");
			}
			catch (Exception ex)
			{
				// Other failures are logged, and the user gets a general message naming the
				// support contact. Both failure paths turn Prev back on so the user can go back.
				Logger.WriteToLog(ex, "Error transmitting file.");
				labTrans.Text = "Submission failed";
				WizButtonsEnablePrev();
				VisualUtils.ShowError("An unexpected error occurred while submitting your file.  Please try again and, if the problem persists, contact " + GeneralProperties.GlobalThemeInfo.SupportName + ".", "Submission Error");
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}
	}
}
