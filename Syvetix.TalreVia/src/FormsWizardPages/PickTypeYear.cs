/*
 * First wizard page for year-end forms. It offers the form types behind the filer's supported
 * forms and the last four tax years, then writes the choice into the shared FormsWizardState.
 * WizSetupPage builds both drop-down lists the first time the page is shown, using the state's
 * supportedForms and today's date. WizLeavingPage refuses to move on until both lists have a
 * selection, then copies the form type id, tax type, subtype and year into the state. Each form
 * type entry is a FormTypeItem made from one FormTypes row; it shows the row's name and carries
 * the values copied on leaving.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syvetix.GSUtils;

namespace Syvetix.TalreVia.FormsWizardPages {
    /// <summary>
    /// First page of the forms wizard: the form type, among the filer's supported forms, and the
    /// tax year. On leaving, the choice is copied into the state's year, formtypeid, taxtype and
    /// subtype.
    /// </summary>
    public class PickTypeYear : WizardControl.WizardPage {
        IContainer components;
        Label label1;
        Label label2;
        Label label3;
        ComboBox cbFormType;
        ComboBox cbYear;

        /// <summary>
        /// The forms a supported form stands for: supported form, form type id, tax type, sub type,
        /// name shown. A supported form missing here is offered under its own name.
        /// </summary>
        static readonly string[][] FormTypes = {
            new[] { "W2", "W2", "W2", null, "W-2" },
            new[] { "W2GU", "W2GU", "W2", "GU", "W-2GU (Guam)" },
            new[] { "W2PR", "W2PR", "W2", "PR", "W-2PR (Puerto Rico)" },
            new[] { "1099", "1099-MISC", "1099", "MISC", "1099-MISC" },
            new[] { "1099", "1099-NEC", "1099", "NEC", "1099-NEC" },
            new[] { "1099", "1099-INT", "1099", "INT", "1099-INT" },
            new[] { "1099", "1099-DIV", "1099", "DIV", "1099-DIV" },
            new[] { "1099", "1099-R", "1099", "R", "1099-R" },
            new[] { "1095C", "1095C", "1095", "C", "1095-C" },
        };

        public PickTypeYear() {
            InitializeComponent();
        }

        public override string WizGetHelp() {
            return "FormsPickTypeYear";
        }

        /// <summary>
        /// Runs each time the page is shown, in either direction. State must be a FormsWizardState,
        /// or the cast throws.
        /// </summary>
        public override void WizSetupPage(WizardControl.NavigationDirection nd) {
            FormsWizardState fws = (FormsWizardState) State;

            // The lists are built once, so a return visit keeps the choice made.
            if (cbFormType.Items.Count == 0) {
                // Every FormTypes row whose first column equals the supported form is added. So
                // "1099" gives five entries, MISC through R in table order, while "W2" gives one.
                // The list follows the order of supportedForms.
                foreach (object supported in fws.supportedForms) {
                    bool known = false;
                    foreach (string[] ft in FormTypes) {
                        if (ft[0] == (string) supported) {
                            cbFormType.Items.Add(new FormTypeItem(ft));
                            known = true;
                        }
                    }
                    // A supported form with no matching row becomes its own entry: "ABC" gets form
                    // type id, tax type and name "ABC" and a null subtype.
                    if (!known) {
                        cbFormType.Items.Add(new FormTypeItem(new[] { (string) supported, (string) supported, (string) supported, null, (string) supported }));
                    }
                }
                // With no supported forms nothing is selected, and WizLeavingPage then stops the
                // user.
                if (cbFormType.Items.Count > 0) {
                    cbFormType.SelectedIndex = 0;
                }
            }

            // In year Y the list reads Y, Y-1, Y-2, Y-3, newest first, and Y-1 is preselected.
            if (cbYear.Items.Count == 0) {
                // This year and the three before it; the year just ended is the usual choice.
                for (int year = DateTime.Today.Year; year >= DateTime.Today.Year - 3; year--) {
                    cbYear.Items.Add(year.ToString());
                }
                cbYear.SelectedItem = (DateTime.Today.Year - 1).ToString();
            }
        }

        public override bool WizLeavingPage(WizardControl.NavigationDirection nd) {
            FormsWizardState fws = (FormsWizardState) State;
            FormTypeItem item = cbFormType.SelectedItem as FormTypeItem;

            // The check ignores the navigation direction, so leaving by Back also needs both
            // choices made.
            if (item == null || cbYear.SelectedItem == null) {
                VisualUtils.ShowError("You must select a form type and a year before continuing.", "No Form Type Selected");
                return false;
            }

            fws.formtypeid = item.FormTypeID;
            fws.taxtype = item.TaxType;
            fws.subtype = item.SubType;
            // The year is kept as the text shown in the list, not as a number.
            fws.year = (string) cbYear.SelectedItem;
            return true;
        }

        /// <summary>A form type as the list shows it.</summary>
        class FormTypeItem {
            public readonly string FormTypeID;
            public readonly string TaxType;
            public readonly string SubType;
            readonly string name;

            /// <summary>
            /// Reads columns 1 to 4 of a FormTypes row; column 0 serves only to match the supported
            /// form in WizSetupPage.
            /// </summary>
            public FormTypeItem(string[] formType) {
                FormTypeID = formType[1];
                TaxType = formType[2];
                SubType = formType[3];
                name = formType[4];
            }

            /// <summary>
            /// The combo box displays each item by this text.
            /// </summary>
            public override string ToString() {
                return name;
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both lists use DropDownList, so only the entries built in WizSetupPage can be chosen.
        /// StateName names the same type that State is cast to in this page.
        /// </summary>
        private void InitializeComponent() {
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.cbFormType = new ComboBox();
            this.cbYear = new ComboBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.label1.Location = new Point(16, 16);
            this.label1.Name = "label1";
            this.label1.Size = new Size(472, 44);
            this.label1.TabIndex = 0;
            this.label1.Text = "This wizard will guide you through creating your year-end forms and uploading them to formsportal.example.  Choose the type of forms and the tax year to work with.";
            // 
            // label2
            // 
            this.label2.Location = new Point(19, 78);
            this.label2.Name = "label2";
            this.label2.Size = new Size(80, 20);
            this.label2.TabIndex = 1;
            this.label2.Text = "Form type:";
            // 
            // cbFormType
            // 
            this.cbFormType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbFormType.Location = new Point(105, 75);
            this.cbFormType.Name = "cbFormType";
            this.cbFormType.Size = new Size(200, 21);
            this.cbFormType.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.Location = new Point(19, 112);
            this.label3.Name = "label3";
            this.label3.Size = new Size(80, 20);
            this.label3.TabIndex = 3;
            this.label3.Text = "Tax year:";
            // 
            // cbYear
            // 
            this.cbYear.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbYear.Location = new Point(105, 109);
            this.cbYear.Name = "cbYear";
            this.cbYear.Size = new Size(100, 21);
            this.cbYear.TabIndex = 4;
            // 
            // PickTypeYear
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.cbYear);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cbFormType);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "PickTypeYear";
            this.StateName = "FormsWizardState";
            this.WizDescription = "Choose a Form Type and Year";
            this.WizTitle = "Year-End Forms";
            this.ResumeLayout(false);
        }
    }
}
