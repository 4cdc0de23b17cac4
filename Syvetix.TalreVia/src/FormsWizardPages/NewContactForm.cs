/*
 * Collects a new contact's name, email, phone, optional title and password, checks them locally,
 * then sends them through the wizard state's DMF service with its key and the parent company ID.
 * The save handler is the only path to an OK result and Cancel sets Cancel. The form hides its
 * control box, so the two buttons are the intended way out. Validation and service errors show a
 * message and leave the dialog open for correction.
 */
using Syvetix.GSUtils;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syvetix.TalreVia.FormsWizardPages {
    /// <summary>
    /// Modal dialog adding a contact to the parent company. DialogResult becomes OK only when the
    /// service returns null.
    /// </summary>
    public class NewContactForm : Form {
        /// <summary>
        /// Supplies the service client, its key and the parent company ID for the save. It is
        /// stored without a null check, so a null state fails only at the service call, where the
        /// catch turns it into the generic failure message.
        /// </summary>
        FormsWizardState fws;

        IContainer components;
        Button bSave;
        Button bCancel;
        Label label1;
        Label label2;
        Label label3;
        Label label4;
        Label label5;
        Label label6;
        TextBox tbName;
        TextBox tbEmail;
        TextBox tbPhone;
        TextBox tbTitle;
        /// <summary>
        /// The password comparison is exact, so trailing spaces in one box and not the other count
        /// as a mismatch.
        /// </summary>
        TextBox tbPassword;
        TextBox tbPasswordConfirm;

        public NewContactForm(FormsWizardState fws) {
            InitializeComponent();

            this.fws = fws;
        }

        private void bCancel_Click(object sender, EventArgs e) {
            // Assigning DialogResult closes the form when it was opened with ShowDialog.
            DialogResult = DialogResult.Cancel;
        }

        private void bSave_Click(object sender, EventArgs e) {
            // Checks run in order, and the first failure shows a message and keeps the dialog
            // open. Two blank passwords pass the match check and fail the next one. Title is the
            // only optional field.
            if (tbPassword.Text != tbPasswordConfirm.Text) {
                VisualUtils.ShowError("Your password and confirm password must match.", "Cannot Add Contact");
                return;
            }

            if (tbPassword.Text.Trim() == String.Empty) {
                VisualUtils.ShowError("You must enter a password.", "Cannot Add Contact");
                return;
            }

            if (tbName.Text.Trim() == String.Empty) {
                VisualUtils.ShowError("You must enter a name.", "Cannot Add Contact");
                return;
            }

            if (tbEmail.Text.Trim() == String.Empty) {
                VisualUtils.ShowError("You must enter an email.", "Cannot Add Contact");
                return;
            }

            if (tbPhone.Text.Trim() == String.Empty) {
                VisualUtils.ShowError("You must enter a phone number.", "Cannot Add Contact");
                return;
            }

            // The catch swallows exceptions, so the cursor is always reset below.
            Cursor = Cursors.WaitCursor;
            string result = null;
            try {
                // Fields are sent untrimmed, so spaces around text that passed the checks above
                // reach the service as typed, and an empty title goes as an empty string.
                result = ((GSClientSecurityCommon.DMFSecureService.DMFServiceSoapClient)fws.DMFService).AddContact(fws.DMFWSKey, fws.ri.ParentCompanyID, tbName.Text, tbEmail.Text, tbPhone.Text, tbTitle.Text, tbPassword.Text);
            }
            catch (Exception err) {
                Logger.WriteToLog(err,"Error while trying to add a contact.");
                // The prefix makes the "Exception" test below match, so a caught failure shows the
                // generic message unless its text also contains "not unique", which is checked
                // first.
                result = "Exception: " + err.Message;
            }

            Cursor = Cursors.Default;
            // A non-null result is error text from the service or the catch above. "not unique"
            // means a duplicate email, and text with "Exception" becomes a generic message. Any
            // other text is shown as-is, and the dialog stays open.
            if (result != null) {
                if (result.Contains("not unique")) {
                    Logger.WriteToLog("Error while adding new contact: " + result);
                    VisualUtils.ShowError("A contact with this email has already been saved. Only unique contacts can be added.", "Cannot add Contact");
                }
                else if (result.Contains("Exception")) {
                    Logger.WriteToLog("Error while adding new contact: " + result);
                    VisualUtils.ShowError("This contact could not be added.", "Cannot add Contact");
                }
                else {
                    VisualUtils.ShowError(result, "Cannot add Contact");
                }

            }
            else
                DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Save has tab index 0, Cancel 1 and the text boxes 8 to 13, so tabbing reaches the
        /// buttons before the fields.
        /// </summary>
        private void InitializeComponent() {
            this.bSave = new Button();
            this.bCancel = new Button();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.label6 = new Label();
            this.tbName = new TextBox();
            this.tbEmail = new TextBox();
            this.tbPhone = new TextBox();
            this.tbTitle = new TextBox();
            this.tbPassword = new TextBox();
            this.tbPasswordConfirm = new TextBox();
            this.SuspendLayout();
            // 
            // bSave
            // 
            this.bSave.Location = new Point(119, 207);
            this.bSave.Name = "bSave";
            this.bSave.Size = new Size(75, 23);
            this.bSave.TabIndex = 0;
            this.bSave.Text = "Save";
            this.bSave.UseVisualStyleBackColor = true;
            this.bSave.Click += new EventHandler(this.bSave_Click);
            // 
            // bCancel
            // 
            this.bCancel.Location = new Point(200, 207);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new Size(75, 23);
            this.bCancel.TabIndex = 1;
            this.bCancel.Text = "Cancel";
            this.bCancel.UseVisualStyleBackColor = true;
            this.bCancel.Click += new EventHandler(this.bCancel_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(68, 20);
            this.label1.Name = "label1";
            this.label1.Size = new Size(35, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Name";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(71, 50);
            this.label2.Name = "label2";
            this.label2.Size = new Size(32, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Email";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(65, 80);
            this.label3.Name = "label3";
            this.label3.Size = new Size(38, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Phone";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(76, 110);
            this.label4.Name = "label4";
            this.label4.Size = new Size(27, 13);
            this.label4.TabIndex = 5;
            this.label4.Text = "Title";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(50, 140);
            this.label5.Name = "label5";
            this.label5.Size = new Size(53, 13);
            this.label5.TabIndex = 6;
            this.label5.Text = "Password";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(12, 170);
            this.label6.Name = "label6";
            this.label6.Size = new Size(91, 13);
            this.label6.TabIndex = 7;
            this.label6.Text = "Confirm Password";
            // 
            // tbName
            // 
            this.tbName.Location = new Point(119, 17);
            this.tbName.Name = "tbName";
            this.tbName.Size = new Size(214, 20);
            this.tbName.TabIndex = 8;
            // 
            // tbEmail
            // 
            this.tbEmail.Location = new Point(119, 47);
            this.tbEmail.Name = "tbEmail";
            this.tbEmail.Size = new Size(214, 20);
            this.tbEmail.TabIndex = 9;
            // 
            // tbPhone
            // 
            this.tbPhone.Location = new Point(119, 77);
            this.tbPhone.Name = "tbPhone";
            this.tbPhone.Size = new Size(214, 20);
            this.tbPhone.TabIndex = 10;
            // 
            // tbTitle
            // 
            this.tbTitle.Location = new Point(119, 107);
            this.tbTitle.Name = "tbTitle";
            this.tbTitle.Size = new Size(214, 20);
            this.tbTitle.TabIndex = 11;
            // 
            // tbPassword
            // 
            this.tbPassword.Location = new Point(119, 137);
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.Size = new Size(214, 20);
            this.tbPassword.TabIndex = 12;
            this.tbPassword.UseSystemPasswordChar = true;
            // 
            // tbPasswordConfirm
            // 
            this.tbPasswordConfirm.Location = new Point(119, 167);
            this.tbPasswordConfirm.Name = "tbPasswordConfirm";
            this.tbPasswordConfirm.Size = new Size(214, 20);
            this.tbPasswordConfirm.TabIndex = 13;
            this.tbPasswordConfirm.UseSystemPasswordChar = true;
            // 
            // NewContactForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(346, 242);
            this.ControlBox = false;
            this.Controls.Add(this.tbPasswordConfirm);
            this.Controls.Add(this.tbPassword);
            this.Controls.Add(this.tbTitle);
            this.Controls.Add(this.tbPhone);
            this.Controls.Add(this.tbEmail);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.bSave);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewContactForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Add New Contact";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
