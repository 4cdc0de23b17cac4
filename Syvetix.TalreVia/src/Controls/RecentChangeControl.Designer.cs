namespace Syvetix.TalreVia.Controls
{
    partial class RecentChangeControl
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
            this.lHeader = new System.Windows.Forms.Label();
            this.webBrowserContent = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // lHeader
            // 
            this.lHeader.BackColor = System.Drawing.Color.FromArgb(135, 160, 224);
            this.lHeader.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.lHeader.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lHeader.Location = new System.Drawing.Point(0, 0);
            this.lHeader.Name = "lHeader";
            this.lHeader.Size = new System.Drawing.Size(609, 18);
            this.lHeader.TabIndex = 0;
            this.lHeader.Text = "label1";
            // 
            // webBrowserContent
            // 
            this.webBrowserContent.AllowWebBrowserDrop = false;
            this.webBrowserContent.Dock = System.Windows.Forms.DockStyle.Top;
            this.webBrowserContent.Location = new System.Drawing.Point(0, 18);
            this.webBrowserContent.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowserContent.Name = "webBrowserContent";
            this.webBrowserContent.ScrollBarsEnabled = false;
            this.webBrowserContent.Size = new System.Drawing.Size(609, 627);
            this.webBrowserContent.TabIndex = 1;
            this.webBrowserContent.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowserContent_DocumentCompleted_1);
            this.webBrowserContent.Navigated += new System.Windows.Forms.WebBrowserNavigatedEventHandler(this.webBrowserContent_Navigated);
            this.webBrowserContent.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.webBrowserContent_Navigating);
            // 
            // RecentChangeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.webBrowserContent);
            this.Controls.Add(this.lHeader);
            this.Name = "RecentChangeControl";
            this.Size = new System.Drawing.Size(609, 659);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lHeader;
        private System.Windows.Forms.WebBrowser webBrowserContent;
    }
}
