namespace Syvetix.TalreVia
{
    partial class GSCSplash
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GSCSplash));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.labSplashStatus = new System.Windows.Forms.Label();
            this.lblAccountingPackage = new System.Windows.Forms.Label();
            this.pbTFCBranding = new System.Windows.Forms.PictureBox();
            this.pbGSLogo = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTFCBranding)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbGSLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Syvetix.TalreVia.Properties.Resources.GSThinking_Blue;
            this.pictureBox1.Location = new System.Drawing.Point(104, 179);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(150, 12);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.GSCSplash_MouseMove);
            // 
            // labSplashStatus
            // 
            this.labSplashStatus.AutoSize = true;
            this.labSplashStatus.BackColor = System.Drawing.Color.Transparent;
            this.labSplashStatus.ForeColor = System.Drawing.Color.LightGray;
            this.labSplashStatus.Location = new System.Drawing.Point(12, 228);
            this.labSplashStatus.Name = "labSplashStatus";
            this.labSplashStatus.Size = new System.Drawing.Size(54, 13);
            this.labSplashStatus.TabIndex = 2;
            this.labSplashStatus.Text = "Loading...";
            this.labSplashStatus.MouseMove += new System.Windows.Forms.MouseEventHandler(this.GSCSplash_MouseMove);
            // 
            // lblAccountingPackage
            // 
            this.lblAccountingPackage.BackColor = System.Drawing.Color.Transparent;
            this.lblAccountingPackage.Font = new System.Drawing.Font("Arial", 9F);
            this.lblAccountingPackage.ForeColor = System.Drawing.Color.White;
            this.lblAccountingPackage.Location = new System.Drawing.Point(93, 130);
            this.lblAccountingPackage.Name = "lblAccountingPackage";
            this.lblAccountingPackage.Size = new System.Drawing.Size(258, 17);
            this.lblAccountingPackage.TabIndex = 0;
            this.lblAccountingPackage.Text = "For Microsoft Dynamics GP";
            this.lblAccountingPackage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblAccountingPackage.MouseMove += new System.Windows.Forms.MouseEventHandler(this.GSCSplash_MouseMove);
            // 
            // pbTFCBranding
            // 
            this.pbTFCBranding.BackColor = System.Drawing.Color.Transparent;
            this.pbTFCBranding.Image = global::Syvetix.TalreVia.Properties.Resources.Tax_Filing_Center_Blue;
            this.pbTFCBranding.Location = new System.Drawing.Point(12, 82);
            this.pbTFCBranding.Name = "pbTFCBranding";
            this.pbTFCBranding.Size = new System.Drawing.Size(352, 52);
            this.pbTFCBranding.TabIndex = 3;
            this.pbTFCBranding.TabStop = false;
            this.pbTFCBranding.MouseMove += new System.Windows.Forms.MouseEventHandler(this.GSCSplash_MouseMove);
            // 
            // pbGSLogo
            // 
            this.pbGSLogo.BackColor = System.Drawing.Color.Transparent;
            this.pbGSLogo.Image = global::Syvetix.TalreVia.Properties.Resources.Syvetix_Logo_Blue;
            this.pbGSLogo.Location = new System.Drawing.Point(7, 7);
            this.pbGSLogo.Name = "pbGSLogo";
            this.pbGSLogo.Size = new System.Drawing.Size(188, 40);
            this.pbGSLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbGSLogo.TabIndex = 5;
            this.pbGSLogo.TabStop = false;
            this.pbGSLogo.MouseMove += new System.Windows.Forms.MouseEventHandler(this.GSCSplash_MouseMove);
            // 
            // GSCSplash
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = global::Syvetix.TalreVia.Properties.Resources.TempSplashBackground;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(376, 250);
            this.Controls.Add(this.pbGSLogo);
            this.Controls.Add(this.pbTFCBranding);
            this.Controls.Add(this.lblAccountingPackage);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.labSplashStatus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(376, 250);
            this.Name = "GSCSplash";
            this.Text = "Opening TFC...";
            this.Load += new System.EventHandler(this.GSCSplash_Load);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.GSCSplash_MouseMove);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTFCBranding)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbGSLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label labSplashStatus;
        private System.Windows.Forms.Label lblAccountingPackage;
        private System.Windows.Forms.PictureBox pbTFCBranding;
        private System.Windows.Forms.PictureBox pbGSLogo;



    }
}
