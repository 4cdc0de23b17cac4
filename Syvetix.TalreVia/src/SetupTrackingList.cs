/*
 * Lists the tax liabilities found in the payroll system with their tracking status and lets the
 * user open a setup entry for each one. BindData asks Main for the statuses built from the shared
 * payrollViewer and deadlines, applies the combo box filter and sorts the rows. Opening a setup
 * entry, whether from a row's Edit link or automatically when the form is shown, is always
 * followed by a deadline recalculation and a rebind, so the grid reflects the edit.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Syvetix.EFP.DeadlineCalculator;
using Syvetix.EFP.DeadlineCalculator.PayrollViewer;
using Syvetix.GSUtils;


namespace Syvetix.TalreVia
{
    public partial class SetupTrackingList : Form
    {
        private IPayrollViewer payrollViewer;
        /// <summary>
        /// Deadline tracking data shared with Main and every SetupTrackingEntry opened here; edits
        /// made in those dialogs change it in place.
        /// </summary>
        private IDeadlineTrackerInfo deadlines;
        /// <summary>
        /// When set before the form is shown, the Shown handler opens the setup entry for this
        /// value at once.
        /// </summary>
        public string AutomaticSetupJurType;

        public SetupTrackingList(IPayrollViewer payrollViewer, IDeadlineTrackerInfo deadlines)
        {
            InitializeComponent();
            this.payrollViewer = payrollViewer;
            this.deadlines = deadlines;
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        private void SetupTrackingList_Load(object sender, EventArgs e)
        {
            // Index 0 is "All". Moving from no selection to 0 raises
            // cbFilter_SelectedIndexChanged, which binds as well.
            this.cbFilter.SelectedIndex = 0;
            this.BindData();
        }

        /// <summary>
        /// Sets IsDirty to false on every filing and payment tracking record.
        /// </summary>
        private void CalculateDirtyDeadlines()
        {
            this.deadlines.FilingTrackingInfos.ForEach(fti =>
            {
                fti.IsDirty = false;
            });
            this.deadlines.PaymentTrackingInfos.ForEach(pti =>
            {
                pti.IsDirty = false;
            });
        }

        private void BindData()
        {

            TJTrackingStatusResults statt = Main.GetTJTrackingStatuses(this.payrollViewer, this.deadlines);
            // Any filter other than "All" or empty keeps rows whose TrackingStatus contains the
            // selected text, so "Not Enabled" keeps a row with that status and drops "Tracking"
            // rows.
            if (cbFilter.Text != null && cbFilter.Text != "All" && cbFilter.Text != "")
            {
                // Rows are sorted by Jurisdiction, then by Type, in both branches.
                gridTrackingList.DataSource = statt.EverythingActiveInThisWorkspace.Where(w => w.TrackingStatus.Contains(cbFilter.Text)).OrderBy(o => o.Jurisdiction).ThenBy(t => t.Type);
            }
            else
            {
                
                gridTrackingList.DataSource = statt.EverythingActiveInThisWorkspace.OrderBy(o => o.Jurisdiction).ThenBy(t => t.Type);
            }
            
        }

        private void repEditLink_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            // Marks the link handled so the editor does not try to open the cell text itself; the
            // Click handler does the work.
            e.Handled = true;
        }

        private void repEditLink_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                DevExpress.XtraEditors.HyperLinkEdit editLink = sender as DevExpress.XtraEditors.HyperLinkEdit;
                // The link text is the row's CommandString, which picks one of the three paths
                // below.
                string command = editLink.Text;


                if (command == "Not Supported")
                {
                    MessageBox.Show("This filing type is not currently supported", "Not Supported", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // "No US" means US Withholding must be set up first; OK opens that entry instead
                // of the clicked one, Cancel changes nothing.
                if (command == "No US")
                {
                    var resForUS = MessageBox.Show("Before setting up any other deadlines, US Withholding must be setup.  Click OK to be taken to the setup for US Withholding or Cancel to return to the tracking list.", "US Withholding Not Set Up", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                    if (resForUS == System.Windows.Forms.DialogResult.OK)
                    {
                        SetupTrackingEntry setupUS = new SetupTrackingEntry(this.payrollViewer, this.deadlines, "US Withholding");
                        setupUS.ShowDialog(this);
                        Main.RecalcAllDeadlines(this.payrollViewer, this.deadlines, TimeZoneInfo.Local, false);
                        this.BindData();
                    }
                    return;
                }
                // Any other command is passed straight to the setup entry as its jurisdiction
                // type.
                SetupTrackingEntry setup = new SetupTrackingEntry(this.payrollViewer, this.deadlines, command);
                setup.ShowDialog(this);
                // Recalculating before BindData makes the rebuilt statuses come from the edited
                // deadlines.
                Main.RecalcAllDeadlines(this.payrollViewer, this.deadlines, TimeZoneInfo.Local, false);
                this.BindData();
            }
            catch (Exception v)
            {
                // Errors are logged and not rethrown, so the form stays open.
                Logger.WriteToLog("Error editing tracking setup", v);
            }
            finally
            {
                // Runs on the early returns too, so the wait cursor is always cleared.
                this.Cursor = Cursors.Default;
            }
        }

        private void cbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.BindData();
        }

        private void gridTrackingView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            gridTrackingView.ClearSelection();
        }

        private void SetupTrackingList_Shown(object sender, EventArgs e)
        {
            if (AutomaticSetupJurType != null)
            {
                // Runs before the first visible bind, so the list already shows the result of the
                // automatic setup.
                SetupTrackingEntry setup = new SetupTrackingEntry(this.payrollViewer, this.deadlines, this.AutomaticSetupJurType);
                setup.ShowDialog(this);
                Main.RecalcAllDeadlines(this.payrollViewer, this.deadlines, TimeZoneInfo.Local, false);
            }
            BindData();
        }

        private void gridTrackingView_BeforeLeaveRow(object sender, DevExpress.XtraGrid.Views.Base.RowAllowEventArgs e)
        {

        }

        private void gridTrackingView_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            var gridView = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            if (gridView != null)
            {
                DevExpress.XtraGrid.Views.Base.GridRowCellState cellState = ((DevExpress.XtraGrid.Views.Grid.ViewInfo.GridCellInfo)e.Cell).State;
                // A focused cell is painted white, so clicking a row leaves no highlight.
                if ((cellState & DevExpress.XtraGrid.Views.Base.GridRowCellState.Focused) == DevExpress.XtraGrid.Views.Base.GridRowCellState.Focused)
                {
                    e.Appearance.BackColor = Color.White;
                }
            }
        }

        private void gridTrackingView_MouseDown(object sender, MouseEventArgs e)
        {
            
        }

        private void gridTrackingList_Click(object sender, EventArgs e)
        {
            // Clears any row selection a click made, keeping rows unhighlighted.
            gridTrackingView.ClearSelection();
        }
    }
}
