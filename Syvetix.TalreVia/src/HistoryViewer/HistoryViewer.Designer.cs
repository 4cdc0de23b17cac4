namespace Syvetix.TalreVia.HistoryViewer
{
    partial class HistoryViewer
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HistoryViewer));
            this.btnResubmit = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.lnkSubmissionStatus = new System.Windows.Forms.LinkLabel();
            this.lnkHistoricalTotals = new System.Windows.Forms.LinkLabel();
            this.lnkSubmissionInstructions = new System.Windows.Forms.LinkLabel();
            this.panSubmissionStatus = new System.Windows.Forms.Panel();
            this.wbSubmissionStatus = new System.Windows.Forms.WebBrowser();
            this.panHistoricalTotals = new System.Windows.Forms.Panel();
            this.wbHistoricalTotals = new System.Windows.Forms.WebBrowser();
            this.panSubmissionInstructions = new System.Windows.Forms.Panel();
            this.wbSubmissionInstructions = new System.Windows.Forms.WebBrowser();
            this.panTopBar = new System.Windows.Forms.Panel();
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.lblTopBarTitle = new System.Windows.Forms.Label();
            this.lblTopBarDescription = new System.Windows.Forms.Label();
            this.panLinkHolder = new System.Windows.Forms.Panel();
            this.panSubmissionStatus.SuspendLayout();
            this.panHistoricalTotals.SuspendLayout();
            this.panSubmissionInstructions.SuspendLayout();
            this.panTopBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            this.panLinkHolder.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnResubmit
            // 
            this.btnResubmit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnResubmit.Location = new System.Drawing.Point(510, 552);
            this.btnResubmit.Name = "btnResubmit";
            this.btnResubmit.Size = new System.Drawing.Size(75, 23);
            this.btnResubmit.TabIndex = 0;
            this.btnResubmit.Text = "Resubmit";
            this.btnResubmit.UseVisualStyleBackColor = true;
            this.btnResubmit.Click += new System.EventHandler(this.btnResubmit_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.Location = new System.Drawing.Point(614, 552);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(75, 23);
            this.btnPrint.TabIndex = 1;
            this.btnPrint.Text = "Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // lnkSubmissionStatus
            // 
            this.lnkSubmissionStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkSubmissionStatus.Location = new System.Drawing.Point(0, 3);
            this.lnkSubmissionStatus.Name = "lnkSubmissionStatus";
            this.lnkSubmissionStatus.Size = new System.Drawing.Size(199, 22);
            this.lnkSubmissionStatus.TabIndex = 2;
            this.lnkSubmissionStatus.TabStop = true;
            this.lnkSubmissionStatus.Text = "Submission Status";
            this.lnkSubmissionStatus.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lnkSubmissionStatus.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.tabClick_LinkClicked);
            // 
            // lnkHistoricalTotals
            // 
            this.lnkHistoricalTotals.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkHistoricalTotals.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkHistoricalTotals.Location = new System.Drawing.Point(184, 3);
            this.lnkHistoricalTotals.Name = "lnkHistoricalTotals";
            this.lnkHistoricalTotals.Size = new System.Drawing.Size(314, 22);
            this.lnkHistoricalTotals.TabIndex = 3;
            this.lnkHistoricalTotals.TabStop = true;
            this.lnkHistoricalTotals.Text = "Historical Totals";
            this.lnkHistoricalTotals.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lnkHistoricalTotals.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.tabClick_LinkClicked);
            // 
            // lnkSubmissionInstructions
            // 
            this.lnkSubmissionInstructions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkSubmissionInstructions.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkSubmissionInstructions.Location = new System.Drawing.Point(492, 3);
            this.lnkSubmissionInstructions.Name = "lnkSubmissionInstructions";
            this.lnkSubmissionInstructions.Size = new System.Drawing.Size(207, 22);
            this.lnkSubmissionInstructions.TabIndex = 4;
            this.lnkSubmissionInstructions.TabStop = true;
            this.lnkSubmissionInstructions.Text = "Submission Instructions";
            this.lnkSubmissionInstructions.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lnkSubmissionInstructions.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.tabClick_LinkClicked);
            // 
            // panSubmissionStatus
            // 
            this.panSubmissionStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panSubmissionStatus.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panSubmissionStatus.Controls.Add(this.wbSubmissionStatus);
            this.panSubmissionStatus.Location = new System.Drawing.Point(0, 115);
            this.panSubmissionStatus.Name = "panSubmissionStatus";
            this.panSubmissionStatus.Size = new System.Drawing.Size(705, 429);
            this.panSubmissionStatus.TabIndex = 5;
            // 
            // wbSubmissionStatus
            // 
            this.wbSubmissionStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wbSubmissionStatus.Location = new System.Drawing.Point(0, 0);
            this.wbSubmissionStatus.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbSubmissionStatus.Name = "wbSubmissionStatus";
            this.wbSubmissionStatus.Size = new System.Drawing.Size(705, 429);
            this.wbSubmissionStatus.TabIndex = 3;
            // 
            // panHistoricalTotals
            // 
            this.panHistoricalTotals.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panHistoricalTotals.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panHistoricalTotals.Controls.Add(this.wbHistoricalTotals);
            this.panHistoricalTotals.Location = new System.Drawing.Point(0, 115);
            this.panHistoricalTotals.Name = "panHistoricalTotals";
            this.panHistoricalTotals.Size = new System.Drawing.Size(705, 429);
            this.panHistoricalTotals.TabIndex = 6;
            // 
            // wbHistoricalTotals
            // 
            this.wbHistoricalTotals.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wbHistoricalTotals.Location = new System.Drawing.Point(0, 0);
            this.wbHistoricalTotals.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbHistoricalTotals.Name = "wbHistoricalTotals";
            this.wbHistoricalTotals.Size = new System.Drawing.Size(705, 429);
            this.wbHistoricalTotals.TabIndex = 4;
            // 
            // panSubmissionInstructions
            // 
            this.panSubmissionInstructions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panSubmissionInstructions.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panSubmissionInstructions.Controls.Add(this.wbSubmissionInstructions);
            this.panSubmissionInstructions.Location = new System.Drawing.Point(0, 115);
            this.panSubmissionInstructions.Name = "panSubmissionInstructions";
            this.panSubmissionInstructions.Size = new System.Drawing.Size(705, 429);
            this.panSubmissionInstructions.TabIndex = 6;
            // 
            // wbSubmissionInstructions
            // 
            this.wbSubmissionInstructions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wbSubmissionInstructions.Location = new System.Drawing.Point(0, 0);
            this.wbSubmissionInstructions.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbSubmissionInstructions.Name = "wbSubmissionInstructions";
            this.wbSubmissionInstructions.Size = new System.Drawing.Size(705, 429);
            this.wbSubmissionInstructions.TabIndex = 4;
            // 
            // panTopBar
            // 
            this.panTopBar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panTopBar.Controls.Add(this.picLogo);
            this.panTopBar.Controls.Add(this.lblTopBarTitle);
            this.panTopBar.Controls.Add(this.lblTopBarDescription);
            this.panTopBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.panTopBar.Location = new System.Drawing.Point(0, 0);
            this.panTopBar.Name = "panTopBar";
            this.panTopBar.Size = new System.Drawing.Size(705, 84);
            this.panTopBar.TabIndex = 7;
            // 
            // picLogo
            // 
            this.picLogo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
            this.picLogo.BackColor = System.Drawing.Color.Transparent;
            this.picLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picLogo.Location = new System.Drawing.Point(632, 14);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size(56, 56);
            this.picLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picLogo.TabIndex = 3;
            this.picLogo.TabStop = false;
            // 
            // lblTopBarTitle
            // 
            this.lblTopBarTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTopBarTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTopBarTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTopBarTitle.Location = new System.Drawing.Point(12, 11);
            this.lblTopBarTitle.Name = "lblTopBarTitle";
            this.lblTopBarTitle.Size = new System.Drawing.Size(652, 24);
            this.lblTopBarTitle.TabIndex = 4;
            this.lblTopBarTitle.Text = "Historical information of [window title]";
            // 
            // lblTopBarDescription
            // 
            this.lblTopBarDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTopBarDescription.BackColor = System.Drawing.Color.Transparent;
            this.lblTopBarDescription.Location = new System.Drawing.Point(29, 43);
            this.lblTopBarDescription.Name = "lblTopBarDescription";
            this.lblTopBarDescription.Size = new System.Drawing.Size(585, 24);
            this.lblTopBarDescription.TabIndex = 5;
            this.lblTopBarDescription.Text = "Click the links below to see various information about this return you previously built and electronically filed.";
            this.lblTopBarDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panLinkHolder
            // 
            this.panLinkHolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panLinkHolder.Controls.Add(this.lnkSubmissionStatus);
            this.panLinkHolder.Controls.Add(this.lnkHistoricalTotals);
            this.panLinkHolder.Controls.Add(this.lnkSubmissionInstructions);
            this.panLinkHolder.Location = new System.Drawing.Point(0, 84);
            this.panLinkHolder.Name = "panLinkHolder";
            this.panLinkHolder.Size = new System.Drawing.Size(705, 28);
            this.panLinkHolder.TabIndex = 8;
            // 
            // HistoryViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(705, 585);
            this.Controls.Add(this.panTopBar);
            this.Controls.Add(this.panLinkHolder);
            this.Controls.Add(this.panHistoricalTotals);
            this.Controls.Add(this.panSubmissionStatus);
            this.Controls.Add(this.panSubmissionInstructions);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnResubmit);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(721, 624);
            this.Name = "HistoryViewer";
            this.Text = "[ReportingDate]: [Jur] [Type] [Form/Return]";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HistoryViewer_FormClosing);
            this.Load += new System.EventHandler(this.HistoryViewer_Load);
            this.panSubmissionStatus.ResumeLayout(false);
            this.panHistoricalTotals.ResumeLayout(false);
            this.panSubmissionInstructions.ResumeLayout(false);
            this.panTopBar.ResumeLayout(false);
            this.panTopBar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            this.panLinkHolder.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnResubmit;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.LinkLabel lnkSubmissionStatus;
        private System.Windows.Forms.LinkLabel lnkHistoricalTotals;
        private System.Windows.Forms.LinkLabel lnkSubmissionInstructions;
        private System.Windows.Forms.Panel panSubmissionStatus;
        private System.Windows.Forms.Panel panHistoricalTotals;
        private System.Windows.Forms.Panel panSubmissionInstructions;
        private System.Windows.Forms.Panel panTopBar;
        private System.Windows.Forms.PictureBox picLogo;
        private System.Windows.Forms.Label lblTopBarTitle;
        private System.Windows.Forms.Label lblTopBarDescription;
        private System.Windows.Forms.WebBrowser wbSubmissionStatus;
        private System.Windows.Forms.WebBrowser wbHistoricalTotals;
        private System.Windows.Forms.WebBrowser wbSubmissionInstructions;
        private System.Windows.Forms.Panel panLinkHolder;
    }
}
