/*
 * Asks the GS service for the status of the submission whose id the send left in
 * FilingInfo.EFileID. Each name and value pair the service returns becomes one row. A refusal or
 * an exception becomes a single Status row instead, so the list is never left empty.
 */
using System;
using System.Windows.Forms;
using GSClientSecurityCommon.GSSecureService;
using Syvetix.GSUtils;
using Syvetix.StandAloneFiler;
using Syvetix.WizardControl;

namespace Syvetix.Submitter.CommonPages
{
	/// <summary>The status of a submission that was sent (FilingInfo.EFileID), as the GS service reports it.</summary>
	public class Status : WizardPage
	{
		private readonly Label labID = new Label();
		private readonly ListView lvStatus = new ListView { Name = "lvStatus", View = View.Details, Height = 160 };

		public Status()
		{
			lvStatus.Columns.Add("", 160);
			lvStatus.Columns.Add("", 280);
			Page.AddRows(this, labID, lvStatus);
			Name = "Status";
			StateName = "CommonSubmitterWizardState";
			WizTitle = "Submission Status";
			WizDescription = "Where your submission stands";
		}

		public override void WizSetupPage(NavigationDirection nd)
		{
			base.WizSetupPage(nd);
			// Showing the Finish button here makes this page the end of the wizard.
			DisplayButtons = WizardButtonSets.StandardButtonsWithFinish;
			string id = ((CommonSubmitterWizardState)State).FilingInfo.EFileID;
			labID.Text = "Submission ID: " + id;
			lvStatus.Items.Clear();
			try
			{
				string[] names, vals;
				if (!new GSService("").GetGenericEFileStatus(out names, out vals, id))
				{
					lvStatus.Items.Add(new ListViewItem(new[] { "Status", "The service has no submission " + id + "." }));
					return;
				}
				// The loop stops at the shorter of the two arrays, so any extra name or value is
				// dropped.
				for (int i = 0; i < names.Length && i < vals.Length; i++)
					lvStatus.Items.Add(new ListViewItem(new[] { names[i], vals[i] }));
			}
			catch (Exception ex)
			{
				Logger.WriteToLog(ex, "Error getting the status of submission " + id);
				lvStatus.Items.Add(new ListViewItem(new[] { "Status", "The status could not be read.  Please try again later." }));
			}
		}
	}
}
