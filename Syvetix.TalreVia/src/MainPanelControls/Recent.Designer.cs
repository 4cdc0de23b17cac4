using System;
using Syvetix.TalreVia.Controls;

namespace Syvetix.TalreVia.MainPanelControls {
    partial class Recent {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Recent));
            this.headerPanel = new Syvetix.TalreVia.Controls.HeaderPanel();
            this.panComboBoxes = new System.Windows.Forms.Panel();
            this.bRefresh = new System.Windows.Forms.Button();
            this.picHelp = new System.Windows.Forms.PictureBox();
            this.lJurisdiction = new System.Windows.Forms.Label();
            this.lFilingType = new System.Windows.Forms.Label();
            this.cbJurisdiction = new System.Windows.Forms.ComboBox();
            this.cbType = new System.Windows.Forms.ComboBox();
            this.panControls = new System.Windows.Forms.Panel();
            this.panComboBoxes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picHelp)).BeginInit();
            this.SuspendLayout();
            // 
            // headerPanel
            // 
            this.headerPanel.AllowSelection = false;
            this.headerPanel.BottomBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(143)))), ((int)(((byte)(163)))), ((int)(((byte)(213)))));
            this.headerPanel.DescriptionText = "View recent changes and relevant information about tax filings.";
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
            this.headerPanel.Logo = Syvetix.TalreVia.Properties.Resources.logo_trans_white;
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
            this.headerPanel.TabIndex = 29;
            this.headerPanel.TitleText = "News and Recent Tax Changes";
            this.headerPanel.TopBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(113)))), ((int)(((byte)(129)))), ((int)(((byte)(170)))));
            this.headerPanel.TopPartPrecentage = (new decimal(new int[] {
            35,
            0,
            0,
            131072}));
            // 
            // panComboBoxes
            // 
            this.panComboBoxes.BackColor = System.Drawing.Color.White;
            this.panComboBoxes.Controls.Add(this.bRefresh);
            this.panComboBoxes.Controls.Add(this.picHelp);
            this.panComboBoxes.Controls.Add(this.lJurisdiction);
            this.panComboBoxes.Controls.Add(this.lFilingType);
            this.panComboBoxes.Controls.Add(this.cbJurisdiction);
            this.panComboBoxes.Controls.Add(this.cbType);
            this.panComboBoxes.Dock = System.Windows.Forms.DockStyle.Top;
            this.panComboBoxes.Location = new System.Drawing.Point(0, 59);
            this.panComboBoxes.Name = "panComboBoxes";
            this.panComboBoxes.Size = new System.Drawing.Size(545, 36);
            this.panComboBoxes.TabIndex = 30;
            // 
            // bRefresh
            // 
            this.bRefresh.Location = new System.Drawing.Point(381, 10);
            this.bRefresh.Name = "bRefresh";
            this.bRefresh.Size = new System.Drawing.Size(75, 23);
            this.bRefresh.TabIndex = 31;
            this.bRefresh.Text = "button1";
            this.bRefresh.UseVisualStyleBackColor = true;
            this.bRefresh.Visible = false;
            this.bRefresh.Click += new System.EventHandler(this.bRefresh_Click);
            // 
            // picHelp
            // 
            this.picHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picHelp.BackColor = System.Drawing.Color.Transparent;
            this.picHelp.Image = ((System.Drawing.Image)(resources.GetObject("picHelp.Image")));
            this.picHelp.Location = new System.Drawing.Point(514, 6);
            this.picHelp.Name = "picHelp";
            this.picHelp.Size = new System.Drawing.Size(24, 24);
            this.picHelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picHelp.TabIndex = 30;
            this.picHelp.TabStop = false;
            this.picHelp.Click += new System.EventHandler(this.picHelp_Click);
            // 
            // lJurisdiction
            // 
            this.lJurisdiction.AutoSize = true;
            this.lJurisdiction.Location = new System.Drawing.Point(188, 11);
            this.lJurisdiction.Name = "lJurisdiction";
            this.lJurisdiction.Size = new System.Drawing.Size(59, 13);
            this.lJurisdiction.TabIndex = 6;
            this.lJurisdiction.Text = "Jurisdiction";
            // 
            // lFilingType
            // 
            this.lFilingType.AutoSize = true;
            this.lFilingType.Location = new System.Drawing.Point(13, 11);
            this.lFilingType.Name = "lFilingType";
            this.lFilingType.Size = new System.Drawing.Size(58, 13);
            this.lFilingType.TabIndex = 5;
            this.lFilingType.Text = "Filing Type";
            // 
            // cbJurisdiction
            // 
            this.cbJurisdiction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbJurisdiction.Location = new System.Drawing.Point(253, 8);
            this.cbJurisdiction.Name = "cbJurisdiction";
            this.cbJurisdiction.Size = new System.Drawing.Size(102, 21);
            this.cbJurisdiction.TabIndex = 4;
            this.cbJurisdiction.SelectedIndexChanged += new System.EventHandler(this.cbJurisdiction_SelectedIndexChanged);
            // 
            // cbType
            // 
            this.cbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbType.Location = new System.Drawing.Point(77, 8);
            this.cbType.Name = "cbType";
            this.cbType.Size = new System.Drawing.Size(88, 21);
            this.cbType.TabIndex = 3;
            this.cbType.SelectedIndexChanged += new System.EventHandler(this.cbType_SelectedIndexChanged);
            // 
            // panControls
            // 
            this.panControls.AutoScroll = true;
            this.panControls.BackColor = System.Drawing.Color.White;
            this.panControls.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panControls.Location = new System.Drawing.Point(0, 95);
            this.panControls.Name = "panControls";
            this.panControls.Size = new System.Drawing.Size(545, 229);
            this.panControls.TabIndex = 31;
            // 
            // Recent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panControls);
            this.Controls.Add(this.panComboBoxes);
            this.Controls.Add(this.headerPanel);
            this.Name = "Recent";
            this.Size = new System.Drawing.Size(545, 324);
            this.Load += new System.EventHandler(this.Recent_Load);
            this.panComboBoxes.ResumeLayout(false);
            this.panComboBoxes.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picHelp)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private HeaderPanel headerPanel;
        private System.Windows.Forms.Panel panComboBoxes;
        private System.Windows.Forms.Label lFilingType;
        private System.Windows.Forms.ComboBox cbJurisdiction;
        private System.Windows.Forms.ComboBox cbType;
        private System.Windows.Forms.Label lJurisdiction;
        private System.Windows.Forms.Panel panControls;
        private System.Windows.Forms.PictureBox picHelp;
        private System.Windows.Forms.Button bRefresh;

    }
}
