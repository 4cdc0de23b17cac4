/*
 * Wizard page that shows one radio button per company in fws.formsCompanyIDs and, on leaving,
 * copies the chosen company's ID and name into fws.ri. Each button keeps its CompanyInformation in
 * Tag, so leaving the page reads the choice back from the controls rather than from an index.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Syvetix.GSUtils;

namespace Syvetix.TalreVia.FormsWizardPages {
    public class PickCompanyID : WizardControl.WizardPage {
        IContainer components;

        Label label1;
        Label label2;
        FlowLayoutPanel flowCompanies;
   

        public PickCompanyID() {
            InitializeComponent();
        }
        
        public override string WizGetHelp() {
            return "PickCompanyForForms";
        }

        public override void WizSetupPage(WizardControl.NavigationDirection nd) {
            FormsWizardState fws = (FormsWizardState) State;
            this.Cursor = Cursors.WaitCursor;

            // Each label reads "<name> (EIN: <tax ID>)". None starts checked, so the user must
            // pick one.
            List<RadioButton> rads = new List<RadioButton>();
            foreach(CompanyInformation ci in fws.formsCompanyIDs) {
                RadioButton rad = new RadioButton();
                rad.Text = ci.TheirName + " (EIN: " + ci.TheirTaxID + ")";
                rad.Width = 480; //large enough to show a long name
                rad.Tag = ci;
                rads.Add(rad);
            }

            flowCompanies.SuspendLayout();
            // users were wondering where the divider was
            flowCompanies.BorderStyle = BorderStyle.FixedSingle;
            // Clearing first means a return to this page rebuilds the list instead of adding
            // duplicates.
            flowCompanies.Controls.Clear();
            flowCompanies.Controls.AddRange(rads.ToArray());
            flowCompanies.ResumeLayout();
            flowCompanies.AutoScroll = true;
            this.Cursor = Cursors.Default;
        }

        public override bool WizLeavingPage(WizardControl.NavigationDirection nd) {
            FormsWizardState fws = (FormsWizardState) State;

            // Radio buttons in one panel are mutually exclusive, so the first checked one is the
            // only one. Every control in the panel must be a RadioButton for this cast.
            foreach (RadioButton rad in flowCompanies.Controls) {
                if (rad.Checked) {
                    fws.ri.TheirID =((CompanyInformation) rad.Tag).TheirID ;
                    fws.ri.TheirCompanyName = ((CompanyInformation)rad.Tag).TheirName;
                    return true;
                }
            }

            // Reached when nothing is checked, including when the company list was empty.
            VisualUtils.ShowError("You must select a company before continuing.", "No Company Selected");
            return false;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PickCompanyID));
            this.label1 = new Label();
            this.label2 = new Label();
            this.flowCompanies = new FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.label1.Location = new Point(16, 8);
            this.label1.Name = "label1";
            this.label1.Size = new Size(472, 47);
            this.label1.TabIndex = 0;
            this.label1.Text = resources.GetString("label1.Text");
            // 
            // label2
            // 
            this.label2.Location = new Point(19, 55);
            this.label2.Name = "label2";
            this.label2.Size = new Size(249, 20);
            this.label2.TabIndex = 6;
            this.label2.Text = "Choose which company you wish to work with:";
            // 
            // flowCompanies
            // 
            this.flowCompanies.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.flowCompanies.AutoScroll = true;
            this.flowCompanies.FlowDirection = FlowDirection.TopDown;
            this.flowCompanies.Location = new Point(22, 78);
            this.flowCompanies.Name = "flowCompanies";
            this.flowCompanies.Size = new Size(466, 256);
            this.flowCompanies.TabIndex = 7;
            this.flowCompanies.WrapContents = false;
            // 
            // PickCompanyID
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.flowCompanies);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "PickCompanyID";
            this.StateName = "FormsWizardState";
            this.WizDescription = "Choose a Company";
            this.WizTitle = "Year-End Forms";
            this.ResumeLayout(false);
        }
    }
}
