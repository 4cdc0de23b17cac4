/*
 * Shows a window for one saved filing, loaded from a history folder, with three panels: submission
 * status, historical totals and submission instructions. The constructor reads the submission list
 * and filing details from that folder. On load the form styles its top bar, sets its title and
 * opens the status tab. It then starts a 30-second timer that downloads status HTML for the latest
 * submission and pushes it into the status browser. Manual submissions are listed locally instead,
 * and the Resubmit button reopens the submission wizard and then reloads the history.
 * ResubmitInfoCollection carries the registration, the folder path and the build-result flag into
 * the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using Syvetix.EFP.EFPCommon;
using Syvetix.Registration;
using Syvetix.StandAloneFiler;

namespace Syvetix.TalreVia.HistoryViewer
{
    public partial class HistoryViewer : Form
    {
        /// <summary>
        /// Folder holding the history files; totals.html and SubmissionInstructions.html are looked
        /// up inside it.
        /// </summary>
        string historyFilePath;
        public HistoryViewer()
        {
            InitializeComponent();
        }

        public string HistoryFilePath
        {
            get { return this.historyFilePath; }
        }

        private ResubmitInfoCollection resubmitInfoCollection { get; set; }
        private Syvetix.StandAloneFiler.HistoryClasses.EFPSubmissionCollection efpSubmissionCollection { get; set; }
        private HistoricalEFilingInfoCollection filingInfoOldOrNew { get; set; }
        /// <summary>
        /// Fires on the UI thread; StartOrRestartSubmissionStatusPoller subscribes status_Tick to
        /// it the first time it is started.
        /// </summary>
        Timer statusPoll = new Timer();
        /// <summary>
        /// Browser the Print button prints from; ChangeTabs replaces it with the browser of the
        /// selected tab.
        /// </summary>
        WebBrowser wbToPrint = new WebBrowser();
        /// <summary>
        /// Load, ChangeTabs and the poller read the collections set here, so the form is opened
        /// through this constructor.
        /// </summary>
        public HistoryViewer(ResubmitInfoCollection submitterInfo)
        {
            InitializeComponent();
            this.historyFilePath = submitterInfo.HistoryPath;
            this.resubmitInfoCollection = submitterInfo;
            this.efpSubmissionCollection = Syvetix.StandAloneFiler.HistoryClasses.EFPSubmissionCollection.DeserializeEFPSubmissionCollection(submitterInfo.HistoryPath);
            this.filingInfoOldOrNew = new HistoricalEFilingInfoCollection(this.historyFilePath);
        }

        /// <summary>
        /// Returns without touching the browser when there is no last submission or its ID is
        /// empty.
        /// </summary>
        private void status_Tick(object sender, EventArgs e)
        {
            string id = this.efpSubmissionCollection.LastSubmission == null ? null : this.efpSubmissionCollection.LastSubmission.SubmissionID;
            if (string.IsNullOrEmpty(id)) { return; }

            string html = "";
            try
            {
                html = GetSubmissionStatusHTML(filingInfoOldOrNew.Type, id);
            }
            catch (Exception ex)
            {
                GSUtils.Logger.WriteToLog(@"Error in status_Tick on HistoryViewer form to show autosubmission status", ex);
                // An exception here leaves an empty but non-empty document, so the status panel is
                // cleared. When GetSubmissionStatusHTML fails internally it returns "", and the
                // old content is kept.
                html = "<HTML></HTML>";
            }
            UpdateBrowserHtmlThreadSafe(html);
        }

        /// <summary>
        /// Re-enters itself on the browser's thread when called from another thread. An empty
        /// string is ignored, so a failed fetch does not blank out what is already shown.
        /// </summary>
        private void UpdateBrowserHtmlThreadSafe(string html)
        {
            if (this.wbSubmissionStatus.InvokeRequired)
            {
                this.wbSubmissionStatus.Invoke(new Action<string>(UpdateBrowserHtmlThreadSafe), html);
            }
            else
            {
                if (!String.IsNullOrEmpty(html))
                {
                    this.wbSubmissionStatus.DocumentText = html;
                }
            }
        }

        /// <summary>
        /// HasBuildResult picks which wizard entry point is used; both get the same registration
        /// and history folder.
        /// </summary>
        private void btnResubmit_Click(object sender, EventArgs e)
        {
            if (this.resubmitInfoCollection.HasBuildResult)
            {
                StandAloneFiler.StandAloneFiler.DisplaySubmissionWizardWithBuildResult(this.resubmitInfoCollection.RegistrationInfo, this.resubmitInfoCollection.HistoryPath);
            }
            else
            {
                StandAloneFiler.StandAloneFiler.DisplaySubmissionWizardFrom(this.resubmitInfoCollection.HistoryPath, this.resubmitInfoCollection.RegistrationInfo);
            }

            // Re-reads the history from disk so that a submission made in the wizard becomes
            // LastSubmission before the poller, status panel and tab buttons use it.
            this.efpSubmissionCollection = Syvetix.StandAloneFiler.HistoryClasses.EFPSubmissionCollection.DeserializeEFPSubmissionCollection(this.resubmitInfoCollection.HistoryPath);
            StartOrRestartSubmissionStatusPoller();
            UpdateSubmissionStatusPanelContents();
            ChangeTabs(this.lnkSubmissionStatus);
        }

        private void HistoryViewer_Load(object sender, EventArgs e)
        {
            // Styling runs before the title is set, and the tab is chosen before polling starts,
            // because the first poll runs at once and writes into the status browser.
            UpdateVisualsToLookLikeWizardControlsDynamics2013();
            LoadFormTitleAndTopBarTitle();
            ChangeTabs(this.lnkSubmissionStatus);
            StartOrRestartSubmissionStatusPoller();
            UpdatePanelsContents();
        }

        private void UpdatePanelsContents()
        {
            UpdateSubmissionStatusPanelContents();
            UpdateSubmissionInstructionsPanelContents();
            UpdateHistoricalTotalsPanelContents();
        }

        private void UpdateHistoricalTotalsPanelContents()
        {
            // Unlike the instructions, a missing totals file still shows the panel, with a
            // placeholder page.
            this.wbHistoricalTotals.DocumentText = LoadHtmlFromFileContents(System.IO.Path.Combine(this.historyFilePath, @"totals.html"));
        }

        private void UpdateSubmissionInstructionsPanelContents()
        {
            if (System.IO.File.Exists(System.IO.Path.Combine(this.historyFilePath, @"SubmissionInstructions.html")))
            {
                this.wbSubmissionInstructions.DocumentText = LoadHtmlFromFileContents(System.IO.Path.Combine(this.historyFilePath, @"SubmissionInstructions.html"));
            }
            else
            {
                // With no instructions file the link is hidden rather than showing a placeholder.
                this.lnkSubmissionInstructions.Visible = false;
            }
        }

        private string LoadHtmlFromFileContents(string htmlFileToRead)
        {
            string html = "";

            try
            {
                if (System.IO.File.Exists(htmlFileToRead))
                {
                    html = System.IO.File.ReadAllText(htmlFileToRead);
                }
                else
                {
                    // The wording depends on the file name. For example, ".../totals.html"
                    // contains no "instr", so the page reads "No historical totals available."
                    html = string.Format(@"<HTML>No historical {0} available.</HTML>", htmlFileToRead.ToLower().Contains("instr") ? "instructions" : "totals");
                }
            }
            catch (Exception ex)
            {
                GSUtils.Logger.WriteToLog(string.Format("Exception Reading html from file: {0}...\r\nReturning Error Message", htmlFileToRead), ex);

                html = "<HTML>Error loading information...</HTML>";
            }

            return html;
        }

        private void LoadFormTitleAndTopBarTitle()
        {
            // For example, the parts "Q1 2014", "OH" and "Sales" give "Q1 2014 OH Sales History",
            // and the top bar shows the same text.
            this.Text = string.Format("{0} {1} {2} {3}", this.filingInfoOldOrNew.FriendlyReportingRange, this.filingInfoOldOrNew.FriendlyJurisdiction, this.filingInfoOldOrNew.FriendlyTaxType, @"History");

            this.lblTopBarTitle.Text = string.Format("{0}", this.Text);
        }

        private void UpdateSubmissionStatusPanelContents()
        {
            if (this.efpSubmissionCollection.LastSubmission == null) { return; }

            // Automatic submissions are filled in by the poller. For any other mode, only the
            // MANUAL entries of this build are listed here.
            if (this.efpSubmissionCollection.LastSubmission.SubmissionMode != Syvetix.StandAloneFiler.HistoryClasses.HistoryUtils.SubmissionMode.AUTOMATIC)
            {
                string html = GenerateManualSubmissionHTML((from s in this.efpSubmissionCollection.AllSubmissionsForThisBuild where s.SubmissionMode == Syvetix.StandAloneFiler.HistoryClasses.HistoryUtils.SubmissionMode.MANUAL select s).ToList());

                this.wbSubmissionStatus.DocumentText = html;
            }
        }

        private string GenerateManualSubmissionHTML(List<Syvetix.StandAloneFiler.HistoryClasses.SubmissionInfo> manualSubmissionInfos)
        {
            string html = @"<HTML>";

            html += @"<ul>";

            // Sorted by date ascending and then reversed, so the newest manual submission is
            // listed first, each as "Completed on <date> at <time> by <user>".
            html += string.Join(@"", (from si in (from i in manualSubmissionInfos orderby i.SubmissionDate ascending select i).Reverse() select (string.Format(@"<li>Completed on {1} at {2} by {0}</li>", si.UserName, si.SubmissionDate.ToShortDateString(), si.SubmissionDate.ToShortTimeString()))).ToArray());

            html += @"</ul>";

            html += @"</HTML>";

            return html;
        }

        /// <summary>
        /// The first call subscribes the handler, sets 30 000 ms, starts the timer and runs one
        /// poll at once. A later call while the timer is running only restarts the countdown,
        /// without an immediate poll.
        /// </summary>
        private void StartOrRestartSubmissionStatusPoller()
        {
            if (this.statusPoll.Enabled)
            {
                this.statusPoll.Stop();
                this.statusPoll.Start();
            }
            else
            {
                this.statusPoll.Tick += new EventHandler(status_Tick);

                statusPoll.Interval = (30 * 1000);
                statusPoll.Start();
                status_Tick(null, null);
            }
        }

        private void UpdateVisualsToLookLikeWizardControlsDynamics2013()
        {
            Syvetix.WizardControl.Style dyanmics2013Style = Syvetix.WizardControl.Styling.GetDynamics2013Style();

            this.panTopBar.BackgroundImage = dyanmics2013Style.TopBarBackgroundImage;
            this.picLogo.BackgroundImage = dyanmics2013Style.TopBarLogo;
            this.lblTopBarTitle.ForeColor = dyanmics2013Style.TopBarTitleColor;
            this.lblTopBarTitle.Font = dyanmics2013Style.TopBarTitleFont;
            this.lblTopBarDescription.ForeColor = dyanmics2013Style.TopBarDescColor;
            this.lblTopBarDescription.Font = dyanmics2013Style.TopBarDescFont;
        }

        /// <summary>
        /// Tabs are matched by control Name. Print is hidden on the status tab. Resubmit shows only
        /// on the status and instructions tabs, and only when the last submission was MANUAL.
        /// </summary>
        private void ChangeTabs(LinkLabel linkToChangeTo)
        {
            if (linkToChangeTo.Name == this.lnkSubmissionStatus.Name)
            {
                this.panSubmissionStatus.BringToFront();
                this. wbToPrint = wbSubmissionStatus;

                if (this.efpSubmissionCollection.LastSubmission != null && this.efpSubmissionCollection.LastSubmission.SubmissionMode == StandAloneFiler.HistoryClasses.HistoryUtils.SubmissionMode.MANUAL)
                {
                    this.btnResubmit.Visible = true;
                }
                else
                {
                    this.btnResubmit.Visible = false;
                }

                this.btnPrint.Visible = false;
            }
            else if (linkToChangeTo.Name == this.lnkHistoricalTotals.Name)
            {
                this.panHistoricalTotals.BringToFront();
                this.wbToPrint = this.wbHistoricalTotals;
                this.btnResubmit.Visible = false;
                this.btnPrint.Visible = true;
            }
            else if (linkToChangeTo.Name == this.lnkSubmissionInstructions.Name)
            {
                this.panSubmissionInstructions.BringToFront();
                this.wbToPrint = this.wbSubmissionInstructions;
                this.btnResubmit.Visible = this.efpSubmissionCollection.LastSubmission != null && this.efpSubmissionCollection.LastSubmission.SubmissionMode == StandAloneFiler.HistoryClasses.HistoryUtils.SubmissionMode.MANUAL;
                this.btnPrint.Visible = true;

            }

            UpdateTabVisuals(linkToChangeTo);
        }

        private void UpdateTabVisuals(LinkLabel selectedTab)
        {
            //update the "link areas" of a link label if you want to change the text on it after creation
            this.lnkSubmissionInstructions.LinkArea = new LinkArea(0, this.lnkSubmissionInstructions.Text.Length);
            this.lnkSubmissionStatus.LinkArea = new LinkArea(0, this.lnkSubmissionStatus.Text.Length);
            this.lnkHistoricalTotals.LinkArea = new LinkArea(0, this.lnkHistoricalTotals.Text.Length);

            // All three links share one regular font before the selected one is made bold below.
            this.lnkSubmissionInstructions.Font = this.lnkSubmissionStatus.Font = this.lnkHistoricalTotals.Font = new Font(this.lnkSubmissionInstructions.Font, FontStyle.Regular);

            //make selected font bold
            selectedTab.LinkArea = new LinkArea(0, 0);
            selectedTab.Font = new Font(selectedTab.Font, FontStyle.Bold);
        }

        private void tabClick_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // All three links are wired to this handler, so the sender is always one of them.
            ChangeTabs(sender as LinkLabel);
        }

        private void HistoryViewer_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.statusPoll.Stop();
        }

        /// <summary>
        /// The two optional parameters are not read in this method.
        /// </summary>
        private string GetSubmissionStatusHTML(string taxType, string submissionID, string multiCompanySubCompanyName = null, string multiCompanySubCompanyEIN = null)
        {
            // Short "EFP" IDs are rewritten to the padded "FGS" form. For example, "EFP123"
            // (length 6) becomes "123" and then "FGS00000123". IDs of 11 or more characters pass
            // through unchanged.
            if (submissionID.StartsWith("EFP") && (submissionID.Length < 11))
            {
                submissionID = submissionID.Substring(3, submissionID.Length - 3);
                submissionID = "FGS" + submissionID.PadLeft(8, '0');
            }

            string html = "";
            try
            {
                var subInfo = EFPWebService.Client.GetSubmissionInfoFromFriendlySubmissionID(submissionID);

                html = EFPWebService.Client.GetHTMLForTFCHistory(submissionID);
            }
            catch (Exception ex)
            {
                // On failure the method returns "", which UpdateBrowserHtmlThreadSafe ignores.
                GSUtils.Logger.WriteToLog(@"Error getting status html from EFPWebService...", ex);
            }

            return html;
        }

        /// <summary>
        /// Maps months to calendar quarters: May gives 2 and December gives 4. The last return
        /// covers months 10 to 12.
        /// </summary>
        public static int GetQuarter(DateTime date)
        {
            if (date.Month >= 1 && date.Month <= 3)
                return 1;
            else if (date.Month >= 4 && date.Month <= 6)
                return 2;
            else if (date.Month >= 7 && date.Month <= 9)
                return 3;
            return 4;
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // The wait cursor is reset in finally, even if the print dialog throws.
                this.Cursor = Cursors.WaitCursor;
                this.wbToPrint.ShowPrintDialog();
            }
            catch (Exception ex)
            {
                GSUtils.Logger.WriteToLog(ex, string.Format(@"Error printing from History Viewer {0} WebBrowser: {1}",Environment.NewLine, this.wbToPrint.Name));
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
    }

    /// <summary>
    /// Holds three values that cannot be changed after construction, handed to HistoryViewer.
    /// HistoryPath becomes the viewer's history folder, and HasBuildResult chooses the wizard used
    /// by Resubmit.
    /// </summary>
    public class ResubmitInfoCollection
    {
        private RegistrationInfo registrationInfo;
        private string historyPath;
        private bool hasBuildResult;

        public RegistrationInfo RegistrationInfo
        {
            get { return this.registrationInfo; }
        }

        public string HistoryPath
        {
            get { return this.historyPath; }
        }

        public bool HasBuildResult
        {
            get { return this.hasBuildResult; }
        }

        public ResubmitInfoCollection(RegistrationInfo registrationInfo, string historyPath, bool hasBuildResult)
        {
            this.registrationInfo = registrationInfo;
            this.historyPath = historyPath;
            this.hasBuildResult = hasBuildResult;
        }
    }
}
