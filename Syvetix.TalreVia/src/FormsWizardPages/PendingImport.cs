/*
 * A wizard page that waits for a server-side forms import to finish, then shows one of three
 * overlapping panels: ready, still pending, or error. Entering the page forward starts a stopwatch
 * and a new timer, then calls ShowAppropImportPanel at once. While the import is not finished,
 * that method sets the timer to call it again every 30 seconds. The ready panel appears only once
 * the service reports completion and more than 300000 ms have passed since setup. Leaving forward
 * while the pending panel shows requires an email address, which is passed to the service.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syvetix.WizardControl;
using Syvetix.TalreVia.FormsWizardPages;
using Syvetix.GSUtils;
using GSClientSecurityCommon.DMFSecureService;
using System.Diagnostics;

namespace Syvetix.TalreVia.FormsWizardPages
{
	public class PendingImport : WizardPage
	{
        /// <summary>
        /// Measures time since the page was last entered forward; it is replaced on each forward
        /// entry.
        /// </summary>
        Stopwatch stopwatch;
        /// <summary>
        /// Polling timer, also recreated on each forward entry; it gets its Tick handler only in
        /// ShowAppropImportPanel's pending branch.
        /// </summary>
        System.Windows.Forms.Timer t;
		private System.ComponentModel.IContainer components = null;
        private Panel panReady;
        private Label label1;
        private LinkLabel linkADminSignin;
        private Label label2;
        private Label label3;
        private Panel panNotReady;
        private TextBox txtEmail;
        private Label label4;
        private Label label5;
        private Label label6;
        private Panel panError;
        private Label labSupport;
        private Label labError;
        private Label label9;

		public PendingImport()
		{
			InitializeComponent();
			
		}

        #region Wizard things

        public override void WizSetupPage(NavigationDirection nd)
        {
            // Arriving backward leaves the panels as they were and does not restart polling.
            if (nd != NavigationDirection.Forward)
                return;

            this.DisplayButtons = WizardButtonSets.StandardButtonsWithFinish;

            // The old timer is stopped and disposed before being replaced, so its Tick
            // subscription cannot keep firing alongside the new one.
            if (t != null)
            {
                t.Stop();
                t.Dispose();
            }
            t = new System.Windows.Forms.Timer();
            stopwatch = new Stopwatch();
            stopwatch.Start();

            this.WizDescription = "Finalizing your online workspace";
            this.WizTitle = "Finalizing Upload";

            // Runs the first check immediately instead of waiting 30 seconds; the handler ignores
            // its sender and event arguments.
            ShowAppropImportPanel(null, null);

            NotifyOnBackwards = true;
        }
        public override string WizGetHelp()
        {
            return "FormsPendingImport";
        }

        #endregion
        #region Accounting Package Helpers

        /// <summary>
        /// Determines a display name for the accounting package from the
        /// remote access information held in the wizard state.
        /// </summary>
        private string GetAccountingPackageName(FormsWizardState fws)
        {
         // Default assumption
            string strAccountingPackageName = "your accounting package";

            // Checks run in order and the first match wins: a name containing "Great", then "Sol",
            // then ID 73 or 50, then any non-blank name. For example, "Solutions" yields "Dynamics
            // SL". A null state or blank name keeps the default text.
            if (fws != null)
            {
                if (fws.ri.AccountingPackage.Name.ToString().Contains("Great"))
                {
                    strAccountingPackageName = "Dynamics GP";
                }
                else if (fws.ri.AccountingPackage.Name.ToString().Contains("Sol"))
                {
                    strAccountingPackageName = "Dynamics SL";
                }
                else if(fws.ri.AccountingPackage.ID == 73 || fws.ri.AccountingPackage.ID == 50)
                {
                    strAccountingPackageName = "eEmpAct";
                }
                else if (fws.ri.AccountingPackage.Name.ToString().Trim().Length > 0)
                {
                    strAccountingPackageName = fws.ri.AccountingPackage.Name.ToString();
                }
            }
            return strAccountingPackageName;
        }

        #endregion

		#region Event Handling

        void ShowAppropImportPanel(object sender, EventArgs ea)
        {
            try
            {
                // Stopping here means polling continues only if the pending branch below restarts
                // the timer; the ready and error branches leave it stopped.
                t.Stop();
                long lngElapsed = stopwatch.ElapsedMilliseconds;
                FormsWizardState fws = (FormsWizardState)this.State;

                string strError;
                bool blnDone = ((DMFServiceSoapClient)fws.DMFService).CheckForImportFinishForCompanyID(fws.DMFWSKey, fws.ri.ParentCompanyID, fws.importID, out strError);

                // Set the various panels to not visible
                panReady.Visible = panNotReady.Visible = panError.Visible = false;

                // A non-empty error message takes priority over completion, even when blnDone is
                // true.
                if (strError != null && strError != string.Empty)
                {
                    // Show the error
                    labError.Text = strError;
                    labSupport.Text = "For help at any time, you may contact us " + GeneralProperties.GlobalThemeInfo.SupportContact.Trim();
                    panError.Visible = true;
                    Logger.WriteToLog(string.Format("YEF Import error: {0}\r\n{1}", fws.importID, strError));
                }
                else if (blnDone && lngElapsed > 300000)
                {
                    // Reached only when the import is done and more than 300000 ms (five minutes)
                    // have elapsed; an earlier completion still shows the pending panel and polls
                    // again. The formset ID stored here is the one the admin sign-in link uses. A
                    // non-numeric year makes int.Parse throw, which leads to the catch block.
                    fws.formsetID = ((DMFServiceSoapClient)fws.DMFService).GetExistentFormset(fws.DMFWSKey,
                        int.Parse(fws.year),
                        fws.formtypeid,
                        fws.ri.TheirID,
                        fws.ri.ParentCompanyID);

                    // Uses the name already held in the wizard state, not
                    // GetAccountingPackageName.
                    string strAccountingPackageName = fws.AccountingPackageName;
                    this.label2.Text = string.Format("You may wish to bookmark this website for future visits, you will be able to access your forms directly through the internet in the future without needing to use {0}.", strAccountingPackageName);
                    // Only W2 replaces label3's designer text; other form types keep it.
                    if (fws.formtypeid == "W2")
                    {
                        this.label2.Text += " Do not distribute this link to your employees, they will get a separate link when you enable online employee access.";
                        label3.Text = "Once you are signed in, you will be able to configure online access for your employees.  If you decide to give them access to use the site, they will use a different link to log in and download electronic versions of their forms.";
                    }
                    else
                    {
                        this.label2.Text += " Do not distribute this link to your employees, this is a link for form adminstrators only.";
                    }

                    panReady.Visible = true;
                }
                else
                {
                    panNotReady.Visible = true;
                    t.Interval = 30 * 1000; // 30 seconds
                    // Removing before adding keeps exactly one subscription across repeated ticks;
                    // removing a handler that is not attached has no effect.
                    t.Tick -= new EventHandler(ShowAppropImportPanel);
                    t.Tick += new EventHandler(ShowAppropImportPanel);
                    t.Start();
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a bad cast of State or the service call throwing, shows a
                // generic error panel and stops polling.
                Logger.WriteToLog(ex, "Error while figuring out what import panel to show!");
                // Show the error
                labError.Text = "An unexpected error has occurred.";
                panReady.Visible = panNotReady.Visible = panError.Visible = false;
                panError.Visible = true;

                try
                {
                    if (t != null)
                    {
                        t.Stop();
                    }
                }
                catch { }
            }
        }

        private void linkADminSignin_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                FormsWizardState fws =
                    (FormsWizardState)this.State;
                // Launches the browser named "iexplore" with the formset ID set in the ready
                // branch; if the launch fails, the catch shows an error message instead.
                System.Diagnostics.Process.Start(
                    "iexplore",
                    "https://www.yearendportal.example/adminsignin.aspx?Formset="
                    + fws.formsetID.ToString());
            }
            catch
            {
                VisualUtils.ShowError("The DownloadMyForm page could not be launched.  Please start a web browser and visit http://www.SyvetixOnline.com/.", "Error launching website");
            }
        }

        #endregion

        public override bool WizLeavingPage(NavigationDirection nd)
        {
            try
            {
                FormsWizardState fws =
                    (FormsWizardState)this.State;
                // Applies to every direction except Backwards while polling is still pending. The
                // address is checked only for being empty, not for format.
                if (panNotReady.Visible == true && nd != NavigationDirection.Backwards)
                { // Wants to be emailed
                    if (this.txtEmail.Text == string.Empty)
                    { // ... but this person didn't give us an email address!
                        VisualUtils.ShowInfo("If you are going to close this wizard before your import finishes then please provide an email address where we can contact you upon completion.", "Enter Email Address");
                        // Returning false keeps the user on this page until an address is entered.
                        return false; // Do not close the wizard!
                    }
                    ((DMFServiceSoapClient)fws.DMFService).RequestEmailOnImportForCompany(fws.DMFWSKey,
                        fws.importID, fws.ri.ParentCompanyID, this.txtEmail.Text);
                }
            }
            catch (Exception ex)
            {
                // The method still returns true after a service failure, so the wizard can leave
                // even though the email request may not have been recorded.
                Logger.WriteToLog(ex, "Error leaving pending import page");
                VisualUtils.ShowError("An error occurred while closing down this wizard; you may not receive an email if you requested one.",
                    "Unexpected Error");
            }

            return true;
        }

        protected override void OnParentChanged(EventArgs e)
        {
            // Taken off the wizard (Back, Finish or Quit): polling stops; WizSetupPage starts it
            // again when the page is entered forward.
            if (Parent == null && t != null)
                t.Stop();
            base.OnParentChanged(e);
        }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				// The timer is created in code rather than added to components, so it must be
				// disposed here separately.
				if (t != null)
				{
					t.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(PendingImport));
			this.panReady = new Panel();
			this.label3 = new Label();
			this.label2 = new Label();
			this.linkADminSignin = new LinkLabel();
			this.label1 = new Label();
			this.panNotReady = new Panel();
			this.txtEmail = new TextBox();
			this.label4 = new Label();
			this.label5 = new Label();
			this.label6 = new Label();
			this.panError = new Panel();
			this.labSupport = new Label();
			this.labError = new Label();
			this.label9 = new Label();
			this.panReady.SuspendLayout();
			this.panNotReady.SuspendLayout();
			this.panError.SuspendLayout();
			this.SuspendLayout();
			// 
			// panReady
			// 
			this.panReady.Controls.Add(this.label3);
			this.panReady.Controls.Add(this.label2);
			this.panReady.Controls.Add(this.linkADminSignin);
			this.panReady.Controls.Add(this.label1);
			this.panReady.Location = new System.Drawing.Point(4, 14);
			this.panReady.Name = "panReady";
			this.panReady.Size = new System.Drawing.Size(485, 324);
			this.panReady.TabIndex = 0;
			this.panReady.Visible = false;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(14, 186);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(442, 46);
			this.label3.TabIndex = 3;
			this.label3.Text = resources.GetString("label3.Text");
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(17, 89);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(442, 94);
			this.label2.TabIndex = 2;
			this.label2.Text = "You may wish to bookmark this website for future visits, you will be able to acce" +
    "ss your forms directly through the internet in the future without needing to us" +
    "e this application";
			// 
			// linkADminSignin
			// 
			this.linkADminSignin.AutoSize = true;
			this.linkADminSignin.Location = new System.Drawing.Point(17, 60);
			this.linkADminSignin.Name = "linkADminSignin";
			this.linkADminSignin.Size = new System.Drawing.Size(216, 13);
			this.linkADminSignin.TabIndex = 1;
			this.linkADminSignin.TabStop = true;
			this.linkADminSignin.Text = "https://www.SyvetixOnline.com/YEF/";
			this.linkADminSignin.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkADminSignin_LinkClicked);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(14, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(448, 36);
			this.label1.TabIndex = 0;
			this.label1.Text = "Your forms have been uploaded to SyvetixOnline.com and are ready for administ" +
    "ration.  Please log into this website to complete your year-end process:";
			// 
			// panNotReady
			// 
			this.panNotReady.Controls.Add(this.txtEmail);
			this.panNotReady.Controls.Add(this.label4);
			this.panNotReady.Controls.Add(this.label5);
			this.panNotReady.Controls.Add(this.label6);
			this.panNotReady.Location = new System.Drawing.Point(7, 14);
			this.panNotReady.Name = "panNotReady";
			this.panNotReady.Size = new System.Drawing.Size(485, 324);
			this.panNotReady.TabIndex = 2;
			this.panNotReady.Visible = false;
			// 
			// txtEmail
			// 
			this.txtEmail.Location = new System.Drawing.Point(17, 163);
			this.txtEmail.Name = "txtEmail";
			this.txtEmail.Size = new System.Drawing.Size(328, 20);
			this.txtEmail.TabIndex = 4;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(14, 127);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(442, 33);
			this.label4.TabIndex = 3;
			this.label4.Text = "Alternatively, you can enter your email address into the field below, click \'Fini" +
    "sh\', and we will email you when your forms are ready for administration.  ";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(14, 73);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(442, 46);
			this.label5.TabIndex = 2;
			this.label5.Text = "You can leave this page open if you wish, it will refresh every 30 seconds and ch" +
    "eck to see if the import process has completed. This process typically takes 5 " +
    "to 15 minutes depending on the quantity of forms being uploaded";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(14, 16);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(448, 49);
			this.label6.TabIndex = 0;
			this.label6.Text = resources.GetString("label6.Text");
			// 
			// panError
			// 
			this.panError.Controls.Add(this.labSupport);
			this.panError.Controls.Add(this.labError);
			this.panError.Controls.Add(this.label9);
			this.panError.Location = new System.Drawing.Point(7, 14);
			this.panError.Name = "panError";
			this.panError.Size = new System.Drawing.Size(485, 324);
			this.panError.TabIndex = 3;
			this.panError.Visible = false;
			// 
			// labSupport
			// 
			this.labSupport.Location = new System.Drawing.Point(14, 94);
			this.labSupport.Name = "labSupport";
			this.labSupport.Size = new System.Drawing.Size(252, 33);
			this.labSupport.TabIndex = 3;
			this.labSupport.Text = "For help at any time, you may contact us";
			// 
			// labError
			// 
			this.labError.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.labError.ForeColor = System.Drawing.Color.Red;
			this.labError.Location = new System.Drawing.Point(14, 41);
			this.labError.Name = "labError";
			this.labError.Size = new System.Drawing.Size(465, 46);
			this.labError.TabIndex = 2;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(14, 16);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(448, 36);
			this.label9.TabIndex = 0;
			this.label9.Text = "SyvetixOnline.com encountered a problem while importing your forms.  The erro" +
    "r was:";
			this.label9.Visible = false;
			// 
			// PendingImport
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.panReady);
			this.Controls.Add(this.panError);
			this.Controls.Add(this.panNotReady);
			this.Name = "PendingImport";
			this.StateName = "FormsWizardState";
			this.WizDescription = "Finishing Preparation";
			this.WizTitle = "Year-End Forms";
			this.panReady.ResumeLayout(false);
			this.panReady.PerformLayout();
			this.panNotReady.ResumeLayout(false);
			this.panNotReady.PerformLayout();
			this.panError.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

    }
}
