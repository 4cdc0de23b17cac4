/*
 * Wizard page that lists the online workspaces able to take the current forms and records the one
 * the user checks as the merge target. WizPerformPageAction fetches the candidates from the DMF
 * service into the checked list, and WizSetupPage writes the intro from the tax type, subtype and
 * year. WizLeavingPage stores the choice as formsetToAppend in FormsWizardState.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syvetix.GSUtils;
using Syvetix.WizardControl;

namespace Syvetix.TalreVia.FormsWizardPages {
    public class MergeFormsets : WizardPage {
        IContainer components;
        Label labIntro;
        CheckedListBox cklFormsets;

        public MergeFormsets() {
            InitializeComponent();
        }

        public override string WizGetHelp() {
            return "FormsMerge";
        }

        public override void WizSetupPage(NavigationDirection nd) {
            FormsWizardState fws = (FormsWizardState)State;
            // Expects fws.taxtype to be set. A subtype, when present, is appended after a space,
            // as in "W-2 <subtype>".
            string ttype = fws.taxtype.Replace("W2", "W-2");
            labIntro.Text = string.Format("Below is a listing of all workspaces that are currently loaded to formsportal.example that have {0} information from {1}.  The forms you are currently working with will be added to the formset you choose below.", ttype + (fws.subtype != null ? " " + fws.subtype : ""), fws.year);
        }

        public override bool WizLeavingPage(NavigationDirection nd) {
            // Several items may be checked, but only the first checked formset is used.
            if (cklFormsets.CheckedItems.Count == 0) {
                VisualUtils.ShowError("Please choose a target workspace for your forms.", "Must choose workspace");
                return false;
            }

            FormsWizardState fws = (FormsWizardState)State;

            // Clearing formsetToReplace makes appending and replacing exclusive.
            fws.formsetToReplace = 0;
            fws.formsetToAppend = ((GSClientSecurityCommon.DMFSecureService.WSFormsetInformation)cklFormsets.CheckedItems[0]).FormsetID;

            return true;
        }

        public override void WizPerformPageAction(NavigationDirection nd) {
            FormsWizardState fws = (FormsWizardState)State;
            GSClientSecurityCommon.DMFSecureService.DMFServiceSoapClient dmf = (GSClientSecurityCommon.DMFSecureService.DMFServiceSoapClient)fws.DMFService;
            // int.Parse throws if fws.year is not numeric.
            GSClientSecurityCommon.DMFSecureService.WSFormsetInformation[] wsfs = dmf.GetFormsetsThatCanAcceptMerge(fws.DMFWSKey, int.Parse(fws.year), fws.formtypeid, fws.ri.ParentCompanyID);
            // Items cannot be changed while a DataSource is bound, so it is cleared before
            // AddRange. The list is then rebound to the same array, showing FormsetName with
            // FormsetID as the value.
            cklFormsets.DataSource = null;
            cklFormsets.Items.AddRange(wsfs);
            cklFormsets.DataSource = wsfs;
            cklFormsets.DisplayMember = "FormsetName";
            cklFormsets.ValueMember = "FormsetID";
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.labIntro = new Label();
            this.cklFormsets = new CheckedListBox();
            this.SuspendLayout();
            // 
            // labIntro
            // 
            this.labIntro.Location = new Point(16, 16);
            this.labIntro.Name = "labIntro";
            this.labIntro.Size = new Size(462, 52);
            this.labIntro.TabIndex = 0;
            this.labIntro.Text = "Below is a listing of all formsets that are currently loaded onto yearendcopies.example for ";
            // 
            // cklFormsets
            // 
            this.cklFormsets.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.cklFormsets.FormattingEnabled = true;
            this.cklFormsets.Location = new Point(19, 71);
            this.cklFormsets.Name = "cklFormsets";
            this.cklFormsets.Size = new Size(468, 244);
            this.cklFormsets.TabIndex = 1;
            // 
            // MergeFormsets
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.cklFormsets);
            this.Controls.Add(this.labIntro);
            this.Name = "MergeFormsets";
            this.StateName = "FormsWizardState";
            this.WizDescription = "Choose destination workspace";
            this.WizTitle = "Year-End Forms";
            this.ResumeLayout(false);
        }
    }
}
