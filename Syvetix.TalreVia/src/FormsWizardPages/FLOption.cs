/*
 * Wizard page offered when an existing FormsLite workspace matches the type and year. It stores
 * the user's choice of viewing or recreating the forms as "View" or "Load" in
 * FormsWizardState.formsLiteOption.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syvetix.GSUtils;

namespace Syvetix.TalreVia.FormsWizardPages {
    public class FLOption : WizardControl.WizardPage {
        IContainer components;
        RadioButton radView;
        RadioButton radLoad;
        Label label1;
        
      

        public FLOption() {
            InitializeComponent();
        }

        /// <summary>
        /// View starts checked. If neither button is checked the option keeps its previous value,
        /// and the page always allows leaving.
        /// </summary>
        public override bool WizLeavingPage(WizardControl.NavigationDirection nd) {
            FormsWizardState fws = (FormsWizardState)State;
            if (radLoad.Checked)
                fws.formsLiteOption = "Load";
            else if (radView.Checked)
                fws.formsLiteOption = "View";
            return true;
        }

        public override string WizGetHelp() {
            return "FLOption";
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.label1 = new Label();
            this.radView = new RadioButton();
            this.radLoad = new RadioButton();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new Point(16, 16);
            this.label1.Name = "label1";
            this.label1.Size = new Size(481, 54);
            this.label1.TabIndex = 0;
            this.label1.Text = "A previously-created workspace was found for the type and year you specified.  The forms are currently loaded into the FormsLite viewer.  ";
            // 
            // radView
            // 
            this.radView.AutoSize = true;
            this.radView.Checked = true;
            this.radView.Location = new Point(19, 86);
            this.radView.Name = "radView";
            this.radView.Size = new Size(181, 17);
            this.radView.TabIndex = 1;
            this.radView.TabStop = true;
            this.radView.Text = "View these forms using FormsLite";
            this.radView.UseVisualStyleBackColor = true;
            // 
            // radLoad
            // 
            this.radLoad.Location = new Point(19, 127);
            this.radLoad.Name = "radLoad";
            this.radLoad.Size = new Size(460, 48);
            this.radLoad.TabIndex = 2;
            this.radLoad.Text = "Recreate these forms on formsportal.example by pulling information from my accounting package.  Any changes made to the forms within FormsLite will not be imported into formsportal.example.";
            this.radLoad.UseVisualStyleBackColor = true;
            // 
            // FLOption
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.radLoad);
            this.Controls.Add(this.radView);
            this.Controls.Add(this.label1);
            this.Name = "FLOption";
            this.StateName = "FormsWizardState";
            this.WizDescription = "Load forms in FormsLite";
            this.WizTitle = "Year-End Forms";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
