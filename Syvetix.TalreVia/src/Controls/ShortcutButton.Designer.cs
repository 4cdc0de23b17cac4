namespace Syvetix.TalreVia.Controls
{
    partial class ShortcutButton
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblText = new System.Windows.Forms.Label();
            this.panIcon = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // lblText
            // 
            this.lblText.AutoSize = true;
            this.lblText.BackColor = System.Drawing.Color.Transparent;
            this.lblText.Font = new System.Drawing.Font("Arial Rounded MT Bold", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblText.Location = new System.Drawing.Point(40, 9);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(58, 14);
            this.lblText.TabIndex = 1;
            this.lblText.Text = "Financial";
            this.lblText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panIcon
            // 
            this.panIcon.BackColor = System.Drawing.Color.Transparent;
            this.panIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panIcon.Location = new System.Drawing.Point(5, 1);
            this.panIcon.Name = "panIcon";
            this.panIcon.Size = new System.Drawing.Size(32, 32);
            this.panIcon.TabIndex = 0;
            this.panIcon.Paint += new System.Windows.Forms.PaintEventHandler(this.panIcon_Paint);
            // 
            // ShortcutButton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.panIcon);
            this.MaximumSize = new System.Drawing.Size(350, 34);
            this.MinimumSize = new System.Drawing.Size(150, 34);
            this.Name = "ShortcutButton";
            this.Size = new System.Drawing.Size(212, 34);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panIcon;
        private System.Windows.Forms.Label lblText;


    }
}
