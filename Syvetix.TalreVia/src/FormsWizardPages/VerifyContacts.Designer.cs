namespace Syvetix.TalreVia.FormsWizardPages
{
    partial class VerifyContacts
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.wSCRMContactBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.linkNewContact = new System.Windows.Forms.LinkLabel();
            this.cbIncludeResellerContacts = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbBillingContact = new System.Windows.Forms.ComboBox();
            this.contactIDDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.emailDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dMFAccessDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.columnEmail = new System.Windows.Forms.DataGridViewLinkColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wSCRMContactBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToOrderColumns = true;
            this.dataGridView1.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.AliceBlue;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.ControlLight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.DarkSlateGray;
            this.dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dataGridView1.AutoGenerateColumns = false;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.CausesValidation = false;
            this.dataGridView1.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.contactIDDataGridViewTextBoxColumn,
            this.nameDataGridViewTextBoxColumn,
            this.emailDataGridViewTextBoxColumn,
            this.dMFAccessDataGridViewCheckBoxColumn,
            this.columnEmail});
            this.dataGridView1.DataSource = this.wSCRMContactBindingSource;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.ControlLight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.DarkSlateGray;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridView1.Location = new System.Drawing.Point(19, 56);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.Size = new System.Drawing.Size(472, 284);
            this.dataGridView1.TabIndex = 1;
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.dataGridView1.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridView1_CurrentCellDirtyStateChanged);
            // 
            // wSCRMContactBindingSource
            // 
            this.wSCRMContactBindingSource.DataSource = typeof(GSClientSecurityCommon.DMFSecureService.WSCRMContact);
            // 
            // linkNewContact
            // 
            this.linkNewContact.ActiveLinkColor = System.Drawing.Color.Blue;
            this.linkNewContact.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.linkNewContact.LinkArea = new System.Windows.Forms.LinkArea(131, 140);
            this.linkNewContact.Location = new System.Drawing.Point(2, 11);
            this.linkNewContact.Name = "linkNewContact";
            this.linkNewContact.Size = new System.Drawing.Size(472, 42);
            this.linkNewContact.TabIndex = 2;
            this.linkNewContact.TabStop = true;
            this.linkNewContact.Text = "Please review the contacts below and indicate who should be authorized to adminis" +
                "ter your W-2 forms and payroll data. You may also add a new contact.";
            this.linkNewContact.UseCompatibleTextRendering = true;
            this.linkNewContact.VisitedLinkColor = System.Drawing.Color.Blue;
            this.linkNewContact.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkNewContact_LinkClicked);
            // 
            // cbIncludeResellerContacts
            // 
            this.cbIncludeResellerContacts.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbIncludeResellerContacts.AutoSize = true;
            this.cbIncludeResellerContacts.Location = new System.Drawing.Point(335, 33);
            this.cbIncludeResellerContacts.Name = "cbIncludeResellerContacts";
            this.cbIncludeResellerContacts.Size = new System.Drawing.Size(147, 17);
            this.cbIncludeResellerContacts.TabIndex = 5;
            this.cbIncludeResellerContacts.Text = "Include Reseller Contacts";
            this.cbIncludeResellerContacts.UseVisualStyleBackColor = true;
            this.cbIncludeResellerContacts.Visible = false;
            this.cbIncludeResellerContacts.CheckedChanged += new System.EventHandler(this.cbIncludeResellerContacts_CheckedChanged);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(19, 327);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(150, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Please select a billing contact:";
            this.label2.Visible = false;
            // 
            // cbBillingContact
            // 
            this.cbBillingContact.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbBillingContact.DisplayMember = "Name";
            this.cbBillingContact.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBillingContact.FormattingEnabled = true;
            this.cbBillingContact.Location = new System.Drawing.Point(176, 324);
            this.cbBillingContact.Name = "cbBillingContact";
            this.cbBillingContact.Size = new System.Drawing.Size(192, 21);
            this.cbBillingContact.TabIndex = 7;
            this.cbBillingContact.ValueMember = "ContactID";
            this.cbBillingContact.Visible = false;
            // 
            // contactIDDataGridViewTextBoxColumn
            // 
            this.contactIDDataGridViewTextBoxColumn.DataPropertyName = "ContactID";
            this.contactIDDataGridViewTextBoxColumn.HeaderText = "ContactID";
            this.contactIDDataGridViewTextBoxColumn.Name = "contactIDDataGridViewTextBoxColumn";
            this.contactIDDataGridViewTextBoxColumn.Visible = false;
            // 
            // nameDataGridViewTextBoxColumn
            // 
            this.nameDataGridViewTextBoxColumn.DataPropertyName = "Name";
            this.nameDataGridViewTextBoxColumn.HeaderText = "Name";
            this.nameDataGridViewTextBoxColumn.Name = "nameDataGridViewTextBoxColumn";
            // 
            // emailDataGridViewTextBoxColumn
            // 
            this.emailDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.emailDataGridViewTextBoxColumn.DataPropertyName = "Email";
            this.emailDataGridViewTextBoxColumn.HeaderText = "Email";
            this.emailDataGridViewTextBoxColumn.Name = "emailDataGridViewTextBoxColumn";
            this.emailDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // dMFAccessDataGridViewCheckBoxColumn
            // 
            this.dMFAccessDataGridViewCheckBoxColumn.DataPropertyName = "DMFAccess";
            this.dMFAccessDataGridViewCheckBoxColumn.HeaderText = "Authorized";
            this.dMFAccessDataGridViewCheckBoxColumn.Name = "dMFAccessDataGridViewCheckBoxColumn";
            this.dMFAccessDataGridViewCheckBoxColumn.Width = 70;
            // 
            // columnEmail
            // 
            this.columnEmail.HeaderText = "";
            this.columnEmail.Name = "columnEmail";
            this.columnEmail.ReadOnly = true;
            this.columnEmail.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.columnEmail.Text = "Reset Password";
            this.columnEmail.TrackVisitedState = false;
            this.columnEmail.UseColumnTextForLinkValue = true;
            // 
            // VerifyContacts
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbBillingContact);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cbIncludeResellerContacts);
            this.Controls.Add(this.linkNewContact);
            this.Controls.Add(this.dataGridView1);
            this.Name = "VerifyContacts";
            this.StateName = "FormsWizardState";
            this.WizDescription = "Verify Eligible Contacts";
            this.WizTitle = "Year-End Forms";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wSCRMContactBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
