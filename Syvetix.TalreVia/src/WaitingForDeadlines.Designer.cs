namespace Syvetix.TalreVia
{
    partial class WaitingForDeadlines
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
            this.lblProcessing = new System.Windows.Forms.Label();
            this.lblDesc = new System.Windows.Forms.Label();
            this.pictureProcessing = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureProcessing)).BeginInit();
            this.SuspendLayout();
            // 
            // lblProcessing
            // 
            this.lblProcessing.AutoSize = true;
            this.lblProcessing.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProcessing.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(82)))), ((int)(((byte)(148)))));
            this.lblProcessing.Location = new System.Drawing.Point(118, 44);
            this.lblProcessing.Name = "lblProcessing";
            this.lblProcessing.Size = new System.Drawing.Size(206, 24);
            this.lblProcessing.TabIndex = 8;
            this.lblProcessing.Text = "Calculating Deadlines...";
            // 
            // lblDesc
            // 
            this.lblDesc.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(82)))), ((int)(((byte)(148)))));
            this.lblDesc.Location = new System.Drawing.Point(53, 104);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Size = new System.Drawing.Size(386, 124);
            this.lblDesc.TabIndex = 9;
            this.lblDesc.Text = "We are currently calculating the due dates for when your filings will be required to be submitted.";
            // 
            // pictureProcessing
            // 
            this.pictureProcessing.BackColor = System.Drawing.Color.Transparent;
            this.pictureProcessing.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureProcessing.Image = global::Syvetix.TalreVia.Properties.Resources.thinking2;
            this.pictureProcessing.InitialImage = global::Syvetix.TalreVia.Properties.Resources.thinking2;
            this.pictureProcessing.Location = new System.Drawing.Point(56, 32);
            this.pictureProcessing.Name = "pictureProcessing";
            this.pictureProcessing.Size = new System.Drawing.Size(56, 49);
            this.pictureProcessing.TabIndex = 7;
            this.pictureProcessing.TabStop = false;
            // 
            // WaitingForDeadlines
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pictureProcessing);
            this.Controls.Add(this.lblProcessing);
            this.Controls.Add(this.lblDesc);
            this.Name = "WaitingForDeadlines";
            this.Size = new System.Drawing.Size(505, 301);
            ((System.ComponentModel.ISupportInitialize)(this.pictureProcessing)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.PictureBox pictureProcessing;
        private System.Windows.Forms.Label lblProcessing;
        private System.Windows.Forms.Label lblDesc;
    }
}
