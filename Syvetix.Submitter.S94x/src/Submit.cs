/*
 * A wizard page that submits a 94x filing as soon as its page action runs. It builds e-file info
 * from the wizard state, runs the repeat and past-due checks, and resolves a contact ID through an
 * API call. It then looks up and validates an existing filing snapshot and submits it through a
 * web service. The outcome is shown by switching panTransmit and panCompleted and by turning the
 * wizard's Prev and Finish buttons on or off, and WizLeavingPage passes panCompleted's visibility
 * to the state. WizSetupPage must run before any other handler, and bCancel_Click and
 * statusTimer_Tick both act on the stored EFileID and share submissionCancelled.
 */
using System;
using Syvetix.WizardControl;
using System.Windows.Forms;
using System.Threading;
using Syvetix.GSUtils;
using Newtonsoft.Json;
using GSClientSecurityCommon.Forms94xSecureService;
using GSC.Messenger.Manager;

namespace Syvetix.Submitter.S94x
{
	/// <summary>
	/// Wizard page that submits a 94x return. panCompleted being visible is the page's only record
	/// that the file went through, and WizLeavingPage checks it.
	/// </summary>
	public class Submit : WizardPage
	{
		/// <summary>
		/// Typed view of the wizard State, holding the filing info, registration info and file path
		/// that the submission and status calls read.
		/// </summary>
		private Submitter94xWizardState ws;
		private System.Windows.Forms.Label labDone;
		private System.Windows.Forms.Panel panTransmit;
		private System.Windows.Forms.PictureBox picTransmit;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.PictureBox pictureBox3;
		private System.Windows.Forms.Panel panCompleted;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.PictureBox pictureBox4;
		private System.Windows.Forms.PictureBox pictureBox5;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label labTrans;
		private System.Windows.Forms.Button bCancel;
		private System.Windows.Forms.Label labNot;

		private System.ComponentModel.IContainer components;
        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread, so its handler can update controls
        /// directly.
        /// </summary>
        private readonly System.Windows.Forms.Timer statusTimer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Set only when the cancel service call succeeds. After that, a tick stops the timer and
        /// returns without polling.
        /// </summary>
        private bool submissionCancelled;

		public Submit()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing ) {
				components?.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( Submit ) );
			this.labDone = new System.Windows.Forms.Label();
			this.panTransmit = new System.Windows.Forms.Panel();
			this.labTrans = new System.Windows.Forms.Label();
			this.picTransmit = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.picTransmit)).BeginInit();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
			this.panCompleted = new System.Windows.Forms.Panel();
			this.labNot = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.pictureBox5 = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
			this.pictureBox4 = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.bCancel = new System.Windows.Forms.Button();
			this.panTransmit.SuspendLayout();
			this.panCompleted.SuspendLayout();
			this.SuspendLayout();
			// 
			// labDone
			// 
			this.labDone.Location = new System.Drawing.Point( 8, 128 );
			this.labDone.Name = "labDone";
			this.labDone.Size = new System.Drawing.Size( 464, 56 );
			this.labDone.TabIndex = 15;
			this.labDone.Text = resources.GetString( "labDone.Text" );
			// 
			// panTransmit
			// 
			this.panTransmit.Controls.Add( this.labTrans );
			this.panTransmit.Controls.Add( this.picTransmit );
			this.panTransmit.Location = new System.Drawing.Point( 8, 8 );
			this.panTransmit.Name = "panTransmit";
			this.panTransmit.Size = new System.Drawing.Size( 480, 48 );
			this.panTransmit.TabIndex = 18;
			// 
			// labTrans
			// 
			this.labTrans.Location = new System.Drawing.Point( 48, 16 );
			this.labTrans.Name = "labTrans";
			this.labTrans.Size = new System.Drawing.Size( 424, 32 );
			this.labTrans.TabIndex = 20;
			this.labTrans.Text = "Your file is being transmitted.  This could take several minutes, please be patie" +
				"nt.";
			// 
			// picTransmit
			// 
			this.picTransmit.Image = ((System.Drawing.Image)(resources.GetObject( "picTransmit.Image" )));
			this.picTransmit.Location = new System.Drawing.Point( 8, 8 );
		    this.picTransmit.Name = "picTransmit";
			this.picTransmit.Size = new System.Drawing.Size( 32, 32 );
			this.picTransmit.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picTransmit.TabIndex = 19;
			this.picTransmit.TabStop = false;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject( "pictureBox1.Image" )));
			this.pictureBox1.Location = new System.Drawing.Point( 32, 8 );
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size( 32, 32 );
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 19;
			this.pictureBox1.TabStop = false;
			// 
			// pictureBox2
			// 
			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject( "pictureBox2.Image" )));
			this.pictureBox2.Location = new System.Drawing.Point( 32, 48 );
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size( 32, 32 );
			this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox2.TabIndex = 20;
			this.pictureBox2.TabStop = false;
			// 
			// pictureBox3
			// 
			this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject( "pictureBox3.Image" )));
			this.pictureBox3.Location = new System.Drawing.Point( 32, 88 );
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new System.Drawing.Size( 32, 32 );
			this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox3.TabIndex = 21;
			this.pictureBox3.TabStop = false;
			// 
			// panCompleted
			// 
			this.panCompleted.BackColor = System.Drawing.Color.White;
			this.panCompleted.Controls.Add( this.labNot );
			this.panCompleted.Controls.Add( this.label5 );
			this.panCompleted.Controls.Add( this.pictureBox5 );
			this.panCompleted.Controls.Add( this.pictureBox4 );
			this.panCompleted.Controls.Add( this.label4 );
			this.panCompleted.Controls.Add( this.label3 );
			this.panCompleted.Controls.Add( this.label2 );
			this.panCompleted.Controls.Add( this.pictureBox1 );
			this.panCompleted.Controls.Add( this.pictureBox3 );
			this.panCompleted.Controls.Add( this.pictureBox2 );
			this.panCompleted.Controls.Add( this.labDone );
			this.panCompleted.Location = new System.Drawing.Point( 8, 56 );
			this.panCompleted.Name = "panCompleted";
			this.panCompleted.Size = new System.Drawing.Size( 480, 192 );
			this.panCompleted.TabIndex = 22;
			this.panCompleted.Paint += new System.Windows.Forms.PaintEventHandler( this.panCompleted_Paint );
			// 
			// labNot
			// 
			this.labNot.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)) );
			this.labNot.Location = new System.Drawing.Point( 270, 127 );
			this.labNot.Name = "labNot";
			this.labNot.Size = new System.Drawing.Size( 21, 11 );
			this.labNot.TabIndex = 28;
			this.labNot.Text = "not";
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)) );
			this.label5.Location = new System.Drawing.Point( 176, 96 );
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size( 112, 23 );
			this.label5.TabIndex = 27;
			this.label5.Text = "(not complete)";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pictureBox5
			// 
			this.pictureBox5.Image = ((System.Drawing.Image)(resources.GetObject( "pictureBox5.Image" )));
			this.pictureBox5.Location = new System.Drawing.Point( 8, 58 );
			this.pictureBox5.Name = "pictureBox5";
			this.pictureBox5.Size = new System.Drawing.Size( 20, 20 );
			this.pictureBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox5.TabIndex = 26;
			this.pictureBox5.TabStop = false;
			// 
			// pictureBox4
			// 
			this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject( "pictureBox4.Image" )));
			this.pictureBox4.Location = new System.Drawing.Point( 8, 18 );
			this.pictureBox4.Name = "pictureBox4";
			this.pictureBox4.Size = new System.Drawing.Size( 20, 20 );
			this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox4.TabIndex = 25;
			this.pictureBox4.TabStop = false;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point( 72, 96 );
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size( 112, 23 );
			this.label4.TabIndex = 24;
			this.label4.Text = @"IRS Approved E-File";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point( 72, 56 );
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size( 168, 23 );
			this.label3.TabIndex = 23;
			this.label3.Text = "IRS Received E-File";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point( 72, 16 );
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size( 168, 23 );
			this.label2.TabIndex = 22;
			this.label2.Text = "E-File Created";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// bCancel
			// 
			this.bCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bCancel.Location = new System.Drawing.Point( 56, 56 );
			this.bCancel.Name = "bCancel";
			this.bCancel.Size = new System.Drawing.Size( 112, 23 );
			this.bCancel.TabIndex = 30;
			this.bCancel.Text = "Cancel Submission";
			this.bCancel.Visible = false;
			this.bCancel.Click += new System.EventHandler( this.bCancel_Click );
			// 
			// Submit
			// 
			this.Controls.Add( this.bCancel );
			this.Controls.Add( this.panTransmit );
			this.Controls.Add( this.panCompleted );
			this.Name = "Submit";
			this.Size = new System.Drawing.Size( 500, 272 );
			this.StateName = "InternetSubmitterWizardState";
			this.WizDescription = "Transmitting EFile to the IRS";
			this.WizTitle = "EFiling your Form";
			this.panTransmit.ResumeLayout( false );
			this.panTransmit.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picTransmit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
			this.panCompleted.ResumeLayout( false );
			this.panCompleted.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
			this.ResumeLayout( false );

		}
		#endregion

		#region Page management
		/// <summary>
		/// The help key the wizard uses to open this page's help topic.
		/// </summary>
		public override string WizGetHelp()
		{
			return "Submit94x";
		}

		/// <summary>
		/// ws is only assigned here. Every handler below reads it, so none of them may run before
		/// the wizard sets up this page.
		/// </summary>
		public override void WizSetupPage( NavigationDirection nd )
		{
			ws = (Submitter94xWizardState)State;
			DisplayButtons = WizardButtonSets.StandardButtonsWithFinish;
		}

		public override bool WizLeavingPage( NavigationDirection nd )
		{
			// If the completed panel is hidden, nothing has been transmitted yet, so the user must
			// confirm before leaving.
			if ( !panCompleted.Visible )
			{
				if ( DialogResult.No == MessageBox.Show( "You have not yet transmitted your efile.  Are you sure you wish to quit?", "Confirm Finish", MessageBoxButtons.YesNo, MessageBoxIcon.Question ) )
				{
					return false;
				}
			}
			// Any exception from OnSubmissionComplete is ignored, so a confirmed exit always
			// leaves the page.
			try
			{
				// The flag is true only after SubmitFile succeeded or a status tick reported
				// "Submitted".
				ws.OnSubmissionComplete( panCompleted.Visible );
			}
			catch
			{
			}
			return true;
		}
		#endregion

		public override void WizPerformPageAction( NavigationDirection nd )
		{
			// The submission starts as soon as the page action runs. The null sender and args are
			// fine because bTransmit_Click does not read them.
			bTransmit_Click( null, null );
		}
		#region Button Click Processing

		/// <summary>
		/// Puts the page into its transmitting state before calling SubmitFile. On success,
		/// SubmitFile updates the UI itself, so the try block here only handles the declined case.
		/// </summary>
		private void bTransmit_Click( object sender, EventArgs e )
		{
			panCompleted.Visible = false;
			panTransmit.Visible = true;
			labTrans.Text = "Preparing to submit your file.";
			picTransmit.Enabled = true;

			try
			{
				var fSuccess = SubmitFile();
				// A false result means CheckRepeatAndPastDue stopped the submission. That path
				// does not turn Prev back on.
				if ( !fSuccess )
				{
					labTrans.Text = "Submission cancelled.";
					picTransmit.Visible = false;
					Cursor = Cursors.Default;
				}
			}
			catch ( UserFriendlyException ufe )
			{
				Logger.WriteToLog( ufe, "ufe rror transmitting 94x file." );
				labTrans.Text = "Submission failed";
				picTransmit.Visible = false;
				// Prev is turned back on, so the user can go back and correct the entered data.
				WizButtonsEnablePrev();
				// A UserFriendlyException thrown in SubmitFile carries the text meant for the
				// user, such as the contact mismatch or the validation failure, so that text is
				// shown as it is.
				VisualUtils.ShowError( ufe.Message, "Submission Error" );
			}
			catch ( Exception ex )
			{
				Logger.WriteToLog( ex, "Error transmitting 94x file." );
				labTrans.Text = "Submission failed";
				picTransmit.Visible = false;
				Cursor = Cursors.Default;
				WizButtonsEnablePrev();
				VisualUtils.ShowError("An unexpected error occurred while submitting your file.  Please try again and, if the problem persists, contact " + GeneralProperties.GlobalThemeInfo.SupportName + ".", "Submission Error" );
			}
			finally
			{
				// The cursor is reset on every path, including the paths that already reset it.
				Cursor = Cursors.Default;
			}
		}
        
		/// <summary>
		/// Returns true after a successful submission and false only when CheckRepeatAndPastDue
		/// declines. Every other failure is thrown to bTransmit_Click, which picks the message and
		/// turns Prev back on.
		/// </summary>
		private bool SubmitFile()
        {
            // Prev stays disabled until the submission ends. It is re-enabled by a failure or by
            // the status checks.
            WizButtonsDisablePrev();

            // The EFileInfo built here is used for the test flag and the repeat and past-due
            // check. The snapshot calls below take their values from ws directly.
            var einfo = SubmitterUtils.FillEInfo(ws.FilingInfo, ws.RegistrationInfo);
            Logger.WriteToLog("Finished filling up EFileInfo Object.");
            const string integPw = "<service-password>";

            // The SendTest value chosen here is passed on later to BuildAndSubmitFilingSnapshot3.
            if (SubmitterUtils.DoTestSubmission(GeneralProperties.AtParks, ws.RegistrationInfo.ParentCompanyID, integPw))
            {
                einfo.SendTest = true;
            }
            else
            {
                einfo.SendTest = false;
            }

            #region Check for double submission/past due submission
            try
            {
                // The due date is the last day of the month after RepDate. For example, a RepDate
                // in March gives the last day of April.
                var dueDate = ws.FilingInfo.RepDate.AddMonths(1);
                // AddMonths keeps the day within the target month. For example, January 31 becomes
                // February 28 in a non-leap year, and rebuilding the date from DaysInMonth always
                // lands on that month's last day with no time part.
                dueDate = new DateTime(dueDate.Year, dueDate.Month, DateTime.DaysInMonth(dueDate.Year, dueDate.Month)).Date;

                if (!SubmitterUtils.CheckRepeatAndPastDue( einfo, ws.FilingInfo, ws.RegistrationInfo, dueDate))
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // If the repeat or past-due check throws, the submission still goes ahead.
                Logger.WriteToLog(ex, "Error figuring out if they've already submitted-- i'm gonna let them through");
            }
    
            #endregion

            // One exception object is shared by all three contact rejection paths, so the user
            // sees the same message from each.
            var errorMessage = new UserFriendlyException($"The email used in the wizard does not match any email on record. Please use a known email, or contact {GeneralProperties.GlobalThemeInfo.SupportName} in order to add this new email to our records.");
            // resolve contact id:
            var crmContactId = -1;
            // crmContactId stays at -1 only when a fault other than the email-domain fault is
            // caught. That -1 is then sent as crmContactID in the validation query.
            try
            {
                var contactName = ws.FilingInfo.ContactInfo.Name;
                var contactEmail = ws.FilingInfo.ContactInfo.Email;
                var contactPhone = ws.FilingInfo.ContactInfo.Phone;
                var pcId = ws.FilingInfo.RegistrationInfo.ParentCompanyID;
                Logger.WriteToLog($"About to call GetCRMContactID with these parameters: {pcId}, {contactName}, {contactEmail}, {contactPhone}");
                // Each contact value is escaped for the query string, and null is replaced with an
                // empty string because Uri.EscapeDataString throws on null.
                var contactResponse = GSAPIMessenger.GetResult(pcId, $"gsc/getCRMContactID?parentCompanyID={pcId}&contactName={Uri.EscapeDataString(contactName ?? string.Empty)}&contactEmail={Uri.EscapeDataString(contactEmail ?? string.Empty)}&contactPhone={Uri.EscapeDataString(contactPhone ?? string.Empty)}");
                // An empty reply and the literal text "null" both count as no matching contact.
                if (!string.IsNullOrEmpty(contactResponse) && (contactResponse != "null"))
                {
                    // The reply must be a bare JSON integer. Any other text makes JsonConvert
                    // throw, and that exception reaches bTransmit_Click's general handler.
                    crmContactId = JsonConvert.DeserializeObject<int>(contactResponse);
                    // A parsed ID of zero or below is treated as no match.
                    if (crmContactId <= 0)
                    {
                        Logger.WriteToLog("Did not get a good response from GetCRMContactID: '" + contactResponse + "'");
                        throw errorMessage;
                    }

                    Logger.WriteToLog($"Good response from GetCRMContactID: '{crmContactId}'");
                }
                else
                {
                    Logger.WriteToLog("Did not get a good response from GetCRMContactID: '" + contactResponse + "'");
                    throw errorMessage;
                }
            }
            catch (System.ServiceModel.FaultException faultException)
            {
                // Only this fault message is turned into the user-facing error. Any other fault
                // leaves crmContactId at -1 and the submission continues.
                if (faultException.Message.Contains("Email Domain is not valid for this company"))
                {
                    throw errorMessage;
                }
            }

            // One service instance serves both the snapshot lookup and the final submission.
            var webService = new Form94xWebService();

            const string password = "<service-password>";
            var config = ws.RegistrationInfo.ParentCompanyID;
            var myCompanyId = ws.RegistrationInfo.TheirID;
            // The form ID is picked from SubType and passed unchanged to the lookup, the
            // validation and the submission calls.
            var atlasFormId = 12; 
            // Every SubType except "940" uses 12.
            if (ws.FilingInfo.SubType == "940")
            {
                atlasFormId = 5;
            }
            var reportingDate = ws.FilingInfo.RepDate;

            // The snapshot is found by parent company, their company ID, form ID and reporting
            // date. Its ID feeds both the validation and the submission.
            var existingFilingSnapshotId = webService.GetExistingFilingSnapshotID(password, config, myCompanyId, atlasFormId, reportingDate);

            // The validation request repeats the snapshot's identifiers and adds crmContactId. The
            // JSON reply is read into a ValidationResult.
            var validationResult = JsonConvert.DeserializeObject<EFP.EFPCommon.ValidationResult>(GSAPIMessenger.GetResult( config, $"gsc/validatefilingsnapshot?snapshotID={existingFilingSnapshotId}&parentCompanyID={config}&theirCompanyID={myCompanyId}&crmContactID={crmContactId}&atlasEFilingID={atlasFormId}&reportingDate={reportingDate}"));
            if (!validationResult.IsValid)
            {
                throw new UserFriendlyException($"Your filing did not pass validation and was not submitted. Please review it, or contact {GeneralProperties.GlobalThemeInfo.SupportName}.");
            }

            // This is the string that would show up in history and on the resend efile window.
            var result = webService.BuildAndSubmitFilingSnapshot3(password, existingFilingSnapshotId, config, myCompanyId, crmContactId, atlasFormId, reportingDate, einfo.SendTest);
            // EFileID must be set before StoreEFileSubmissionCollection runs, because that call
            // records this value in history.
            ws.FilingInfo.EFileID = result;

            // Shows the same completed state that a "Submitted" status tick produces. Because
            // panCompleted is now visible, WizLeavingPage will not ask for confirmation.
            panCompleted.Visible = true;
            labTrans.Text = "File Transmitted";
            picTransmit.Enabled = false;
            Cursor = Cursors.Default;
            WizButtonsEnableFinish();
            Logger.WriteToLog("User has submitted to the IRS.");
            // Records the EFileID in the history for ws.FilePath, marked as an automatic
            // submission.
            SubmitterUtils.StoreEFileSubmissionCollection(ws.FilePath, StandAloneFiler.HistoryClasses.HistoryUtils.SubmissionMode.Auto,
                                                 ws.FilingInfo.EFileID);

            bCancel.Visible = false;
            return true;
        }

		private void panCompleted_Paint( object sender, PaintEventArgs e )
		{

		}

		/// <summary>
		/// Tries to cancel the submission with the stored EFileID. On failure, panCompleted decides
		/// which message is shown: already received, or still being transmitted.
		/// </summary>
		private void bCancel_Click( object sender, EventArgs e )
		{
			// The button is disabled before the call and stays disabled whether the cancel works
			// or not, so a second cancel cannot be sent from this page.
			bCancel.Enabled = false;
			var webService = new GSService();
			if ( !webService.Cancel94xSubsmission( "<service-password>", ws.FilingInfo.EFileID ) )
			{
				if ( panCompleted.Visible )
				{
					VisualUtils.ShowInfo( "Your 94x submission could not be cancelled because it has already been received by the IRS.", "94x could not be Cancelled." );
					return;
				}
				VisualUtils.ShowInfo( "Your 94x submission could not be cancelled because it is actively being transmitted to the IRS.", "94x could not be Cancelled." );

				return;
			}
			labTrans.Text = "Your transmission has been cancelled.";
			picTransmit.Enabled = false;
			submissionCancelled = true;
		}

		/// <summary>
		/// Polls the submission status once per tick. Polling ends on "Aborted", "Submitted", a
		/// cancelled submission or any error other than WebException.
		/// </summary>
		private void statusTimer_Tick( object sender, EventArgs e )
		{
			try
			{
				Cursor = Cursors.WaitCursor;
				// The timer is stopped before the blocking service call, so ticks cannot pile up
				// while a status request is running. Each path below decides whether to start it
				// again.
				statusTimer.Stop();
				if ( submissionCancelled )
				{
					return;
				}
				string status;
				var webService = new GSService();
				// The return value is the state, and status carries the detail text. Any value
				// other than "Aborted" or "Submitted" counts as still pending and restarts the
				// timer.
				var result = webService.Get94xSubStatus( "<service-password>", ws.FilingInfo.EFileID, out status );
				if ( result == "Aborted" )
				{
					Logger.WriteToLog( status );
					// The extra detail is added only when the service returned a status text.
					VisualUtils.ShowError( "Your 94x submission has failed." + (status != null ? "  More information: " + status : ""), "Submission Aborted" );
					WizButtonsDisableFinish();
					labTrans.Text = "File not Transmitted.";
					WizButtonsEnablePrev();
					bCancel.Visible = false;
				}
				else if ( result == "Submitted" )
				{
					panCompleted.Visible = true;
					labTrans.Text = "File Transmitted";
					picTransmit.Enabled = false;
					Cursor = Cursors.Default;
					WizButtonsEnableFinish();
					WizButtonsEnablePrev();
					Logger.WriteToLog( "User has submitted to the IRS." );
					bCancel.Visible = false;

				}
				else
				{
					statusTimer.Start();
				}
			}
			catch ( System.Net.WebException we )
			{
				Logger.WriteToLog( we, "Time Out on get status." );
				statusTimer.Start();
			}
			catch ( Exception ex )
			{
				Logger.WriteToLog( ex, "Error transmitting 94x file.");
				VisualUtils.ShowError("An unexpected error occurred while submitting your file.  Please try again and, if the problem persists, contact " + GeneralProperties.GlobalThemeInfo.SupportName + ".", "Submission Error" );
				labTrans.Text = "File not Transmitted.";
				WizButtonsEnablePrev();
				bCancel.Visible = false;
			}
		}
		#endregion
	}
}
