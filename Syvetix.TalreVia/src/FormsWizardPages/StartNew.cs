/*
 * Sets up the wizard page where year-end tax forms either go into a new formset or are merged into
 * an existing one. WizSetupPage reads the shared FormsWizardState and asks the old service whether
 * to show a fee and how much it is. It then asks DMFService which formsets can accept a merge and
 * hides both choices when none can. WizLeavingPage writes the user's choices back into the same
 * state object and logs them. The consent-only checkbox and its help link start hidden and are
 * enabled only while the new-formset option is checked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syvetix.GSUtils;
using Syvetix.WizardControl;
using GSClientSecurityCommon.DMFSecureService;

namespace Syvetix.TalreVia.FormsWizardPages
{
	public class StartNew : WizardPage
	{
		#region Designer Code - Windows Form Designer generated code
        private IContainer components = null;
		private Label labInstructions; 
		private RadioButton radNewFormset; 
		private RadioButton radMerge;
        private CheckBox ckCensus;
        private Label labCharges;
        private LinkLabel linkHelpConsentOnly;

        /// <summary>
        /// components is disposed only when it is non-null and disposal is explicit; base disposal
        /// always runs afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labInstructions = new System.Windows.Forms.Label();
            this.radNewFormset = new System.Windows.Forms.RadioButton();
            this.radMerge = new System.Windows.Forms.RadioButton();
            this.ckCensus = new System.Windows.Forms.CheckBox();
            this.labCharges = new System.Windows.Forms.Label();
            this.linkHelpConsentOnly = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // labInstructions
            // 
            this.labInstructions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labInstructions.Location = new System.Drawing.Point(16, 16);
            this.labInstructions.Name = "labInstructions";
            this.labInstructions.Size = new System.Drawing.Size(470, 44);
            this.labInstructions.TabIndex = 0;
            this.labInstructions.Text = "These forms are currently not available on SyvetixOnline.com.  This wizard will guide you through the process of collecting and uploading your forms.";
            // 
            // radNewFormset
            // 
            this.radNewFormset.AutoSize = true;
            this.radNewFormset.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.radNewFormset.Checked = true;
            this.radNewFormset.Location = new System.Drawing.Point(37, 100);
            this.radNewFormset.Name = "radNewFormset";
            this.radNewFormset.Size = new System.Drawing.Size(198, 17);
            this.radNewFormset.TabIndex = 1;
            this.radNewFormset.TabStop = true;
            this.radNewFormset.Text = "Load these forms into a new Formset";
            this.radNewFormset.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.radNewFormset.UseVisualStyleBackColor = true;
            this.radNewFormset.CheckedChanged += new System.EventHandler(this.radNewFormset_CheckedChanged);
            // 
            // radMerge
            // 
            this.radMerge.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radMerge.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.radMerge.Location = new System.Drawing.Point(37, 138);
            this.radMerge.Name = "radMerge";
            this.radMerge.Size = new System.Drawing.Size(431, 50);
            this.radMerge.TabIndex = 2;
            this.radMerge.TabStop = true;
            this.radMerge.Text = "These forms belong to the same company (same Employer Identification Number and Tax ID) as another workspace that I've already created.  Please merge these forms into another workspace.";
            this.radMerge.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.radMerge.UseVisualStyleBackColor = true;
            // 
            // ckCensus
            // 
            this.ckCensus.AutoSize = true;
            this.ckCensus.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.ckCensus.Location = new System.Drawing.Point(53, 118);
            this.ckCensus.Name = "ckCensus";
            this.ckCensus.Size = new System.Drawing.Size(211, 17);
            this.ckCensus.TabIndex = 4;
            this.ckCensus.Text = "Post these forms in 'consent only' mode";
            this.ckCensus.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.ckCensus.UseVisualStyleBackColor = true;
            this.ckCensus.Visible = false;
            // 
            // labCharges
            // 
            this.labCharges.AutoSize = true;
            this.labCharges.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labCharges.Location = new System.Drawing.Point(16, 74);
            this.labCharges.Name = "labCharges";
            this.labCharges.Size = new System.Drawing.Size(344, 13);
            this.labCharges.TabIndex = 5;
            this.labCharges.Text = "There is a small fee for each form uploaded to SyvetixOnline.com.";
            // 
            // linkHelpConsentOnly
            // 
            this.linkHelpConsentOnly.AutoSize = true;
            this.linkHelpConsentOnly.Location = new System.Drawing.Point(290, 119);
            this.linkHelpConsentOnly.Name = "linkHelpConsentOnly";
            this.linkHelpConsentOnly.Size = new System.Drawing.Size(71, 13);
            this.linkHelpConsentOnly.TabIndex = 6;
            this.linkHelpConsentOnly.TabStop = true;
            this.linkHelpConsentOnly.Text = "(What's this?)";
            this.linkHelpConsentOnly.Visible = false;
            this.linkHelpConsentOnly.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkHelpConsentOnly_LinkClicked);
            // 
            // StartNew
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.linkHelpConsentOnly);
            this.Controls.Add(this.labCharges);
            this.Controls.Add(this.ckCensus);
            this.Controls.Add(this.radMerge);
            this.Controls.Add(this.radNewFormset);
            this.Controls.Add(this.labInstructions);
            this.Name = "StartNew";
            this.StateName = "FormsWizardState";
            this.WizDescription = "Create a new Formset";
            this.WizTitle = "Year-End Forms";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
		#endregion

		public StartNew()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Can run more than once for the same page instance, so the labels must tolerate being set
		/// again; the Contains guard below relies on this.
		/// </summary>
		public override void WizSetupPage(NavigationDirection nd)
		{
			FormsWizardState s = (FormsWizardState)State;
            // this is useful to do any framework related stuff in here 
            Application.DoEvents(); // required to catch up if arriving directly from login

            // get whether software is free
            bool softwareFree = MainForm.oldGsService.GetSoftwareFeeVisible("YOUR_SERVICE_KEY", s.ri.AccountingPackage.ID); //old service doesnt track not free apps, we only use this for Filer

            // This is only the default: when the flag is true, the fee lookup below may show or
            // hide the label again.
            labCharges.Visible = softwareFree;

			// Only the W2 tax type gets custom wording; Replace turns "W2" into "W-2" for display,
			// so the text reads "your <year> W-2 forms".
			if(s.taxtype=="W2")
			{
				string taxname = s.taxtype.Replace("W2", "W-2");
				labInstructions.Text = "You have not yet uploaded your " + s.year + " " + taxname + " forms to SyvetixOnline.com.  This wizard will guide you through the upload process.";
			}

			// set up the charges label
            if (softwareFree)
            {
                //see if yearend forms costs money
                try
                {
                    // int.Parse throws on a non-numeric year, and that lands in the catch below
                    // like a service failure.
                    decimal fee = MainForm.oldGsService.GetDMFTaxFormUploadOrConsentFeeCost("YOUR_SERVICE_KEY", s.ri.AccountingPackage.ID, int.Parse(s.year));
                    if (fee != 0)
                    {
                        //the amount for uploads costs so charge it
                        labCharges.Visible = true;
                        // The "c" format uses the current culture's currency, so under en-US a fee
                        // of 0.5 prints as "$0.50".
                        labCharges.Text = "There is a " + fee.ToString("c") + " fee for each form uploaded to SyvetixOnline.com.";
                    }
                    else
                        labCharges.Visible = false; //nothing set so dont charge
                }
                catch (Exception ex)
                {
                    // After a failure the label keeps the visibility set above and its designer
                    // text.
                    Logger.WriteToLog("Unable to get exact cost of DMF consent or upload by from WS' 'GetDMFTaxFormUploadOrConsentFeeCost' passing in " + s.ri.AccountingPackage.ID.ToString() + "," + s.year, ex);
                }
            }

            DMFService ws = new DMFService();
			
			bool noFormsetsToAppendTo = false;
			radNewFormset.Text = "Upload these forms into a new formset on SyvetixOnline.com";


			//get some formset info
			WSFormsetInformation[] formsetsThatCanAcceptMerge = null;
            try
            {
                // A failure leaves the array null, which the check below treats the same as
                // finding no formsets.
                formsetsThatCanAcceptMerge = ws.GetFormsetsThatCanAcceptMerge(s.DMFWSKey, int.Parse(s.year), s.formtypeid, s.ri.ParentCompanyID);
            }
            catch (Exception ex)
            {
                Logger.WriteToLog("Unable to get formset information: " + ex.Message);
            }

			//determine if there are any formsets to append to...
			if(formsetsThatCanAcceptMerge!=null && formsetsThatCanAcceptMerge.Length > 0)
			{
				// Without the combine option, only a formset that already exists for this company
				// counts as a merge target.
				if(!s.showCombineCompaniesOption)
				{
					//only append to this companies formsets
					int ikExistentFormset = ws.GetExistentFormset(s.DMFWSKey, int.Parse(s.year), s.formtypeid, s.ri.TheirID, s.ri.ParentCompanyID);
					// A returned id of zero means this company has no formset to append to.
					if(ikExistentFormset == 0)
					{
						//there is no existent formset we can append to
						noFormsetsToAppendTo = true;
					}
				}
				else
				{
					//allowing wizard to combine all your companies under one... simply use the formsetsThatCanAcceptMerge to determine whether wizard has to append or not
					WSFormsetInformation[] fsi = ws.GetFormsetsThatCanAcceptMerge(s.DMFWSKey, int.Parse(s.year), s.formtypeid,  s.ri.ParentCompanyID);
					if(fsi == null || fsi.Length == 0)
					{
						//there is no existent formset we can append to
						noFormsetsToAppendTo = true;
					}
				}
			}
			else
			{
				//no formsets were found at all
				noFormsetsToAppendTo = true;
			}
			
			//update UI if needed
			if(noFormsetsToAppendTo)
			{
				// radNewFormset stays Checked from the designer, so leaving the page records a new
				// formset.
				radMerge.Visible = false;
				radNewFormset.Visible = false;

				string additionalText = " Click Next to start uploading forms to a new formset.";
				// Stops the hint from being added a second time when the page is set up again.
				if(!labInstructions.Text.Contains(additionalText))
				{
					labInstructions.Text = labInstructions.Text + " Click Next to start uploading forms to a new formset.";
				}
			}
			else
			{
				// Even when formsets exist, merging is offered only if the combine option is on.
				radMerge.Visible = s.showCombineCompaniesOption;
			}

            // Keeps the two options visible together whenever merging is offered.
            if (radMerge.Visible)
                radNewFormset.Visible = true;
		}

		public override string WizGetHelp()
		{
			return "FormsStartNew";
		}

		public override bool WizLeavingPage(NavigationDirection nd)
		{
			FormsWizardState s = (FormsWizardState)State;
            // Nothing in this code makes ckCensus visible, so this reads whatever Checked value
            // the checkbox holds.
            s.isCensus = ckCensus.Checked;
            s.formsetToReplace = 0;
			// A merge choice counts only when it is visible, so a hidden radMerge with a leftover
			// Checked value still gives 0.
			s.formsetToAppend = (radMerge.Visible && radMerge.Checked)? 1 : 0;	//zero means nothing in it, 1 means merge into an existent formset...

            if (radMerge.Checked)
            {
                Logger.WriteToLog("User chose to merge these forms into another formset.");
            }
            else
            {
                Logger.WriteToLog("User chose to make a new formset out of these forms.");
            }

            if (s.isCensus)
            {
                Logger.WriteToLog("User chose to post these forms in consent-only mode.");
            }

			return true;
		}

        private void linkHelpConsentOnly_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            WebUtils.ShowWebPopup("If the calendar year has not yet ended but you wish to allow your recipients to consent to receive their forms electronically, you may upload census information in consent-only mode.  This will send only basic information about your recipients to SyvetixOnline.com.  Your recipients will be able to log in and agree to receive their form electronically once it is posted after the end of the year.  Recipients will still be able to receive their forms electronically when you upload your forms at the end of the year; consent-only mode simply allows consent to be provided at an earlier date.", "Consent-Only Mode", true, false, "Consent", true, new System.Drawing.Size(470, 240));
        }

        private void radNewFormset_CheckedChanged(object sender, EventArgs e)
        {
            // The chained assignment gives both controls radNewFormset's Checked value, so
            // choosing merge disables them.
            ckCensus.Enabled = linkHelpConsentOnly.Enabled = radNewFormset.Checked;
        }
	}
}
