/*
 * A wizard page for the year-end forms wizard offering two radio choices: create a new workspace
 * from the current company ID, or replace the existing one. The wizard hands the page its shared
 * state through WizLoadState, which casts it to FormsWizardState. On leaving, the create-new
 * choice zeroes the state's append and replace formset values and saves the state, while the
 * replace choice leaves the state untouched. Leaving is never blocked.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syvetix.WizardControl;
using Syvetix.GSUtils;

namespace Syvetix.TalreVia.FormsWizardPages
{
	/// <summary>
	/// Summary description for DMFNewReplaceOption.
	/// </summary>
	public class DMFNewReplaceOption : Syvetix.WizardControl.WizardPage
	{
        private FormsWizardState fws;
        private System.Windows.Forms.GroupBox gbNewReplace;
        private System.Windows.Forms.RadioButton rbReplace;
        private System.Windows.Forms.RadioButton rbCreateNew;
        private System.Windows.Forms.Label label1;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public DMFNewReplaceOption()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            StateName = "FormsWizardState"; 
		}

        public override void WizSetupPage(NavigationDirection nd)
        {
            // Runs on every arrival, whichever direction, so an earlier choice is reset to
            // create-new.
            rbCreateNew.Checked = true;
        }

        public override void WizLoadState(WizardState state)
        {
            fws = (FormsWizardState)state;
        }

        public override bool WizLeavingPage(NavigationDirection nd)
        {
            if (rbCreateNew.Checked)
            {
                if (fws != null)
                {
                    // Both values are cleared together so neither an append nor a replace target
                    // survives.
                    fws.formsetToAppend = fws.formsetToReplace = 0;
                    Logger.WriteToLog("Saving state in DMFNewReplaceOption");
                    fws.SaveState();
                }
                else
                {
                    // Reached when WizLoadState has not supplied a state before leaving; the
                    // change is only logged.
                    Logger.WriteToLog("Unable to change the Append/Replace bits to create new formset with new companyid");
                }
            }
            return true;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            this.gbNewReplace = new System.Windows.Forms.GroupBox();
            this.rbReplace = new System.Windows.Forms.RadioButton();
            this.rbCreateNew = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.gbNewReplace.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbNewReplace
            // 
            this.gbNewReplace.Controls.Add(this.rbReplace);
            this.gbNewReplace.Controls.Add(this.rbCreateNew);
            this.gbNewReplace.Location = new System.Drawing.Point(60, 62);
            this.gbNewReplace.Name = "gbNewReplace";
            this.gbNewReplace.Size = new System.Drawing.Size(341, 169);
            this.gbNewReplace.TabIndex = 1;
            this.gbNewReplace.TabStop = false;
            this.gbNewReplace.Text = "DMF Options";
            // 
            // rbReplace
            // 
            this.rbReplace.AutoSize = true;
            this.rbReplace.Location = new System.Drawing.Point(27, 100);
            this.rbReplace.Name = "rbReplace";
            this.rbReplace.Size = new System.Drawing.Size(259, 30);
            this.rbReplace.TabIndex = 1;
            this.rbReplace.TabStop = true;
            this.rbReplace.Text = "I would like to replace my existing workspace with the\r\nworkspace from the current" +
                " company ID.";
            this.rbReplace.UseVisualStyleBackColor = true;
            // 
            // rbCreateNew
            // 
            this.rbCreateNew.AutoSize = true;
            this.rbCreateNew.Location = new System.Drawing.Point(27, 41);
            this.rbCreateNew.Name = "rbCreateNew";
            this.rbCreateNew.Size = new System.Drawing.Size(274, 30);
            this.rbCreateNew.TabIndex = 0;
            this.rbCreateNew.TabStop = true;
            this.rbCreateNew.Text = "I would like to create a new workspace using the current\r\ncompany ID.";
            this.rbCreateNew.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(44, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(212, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Please choose one of the following options:";
            // 
            // DMFNewReplaceOption
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.gbNewReplace);
            this.Name = "DMFNewReplaceOption";
            this.WizDescription = "DMF Options";
            this.WizTitle = "Year-End Forms";
            this.gbNewReplace.ResumeLayout(false);
            this.gbNewReplace.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
