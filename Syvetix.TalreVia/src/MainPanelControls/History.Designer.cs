namespace Syvetix.TalreVia.MainPanelControls
{
    partial class History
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(History));
            this.panel1 = new System.Windows.Forms.Panel();
            this.picHelp = new System.Windows.Forms.PictureBox();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.view = new XPListview.XPListView();
            this.CompanyHeader = new System.Windows.Forms.ColumnHeader();
            this.TypeHeader = new System.Windows.Forms.ColumnHeader();
            this.FilingTypeHeader = new System.Windows.Forms.ColumnHeader();
            this.JurHeader = new System.Windows.Forms.ColumnHeader();
            this.CreationDateHeader = new System.Windows.Forms.ColumnHeader();
            this.ReportingDateHeader = new System.Windows.Forms.ColumnHeader();
            this.GroupColumn = new System.Windows.Forms.ColumnHeader();
            this.headerPanel = new Syvetix.TalreVia.Controls.HeaderPanel();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picHelp)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.picHelp);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 308);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(545, 24);
            this.panel1.TabIndex = 30;
            // 
            // picHelp
            // 
            this.picHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.picHelp.BackColor = System.Drawing.Color.Transparent;
            this.picHelp.Image = ((System.Drawing.Image)(resources.GetObject("picHelp.Image")));
            this.picHelp.Location = new System.Drawing.Point(519, 0);
            this.picHelp.Name = "picHelp";
            this.picHelp.Size = new System.Drawing.Size(24, 24);
            this.picHelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picHelp.TabIndex = 30;
            this.picHelp.TabStop = false;
            this.picHelp.Click += new System.EventHandler(this.picHelp_Click);
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter1.Enabled = false;
            this.splitter1.Location = new System.Drawing.Point(0, 307);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(545, 1);
            this.splitter1.TabIndex = 31;
            this.splitter1.TabStop = false;
            // 
            // view
            // 
            this.view.AlternatingBackColor = System.Drawing.Color.Empty;
            this.view.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.CompanyHeader,
            this.TypeHeader,
            this.FilingTypeHeader,
            this.JurHeader,
            this.CreationDateHeader,
            this.ReportingDateHeader,
            this.GroupColumn});
            this.view.Dock = System.Windows.Forms.DockStyle.Fill;
            this.view.FullRowSelect = true;
            this.view.HideSelection = false;
            this.view.Location = new System.Drawing.Point(0, 59);
            this.view.Name = "view";
            this.view.SelectedBackColor = System.Drawing.Color.Black;
            this.view.SelectedForeColor = System.Drawing.Color.White;
            this.view.Size = new System.Drawing.Size(545, 248);
            this.view.TabIndex = 32;
            this.view.UseCompatibleStateImageBehavior = false;
            this.view.View = System.Windows.Forms.View.Details;
            this.view.DoubleClick += new System.EventHandler(this.view_DoubleClick);
            // 
            // CompanyHeader
            // 
            this.CompanyHeader.Text = "Company";
            this.CompanyHeader.Width = 114;
            // 
            // TypeHeader
            // 
            this.TypeHeader.Text = "Tax Type";
            this.TypeHeader.Width = 85;
            // 
            // FilingTypeHeader
            // 
            this.FilingTypeHeader.Text = "Filing Type";
            this.FilingTypeHeader.Width = 75;
            // 
            // JurHeader
            // 
            this.JurHeader.Text = "Filed To";
            this.JurHeader.Width = 57;
            // 
            // CreationDateHeader
            // 
            this.CreationDateHeader.Text = "Created On";
            this.CreationDateHeader.Width = 110;
            // 
            // ReportingDateHeader
            // 
            this.ReportingDateHeader.Text = "Reporting Date";
            this.ReportingDateHeader.Width = 84;
            // 
            // GroupColumn
            // 
            this.GroupColumn.Text = "How Recently";
            this.GroupColumn.Width = 0;
            // 
            // headerPanel
            // 
            this.headerPanel.AllowSelection = false;
            this.headerPanel.BottomBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(143)))), ((int)(((byte)(163)))), ((int)(((byte)(213)))));
            this.headerPanel.DescriptionText = "View history of the filings you have previously created.";
            this.headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerPanel.HoverBottomPartBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(110)))), ((int)(((byte)(135)))), ((int)(((byte)(199)))));
            this.headerPanel.HoverBottomPartTopColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(81)))), ((int)(((byte)(145)))));
            this.headerPanel.HoverSelectedBottomPartBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(110)))), ((int)(((byte)(135)))), ((int)(((byte)(199)))));
            this.headerPanel.HoverSelectedBottomPartTopColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(81)))), ((int)(((byte)(145)))));
            this.headerPanel.HoverSelectedTopPartBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(94)))), ((int)(((byte)(153)))));
            this.headerPanel.HoverSelectedTopPartTopColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(94)))), ((int)(((byte)(147)))));
            this.headerPanel.HoverTopPartBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(94)))), ((int)(((byte)(153)))));
            this.headerPanel.HoverTopPartTopColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(94)))), ((int)(((byte)(147)))));
            this.headerPanel.IsSelected = false;
            this.headerPanel.Location = new System.Drawing.Point(0, 0);
            this.headerPanel.Logo = global::Syvetix.TalreVia.Properties.Resources.logo_trans_white;
            this.headerPanel.Margin = new System.Windows.Forms.Padding(0);
            this.headerPanel.Name = "headerPanel";
            this.headerPanel.RegularBottomPartBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(110)))), ((int)(((byte)(135)))), ((int)(((byte)(199)))));
            this.headerPanel.RegularBottomPartTopColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(81)))), ((int)(((byte)(145)))));
            this.headerPanel.RegularTopPartBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(94)))), ((int)(((byte)(153)))));
            this.headerPanel.RegularTopPartTopColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(94)))), ((int)(((byte)(147)))));
            this.headerPanel.SelectedBottomPartBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(110)))), ((int)(((byte)(135)))), ((int)(((byte)(199)))));
            this.headerPanel.SelectedBottomPartTopColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(81)))), ((int)(((byte)(145)))));
            this.headerPanel.SelectedTopPartBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(94)))), ((int)(((byte)(153)))));
            this.headerPanel.SelectedTopPartTopColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(94)))), ((int)(((byte)(147)))));
            this.headerPanel.Size = new System.Drawing.Size(545, 59);
            this.headerPanel.TabIndex = 28;
            this.headerPanel.TitleText = "View Previous Filings";
            this.headerPanel.TopBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(113)))), ((int)(((byte)(129)))), ((int)(((byte)(170)))));
            this.headerPanel.TopPartPrecentage = new decimal(new int[] {
            35,
            0,
            0,
            131072});
            // 
            // History
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.view);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.headerPanel);
            this.Name = "History";
            this.Size = new System.Drawing.Size(545, 332);
            this.Load += new System.EventHandler(this.History_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picHelp)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Syvetix.TalreVia.Controls.HeaderPanel headerPanel;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox picHelp;
        private System.Windows.Forms.Splitter splitter1;
        private XPListview.XPListView view;
        private System.Windows.Forms.ColumnHeader CompanyHeader;
        private System.Windows.Forms.ColumnHeader TypeHeader;
        private System.Windows.Forms.ColumnHeader FilingTypeHeader;
        private System.Windows.Forms.ColumnHeader JurHeader;
        private System.Windows.Forms.ColumnHeader CreationDateHeader;
        private System.Windows.Forms.ColumnHeader ReportingDateHeader;
        private System.Windows.Forms.ColumnHeader GroupColumn;
    }
}
