/*
 * Edits one DeadlineMaster through a dialog. On load it copies the object's fields into the
 * controls and groups its recurrences by RecurrenceType in a HashCollection. It also adds one
 * radio button per distinct type. Checking a type button rebuilds panRecurrences with one control,
 * rendered by the first recurrence of that type and shared by the rest. Save writes the fields
 * back and has that type's recurrences read from the shared control. It then sets
 * selectedRecurrence, logs a change in the enabled state and clears cancelled. Cancel, or any
 * close without Save, has every recurrence release its control.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using Syvetix.CollectionsEx;
using Syvetix.IntelligentCalendarLogger;

namespace Syvetix.TalreVia
{
	/// <summary>
	/// Edits one DeadlineMaster in place. Callers read cancelled to learn whether Save or Cancel
	/// closed it.
	/// </summary>
	public class EditTask : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private Syvetix.Controls.GPGroupBox panRecurTypes;
		private Syvetix.Controls.GPGroupBox panRecurrences;
		private Syvetix.HorizontalSpecialButtonHolder topbbar;
		private Syvetix.Controls.GPLabel lTitle;
		private System.Windows.Forms.ComboBox cbType;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox cbJur;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox tbDesc;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.DateTimePicker dtStart;
		private System.Windows.Forms.CheckBox ckEnabled;
		private Syvetix.Controls.GPLabel gpLabel1;
		protected System.Windows.Forms.ImageList imagelist;
		private System.Windows.Forms.PictureBox picHelp;
		
		/// <summary>
		/// The object being edited; its fields are written only in OnSave, so Cancel leaves it as
		/// it was.
		/// </summary>
		private DeadlineMaster dm;
		private Syvetix.Controls.GPLabel gpLabel2;
		private System.Windows.Forms.RichTextBox richDescription;
		private ShowHelpDelegate helpDelegate;
		private bool enabledCommingIn;
		
		/// <summary>
		/// Null until AddTask_Load runs, which is why OnFormClosing checks it; after load the
		/// indexer yields the ArrayList of recurrences added under one type.
		/// </summary>
		private HashCollection recurrences;

		/// <summary>
		/// Starts true so that a close through the title bar, or a load that fails and closes,
		/// reads as cancelled; only OnSave sets it false.
		/// </summary>
		public bool cancelled = true;

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			// Closing by any route other than Save releases the control held by every recurrence.
			if (cancelled && recurrences != null)
			{
				foreach(Recurrence rs in recurrences.GetAllValues())
				{
					rs.ClearCon();
				}
			}
			base.OnFormClosing(e);
		}

		public EditTask(DeadlineMaster dm, ShowHelpDelegate helpDelegate)
		{
			// Must come first, because richDescription, set below, is created here.
			InitializeComponent();

			this.dm = dm;

			// Kept so that Save logs only a real change of the enabled state.
			enabledCommingIn = dm.Enabled;

			// The stored text may hold literal backslash-n and backslash-t pairs. These become a
			// real newline and tab, so "Due\\nQuarterly" shows on two lines.
			if ((dm.RecurrenceDescription.IndexOf("\\n") != -1) || (dm.RecurrenceDescription.IndexOf("\\t") != -1))
			{
				string temp = dm.RecurrenceDescription.Replace("\\n", "\n");
				string final = temp.Replace("\\t", "\t");
				this.richDescription.Text = final;
			}
			else
			{
				this.richDescription.Text = this.dm.RecurrenceDescription;
			}

			this.helpDelegate = helpDelegate;

		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            Syvetix.ThreeColorGradient threeColorGradient2 = new Syvetix.ThreeColorGradient();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditTask));
            this.label1 = new System.Windows.Forms.Label();
            this.topbbar = new Syvetix.HorizontalSpecialButtonHolder();
            this.label2 = new System.Windows.Forms.Label();
            this.lTitle = new Syvetix.Controls.GPLabel();
            this.panRecurTypes = new Syvetix.Controls.GPGroupBox();
            this.panRecurrences = new Syvetix.Controls.GPGroupBox();
            this.cbType = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbJur = new System.Windows.Forms.ComboBox();
            this.tbDesc = new System.Windows.Forms.TextBox();
            this.ckEnabled = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.dtStart = new System.Windows.Forms.DateTimePicker();
            this.gpLabel1 = new Syvetix.Controls.GPLabel();
            this.imagelist = new System.Windows.Forms.ImageList(this.components);
            this.picHelp = new System.Windows.Forms.PictureBox();
            this.gpLabel2 = new Syvetix.Controls.GPLabel();
            this.richDescription = new System.Windows.Forms.RichTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.picHelp)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 72);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 23);
            this.label1.TabIndex = 1;
            this.label1.Text = "Type of Task:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // topbbar
            // 
            threeColorGradient2.Bottom = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(170)))), ((int)(((byte)(231)))));
            threeColorGradient2.Middle = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(215)))), ((int)(((byte)(255)))));
            threeColorGradient2.Top = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            threeColorGradient2.TopFade = 0.6F;
            this.topbbar.BackGradient = threeColorGradient2;
            this.topbbar.Dock = System.Windows.Forms.DockStyle.Top;
            this.topbbar.FocusButton = null;
            this.topbbar.Location = new System.Drawing.Point(0, 0);
            this.topbbar.Name = "topbbar";
            this.topbbar.Size = new System.Drawing.Size(600, 24);
            this.topbbar.Style = Syvetix.SpecialButtonHolder.SpecialButtonStyle.SingleCenter;
            this.topbbar.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(18, 136);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 23);
            this.label2.TabIndex = 4;
            this.label2.Text = "Description:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lTitle
            // 
            this.lTitle.Location = new System.Drawing.Point(8, 40);
            this.lTitle.Name = "lTitle";
            this.lTitle.Size = new System.Drawing.Size(210, 20);
            this.lTitle.TabIndex = 5;
            this.lTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panRecurTypes
            // 
            this.panRecurTypes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panRecurTypes.Bordercolor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(158)))), ((int)(((byte)(189)))));
            this.panRecurTypes.Location = new System.Drawing.Point(224, 144);
            this.panRecurTypes.Name = "panRecurTypes";
            this.panRecurTypes.Size = new System.Drawing.Size(368, 32);
            this.panRecurTypes.TabIndex = 7;
            // 
            // panRecurrences
            // 
            this.panRecurrences.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panRecurrences.Bordercolor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(158)))), ((int)(((byte)(189)))));
            this.panRecurrences.Location = new System.Drawing.Point(224, 184);
            this.panRecurrences.Name = "panRecurrences";
            this.panRecurrences.Size = new System.Drawing.Size(368, 144);
            this.panRecurrences.TabIndex = 8;
            // 
            // cbType
            // 
            this.cbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbType.Items.AddRange(new object[] {
            "Return",
            "Payment",
            "File and Pay"});
            this.cbType.Location = new System.Drawing.Point(80, 72);
            this.cbType.Name = "cbType";
            this.cbType.Size = new System.Drawing.Size(138, 21);
            this.cbType.TabIndex = 10;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(21, 104);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(72, 23);
            this.label3.TabIndex = 11;
            this.label3.Text = "Applies To:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbJur
            // 
            this.cbJur.Location = new System.Drawing.Point(80, 104);
            this.cbJur.Name = "cbJur";
            this.cbJur.Size = new System.Drawing.Size(138, 21);
            this.cbJur.TabIndex = 12;
            // 
            // tbDesc
            // 
            this.tbDesc.Location = new System.Drawing.Point(80, 136);
            this.tbDesc.Multiline = true;
            this.tbDesc.Name = "tbDesc";
            this.tbDesc.Size = new System.Drawing.Size(138, 56);
            this.tbDesc.TabIndex = 13;
            // 
            // ckEnabled
            // 
            this.ckEnabled.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ckEnabled.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ckEnabled.Location = new System.Drawing.Point(80, 224);
            this.ckEnabled.Name = "ckEnabled";
            this.ckEnabled.Size = new System.Drawing.Size(120, 24);
            this.ckEnabled.TabIndex = 14;
            this.ckEnabled.Text = "Enabled";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(23, 204);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(64, 23);
            this.label4.TabIndex = 15;
            this.label4.Text = "Start Date:";
            // 
            // dtStart
            // 
            this.dtStart.CustomFormat = "MMMMdd, yyyy";
            this.dtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtStart.Location = new System.Drawing.Point(80, 200);
            this.dtStart.Name = "dtStart";
            this.dtStart.Size = new System.Drawing.Size(138, 20);
            this.dtStart.TabIndex = 16;
            // 
            // gpLabel1
            // 
            this.gpLabel1.Location = new System.Drawing.Point(224, 128);
            this.gpLabel1.Name = "gpLabel1";
            this.gpLabel1.Size = new System.Drawing.Size(112, 20);
            this.gpLabel1.TabIndex = 17;
            this.gpLabel1.Text = "Options:";
            this.gpLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // imagelist
            // 
            this.imagelist.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelist.ImageStream")));
            this.imagelist.TransparentColor = System.Drawing.Color.Transparent;
            this.imagelist.Images.SetKeyName(0, "");
            this.imagelist.Images.SetKeyName(1, "");
            this.imagelist.Images.SetKeyName(2, "");
            this.imagelist.Images.SetKeyName(3, "");
            this.imagelist.Images.SetKeyName(4, "");
            this.imagelist.Images.SetKeyName(5, "");
            // 
            // picHelp
            // 
            this.picHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.picHelp.BackColor = System.Drawing.Color.Transparent;
            this.picHelp.Image = ((System.Drawing.Image)(resources.GetObject("picHelp.Image")));
            this.picHelp.Location = new System.Drawing.Point(8, 312);
            this.picHelp.Name = "picHelp";
            this.picHelp.Size = new System.Drawing.Size(16, 16);
            this.picHelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picHelp.TabIndex = 29;
            this.picHelp.TabStop = false;
            this.picHelp.Click += new System.EventHandler(this.picHelp_Click);
            // 
            // gpLabel2
            // 
            this.gpLabel2.Location = new System.Drawing.Point(224, 40);
            this.gpLabel2.Name = "gpLabel2";
            this.gpLabel2.Size = new System.Drawing.Size(200, 20);
            this.gpLabel2.TabIndex = 30;
            this.gpLabel2.Text = "Recurrence";
            this.gpLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // richDescription
            // 
            this.richDescription.BackColor = System.Drawing.Color.White;
            this.richDescription.Location = new System.Drawing.Point(224, 64);
            this.richDescription.Name = "richDescription";
            this.richDescription.ReadOnly = true;
            this.richDescription.Size = new System.Drawing.Size(360, 56);
            this.richDescription.TabIndex = 31;
            this.richDescription.Text = "";
            // 
            // EditTask
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(600, 336);
            this.Controls.Add(this.richDescription);
            this.Controls.Add(this.gpLabel2);
            this.Controls.Add(this.picHelp);
            this.Controls.Add(this.dtStart);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.ckEnabled);
            this.Controls.Add(this.tbDesc);
            this.Controls.Add(this.cbJur);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cbType);
            this.Controls.Add(this.panRecurrences);
            this.Controls.Add(this.panRecurTypes);
            this.Controls.Add(this.lTitle);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.topbbar);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.gpLabel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditTask";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit Reminder Properties";
            this.Load += new System.EventHandler(this.AddTask_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picHelp)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Load handler: it adds the Save and Cancel buttons, fills the fields from dm and builds
		/// the type buttons. Any exception closes the dialog with cancelled still true.
		/// </summary>
		private void AddTask_Load(object sender, System.EventArgs e)
		{
			try
			{
				// Images 2 and 5 of the image list are the Save and Cancel icons.
				topbbar.AddButton(new SpecialButton("Save", imagelist.Images[2], new EventHandler(OnSave)));
				topbbar.AddButton(new SpecialButton("Cancel", imagelist.Images[5], new EventHandler(OnCancel)));

				lTitle.Text = dm.Title;
				cbJur.Text = dm.jur;
				cbType.Text = dm.FilePayType;

				tbDesc.Text = dm.desc;
				ckEnabled.Checked = dm.Enabled;
				// DateTimePicker.Value throws if startDate lies outside the picker's MinDate and
				// MaxDate range; the catch below then closes the form.
				dtStart.Value = dm.startDate;
				
				recurrences = new HashCollection();

                // X offset of the next type button. Buttons are 80 wide, so they sit at 13, 93,
                // 173 and so on.
                int last = 13;
                Recurrence selected = null;

                // Now read the recurrences
                panRecurrences.Controls.Clear();
                // With no recurrences there are no type buttons, and panRecurTypes.Controls[0]
                // below would fail.
                if (dm.rs == null || dm.rs.Length == 0)
                    return;
                // The order of dm.rs fixes the button order and which recurrence comes first in
                // each type's list, and that first one renders the control.
                foreach (Recurrence r in dm.rs)
                {
                    // Create the types
                    if (!recurrences.Contains(r.RecurrenceType))
                    {
                        // They'll tell us whether its on or off
                        RadioButton rb = new RadioButton();
                        rb.FlatStyle = FlatStyle.System;
                        rb.Location = new Point(last, 5);
                        rb.Width = 80;
                        rb.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
                        rb.Text = r.RecurrenceType;
                        last += rb.Width;

                       
                        panRecurTypes.Controls.Add(rb);

                    }
                    // If more than one is flagged Selected, the last one in dm.rs wins.
                    if (r.Selected)
                        selected = r;
                    // Duplicates are kept: two recurrences of type "Monthly" make one button but a
                    // two-item list under "Monthly".
                    recurrences.Add(r.RecurrenceType, r);
                }
                // Select the correct one
                if (selected == null)
                {// Select the first one
                    ((RadioButton)panRecurTypes.Controls[0]).Checked = true;
                }
                else
                {// Find the selected one
                    // Always finds a button, because one was made above for every type in dm.rs.
                    // Setting Checked fires rb_CheckedChanged, and that call fills panRecurrences
                    // for the first time.
                    RadioButton rb = GetRadioButtontype(selected.RecurrenceType);
                    rb.Checked = true;
                }

			}
			catch(Exception ex)
			{
				ex.ToString();
				this.Close();
			}
		}

		/// <summary>
		/// Linear search of panRecurTypes by button text; null when no button carries that type.
		/// </summary>
		private RadioButton GetRadioButtontype(string type)
		{
			foreach(RadioButton tester in panRecurTypes.Controls)
				if(tester.Text == type)
					return tester;

			return null;
		}

		/// <summary>
		/// CheckedChanged fires on the button losing its check too. Each call clears every Selected
		/// flag and rebuilds the panel for the sender's type.
		/// </summary>
		private void rb_CheckedChanged(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			
			// The panel stays hidden with layout suspended while its controls are swapped.
			panRecurrences.SuspendLayout();
			panRecurrences.Visible = false;

			// Make a bunch of recurrences and grab their controls
			foreach(Recurrence r in recurrences.GetAllValues())
			{
				// Clearing every type, not only the sender's, leaves at most one Selected
				// recurrence across the whole collection once the loop below has run.
				r.Selected = false;
				r.ClearCon();
			}

			// Create the necessary ones
			ArrayList c = recurrences[((RadioButton)sender).Text];

			// Vertical offset inside panRecurrences; only one control is added, so it ends at 5
			// plus that control's height.
			int last = 5;
			bool first = true;
			Control con = null;

			// The controls were released above by ClearCon, so only the panel's references are
			// dropped here.
			panRecurrences.Controls.Clear();

			// The list is never empty, since a button exists only for a type that has at least one
			// recurrence.
			foreach(Recurrence w in c)
			{	
				// Only the first recurrence of the type renders and becomes Selected. The rest of
				// that type are initialised against the same control.
				if(first)	// Only the first one is used as the control
				{
					first = false;
					con = w.RenderRecurrence();
					con.Location = new Point(5, last);

					panRecurrences.Controls.Add(con);
					last += con.Height;
					w.Selected = true;
				}

				// con was set on the first pass, so every recurrence of the type, the first
				// included, binds to that one rendered control.
				w.InitControl(con);
			}
			
			panRecurrences.Visible = true;
			panRecurrences.ResumeLayout();
		
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// The checked type button, or null when none is checked.
		/// </summary>
		private RadioButton SelectedType
		{
			get
			{
				// Type buttons sit together in panRecurTypes, so WinForms lets only one of them be
				// checked at a time.
				foreach(RadioButton rb in panRecurTypes.Controls)
					if(rb.Checked)
						return rb;
				return null;
			}
		}

		// Button Handling
		private void OnSave(Object sender, EventArgs ea)
		{
			// Change the values of the struct
			dm.jur = cbJur.Text;
			// Values are copied from the controls as they stand, with no checks.
			dm.FilePayType = cbType.Text;
			dm.desc = tbDesc.Text;
			dm.Enabled = ckEnabled.Checked;
			dm.startDate = dtStart.Value;

			// Go get our selected recurrence
			ArrayList c = SelectedType == null ? new ArrayList() : recurrences[SelectedType.Text];
			// Every recurrence of the chosen type reads back from the shared control. Only the
			// Selected one becomes the reminder's recurrence.
			foreach(Recurrence rs in c)
			{
				// Each recurrence of the type reads the shared control, but only the one
				// rb_CheckedChanged flagged Selected is kept.
				rs.GetChangesFromControl();
				if(rs.Selected)
				{
					dm.selectedRecurrence = rs;
				}
			}

			// Logs only when the checkbox differs from the state the dialog opened with. SpecID is
			// always 0 here.
			if (dm.Enabled != enabledCommingIn)
			{
				if (dm.Enabled)
				{
					// Example: opening with Enabled false and saving with the box checked logs
					// DeadlineEnabled with the title, jurisdiction and file/pay type as entered.
					TFCCalendarLogger.Log(GSClientSecurityCommon.GSSecureService.IntelligentCalendarAction.DeadlineEnabled, 
						CompanyCalendarInfo.Instance, 
						new GSClientSecurityCommon.GSSecureService.TrackerCollection() {FilingType=dm.Title, FilingJurisdiction=dm.jur},
						new GSClientSecurityCommon.GSSecureService.FilingPaymentCollection() {SpecID=0, FilingOrPayment=dm.FilePayType});
				}
				else
				{
					TFCCalendarLogger.Log(GSClientSecurityCommon.GSSecureService.IntelligentCalendarAction.DeadlineDisabled, 
						CompanyCalendarInfo.Instance, 
						new GSClientSecurityCommon.GSSecureService.TrackerCollection() {FilingType=dm.Title, FilingJurisdiction=dm.jur},
						new GSClientSecurityCommon.GSSecureService.FilingPaymentCollection() {SpecID=0, FilingOrPayment=dm.FilePayType});
				}
			}

			// Cleared before Close, so OnFormClosing skips ClearCon and the recurrences keep their
			// controls after Save.
			cancelled = false;
			this.Close();
		}

		private void OnCancel(Object sender, EventArgs ea)
		{
			// Cancel writes nothing back to dm but releases the control held by every recurrence.
			foreach(Recurrence rs in recurrences.GetAllValues())
			{
				rs.ClearCon();
			}
			// Close then runs OnFormClosing, which calls ClearCon on every recurrence a second
			// time because cancelled is true.
			cancelled = true;
			this.Close();
		}

		private void picHelp_Click(object sender, System.EventArgs e)
		{
			// "EditingAReminder" is the help topic key passed to the caller's delegate.
			helpDelegate(this, "EditingAReminder");
		}
	}
}
