/*
 * Lets the user choose which company contacts may administer the online year-end forms and which
 * contact gets billing, then saves both when the user moves forward. InitContactsTable fetches
 * contacts from the DMF service, ticks the ids held in the shared wizard state, and binds the grid
 * and the billing combo box. The grid click handler keeps state.contactsWithDMFAccess in step with
 * the ticks, opens an email editor when an authorized contact lacks a usable address, and sends
 * password reset mails. WizLeavingPage checks that at least one contact is ticked, then sends the
 * contacts and billing choice back to the service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvetix.WizardControl;
using System.Windows.Forms;
using Syvetix.GSUtils;
using GSClientSecurityCommon.DMFSecureService;
using GSClientSecurityCommon.GSSSOSecureService;
using Syvetix.TalreVia;
using GSClientSecurityCommon;


namespace Syvetix.TalreVia.FormsWizardPages
{
    public partial class VerifyContacts : WizardPage
    {
        #region Members
        /// <summary>
        /// Grid cell to select again after the grid is rebound; set only by the checkbox email-edit
        /// path in the click handler.
        /// </summary>
        private DataGridViewCell currentlySelectedCell;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.BindingSource wSCRMContactBindingSource;
        private System.Windows.Forms.LinkLabel linkNewContact;
        private System.Windows.Forms.CheckBox cbIncludeResellerContacts;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbBillingContact;
        /// <summary>
        /// The company's own contacts as last fetched; these come first in allContacts.
        /// </summary>
        private WSCRMContact[] contacts;
        private WSCRMContact[] resellerContacts;
        /// <summary>
        /// Own contacts followed by reseller contacts; filled only when the company has a reseller
        /// relationship and that reseller has contacts, otherwise it stays null.
        /// </summary>
        private WSCRMContact[] allContacts;
        /// <summary>
        /// Green text style for the reseller rows shown when the reseller checkbox is ticked.
        /// </summary>
        private DataGridViewCellStyle dgvCellStyleForResellers;
        /// <summary>
        /// Contact id preselected in the billing combo box; stays 0 unless a formset to replace or
        /// append is set.
        /// </summary>
        private int billingContactShouldBe;
        private DataGridViewTextBoxColumn contactIDDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn nameDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn emailDataGridViewTextBoxColumn;
        private DataGridViewCheckBoxColumn dMFAccessDataGridViewCheckBoxColumn;
        private DataGridViewLinkColumn columnEmail;
        #endregion
        
        #region Constructors
        public VerifyContacts()
        {
            InitializeComponent();
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Sets the page title, and a description that includes the state year only when it parses
        /// to a number above 1900.
        /// </summary>
        public override void WizSetupPage(NavigationDirection nd)
        {
            base.WizSetupPage(nd);

            FormsWizardState state = (FormsWizardState)this.State;

            

            this.WizTitle = "Choose Payroll Administrators";
            // For year "2023" this reads "...your 2023 online year-end forms?", and for "0" it
            // reads "...your online year-end forms?"; a non-numeric year makes int.Parse throw.
            this.WizDescription = string.Format("Who should be allowed to view/edit your {0}online year-end forms?", (int.Parse(state.year) > 1900) ? state.year.ToString() + " " : "");

            this.NotifyOnBackwards = true;
        }

        /// <summary>
        /// Reloads the contacts table from the service each time the page action runs.
        /// </summary>
        public override void WizPerformPageAction(NavigationDirection nd)
        {
            base.WizPerformPageAction(nd);
            this.InitContactsTable();
        }

        public override string WizGetHelp()
        {
            return "FormsVerifyContacts";
        }
        #endregion
        
        #region Private Methods
        /// <summary>
        /// Rebuilds the table with the ticks held in the wizard state.
        /// </summary>
        private void InitContactsTable()
        {
            FormsWizardState state = (FormsWizardState)this.State;
            this.InitContactsTable(null, state.contactsWithDMFAccess);
        }

        /// <summary>
        /// Fetches contacts, optional reseller contacts and the billing contact, marks DMFAccess
        /// for the given ids, then rebinds the grid and combo box; any exception is only logged,
        /// leaving the controls as they were.
        /// </summary>
        private void InitContactsTable(DataGridViewCell selectedCell, List<int> DMFAccessContactIds)
        {
            try
            {
                FormsWizardState state = (FormsWizardState)this.State;
                this.contacts = state.DMFService.GetAllContacts(state.DMFWSKey, state.ri.ParentCompanyID); // get all of the "non-reseller" contacts

                // A formset to replace takes precedence: replace 12 with append 7 gives 12; with
                // neither set, no billing contact is fetched.
                int formsetid = 0;
                if (state.formsetToReplace != 0)
                {
                    formsetid = state.formsetToReplace;
                }
                else if(state.formsetToAppend!= 0)
                {
                    formsetid = state.formsetToAppend;
                }

                if (formsetid != 0)
                {
                    this.billingContactShouldBe = state.DMFService.GetBillingContactForFormsetID(state.DMFWSKey, state.ri.ParentCompanyID,formsetid);
                }
                
                bool isResellerRelationship;
                isResellerRelationship = state.DMFService.IsCompanyBillToDealer(state.DMFWSKey, state.ri.ParentCompanyID);
                
                if (isResellerRelationship)
                {


                    this.resellerContacts = state.DMFService.GetAllResellerContacts(state.DMFWSKey, state.ri.ParentCompanyID);

                    // With an empty reseller list the checkbox stays hidden and allContacts is not
                    // built.
                    if (this.resellerContacts.Length != 0)
                    {

                        this.cbIncludeResellerContacts.Visible = true;
                        this.dgvCellStyleForResellers = new DataGridViewCellStyle();
                        this.dgvCellStyleForResellers.ForeColor = System.Drawing.Color.Green;
                        // Own contacts first, resellers after: 3 own and 2 reseller contacts give
                        // length 5, with resellers at indexes 3 and 4; the reseller styling loop
                        // depends on this layout.
                        this.allContacts = new WSCRMContact[this.contacts.Length + this.resellerContacts.Length];
                        this.contacts.CopyTo(this.allContacts, 0);
                        this.resellerContacts.CopyTo(this.allContacts, this.contacts.Length);

                       
                    }
                }
                else
                {
                    //hide the include reseller contacts checkboxes etc. 
                    this.cbIncludeResellerContacts.Visible = false;
                }
                //mark those with access
                if (DMFAccessContactIds.Count > 0)
                {
                    // Fresh service data is re-marked from the id list so ticks made on the page
                    // survive a rebind; an empty list leaves DMFAccess as the service returned it.
                    for (int i = 0; i < this.contacts.Length; i++)
                    {
                        if (DMFAccessContactIds.Contains(this.contacts[i].ContactID))
                            this.contacts[i].DMFAccess = true;
                    }

                    if (this.allContacts != null)
                    {

                        for (int i = 0; i < this.allContacts.Length; i++)
                        {
                            if (DMFAccessContactIds.Contains(this.allContacts[i].ContactID))
                                this.allContacts[i].DMFAccess = true;
                        }
                    }
                }

                // Row and column are read before rebinding, since the new data source replaces the
                // grid's rows.
                int currentRow = 0;
                int currentCol = 0;
                if (this.currentlySelectedCell != null)
                {
                    currentRow = this.currentlySelectedCell.RowIndex;
                    currentCol = this.currentlySelectedCell.ColumnIndex;
                }

                // When resellers are shown, the checkbox handler is reused to bind allContacts and
                // colour the reseller rows.
                if (this.cbIncludeResellerContacts.Checked)
                {

                    this.cbIncludeResellerContacts_CheckedChanged(null, null);

                }
                else
                {

                    this.dataGridView1.DataSource = this.contacts;
                    // The combo box gets a separate array so that it and the grid do not share one
                    // currency manager; with the same array, choosing a billing contact would move
                    // the grid's current row.
                    this.cbBillingContact.DataSource = this.contacts.Clone();
                   
                   
                        cbBillingContact.SelectedValue = this.billingContactShouldBe;
                    
                }

                //put the cursor back in its place
                if (this.currentlySelectedCell != null)
                {

                    // The grid indexer takes column first, then row.
                    this.dataGridView1.CurrentCell = this.dataGridView1[currentCol, currentRow];

                }
                else
                {

                    // Clears the current cell so no row starts selected after a plain load.
                    this.dataGridView1.CurrentCell = null;
                }

                this.dataGridView1.Visible = true;



            }
            catch (Exception ex)
            {

                Logger.WriteToLog("Error initializing Contacts table", ex);
            }
        }

        /// <summary>
        /// Linear search of the own contacts only; returns null when the id is absent or the search
        /// throws.
        /// </summary>
        private WSCRMContact FindContactByID(int contactid)
        {
            try
            {
                foreach (WSCRMContact contact in this.contacts)
                {
                    if (contact.ContactID == contactid)
                        return contact;

                }
            }
            catch (Exception ex)
            {

                Logger.WriteToLog("Error finding contact given a contact ID", ex);

            }
            return null;

        }
        #endregion
        /// <summary>
        /// Column indexes 0 to 3 are ContactID, Name, Email and Authorized in the order the
        /// designer adds them; reordering columns on screen does not change these indexes.
        /// </summary>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewCell c = this.dataGridView1[e.ColumnIndex, e.RowIndex];

            DataGridViewLinkCell lc = c as DataGridViewLinkCell;
            DataGridViewCheckBoxCell check = c as DataGridViewCheckBoxCell;


            if (lc != null)
            {

                // The hidden ContactID column supplies the id for the reset mail.
                int contactID =int.Parse(this.dataGridView1[0, e.RowIndex].Value.ToString());
                string name = this.dataGridView1[1, e.RowIndex].Value.ToString();
                string email = this.dataGridView1[2, e.RowIndex].Value.ToString();

                //if the link was to a contacts email address, initiate the forgot password action. The Column has a name
                if (this.dataGridView1.Columns[e.ColumnIndex].Name == "columnEmail")
                {

                     this.Cursor = Cursors.WaitCursor;
                    FormsWizardState state = (FormsWizardState)this.State;


                   
                    GSClientSecurityCommon.GSSSOSecureService.SignOnService service = new GSClientSecurityCommon.GSSSOSecureService.SignOnService();
                    string password = "YOUR_SIGNON_SERVICE_PASSWORD";
                    // A null result means the service accepted the request; any text is an error
                    // message.
                    string errMsg = service.SendPasswordReminderEmailWithSite(password, contactID, "https://www.syvetixonline.com");

                    
                    
                    if (errMsg == null)
                    {
                        VisualUtils.ShowInfo("A password reset email has been sent to '" + email + "'.", "Password Sent");

                    }
                    else
                    {
                        Logger.WriteToLog("Error from SignOnService.SendPasswordReminderEmailWithSite failed:" + errMsg);
                        VisualUtils.ShowError("A password reset email could not be sent to '" + email + "'.", "Password could not be Sent");
                    }

                    this.Cursor = Cursors.Default;
                }
                else if (this.dataGridView1.Columns[e.ColumnIndex].Name == "columnDelete") //the link is for a contacts delete
                {

                    WSCRMContact c1 = FindContactByID(contactID);
                    c1.IsDeleted = true; //set deleted to true so that i can delete it when the user clicks the next button.
                    this.dataGridView1.CurrentCell = null;
                    this.dataGridView1.Rows[e.RowIndex].Visible = false; //hide the row cause that's all that can be done at this point.

                }

            }

            if (check != null)
            {

           

                // Value here already holds the state after the click, because the dirty-state
                // handler commits checkbox edits at once.
                if (this.dataGridView1.Columns[e.ColumnIndex].Name == "dMFAccessDataGridViewCheckBoxColumn" && ((bool)this.dataGridView1[e.ColumnIndex, e.RowIndex].Value) == false)
                {
                    // RemoveAll drops every copy of the id from the shared list.
                    int uncheckedID = (int)this.dataGridView1[0, e.RowIndex].Value;
                    ((FormsWizardState)this.State).contactsWithDMFAccess.RemoveAll(id => id == uncheckedID);
                }

                //if there is a checkbox clicked (and it's for DMF) and it's checked, we might need to show that person's e-mail address
                if (this.dataGridView1.Columns[e.ColumnIndex].Name == "dMFAccessDataGridViewCheckBoxColumn" && ((bool)this.dataGridView1[e.ColumnIndex, e.RowIndex].Value) == true)
                {

                    //get the value of what we need to hold onto when we refresh the grid cause we have a different row count when we refresh the grid.
                    string email2 = (string)this.dataGridView1[2, e.RowIndex].Value;
                    int contactid = (int)this.dataGridView1[0, e.RowIndex].Value;

                    FormsWizardState state = (FormsWizardState)this.State;
                    // Unticking takes the id out again, so the list holds it at most once.
                    state.contactsWithDMFAccess.Add(contactid);


                    // Opens the editor for an empty address or one without "@", such as "" or
                    // "jsmith"; a null address skips it.
                    if (email2 != null && (email2.Trim().Length == 0 || !email2.Trim().Contains("@")))
                    {
                        //open up a dialog where they can edit the email address
                        try
                        {

                            
                            // Ticks are read from the grid before rebinding, because
                            // InitContactsTable fetches fresh contacts from the service and only
                            // these ids are re-marked.
                            List<int> IDs = GetDMFAccessContacts(); //store this away cause we're going to blow it away when we reinitialize the datagridsource
                            WSCRMContact c1 = FindContactByID(contactid);

                            UpdateDMFContactEmail editEmailForm = new UpdateDMFContactEmail(c1, (FormsWizardState)this.State);

                            DialogResult dr = editEmailForm.ShowDialog();


                            // If the dialog is not confirmed, the contact is removed from both
                            // lists so the rebind shows it unticked.
                            if (dr != DialogResult.OK)
                            {
                                IDs.Remove(contactid);
                                state.contactsWithDMFAccess.Remove(contactid);
                            }

                            this.currentlySelectedCell = this.dataGridView1[e.ColumnIndex, e.RowIndex]; //keep track of which was selected so that we can go back to it after refresh.

                            //I need to rebind the datagrid to the updated source so that the updates will
                            //show up if the contact requests a password reminder from the link below.
                            this.InitContactsTable(this.currentlySelectedCell, IDs);
                        }
                        catch (Exception ex)
                        {

                            Logger.WriteToLog("Error updating contact", ex);
                            // On failure the table is rebuilt from the ids held in the wizard
                            // state.
                            this.InitContactsTable();
                        }
                    }



                }

            }
        }
        private void linkNewContact_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {


            FormsWizardState state = (FormsWizardState)this.State;
          
            
            // Reloads the contacts only after the dialog returns OK, so the new contact appears in
            // the grid.
            NewContactForm form = new NewContactForm(state);
            if (DialogResult.OK == form.ShowDialog())
            {
                //We must reininitialize the contacts source otherwise we don't see the new contact in the datagrid
                this.InitContactsTable();
               
               

            }
        }

        /// <summary>
        /// Collects the ContactID of each grid row whose Authorized cell is true.
        /// </summary>
        private List<int> GetDMFAccessContacts()
        {
            List<int> ids = new List<int>();

            for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
            {
                if ((bool)this.dataGridView1[3, i].Value == true)
                {

                    ids.Add((int)this.dataGridView1[0, i].Value);

                }


            }

            return ids;

        }
        /// <summary>
        /// Going back from a W2 Dynamics run resets the wizard and blocks the normal step; other
        /// backward moves pass without saving. Going forward validates and saves, and returns false
        /// to keep the user on the page on any failure.
        /// </summary>
        public override bool WizLeavingPage(NavigationDirection nd)
        {
            FormsWizardState state = (FormsWizardState)this.State;
           
            if(nd == NavigationDirection.BACKWARD)
            {
                if (state.formtypeid == "W2" && state.isDynamics)
                {
                    this.WizardControl.Reset();
                    return false;
                }
               
                return true;
              
               
            }
            try
            {
                this.linkNewContact.Focus(); //there was an issue with the forward/back being enabled because focus was on a row so we need to move focus to another row so we can do forward and back

                // Commits any pending checkbox edit so the scan below sees its final value.
                this.dataGridView1.CommitEdit(DataGridViewDataErrorContexts.Commit);
                //just before going forward we want to make sure that there is at least one contact with DMF access. 
                bool anyDMFAccess = false;
                // Builds a list of authorized contact names that is written to the log.
                string adminList = "Admins with Access\r\n------------------\r\n"; //just so we know about it in the log file.
                for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
                {


                    if ((bool)this.dataGridView1[3, i].Value == true)
                    {

                        anyDMFAccess = true;
                        adminList += (string)this.dataGridView1[1, i].Value + "\r\n";

                    }


                }

                if (!anyDMFAccess)
                {

                    VisualUtils.ShowInfo("You must authorize at least one contact within your company to administer these forms on SyvetixOnline.com.", "No Authorized Contact Found");
                    return false;
                }

                Logger.WriteToLog(adminList);

               


                //save changes if a user made them & save the billing contact if selected
                if (state.importID == 0)
                {
                    Logger.WriteToLog("ImportID is set as 0 so permissions may not be set.");

                    VisualUtils.ShowError("Your administrators could not be saved because the import was not found. Please contact " + GeneralProperties.GlobalThemeInfo.SupportName + " for assistance.", "Permissions Not Set");
                    return false;
                }

               
                string sError;
                // allContacts is non-null only when reseller contacts were loaded, and then both
                // groups are sent.
                if (this.allContacts == null)
                {
                     sError = state.DMFService.UpdateContacts2(state.DMFWSKey, this.contacts, state.importID);
                }
                else
                {
                     sError = state.DMFService.UpdateContacts2(state.DMFWSKey, this.allContacts, state.importID);
                }
                if (sError != null)
                {
                    Logger.WriteToLog("Error updating contacts: " + sError);
                    VisualUtils.ShowError("Your contact changes could not be updated.", "Update Failed");
                    return false;
                }

                //update the billing Contact
                if (this.cbBillingContact.SelectedItem != null)
                {
                    sError = state.DMFService.UpdateBillingContact(state.ri.ParentCompanyID, state.childCompanyID, (int)this.cbBillingContact.SelectedValue);
                    
                    if(sError != null)
                    {
                        Logger.WriteToLog("Error updating billing contact: " + sError);
                        VisualUtils.ShowError("Your billing contact selection could not be saved.", "Update Failed");
                        return false;
                    }
                }



            }
            catch (Exception ex)
            {
                Logger.WriteToLog(ex, "Error saving contact changes.");
                VisualUtils.ShowError("Your contact changes could not be updated.", "Update Failed");
                return false;


            }

            return true;
        }

        /// <summary>
        /// Also called directly with null arguments by InitContactsTable to reapply the current
        /// choice after fetching.
        /// </summary>
        private void cbIncludeResellerContacts_CheckedChanged(object sender, EventArgs e)
        {
          
            if (this.cbIncludeResellerContacts.Checked)
            {
                this.dataGridView1.DataSource = this.allContacts;

                //Set styles for the rows at the end
                for (int i = this.contacts.Length; i < this.allContacts.Length; i++)
                {

                    this.dataGridView1.Rows[i].DefaultCellStyle = dgvCellStyleForResellers;
                        
                }
            }
            else
            {
                
                this.dataGridView1.DataSource = this.contacts;
                this.cbBillingContact.DataSource = this.contacts.Clone();
                cbBillingContact.SelectedValue = this.billingContactShouldBe;
            }
        }

        /// <summary>
        /// Commits checkbox toggles as soon as they happen, so the click handler and
        /// GetDMFAccessContacts read the new value without waiting for the cell to lose focus.
        /// </summary>
        private void dataGridView1_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (this.dataGridView1.CurrentCell is DataGridViewCheckBoxCell)
            {
                this.dataGridView1.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

       

      
    }


}
