/*
 * Wizard page shown when the chosen year-end forms are already online: it lets the user either
 * open them in a browser or mark the current formset for replacement. WizSetupPage fills the intro
 * and replace-option text from FormsWizardState, and asks the secure service whether the parent
 * company is registered to choose between two replace messages. WizLeavingPage clears the append
 * and replace formset IDs in the shared state and then records the choice, so later pages see at
 * most the replace ID set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syvetix.GSUtils;
using GSClientSecurityCommon;
using System.Diagnostics;

namespace Syvetix.TalreVia.FormsWizardPages {
    public class DMFOption : WizardControl.WizardPage {
        const string STR_REPLACEGOES = "Replace the forms loaded on Syvetix Online with the information currently in your accounting package. All changes made to forms currently on Syvetix Online will be lost. Since your company utilizes Syvetix Online Employee Services, you will use the Syvetix Online Connector in order to re-upload these forms.";
        const string SERVICE_PASSWORD = "YOUR_SERVICE_PASSWORD";

        IContainer components;
        Label label1;
        RadioButton radWork;
        RadioButton radReplace;

        public DMFOption() {
            InitializeComponent();
        }

        private void linkADminSignin_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {

        }

        public override string WizGetHelp() {
            return "WorkOrReplace";
        }

        /// <summary>
        /// Maps the accounting package to a display name. A name containing "Great" gives "Dynamics
        /// GP", one containing "Sol" gives "Dynamics SL", and ID 73 or 50 gives "eEmpAct". Any
        /// other non-blank name is used as is, and a null state or blank name keeps the generic
        /// phrase.
        /// </summary>
        private string GetAccountingPackageName(FormsWizardState fws) {
            string ap = "your accounting package";
            if (fws != null) {
                if (fws.ri.AccountingPackage.Name.ToString().Contains("Great"))
                    ap = "Dynamics GP";
                else if (fws.ri.AccountingPackage.Name.ToString().Contains("Sol"))
                    ap = "Dynamics SL";
                else if (fws.ri.AccountingPackage.ID == 73 ||
                         fws.ri.AccountingPackage.ID == 50)
                    ap = "eEmpAct";
                else if (fws.ri.AccountingPackage.Name.ToString().Trim().Length > 0)
                    ap = fws.ri.AccountingPackage.Name.ToString();
            }
            return ap;
        }

        public override void WizSetupPage(WizardControl.NavigationDirection nd) {
            Logger.WriteToLog("DMFOption SetupPage");
            base.WizSetupPage(nd);

            FormsWizardState fws = (FormsWizardState) State;
            // For taxtype "W2" this yields "W-2 " with a trailing space, so the format below reads
            // "Your <year> W-2 forms ...". A null year or taxtype just drops that word.
            string ttype = fws.taxtype != null ? fws.taxtype.Replace("W2", "W-2") + " " : "";
            label1.Text = string.Format("Your {0}{1}forms have already been uploaded to formsportal.example for administration.", fws.year != null ? fws.year + " " : "", ttype);

            string strReplace = string.Format("Replace the year-end forms loaded on formsportal.example with the information currently in {0}.  All changes made to forms on formsportal.example and history of any actions will be lost.", fws.AccountingPackageName);
            // must first check if the company id is registered to an ICenter company
            bool wasRegistered = false;
            // Any failure of the lookup is swallowed, leaving wasRegistered false and the generic
            // replace text.
            try {
                wasRegistered = ((GSClientSecurityCommon.GSSecureService.GSSecureServiceSoapClient)MainForm.oldGsService).GetCompanyApplicationInfos(SERVICE_PASSWORD, fws.ri.ParentCompanyID).Length > 0;
            }catch {}
            // The paystub check is only called when the tax type contains "W2" and the company was
            // registered. All three conditions must hold for the longer message.
            if (fws.taxtype != null && fws.taxtype.Contains("W2") & wasRegistered &&
                !((GSClientSecurityCommon.GSSecureService.GSSecureServiceSoapClient)MainForm.oldGsService).IsThirdPartyPaystubClient(SERVICE_PASSWORD, fws.ri.ParentCompanyID))
                strReplace = STR_REPLACEGOES;

            radReplace.Text = strReplace;

            radReplace.Visible = true;
            radWork.Visible = true;
        }

        /// <summary>
        /// Zeroes both formset IDs first so a choice from an earlier visit cannot linger. Working
        /// online returns true only if the browser launches, and replacing copies formsetID into
        /// formsetToReplace.
        /// </summary>
        public override bool WizLeavingPage(WizardControl.NavigationDirection nd) {
            FormsWizardState fws = (FormsWizardState) State;
            fws.formsetToAppend = 0;
            fws.formsetToReplace = 0;
            Logger.WriteToLog("I have DMFOption fws");
            if (radWork.Checked) {
            try { 
                // Year and company ID are URL-encoded as query values.
                Process.Start("iexplore", "https://www.formsportal.example/YEF/default.aspx?Year=" + System.Web.HttpUtility.UrlEncode(fws.year) + "&TCID=" + System.Web.HttpUtility.UrlEncode(fws.ri.TheirID));
                return true;
            } catch {
                VisualUtils.ShowError("The SyvetixOnline page could not be launched.  Please start a web browser and visit http://www.formsportal.example/.", "Error launching website");
            }
            return false; 
            } else if (radReplace.Checked)
                fws.formsetToReplace = fws.formsetID;
            Logger.WriteToLog("Returning from DMFOption2");
            return true;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.label1 = new Label();
            this.radWork = new RadioButton();
            this.radReplace = new RadioButton();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new Point(16, 16);
            this.label1.Name = "label1";
            this.label1.Size = new Size(454, 47);
            this.label1.TabIndex = 0;
            this.label1.Text = "The forms you have selected have already been loaded to formsportal.example for administration.  ";
            // 
            // radWork
            // 
            this.radWork.AutoSize = true;
            this.radWork.CheckAlign = ContentAlignment.TopLeft;
            this.radWork.Checked = true;
            this.radWork.Location = new Point(22, 67);
            this.radWork.Name = "radWork";
            this.radWork.Size = new Size(280, 17);
            this.radWork.TabIndex = 4;
            this.radWork.TabStop = true;
            this.radWork.Text = "Work with these forms through formsportal.example";
            this.radWork.TextAlign = ContentAlignment.TopLeft;
            this.radWork.UseVisualStyleBackColor = true;
            this.radWork.Visible = false;
            // 
            // radReplace
            // 
            this.radReplace.CheckAlign = ContentAlignment.TopLeft;
            this.radReplace.Location = new Point(22, 105);
            this.radReplace.Name = "radReplace";
            this.radReplace.Size = new Size(448, 77);
            this.radReplace.TabIndex = 5;
            this.radReplace.Text = "Replace the forms loaded on formsportal.example with the information currently in your accounting package.  All changes made to forms online and history of any actions will be lost.";
            this.radReplace.TextAlign = ContentAlignment.TopLeft;
            this.radReplace.TextImageRelation = TextImageRelation.TextBeforeImage;
            this.radReplace.UseVisualStyleBackColor = true;
            this.radReplace.Visible = false;
            // 
            // DMFOption
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.radReplace);
            this.Controls.Add(this.radWork);
            this.Controls.Add(this.label1);
            this.Name = "DMFOption";
            this.StateName = "FormsWizardState";
            this.WizDescription = "Work with a current formset";
            this.WizTitle = "Year-End Forms";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
