/*
 * Collects a company name and EIN in a small fixed dialog. Continue hides the form only once both
 * boxes hold text, and the caller then reads the Company and EIN properties.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Syvetix.Registration;

namespace Syvetix.TalreVia
{
	public class TKOGatherInfo : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtCompany;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtEIN;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button btnContinue;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public string Company{get{return this.txtCompany.Text;}set{this.txtCompany.Text=value;}}
		/// <summary>
		/// The getter trims outer spaces and removes every hyphen, so " 12-3456789 " reads back as
		/// "123456789". The setter stores the text unchanged.
		/// </summary>
		public string EIN{get{return this.txtEIN.Text.Trim().Replace("-",String.Empty);}set{this.txtEIN.Text=value;}}

        private void InitVars(RegistrationInfo ri)
        {
        }

        private void InitVars()
        {
        }

		private void btnContinue_Click(object sender, System.EventArgs e)
		{
			if (txtCompany.Text.Length>0 && txtEIN.Text.Length>0)
				this.Hide();
			else
				MessageBox.Show("Please enter a value in each box.");
		}

		private void InitEvents()
		{
			this.btnContinue.Click+=new EventHandler(btnContinue_Click);
		}

		public TKOGatherInfo(RegistrationInfo ri)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.InitVars(ri);
			// Must follow InitializeComponent, which creates btnContinue; subscribing first would
			// dereference a null button.
			this.InitEvents();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.txtCompany = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtEIN = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.btnContinue = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(22, 76);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(160, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Enter the company name to use:";
			// 
			// txtCompany
			// 
			this.txtCompany.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.txtCompany.Location = new System.Drawing.Point(188, 76);
			this.txtCompany.Name = "txtCompany";
			this.txtCompany.Size = new System.Drawing.Size(149, 20);
			this.txtCompany.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(25, 118);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(154, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "Enter the EIN for this company:";
			// 
			// txtEIN
			// 
			this.txtEIN.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.txtEIN.Location = new System.Drawing.Point(188, 118);
			this.txtEIN.Name = "txtEIN";
			this.txtEIN.Size = new System.Drawing.Size(149, 20);
			this.txtEIN.TabIndex = 3;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(13, 13);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(324, 51);
			this.label3.TabIndex = 4;
			this.label3.Text = "In the boxes below, please provide the name and the EIN of the company that the f" +
				"orms you are currently uploading belong to.";
			// 
			// btnContinue
			// 
			this.btnContinue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnContinue.Location = new System.Drawing.Point(262, 155);
			this.btnContinue.Name = "btnContinue";
			this.btnContinue.Size = new System.Drawing.Size(75, 23);
			this.btnContinue.TabIndex = 5;
			this.btnContinue.Text = "&Continue";
			this.btnContinue.UseVisualStyleBackColor = true;
			// 
			// TKOGatherInfo
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(349, 190);
			this.Controls.Add(this.btnContinue);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.txtEIN);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtCompany);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TKOGatherInfo";
			this.ShowIcon = false;
			this.Text = "TKO Gather Company Information";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
