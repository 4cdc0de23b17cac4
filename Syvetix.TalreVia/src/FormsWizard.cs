/*
 * A fixed-size dialog titled "Year-End Forms Wizard", centred on its parent and kept off the
 * taskbar, with two hidden images loaded from its resources; the quit handler closes the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

using Syvetix.IntelligentCalendarLogger;
using Syvetix.WizardControl;

using GSClientSecurityCommon.GSSecureService;

namespace Syvetix.TalreVia
{
	public class FormsWizard : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components;
		private System.Windows.Forms.PictureBox picbeam;
		private System.Windows.Forms.PictureBox piclogo2;
		private WizardControl.WizardControl wizardControl;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormsWizard));
			this.picbeam = new System.Windows.Forms.PictureBox();
			this.piclogo2 = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// picbeam
			// 
			this.picbeam.Image = ((System.Drawing.Image)(resources.GetObject("picbeam.Image")));
			this.picbeam.Location = new System.Drawing.Point(184, 120);
			this.picbeam.Name = "picbeam";
			this.picbeam.TabIndex = 0;
			this.picbeam.TabStop = false;
			this.picbeam.Visible = false;
			// 
			// piclogo2
			// 
			this.piclogo2.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.piclogo2.Image = ((System.Drawing.Image)(resources.GetObject("piclogo2.Image")));
			this.piclogo2.Location = new System.Drawing.Point(184, 200);
			this.piclogo2.Name = "piclogo2";
			this.piclogo2.Size = new System.Drawing.Size(72, 64);
			this.piclogo2.TabIndex = 1;
			this.piclogo2.TabStop = false;
			this.piclogo2.Visible = false;
			// 
			// FormsWizard
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(542, 386);
			this.Controls.Add(this.piclogo2);
			this.Controls.Add(this.picbeam);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "FormsWizard";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Year-End Forms Wizard";
			this.Load += new System.EventHandler(this.FormsWizard_Load);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Closes the form whichever wizard button ended it.
		/// </summary>
		private void wcon_OnWizardQuit(object sender, WizardButton lastbutton)
		{
			this.Close();
		}

		private void FormsWizard_Load(object sender, System.EventArgs e)
		{
		}
	}
}
