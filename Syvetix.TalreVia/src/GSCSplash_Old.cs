/*
 * Borderless splash form that names the accounting package being opened. ShowSplash sets the
 * label, pumps pending messages so the text paints, and shows the form unless only the text is
 * being updated. On load the form moves to the front, centers itself and starts a background
 * worker. AccountingPackageName maps a registration to a product name, by package ID list or by a
 * fragment of the package name.
 */
#region REFERENCES

using System;
using System.Windows.Forms;

#endregion

namespace Syvetix.TalreVia
{
    public class GSCSplash_Old : Form
    {
        public GSCSplash_Old()
        {
            InitializeComponent();
            // Replaces the designer's default caption until ShowSplash supplies the package name.
            lblAccountingPackage.Text = "Please wait";
        }

        private Registration.RegistrationInfo ri;

        private global::System.ComponentModel.IContainer components;
        private global::System.Windows.Forms.Label lblAccountingPackage;

        /// <summary>
        /// Package IDs treated as Dynamics GP. SLAccountingPackageIDs below shares no ID with this
        /// list.
        /// </summary>
        private System.Collections.Generic.List<int> GPAccountintPackageIDS = new System.Collections.Generic.List<int> { 2, 3, 4, 5, 6, 7, 8, 9, 13, 24, 25, 27, 28, 37, 38, 43, 44, 46, 51, 52, 61, 62, 66, 67, 74, 75, 76 };
        private System.Collections.Generic.List<int> SLAccountingPackageIDs = new System.Collections.Generic.List<int> { 14, 35, 36, 42, 403, 406 };

        public Syvetix.Registration.RegistrationInfo RegInfo
        {
            get { return ri; }
            set { ri = value; }
        }
        public void ShowSplash(bool updateonly, string AccountingPackageName)
        {
            lblAccountingPackage.Text = $"For {AccountingPackageName}";

            Application.DoEvents();
            // When updateonly is true, the label changes but the form's visibility is left as it
            // is.
            if (updateonly == false)
            {
                Show();
            }
        }

        private string AccountingPackageName(Syvetix.Registration.RegistrationInfo ri)
        {
            try
            {
                if (ri == null)
                {
                    return "";
                }
                // GP is tested first, so a name that contains both fragments maps to GP. For
                // example, ID 35 gives Dynamics SL and ID 2 gives Dynamics GP. A null
                // AccountingPackage or Name throws, and the catch returns an empty string.
                if (GPAccountintPackageIDS.Contains(ri.AccountingPackage.ID)
                    || (ri.AccountingPackage.Name.ToString().Contains("Great")))
                {
                    return "Microsoft Dynamics GP";
                }
                else if (SLAccountingPackageIDs.Contains(ri.AccountingPackage.ID)
                    || ri.AccountingPackage.Name.ToString().Contains("Sol"))
                {
                    return "Microsoft Dynamics SL";
                }
                return "";
            }
            catch (Exception ex)
            {
                ex.ToString();
                return "";
            }
        }


        private void GSCSplash_Load(object sender, EventArgs e)
        {
            BringToFront();
            CenterToScreen();
            System.ComponentModel.BackgroundWorker backgroundWorker1;
            backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(backgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerAsync();
        }

        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            while (true)
            {
                System.Threading.Thread.Sleep(100);
                Application.DoEvents();
            }
        }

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
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(GSCSplash));
            this.lblAccountingPackage = new global::System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblAccountingPackage
            // 
            this.lblAccountingPackage.AutoSize = true;
            this.lblAccountingPackage.BackColor = global::System.Drawing.Color.Transparent;
            this.lblAccountingPackage.Font = new global::System.Drawing.Font("Calibri", 15.75F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAccountingPackage.ForeColor = global::System.Drawing.Color.White;
            this.lblAccountingPackage.Location = new global::System.Drawing.Point(12, 76);
            this.lblAccountingPackage.Name = "lblAccountingPackage";
            this.lblAccountingPackage.Size = new global::System.Drawing.Size(244, 26);
            this.lblAccountingPackage.TabIndex = 0;
            this.lblAccountingPackage.Text = "For Microsoft Dynamics GP";
            // 
            // GSCSplash
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = global::System.Drawing.Color.White;
            this.BackgroundImage = global::Syvetix.TalreVia.Properties.Resources.GSCSplashNew;
            this.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new global::System.Drawing.Size(376, 177);
            this.Controls.Add(this.lblAccountingPackage);
            this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((global::System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "GSCSplash";
            this.Text = "Opening GSC...";
            this.Load += new global::System.EventHandler(this.GSCSplash_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
