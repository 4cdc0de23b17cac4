namespace Syvetix.TalreVia
{
  partial class SetupTrackingEntry
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetupTrackingEntry));
      this.chkReturn = new System.Windows.Forms.CheckBox();
      this.chkPayment = new System.Windows.Forms.CheckBox();
      this.chkTrackThis = new System.Windows.Forms.CheckBox();
      this.lblTitle = new System.Windows.Forms.Label();
      this.lblSubTitle = new System.Windows.Forms.Label();
      this.fplInputGroup = new System.Windows.Forms.FlowLayoutPanel();
      this.plPaymentGroup = new System.Windows.Forms.Panel();
      this.lblPayRequired = new System.Windows.Forms.Label();
      this.cbPayFrequency = new System.Windows.Forms.ComboBox();
      this.label1 = new System.Windows.Forms.Label();
      this.cbPaidThrough = new System.Windows.Forms.ComboBox();
      this.label4 = new System.Windows.Forms.Label();
      this.lblLiability = new System.Windows.Forms.Label();
      this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
      this.plFiling1 = new System.Windows.Forms.Panel();
      this.lblReturn1 = new System.Windows.Forms.Label();
      this.cbFiledThrough1 = new System.Windows.Forms.ComboBox();
      this.dtFiledThrough1 = new System.Windows.Forms.DateTimePicker();
      this.plFiling2 = new System.Windows.Forms.Panel();
      this.lblReturn2 = new System.Windows.Forms.Label();
      this.cbFiledThrough2 = new System.Windows.Forms.ComboBox();
      this.dtFiledThrough2 = new System.Windows.Forms.DateTimePicker();
      this.plNewHireMultiState = new System.Windows.Forms.Panel();
      this.lnkNewHireMultiState = new System.Windows.Forms.LinkLabel();
      this.panel1 = new System.Windows.Forms.Panel();
      this.btnSaveClose = new System.Windows.Forms.Button();
      this.fplInputGroup.SuspendLayout();
      this.plPaymentGroup.SuspendLayout();
      this.flowLayoutPanel1.SuspendLayout();
      this.plFiling1.SuspendLayout();
      this.plFiling2.SuspendLayout();
      this.plNewHireMultiState.SuspendLayout();
      this.panel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // chkReturn
      // 
      this.chkReturn.AutoSize = true;
      this.chkReturn.Location = new System.Drawing.Point(325, 78);
      this.chkReturn.Name = "chkReturn";
      this.chkReturn.Size = new System.Drawing.Size(145, 17);
      this.chkReturn.TabIndex = 0;
      this.chkReturn.Text = "Return Tracking Enabled";
      this.chkReturn.UseVisualStyleBackColor = true;
      this.chkReturn.Visible = false;
      this.chkReturn.CheckedChanged += new System.EventHandler(this.chkReturn_CheckedChanged);
      // 
      // chkPayment
      // 
      this.chkPayment.AutoSize = true;
      this.chkPayment.Location = new System.Drawing.Point(377, 78);
      this.chkPayment.Name = "chkPayment";
      this.chkPayment.Size = new System.Drawing.Size(154, 17);
      this.chkPayment.TabIndex = 1;
      this.chkPayment.Text = "Payment Tracking Enabled";
      this.chkPayment.UseVisualStyleBackColor = true;
      this.chkPayment.Visible = false;
      this.chkPayment.CheckedChanged += new System.EventHandler(this.chkPayment_CheckedChanged);
      // 
      // chkTrackThis
      // 
      this.chkTrackThis.AutoSize = true;
      this.chkTrackThis.Location = new System.Drawing.Point(6, 78);
      this.chkTrackThis.Name = "chkTrackThis";
      this.chkTrackThis.Size = new System.Drawing.Size(226, 17);
      this.chkTrackThis.TabIndex = 23;
      this.chkTrackThis.Text = "Track this tax on my homescreen calendar";
      this.chkTrackThis.UseVisualStyleBackColor = true;
      this.chkTrackThis.CheckedChanged += new System.EventHandler(this.chkTrackThis_CheckedChanged);
      // 
      // lblTitle
      // 
      this.lblTitle.AutoSize = true;
      this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblTitle.Location = new System.Drawing.Point(3, 9);
      this.lblTitle.Name = "lblTitle";
      this.lblTitle.Size = new System.Drawing.Size(111, 13);
      this.lblTitle.TabIndex = 24;
      this.lblTitle.Text = "Deadline Tracking";
      // 
      // lblSubTitle
      // 
      this.lblSubTitle.Location = new System.Drawing.Point(27, 29);
      this.lblSubTitle.Name = "lblSubTitle";
      this.lblSubTitle.Size = new System.Drawing.Size(498, 46);
      this.lblSubTitle.TabIndex = 25;
      this.lblSubTitle.Text = "Check the box below and fill out the options in order to add deadlines to your main screen calendar.";
      // 
      // fplInputGroup
      // 
      this.fplInputGroup.AutoSize = true;
      this.fplInputGroup.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.fplInputGroup.Controls.Add(this.plPaymentGroup);
      this.fplInputGroup.Controls.Add(this.lblLiability);
      this.fplInputGroup.Controls.Add(this.flowLayoutPanel1);
      this.fplInputGroup.Controls.Add(this.plNewHireMultiState);
      this.fplInputGroup.Controls.Add(this.panel1);
      this.fplInputGroup.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
      this.fplInputGroup.Location = new System.Drawing.Point(7, 97);
      this.fplInputGroup.Name = "fplInputGroup";
      this.fplInputGroup.Size = new System.Drawing.Size(530, 311);
      this.fplInputGroup.TabIndex = 28;
      // 
      // plPaymentGroup
      // 
      this.plPaymentGroup.Controls.Add(this.lblPayRequired);
      this.plPaymentGroup.Controls.Add(this.cbPayFrequency);
      this.plPaymentGroup.Controls.Add(this.label1);
      this.plPaymentGroup.Controls.Add(this.cbPaidThrough);
      this.plPaymentGroup.Controls.Add(this.label4);
      this.plPaymentGroup.Location = new System.Drawing.Point(3, 3);
      this.plPaymentGroup.Name = "plPaymentGroup";
      this.plPaymentGroup.Size = new System.Drawing.Size(523, 100);
      this.plPaymentGroup.TabIndex = 27;
      // 
      // lblPayRequired
      // 
      this.lblPayRequired.AutoSize = true;
      this.lblPayRequired.Location = new System.Drawing.Point(168, 73);
      this.lblPayRequired.Name = "lblPayRequired";
      this.lblPayRequired.Size = new System.Drawing.Size(301, 13);
      this.lblPayRequired.TabIndex = 11;
      this.lblPayRequired.Text = "(This is required in order to calculate return deadlines properly.)";
      this.lblPayRequired.Visible = false;
      // 
      // cbPayFrequency
      // 
      this.cbPayFrequency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbPayFrequency.FormattingEnabled = true;
      this.cbPayFrequency.Location = new System.Drawing.Point(24, 70);
      this.cbPayFrequency.Name = "cbPayFrequency";
      this.cbPayFrequency.Size = new System.Drawing.Size(133, 21);
      this.cbPayFrequency.TabIndex = 10;
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(6, 53);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(326, 13);
      this.label1.TabIndex = 9;
      this.label1.Text = "I am currently remitting these payments with the following frequency:";
      // 
      // cbPaidThrough
      // 
      this.cbPaidThrough.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbPaidThrough.FormattingEnabled = true;
      this.cbPaidThrough.Location = new System.Drawing.Point(24, 28);
      this.cbPaidThrough.Name = "cbPaidThrough";
      this.cbPaidThrough.Size = new System.Drawing.Size(226, 21);
      this.cbPaidThrough.TabIndex = 8;
      this.cbPaidThrough.SelectedIndexChanged += new System.EventHandler(this.cbPaidThrough_SelectedIndexChanged);
      // 
      // label4
      // 
      this.label4.AutoSize = true;
      this.label4.Location = new System.Drawing.Point(4, 7);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(333, 13);
      this.label4.TabIndex = 7;
      this.label4.Text = "All payments have been made for paychecks through a checkdate of";
      // 
      // lblLiability
      // 
      this.lblLiability.AutoSize = true;
      this.lblLiability.Location = new System.Drawing.Point(3, 106);
      this.lblLiability.Name = "lblLiability";
      this.lblLiability.Size = new System.Drawing.Size(325, 13);
      this.lblLiability.TabIndex = 31;
      this.lblLiability.Text = "You currenlty have $400.00 of tax liability based on the date above.";
      // 
      // flowLayoutPanel1
      // 
      this.flowLayoutPanel1.AutoSize = true;
      this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.flowLayoutPanel1.Controls.Add(this.plFiling1);
      this.flowLayoutPanel1.Controls.Add(this.plFiling2);
      this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
      this.flowLayoutPanel1.Location = new System.Drawing.Point(3, 122);
      this.flowLayoutPanel1.Name = "flowLayoutPanel1";
      this.flowLayoutPanel1.Size = new System.Drawing.Size(524, 118);
      this.flowLayoutPanel1.TabIndex = 32;
      // 
      // plFiling1
      // 
      this.plFiling1.Controls.Add(this.lblReturn1);
      this.plFiling1.Controls.Add(this.cbFiledThrough1);
      this.plFiling1.Controls.Add(this.dtFiledThrough1);
      this.plFiling1.Location = new System.Drawing.Point(3, 3);
      this.plFiling1.Name = "plFiling1";
      this.plFiling1.Size = new System.Drawing.Size(518, 53);
      this.plFiling1.TabIndex = 22;
      // 
      // lblReturn1
      // 
      this.lblReturn1.AutoSize = true;
      this.lblReturn1.Location = new System.Drawing.Point(3, 5);
      this.lblReturn1.Name = "lblReturn1";
      this.lblReturn1.Size = new System.Drawing.Size(370, 13);
      this.lblReturn1.TabIndex = 9;
      this.lblReturn1.Text = "The last AtlasName filed with this agency reported employees/wages through";
      // 
      // cbFiledThrough1
      // 
      this.cbFiledThrough1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbFiledThrough1.FormattingEnabled = true;
      this.cbFiledThrough1.Location = new System.Drawing.Point(150, 24);
      this.cbFiledThrough1.Name = "cbFiledThrough1";
      this.cbFiledThrough1.Size = new System.Drawing.Size(107, 21);
      this.cbFiledThrough1.TabIndex = 19;
      // 
      // dtFiledThrough1
      // 
      this.dtFiledThrough1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
      this.dtFiledThrough1.Location = new System.Drawing.Point(24, 23);
      this.dtFiledThrough1.Name = "dtFiledThrough1";
      this.dtFiledThrough1.Size = new System.Drawing.Size(107, 20);
      this.dtFiledThrough1.TabIndex = 12;
      // 
      // plFiling2
      // 
      this.plFiling2.Controls.Add(this.lblReturn2);
      this.plFiling2.Controls.Add(this.cbFiledThrough2);
      this.plFiling2.Controls.Add(this.dtFiledThrough2);
      this.plFiling2.Location = new System.Drawing.Point(3, 62);
      this.plFiling2.Name = "plFiling2";
      this.plFiling2.Size = new System.Drawing.Size(518, 53);
      this.plFiling2.TabIndex = 23;
      // 
      // lblReturn2
      // 
      this.lblReturn2.AutoSize = true;
      this.lblReturn2.Location = new System.Drawing.Point(3, 5);
      this.lblReturn2.Name = "lblReturn2";
      this.lblReturn2.Size = new System.Drawing.Size(412, 13);
      this.lblReturn2.TabIndex = 13;
      this.lblReturn2.Text = "The last Annual Atlast Name filed with this agency reported employees/wages through";
      // 
      // cbFiledThrough2
      // 
      this.cbFiledThrough2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbFiledThrough2.FormattingEnabled = true;
      this.cbFiledThrough2.Location = new System.Drawing.Point(150, 23);
      this.cbFiledThrough2.Name = "cbFiledThrough2";
      this.cbFiledThrough2.Size = new System.Drawing.Size(107, 21);
      this.cbFiledThrough2.TabIndex = 14;
      // 
      // dtFiledThrough2
      // 
      this.dtFiledThrough2.Format = System.Windows.Forms.DateTimePickerFormat.Short;
      this.dtFiledThrough2.Location = new System.Drawing.Point(24, 23);
      this.dtFiledThrough2.Name = "dtFiledThrough2";
      this.dtFiledThrough2.Size = new System.Drawing.Size(107, 20);
      this.dtFiledThrough2.TabIndex = 18;
      // 
      // plNewHireMultiState
      // 
      this.plNewHireMultiState.Controls.Add(this.lnkNewHireMultiState);
      this.plNewHireMultiState.Location = new System.Drawing.Point(3, 246);
      this.plNewHireMultiState.Name = "plNewHireMultiState";
      this.plNewHireMultiState.Size = new System.Drawing.Size(520, 32);
      this.plNewHireMultiState.TabIndex = 35;
      // 
      // lnkNewHireMultiState
      // 
      this.lnkNewHireMultiState.LinkArea = new System.Windows.Forms.LinkArea(137, 10);
      this.lnkNewHireMultiState.Location = new System.Drawing.Point(0, 2);
      this.lnkNewHireMultiState.Name = "lnkNewHireMultiState";
      this.lnkNewHireMultiState.Size = new System.Drawing.Size(518, 28);
      this.lnkNewHireMultiState.TabIndex = 35;
      this.lnkNewHireMultiState.TabStop = true;
      this.lnkNewHireMultiState.Text = "Please ensure you have registered as a MultiState employer for this state. All New Hire employees will be reported to this single state. Click here for the Multistate Employer Registry.";
      this.lnkNewHireMultiState.UseCompatibleTextRendering = true;
      this.lnkNewHireMultiState.Visible = false;
      this.lnkNewHireMultiState.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkNewHireMultiState_LinkClicked);
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.btnSaveClose);
      this.panel1.Location = new System.Drawing.Point(3, 284);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(523, 24);
      this.panel1.TabIndex = 33;
      // 
      // btnSaveClose
      // 
      this.btnSaveClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnSaveClose.Location = new System.Drawing.Point(421, 1);
      this.btnSaveClose.Name = "btnSaveClose";
      this.btnSaveClose.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.btnSaveClose.Size = new System.Drawing.Size(99, 23);
      this.btnSaveClose.TabIndex = 30;
      this.btnSaveClose.Text = "Save and Close";
      this.btnSaveClose.UseVisualStyleBackColor = true;
      this.btnSaveClose.Click += new System.EventHandler(this.btnSaveClose_Click);
      // 
      // SetupTrackingEntry
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoSize = true;
      this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.BackColor = System.Drawing.Color.White;
      this.ClientSize = new System.Drawing.Size(560, 423);
      this.ControlBox = false;
      this.Controls.Add(this.fplInputGroup);
      this.Controls.Add(this.lblSubTitle);
      this.Controls.Add(this.lblTitle);
      this.Controls.Add(this.chkTrackThis);
      this.Controls.Add(this.chkPayment);
      this.Controls.Add(this.chkReturn);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "SetupTrackingEntry";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Calendar Tracking Options";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SetupTrackingEntry_FormClosing);
      this.Load += new System.EventHandler(this.SetupTrackingEntry_Load);
      this.fplInputGroup.ResumeLayout(false);
      this.fplInputGroup.PerformLayout();
      this.plPaymentGroup.ResumeLayout(false);
      this.plPaymentGroup.PerformLayout();
      this.flowLayoutPanel1.ResumeLayout(false);
      this.plFiling1.ResumeLayout(false);
      this.plFiling1.PerformLayout();
      this.plFiling2.ResumeLayout(false);
      this.plFiling2.PerformLayout();
      this.plNewHireMultiState.ResumeLayout(false);
      this.panel1.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.CheckBox chkReturn;
    private System.Windows.Forms.CheckBox chkPayment;
    private System.Windows.Forms.CheckBox chkTrackThis;
    private System.Windows.Forms.Label lblTitle;
    private System.Windows.Forms.Label lblSubTitle;
    private System.Windows.Forms.FlowLayoutPanel fplInputGroup;
    private System.Windows.Forms.Panel plPaymentGroup;
    private System.Windows.Forms.Label lblPayRequired;
    private System.Windows.Forms.ComboBox cbPayFrequency;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.ComboBox cbPaidThrough;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label lblLiability;
    private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
    private System.Windows.Forms.Panel plFiling1;
    private System.Windows.Forms.Label lblReturn1;
    private System.Windows.Forms.ComboBox cbFiledThrough1;
    private System.Windows.Forms.DateTimePicker dtFiledThrough1;
    private System.Windows.Forms.Panel plFiling2;
    private System.Windows.Forms.Label lblReturn2;
    private System.Windows.Forms.ComboBox cbFiledThrough2;
    private System.Windows.Forms.DateTimePicker dtFiledThrough2;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Button btnSaveClose;
    private System.Windows.Forms.Panel plNewHireMultiState;
    private System.Windows.Forms.LinkLabel lnkNewHireMultiState;
  }
}
