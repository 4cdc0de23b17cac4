/*
 * Modal dialog that collects a contact's e-mail address and saves it through the DMF service
 * before closing. The constructor builds the controls around the given contact and wizard state,
 * filling the box with any address the contact already has. bOK_Click checks the address's shape,
 * then sends the updated contact with the state's key and import id. It sets DialogResult to OK
 * only after the service returns no error; every failure leaves the dialog open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using GSClientSecurityCommon.DMFSecureService;
using Syvetix.GSUtils;

namespace Syvetix.TalreVia.FormsWizardPages
{
    /// <summary>
    /// Asks for the e-mail address of a contact who is to get access to the forms site and has none, and saves it
    /// with the forms service. OK only when it was saved.
    /// </summary>
    public class UpdateDMFContactEmail : Form
    {
        private WSCRMContact contact;
        private FormsWizardState state;
        private TextBox tbEmail;

        public UpdateDMFContactEmail(WSCRMContact contact, FormsWizardState state)
        {
            this.contact = contact;
            this.state = state;
            Label labText = new Label();
            labText.Text = "Enter the e-mail address of " + contact.Name + ".  It is the name the contact signs in to the forms site with.";
            labText.Location = new Point(12, 12);
            labText.Size = new Size(336, 32);
            tbEmail = new TextBox();
            // A null address shows as an empty box.
            tbEmail.Text = contact.Email ?? "";
            tbEmail.Location = new Point(12, 50);
            tbEmail.Size = new Size(336, 20);
            Button bOK = new Button();
            bOK.Text = "OK";
            bOK.Location = new Point(192, 82);
            bOK.Click += new EventHandler(bOK_Click);
            Button bCancel = new Button();
            bCancel.Text = "Cancel";
            bCancel.Location = new Point(273, 82);
            // Cancel closes the dialog through its DialogResult alone. OK has no DialogResult, so
            // only bOK_Click decides when the dialog ends.
            bCancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { labText, tbEmail, bOK, bCancel });
            AcceptButton = bOK;
            CancelButton = bCancel;
            ClientSize = new Size(360, 116);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Contact's E-mail Address";
        }

        private void bOK_Click(object sender, EventArgs e)
        {
            string email = tbEmail.Text.Trim();
            if (email.IndexOf('@') < 1 || email.LastIndexOf('.') < email.IndexOf('@'))
            {
                MessageBox.Show("Please enter a valid e-mail address.", "E-mail Address", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            try
            {
                contact.Email = email;
                // The service gets the one contact in an array, with the state's key and import
                // id. A non-empty string returned is an error message and is shown as it stands.
                string error = ((DMFServiceSoapClient)state.DMFService).UpdateContacts2(state.DMFWSKey, new WSCRMContact[] { contact }, state.importID);
                if (!string.IsNullOrEmpty(error))
                {
                    MessageBox.Show(error, "E-mail Address", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            catch (Exception ex)
            {
                Logger.WriteToLog("Unable to save the contact's e-mail address.", ex);
                MessageBox.Show("The e-mail address could not be saved: " + ex.Message, "E-mail Address", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Reached only when the save succeeded, so the caller can treat OK as saved.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
