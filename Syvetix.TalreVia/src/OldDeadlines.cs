/*
 * Shows tax filing deadlines in a pending view or a completed view, grouped by date range under
 * collapsible headers. On load it reads the completed deadlines and the master deadline
 * definitions from binary files beside the executable, falling back to built-in defaults when no
 * masters exist. It then expands every master into dated TaxDeadline entries held in `deadlines`
 * and builds the panel from them. Checking a deadline moves it into or out of `completed`, and the
 * edit dialogs change `masterDeadlines`, after which RefreshAndRerender regenerates and redraws
 * everything. Dispose writes both lists back, keeping a backup copy that is restored if a write
 * fails.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using TaxCalendar;
using Syvetix.GSUtils;
using Syvetix.TalreVia;
using Syvetix.IntelligentCalendarLogger;
using GSClientSecurityCommon.GSSecureService;
using GSClientSecurityCommon;

namespace Syvetix.TalreVia
{
    /// <summary>
    /// User control that owns the deadline lists and rebuilds `panDeadlines` from them whenever the
    /// view, the collapse state or the master definitions change.
    /// </summary>
    public class OldDeadlines : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel gpCalControls;
        private LinkLabel linkEditReminders;
        private RadioButton rdCompleted;
        private RadioButton rdPending;
        private System.Windows.Forms.ComboBox ddTypes;
        private System.Windows.Forms.Label lTypes;
        private System.Windows.Forms.Panel panDeadlines;
        private System.Windows.Forms.ContextMenu visualDeadlineContextMenu;
        private System.Windows.Forms.MenuItem menuMark;
        private System.Windows.Forms.MenuItem menuProp;
        private System.Windows.Forms.MenuItem menuViewAll;
        private MenuItem menuRun;

        /// <summary>
        /// Passed to every dialog this control opens (EditTask, ViewTasks) so they can show help.
        /// </summary>
        private ShowHelpDelegate helpDelegate;

        /// <summary>
        /// Dated TaxDeadline entries generated from `masterDeadlines` by
        /// LoadDeadlinesFromMasterDeadlines; the pending view renders a copy of this list.
        /// </summary>
        private ArrayList deadlines;
        /// <summary>
        /// DeadlineMaster definitions that the deadlines are generated from; loaded in
        /// OldDeadlines_Load, edited through the dialogs and saved by SaveDeadlines.
        /// </summary>
        public ArrayList masterDeadlines;

        /// <summary>
        /// TaxDeadline entries the user has marked complete; it stays null until Load runs, and
        /// Dispose saves only once it is set.
        /// </summary>
        private ArrayList completed;
        /// <summary>
        /// Maps header text to its collapsed flag; it is handed to every DeadlineHeader and
        /// outlives each rebuild, so collapse state survives RenderAll.
        /// </summary>
        Hashtable collapsedhash = new Hashtable();

        /// <summary>
        /// Currently selected deadline control, or null; vd_SelectionChanged keeps at most one
        /// selected.
        /// </summary>
        private VisualDeadline selDeadline;

        /// <summary>
        /// The lists are not loaded here but in OldDeadlines_Load, so nothing that reads them may
        /// run before the Load event.
        /// </summary>
        public OldDeadlines(ShowHelpDelegate helpDelegate)
        {
            InitializeComponent();

            this.helpDelegate = helpDelegate;
        }

        private void menuMark_Click(object sender, System.EventArgs e)
        {
            // SourceControl is the VisualDeadline that vd_RightClicked opened the menu on.
            VisualDeadline vd = (VisualDeadline)visualDeadlineContextMenu.SourceControl;
            // Flips the completed state of the deadline the menu was opened on.
            vd.Checked = !vd.Checked;
        }

        private void menuViewProperties_Click(object sender, System.EventArgs e)
        {
            VisualDeadline vd = (VisualDeadline)visualDeadlineContextMenu.SourceControl;

            Cursor = Cursors.WaitCursor;


            // Edits the master (`owner`) that generated this dated entry, not the entry itself, so
            // a change can affect every date that master produces.
            EditTask et = new EditTask(vd.td.owner, helpDelegate);
            et.ShowDialog();

            // Regenerating is needed because the dated entries and the visible controls are
            // derived from the masters.
            if (!et.cancelled)
            {
				RefreshAndRerender();
            }

            Cursor = Cursors.Default;
        }

        private void menuRun_Click(object sender, System.EventArgs e)
        {
            // Assumes this control is hosted on a MainForm; any other host makes this cast fail.
            MainForm main_form = (MainForm)ParentForm;
            main_form.StartEFileWizard(true);
        }

        private void menuViewAll_Click(object sender, System.EventArgs e)
        {
            Cursor = Cursors.WaitCursor;

            ViewTasks vt = new ViewTasks(masterDeadlines, helpDelegate);
            vt.ShowDialog();

            if (vt.edited)
            {
				RefreshAndRerender();
            }

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Double-clicking a deadline starts the same wizard as the Run menu item.
        /// </summary>
        private void vd_DoubleClick(object sender, System.EventArgs e)
        {
            MainForm main_form = (MainForm)ParentForm;
            main_form.StartEFileWizard(true); 
        }

        private void ddTypes_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // "All Types" is the only entry starting with "All"; any other entry is a tax type
            // added by RenderDeadlines.
            string slctd = ddTypes.Text;

            // Only toggles visibility and never rebuilds, so the filter must be re-applied after
            // every RenderAll creates new, visible controls.
            panDeadlines.SuspendLayout();

            foreach (System.Windows.Forms.Control c in panDeadlines.Controls)
            {
                VisualDeadline vd = c as VisualDeadline;

                if (vd != null)
                {
                    // A control is shown when the filter is "All…" or its tax type matches
                    // exactly; header controls are skipped and stay visible.
                    if ((slctd.StartsWith("All")) || (vd.td.taxtype == slctd))
                    {
                        vd.Visible = true;
                    }
                    else
                    {
                        vd.Visible = false;
                    }
                }
            }

            panDeadlines.ResumeLayout();
        }

        private void dh_CollapsedChanged(object sender, System.EventArgs e)
        {
            // Collapsing or expanding a header needs a full rebuild, because collapsed groups get
            // no item controls at all.
            RenderAll();
        }

        private void vd_SelectionChanged(VisualDeadline vd, bool isselected)
        {
            // Deselects the previous deadline first so that at most one stays selected.
            if (selDeadline != null)
            {
                selDeadline.Selected = false;
            }

            if (isselected == false)
            {
                selDeadline = null;
                return;
            }

            selDeadline = vd;
        }


        private void vd_RightClicked(VisualDeadline vd, MouseEventArgs ea)
        {
            // Item 0 is menuMark and item 1 is menuRun; the mark text follows the current state,
            // so a completed deadline offers "Mark Incomplete".
            visualDeadlineContextMenu.MenuItems[0].Text = vd.Checked ? "&Mark Incomplete" : "&Mark Complete";
            visualDeadlineContextMenu.MenuItems[1].Text = "&Run E-File Wizard";

            // The mouse position is relative to vd, which also makes vd the menu's SourceControl
            // for the click handlers.
            visualDeadlineContextMenu.Show(vd, new Point(ea.X, ea.Y));
        }

        private void vd_Click(object sender, EventArgs e)
        {
        }

        private void vd_DeadlineChecked(object sender, System.EventArgs e)
        {
            VisualDeadline vd = (VisualDeadline)sender;

			// The position is taken before any removal because the header check below works with
			// the neighbouring indexes.
			System.Windows.Forms.Control p = vd.Parent;
			int index = p.Controls.IndexOf(vd);

            // Both branches log the change with the deadline's name, jurisdiction and file/pay
            // type; SpecID is always 0 here.
            if (vd.Checked)
            {
                // The entry is recorded as completed so the pending view skips it from now on, and
                // SaveDeadlines persists it.
                completed.Add(vd.td);
                TFCCalendarLogger.Log(IntelligentCalendarAction.DeadlineCompleted, CompanyCalendarInfo.Instance, new TrackerCollection() { FilingType = vd.td.name, FilingJurisdiction = vd.td.jurisdiction}, new FilingPaymentCollection() { SpecID = 0, FilingOrPayment = vd.td.filepaytype} );
            }
            else
            {
                // Removal relies on how TaxDeadline defines equality, since completed entries
                // loaded from disk are separate instances.
                completed.Remove(vd.td);

                TFCCalendarLogger.Log(IntelligentCalendarAction.DeadlineMarkedIncomplete, CompanyCalendarInfo.Instance, new TrackerCollection() { FilingType = vd.td.name, FilingJurisdiction = vd.td.jurisdiction}, new FilingPaymentCollection() { SpecID = 0, FilingOrPayment = vd.td.filepaytype} );

                
   
            }
            
            
            // The control now belongs to the other view, so it is taken out of the panel without a
            // full rebuild.
            try

            {
                // RenderAll reverses the list before docking everything to Top, so in the Controls
                // collection each group's items come before their header. A following header
                // therefore means this is that group's visually topmost item.
                int nextIndex = index + 1;
                int prevIndex = index - 1;

                bool nHeader = p.Controls[nextIndex] is DeadlineHeader;
                bool prevHeaderOrDNE = false;
                // A preceding header, or no control at all, means no other item of this group
                // comes before it. Example: with [A, B, HeaderX, C, HeaderY], checking C removes C
                // and HeaderY, while checking B keeps HeaderX because A remains.
                if (prevIndex < 0 || p.Controls[prevIndex] is DeadlineHeader)
                {
                    prevHeaderOrDNE = true;
                }

                if (prevHeaderOrDNE&&nHeader)
                {
                    // The header is removed before vd, while nextIndex still points at it;
                    // removing vd first would shift it down by one.
                    p.Controls.RemoveAt(nextIndex);
                }

                p.Controls.Remove(vd);

            }
            catch (Exception exc)
            {
                // Exceptions from this layout cleanup are swallowed, so the completion state and
                // the log entry above still stand.
                exc.ToString();
            }
                    
        }

        /// <summary>
        /// Does the same as the "View All Deadlines" menu item, without the wait cursor.
        /// </summary>
        private void linkEditReminders_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            ViewTasks vt = new ViewTasks(masterDeadlines, helpDelegate);
            vt.ShowDialog();

            if (vt.edited)
            {
				RefreshAndRerender();
            }
        }

        private void rdPending_CheckedChanged(object sender, System.EventArgs e)
        {
            // Switching views fires this handler and rdCompleted's (one loses the check, the other
            // gains it); each renders from the current Checked state.
            Cursor = Cursors.WaitCursor;

            RenderAll();
            // The rebuild creates every control visible, so the type filter is applied again.
            ddTypes_SelectedIndexChanged(null, null);

            Cursor = Cursors.Default;
        }

        private void rdCompleted_CheckedChanged(object sender, System.EventArgs e)
        {
            Cursor = Cursors.WaitCursor;

            RenderAll();
            ddTypes_SelectedIndexChanged(null, null);

            Cursor = Cursors.Default;
        }




        /// <summary>
        /// Seeds five default masters, each a return type with a tax type, title, recurrence rules
        /// and explanatory text, plus a null desc, jurisdiction "All" and today as start date. This
        /// runs only when no saved masters could be loaded. The "Federal Year End W-2" title here
        /// matches the special case in LoadDeadlinesFromMasterDeadlines.
        /// </summary>
        private void LoadDefaultDeadlines()
        {
            //Federal Unemployment
            masterDeadlines.Add(new DeadlineMaster(new DeadlineType("Return",
                                                                    "Unemployment",
                                                                    "Federal Unemployment",
                                                                    new RecurrenceDescription[] {new RecurrenceDescription(true, "Annual", "January", "31") },
                                                        "Employer's Annual Federal Unemployment (FUTA) Tax Return should be reported using Form 940 by January 31st.  However, if you deposited all FUTA tax when due, you may file on or before March 10th."),
                                                        null, "All",
                                                        DateTime.Now.Date));

            //State Unemployment
            masterDeadlines.Add(new DeadlineMaster(new DeadlineType("Return",
                                                                    "Unemployment",
                                                                    "State Unemployment",
                                                                    new RecurrenceDescription[] { new RecurrenceDescription(true, "Quarterly", "After", "0") },
                                                                    "Typically, states require that employers file their unemployment report on the last day of the month after the quarter ends (4/30,7/31,10/31,1/31)."),
                                                                    null, "All",
                                                                    DateTime.Now.Date));
                                                                    

            //State W2s
            masterDeadlines.Add(new DeadlineMaster(new DeadlineType("Return",
                                                                    "Withholding",
                                                                    "State Withholding",
                                                                    new RecurrenceDescription[] { new RecurrenceDescription(true, "Annually", "January", "31"), new RecurrenceDescription(false, "Quarterly", "after", "Last") },
                                                                    "Typically, states require that employers file their W-2 Report after year-end.  A few states, however, require employers to file W-2 information quarterly, often combined with SUTA filings.  Often states with annual W-2 reporting requirements may have a simple form or an e-form to complete quarterly."),
                                                                    null, "All",
                                                                    DateTime.Now.Date));
                                                                    

            //Federal W2 Filing
            masterDeadlines.Add(new DeadlineMaster(new DeadlineType("Return",
                                                                    "Withholding",
                                                                    "Federal Year End W-2",
                                                                    new RecurrenceDescription[] { new RecurrenceDescription(true, "Annual", "January", "31") },
                                                                    "Federal W-2s are due to the Social Security Administration by January 31, whether filed on paper or electronically."),
                                                                    null, "All",
                                                                    DateTime.Now.Date));
                                                                    

            //Federal 941
            masterDeadlines.Add(new DeadlineMaster(new DeadlineType("Return",
                                                                    "Withholding",
                                                                    "Federal 941",
                                                                    new RecurrenceDescription[] {new RecurrenceDescription(true, "Quarterly", "After", "Last")},
                                                                    "Employers must file the Quarterly Federal Tax Return by the last day of the month that follows the end of each quarter."),
                                                                    null, "All",
                                                                    DateTime.Now.Date));

        }
        /// <summary>
        /// Returns the set of deadline controls that are currently loaded
        /// </summary>
        /// <returns></returns>
        ArrayList GetActiveDeadlines()
        {
            ArrayList reminderdeks = new ArrayList();

            // Header controls are skipped; filtered-out controls are still included because
            // Visible is not checked.
            foreach (Control c in panDeadlines.Controls)
            {
                VisualDeadline vd = c as VisualDeadline;
                if (vd != null)
                {
                    reminderdeks.Add(vd.td);
                }
            }

            return reminderdeks;
        }



        /// <summary>
        /// Expands every master into its dated TaxDeadline entries. A failing master only shows an
        /// error and is left out of the result; a failure outside the loop yields an empty list.
        /// </summary>
        private ArrayList LoadDeadlinesFromMasterDeadlines()
        {
            try
            {
                ArrayList deadlinesToAdd = new ArrayList();
                for (int i = 0; i < masterDeadlines.Count; i++)
                {
                    DeadlineMaster dm = (DeadlineMaster)masterDeadlines[i];
                    try
                    {
                        TaxDeadline[] td = dm.GetDeadlineDates();

                        // Both spellings are checked, although OldDeadlines_Load renames "W2" to
                        // "W-2" in titles.
                        if (dm.Title == "Federal Year End W2" || dm.Title == "Federal Year End W-2")
                        {
                            if (dm.FilePayType.Contains("Filing") || dm.FilePayType.Contains("Return"))
                            {
                                //per customer feedback, this forces their reminder to
                                //appear a month later.
                                if (td.Length > 0 && td[0].deadline.Day >= 28 && td[0].deadline.Month == 2 && DateTime.Now < new DateTime(2006, 7, 1))
                                {
                                    //force a march date instead
                                    RecurrenceDescription rd = new RecurrenceDescription(true, dm.selectedRecurrence.RecurrenceType, "March", "31");
                                    // The replacement master keeps the original text, desc,
                                    // jurisdiction and start date and is written back into
                                    // masterDeadlines, so SaveDeadlines persists the March date.
                                    dm = new DeadlineMaster(new DeadlineType(dm.FilePayType, dm.TaxType, dm.Title, new RecurrenceDescription[] { rd }, dm.RecurrenceDescription), dm.desc, dm.jur, dm.startDate);
                                    masterDeadlines[i] = dm;
                                    // The dates are regenerated from the replaced master so the
                                    // rest of the loop uses the March date.
                                    td = dm.GetDeadlineDates();
                                    Logger.WriteToLog("Edited a Fed W-2 deadline to Mar 31st from Feb 28th.");
                                }
                            }
                        }

                        // A master can yield several entries, e.g. one for each occurrence of a
                        // quarterly rule, and all of them are added.
                        deadlinesToAdd.AddRange(td);
                        Logger.WriteToLog(null, "Loaded deadlines from " + dm.ToString());
                    }
                    catch (Exception e)
                    {
                        System.Windows.Forms.MessageBox.Show("Error while attempting to generate reminders for the " + dm.ToString()
                            + " deadline that has been set up.", "Deadline Error",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Logger.WriteToLog(e, "Generate Reminders Specific Error with " + dm.ToString());
                    }
                }

                // Returned as a new list; RefreshAndRerender assigns it to `deadlines`.
                return deadlinesToAdd;
            }
            catch (Exception e)
            {
                e.ToString();

                System.Windows.Forms.MessageBox.Show("Error while attempting to generate reminders from the deadlines that have been set up.", "Deadline Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logger.WriteToLog(e, "Generate Reminders General Error");
            }

            return new ArrayList();
        }

		private void RefreshAndRerender()
		{
			// The type list is cleared and reseeded here because RenderDeadlines adds back only
			// the types it actually renders.
			deadlines = LoadDeadlinesFromMasterDeadlines();
			ddTypes.Items.Clear();
			ddTypes.Items.Add("All Types");
			RenderAll();
		}

        private void RenderAll()
        {
            // The panel stays hidden while it is emptied and refilled, then is shown again once
            // all controls are added.
            panDeadlines.Visible = false;
            panDeadlines.Controls.Clear();

            ArrayList panItems = new ArrayList(200);

            if (rdPending.Checked)
            {
                //pending is the default
                ArrayList pderb = new ArrayList(deadlines);

                // The ranges run from a year back through yesterday, today through day 7, days
                // 8–30, day 31 through three months, then the rest of the year. Example: a
                // deadline 10 days out lands in "Due within 30 Days".
                panItems.AddRange(RenderDeadlines("Past Due", DateTime.Now.AddYears(-1), DateTime.Now.Date.AddDays(-1), pderb));
                panItems.AddRange(RenderDeadlines("Due within 7 Days", DateTime.Now.Date, DateTime.Now.Date.AddDays(7), pderb));
                panItems.AddRange(RenderDeadlines("Due within 30 Days", DateTime.Now.Date.AddDays(8), DateTime.Now.Date.AddDays(30), pderb));
                panItems.AddRange(RenderDeadlines("Due within 3 Months", DateTime.Now.Date.AddDays(31), DateTime.Now.Date.AddMonths(3), pderb));
                panItems.AddRange(RenderDeadlines("Due within a Year", DateTime.Now.Date.AddMonths(3).AddDays(1), DateTime.Now.Date.AddYears(1), pderb));
            }
            else
            {

                panItems = new ArrayList();

                // Each pair of limits is passed newest first; RenderDeadlines orders them.
                // Grouping uses the deadline date, not when the deadline was completed, and
                // `completed` itself gets sorted.
                panItems.AddRange(RenderDeadlines("Completed Early", DateTime.Now.AddYears(1), DateTime.Now.AddDays(1), completed));
                panItems.AddRange(RenderDeadlines("Completed Last Week", DateTime.Now, DateTime.Now.AddDays(-7), completed));
                panItems.AddRange(RenderDeadlines("Completed Last Month", DateTime.Now.AddDays(-8), DateTime.Now.AddMonths(-1), completed));
                panItems.AddRange(RenderDeadlines("Completed Last Quarter", DateTime.Now.AddMonths(-1).AddDays(-1), DateTime.Now.AddMonths(-3), completed));
                panItems.AddRange(RenderDeadlines("Completed Last Year", DateTime.Now.AddMonths(-3).AddDays(-1), DateTime.Now.AddYears(-1), completed));
            }

            panDeadlines.AutoScroll = true;

            // Reversing puts each header after its items; Dock Top places higher indexes above
            // lower ones, so headers still show above their groups. vd_DeadlineChecked relies on
            // this order.
            panItems.Reverse();
            panDeadlines.Controls.AddRange((Control[])panItems.ToArray(typeof(Control)));

            panDeadlines.Visible = true;
        }

        /// <summary>
        /// Builds one group: a header plus an item control for each deadline in `source` whose date
        /// lies within the limits, both ends included. It returns an empty list when nothing falls
        /// in range.
        /// </summary>
        private ArrayList RenderDeadlines(string header, DateTime limitone, DateTime limittwo, ArrayList source)
        {
            ArrayList returnlist = new ArrayList();

            // A new header is created on every rebuild; its collapsed state comes from the shared
            // collapsedhash.
            DeadlineHeader d = new DeadlineHeader(header, collapsedhash);
            d.Dock = DockStyle.Top;
            d.BackColor = Color.WhiteSmoke;
            d.CollapsedChanged += new System.EventHandler(this.dh_CollapsedChanged);

            if (collapsedhash.Contains(header))
            {
                d.Collapsed = (bool)collapsedhash[header];
            }

            // During rendering `source` is the copy or `completed`, so this effectively follows
            // rdPending. The pending view hides completed entries and builds its item controls
            // with the editing flag off.
            bool pendingView = (source == this.deadlines) || this.rdPending.Checked;
            bool editingFilerDeks = !pendingView;

            bool headerUsed = false;

            //apparently perfectly possible to have limit one > limit two as deps on order in pan eval
            DateTime ll = limitone < limittwo ? limitone : limittwo;
            DateTime ul = limitone > limittwo ? limitone : limittwo;

            // Sorting uses TaxDeadline's own ordering and changes `source` in place.
            source.Sort();
            foreach (TaxDeadline tdek in source)
            {
                // Contains compares by TaxDeadline equality, so completed entries read from disk
                // still match freshly generated ones.
                if ((pendingView) && (completed.Contains(tdek)))
                {
                    continue;
                }

                if ((ll > tdek.deadline) || (tdek.deadline > ul))
                {
                    continue;
                }

                // This is set before the collapsed check, so a collapsed group still shows its
                // header even though no items are built for it.
                headerUsed = true;

                if (d.Collapsed)
                {
                    continue;
                }

                VisualDeadline vd = new VisualDeadline(tdek, editingFilerDeks);
                vd.BotBorder = Color.FromArgb(234, 233, 225);

                //events
                vd.Dock = DockStyle.Top;
                returnlist.Add(vd);
                // Every item control routes its check, selection, right-click and double-click
                // back to this control's handlers.
                vd.DeadlineChecked += new System.EventHandler(vd_DeadlineChecked);
                vd.SelectionChanged += new VisualDeadline.SelectionChangedHandler(vd_SelectionChanged);
                vd.RightClick += new VisualDeadline.VisualDeadlineMouseHandler(vd_RightClicked);
                vd.VDDoubleClick += new System.EventHandler(this.vd_DoubleClick);

                // The filter list is built from item controls only, so tax types in collapsed or
                // empty groups do not appear in it.
                if (!ddTypes.Items.Contains(tdek.taxtype))
                {
                    ddTypes.Items.Add(tdek.taxtype);
                }

            }

            // Groups with no deadline in range get no header at all.
            if (headerUsed == true)
            {
                returnlist.Insert(0, d);
            }

            return returnlist;
        }




        



        private void OldDeadlines_Load(object sender, System.EventArgs e)
        {
            FileStream fs = null;

            //load the array of completed deadlines
            try
            {
                // The file lives beside the executable and is read with BinaryFormatter as a
                // TaxDeadline array.
                string file = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath.ToString()), "Completed.xml");

                if (File.Exists(file))
                {
                    BinaryFormatter bf = new BinaryFormatter();

                    fs = new FileStream(file, FileMode.Open);

                    // The entries are copied into an ArrayList so they can be added to and removed
                    // from.
                    completed = new ArrayList((TaxDeadline[])bf.Deserialize(fs));

                    fs.Close();
                }
                else
                {
                    completed = new ArrayList();
                }
            }
            catch (Exception te)
            {
                te.ToString();

                if (fs != null)
                {
                    fs.Close();
                }
                // A missing file or any read error leaves an empty completed list.
                completed = new ArrayList();
            }

            //load the tax deadlines
            masterDeadlines = new ArrayList();
            try
            {
                string file = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath.ToString()), "MasterDeadlines.dat");

                if (File.Exists(file))
                {
                    BinaryFormatter bf = new BinaryFormatter();

                    fs = new FileStream(file, FileMode.Open);

                    // If Deserialize throws, masterDeadlines stays the empty list created above,
                    // so the defaults get loaded.
                    masterDeadlines = new ArrayList((DeadlineMaster[])bf.Deserialize(fs));

                    foreach (DeadlineMaster dm in masterDeadlines)
                    {
                        // Saved masters are normalised: "W2" becomes "W-2" in all text fields and
                        // file/pay types containing "Filing" become "Return", matching the
                        // defaults.
                        dm.Title = dm.Title.Replace("W2", "W-2");
                        dm.desc = dm.desc.Replace("W2", "W-2");
                        dm.RecurrenceDescription = dm.RecurrenceDescription.Replace("W2", "W-2");
                        dm.FilePayType = dm.FilePayType.Contains("Filing") ? "Return" : dm.FilePayType;
                    }

                    fs.Close();
                }
            }
            catch (Exception tee)
            {
                // A message containing "version mismatch" is taken to mean a file saved in an
                // incompatible format; the user is told the reminders were replaced with defaults.
                if (tee.Message.ToLower().IndexOf("version mismatch") != -1)
                {
                    MessageBox.Show("The reminders feature that was present in your previous version of the " + GeneralProperties.GlobalThemeInfo.CompanyName + " Center has changed significantly with this release."
                        + "  Accordingly, all of your previous reminders have been replaced with default tax reminders.  If you previously set up any non-default"
                        + " reminders you will need to create them again.  We are sorry for any inconvenience that this may cause.", "Reminder Upgrade",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                if (fs != null)
                {
                    fs.Close();
                }
            }

            // This also covers a saved file that held no masters.
            if (masterDeadlines.Count == 0)
            {
                LoadDefaultDeadlines();
            }

            // Generates the dated entries and renders once both lists are ready.
            RefreshAndRerender();

            // Index 0 is "All Types", which leaves every rendered control visible.
            ddTypes.SelectedIndex = 0;
        }

        /// <summary>
        /// Writes `completed` and then `masterDeadlines` in two independent blocks, so a failure in
        /// the first does not stop the second. Each existing file is first copied to a .bak file,
        /// then overwritten; if writing fails, the user is told and the .bak copy is restored.
        /// </summary>
        public void SaveDeadlines()
        {
            FileStream fs = null;

            //file path for completed deadlines
            string file = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath.ToString()), "Completed.xml");
            string bak = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath.ToString()), "Completed.bak");

            //save the array of completed deadlines
            try
            {
                try
                {
                    if (File.Exists(file))
                    {
                        // Failures while making the backup are ignored and do not stop the save.
                        File.Copy(file, bak, true);
                    }
                }
                catch
                {
                }

                BinaryFormatter bf = new BinaryFormatter();

                // FileMode.Create truncates the existing file, which is why the backup is taken
                // first.
                fs = new FileStream(file, FileMode.Create);

                // Serialized as a typed array because OldDeadlines_Load casts the result to
                // TaxDeadline[].
                bf.Serialize(fs, (TaxDeadline[])completed.ToArray(typeof(TaxDeadline)));

                fs.Close();
            }
            catch (Exception te)
            {
                if (fs != null)
                {
                    fs.Close();
                }
                MessageBox.Show("An error occurred while attempting to save the reminders that you have marked as completed."
                    + "  Recent completions may not be properly restored the next time you use the " + GeneralProperties.GlobalThemeInfo.CompanyName + " Center.  More information: "
                    + te.Message, "Save Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                try
                {
                    // Restoring can fail too, e.g. when no backup was ever made; that is ignored.
                    File.Copy(bak, file, true);
                }
                catch
                {
                }
            }


            //file path for master deadlines
            file = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath.ToString()), "MasterDeadlines.dat");
            bak = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath.ToString()), "MasterDeadlines.bak");

            //save master deadlines
            try
            {
                try
                {
                    if (File.Exists(file))
                    {
                        File.Copy(file, bak, true);
                    }
                }
                catch
                {
                }

                BinaryFormatter bf = new BinaryFormatter();

                fs = new FileStream(file, FileMode.Create);

                // Serialized as a DeadlineMaster array to match the cast in OldDeadlines_Load.
                bf.Serialize(fs, (DeadlineMaster[])masterDeadlines.ToArray(typeof(DeadlineMaster)));

                fs.Close();
            }
            catch (Exception te)
            {
                if (fs != null)
                {
                    fs.Close();
                }
                MessageBox.Show("An error occurred while attempting to save the reminders that you have set up within the "+ GeneralProperties.GlobalThemeInfo.ProductName + " ."
                    + "  Recently added reminders may not be properly restored the next time you use the Tax Filing Center.  More information: " + te.Message, "Save Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);

                try
                {
                    // Puts back the copy taken before this save attempt.
                    File.Copy(bak, file, true);
                }
                catch
                {
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Both lists are set only after Load has run, so a control that was never loaded does
            // not overwrite the saved files. Saving happens whether or not `disposing` is true.
            if (completed != null && masterDeadlines != null)
            {
                SaveDeadlines();
            }

            if (disposing && (components != null))
            {
                components.Dispose();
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
            this.gpCalControls = new System.Windows.Forms.Panel();
            this.linkEditReminders = new System.Windows.Forms.LinkLabel();
            this.rdCompleted = new System.Windows.Forms.RadioButton();
            this.rdPending = new System.Windows.Forms.RadioButton();
            this.ddTypes = new System.Windows.Forms.ComboBox();
            this.lTypes = new System.Windows.Forms.Label();
            this.panDeadlines = new System.Windows.Forms.Panel();
            this.visualDeadlineContextMenu = new System.Windows.Forms.ContextMenu();
            this.menuMark = new System.Windows.Forms.MenuItem();
            this.menuRun = new System.Windows.Forms.MenuItem();
            this.menuProp = new System.Windows.Forms.MenuItem();
            this.menuViewAll = new System.Windows.Forms.MenuItem();
            this.gpCalControls.SuspendLayout();
            this.SuspendLayout();
            // 
            // gpCalControls
            // 
            this.gpCalControls.BackColor = System.Drawing.Color.White;
            this.gpCalControls.Controls.Add(this.linkEditReminders);
            this.gpCalControls.Controls.Add(this.rdCompleted);
            this.gpCalControls.Controls.Add(this.rdPending);
            this.gpCalControls.Controls.Add(this.ddTypes);
            this.gpCalControls.Controls.Add(this.lTypes);
            this.gpCalControls.Dock = System.Windows.Forms.DockStyle.Top;
            this.gpCalControls.Location = new System.Drawing.Point(0, 0);
            this.gpCalControls.Name = "gpCalControls";
            this.gpCalControls.Size = new System.Drawing.Size(517, 67);
            this.gpCalControls.TabIndex = 28;
            // 
            // linkEditReminders
            // 
            this.linkEditReminders.Location = new System.Drawing.Point(168, 32);
            this.linkEditReminders.Name = "linkEditReminders";
            this.linkEditReminders.Size = new System.Drawing.Size(88, 23);
            this.linkEditReminders.TabIndex = 28;
            this.linkEditReminders.TabStop = true;
            this.linkEditReminders.Text = "Edit Reminders";
            this.linkEditReminders.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.linkEditReminders.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkEditReminders_LinkClicked);
            // 
            // rdCompleted
            // 
            this.rdCompleted.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rdCompleted.Location = new System.Drawing.Point(80, 40);
            this.rdCompleted.Name = "rdCompleted";
            this.rdCompleted.Size = new System.Drawing.Size(80, 18);
            this.rdCompleted.TabIndex = 1;
            this.rdCompleted.Text = "Completed";
            this.rdCompleted.CheckedChanged += new System.EventHandler(this.rdCompleted_CheckedChanged);
            // 
            // rdPending
            // 
            this.rdPending.Checked = true;
            this.rdPending.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rdPending.Location = new System.Drawing.Point(16, 40);
            this.rdPending.Name = "rdPending";
            this.rdPending.Size = new System.Drawing.Size(88, 18);
            this.rdPending.TabIndex = 0;
            this.rdPending.TabStop = true;
            this.rdPending.Text = "Pending";
            this.rdPending.CheckedChanged += new System.EventHandler(this.rdPending_CheckedChanged);
            // 
            // ddTypes
            // 
            this.ddTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddTypes.Items.AddRange(new object[] {
            "All Types"});
            this.ddTypes.Location = new System.Drawing.Point(56, 8);
            this.ddTypes.Name = "ddTypes";
            this.ddTypes.Size = new System.Drawing.Size(184, 21);
            this.ddTypes.TabIndex = 10;
            this.ddTypes.SelectedIndexChanged += new System.EventHandler(this.ddTypes_SelectedIndexChanged);
            // 
            // lTypes
            // 
            this.lTypes.Location = new System.Drawing.Point(8, 8);
            this.lTypes.Name = "lTypes";
            this.lTypes.Size = new System.Drawing.Size(40, 23);
            this.lTypes.TabIndex = 20;
            this.lTypes.Text = "Filter:";
            this.lTypes.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panDeadlines
            // 
            this.panDeadlines.AutoScroll = true;
            this.panDeadlines.BackColor = System.Drawing.Color.White;
            this.panDeadlines.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panDeadlines.Location = new System.Drawing.Point(0, 67);
            this.panDeadlines.Name = "panDeadlines";
            this.panDeadlines.Size = new System.Drawing.Size(517, 259);
            this.panDeadlines.TabIndex = 29;
            // 
            // visualDeadlineContextMenu
            // 
            this.visualDeadlineContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuMark,
            this.menuRun,
            this.menuProp,
            this.menuViewAll});
            // 
            // menuMark
            // 
            this.menuMark.Index = 0;
            this.menuMark.Text = "&Mark Completed";
            this.menuMark.Click += new System.EventHandler(this.menuMark_Click);
            // 
            // menuRun
            // 
            this.menuRun.Index = 1;
            this.menuRun.Text = "&Run";
            this.menuRun.Click += new System.EventHandler(this.menuRun_Click);
            // 
            // menuProp
            // 
            this.menuProp.Index = 2;
            this.menuProp.Text = "View &Properties";
            this.menuProp.Click += new System.EventHandler(this.menuViewProperties_Click);
            // 
            // menuViewAll
            // 
            this.menuViewAll.Index = 3;
            this.menuViewAll.Text = "View &All Deadlines";
            this.menuViewAll.Click += new System.EventHandler(this.menuViewAll_Click);
            // 
            // OldDeadlines
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panDeadlines);
            this.Controls.Add(this.gpCalControls);
            this.Name = "OldDeadlines";
            this.Size = new System.Drawing.Size(517, 326);
            this.Load += new System.EventHandler(this.OldDeadlines_Load);
            this.gpCalControls.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

       
    }
}
