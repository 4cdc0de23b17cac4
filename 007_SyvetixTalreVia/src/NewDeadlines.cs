using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Syvetix.EFP.DeadlineCalculator;
using Syvetix.EFP.DeadlineCalculator.PayrollViewer;
using Syvetix.GSUtils;

namespace Syvetix.TalreVia
{
    /// <summary>
    /// The intelligent calendar: the next return and payment due for every filing and payment the company tracks,
    /// soonest first, and a link to set up which ones are tracked (SetupTrackingList).
    /// </summary>
    public class NewDeadlines : UserControl
    {
        private IDeadlineTrackerInfo deadlineTracking;
        private IPayrollViewer payrollViewer;
        private ListView lvDeadlines;
        private LinkLabel linkSetup;

        public NewDeadlines()
        {
            lvDeadlines = new ListView();
            lvDeadlines.View = View.Details;
            lvDeadlines.FullRowSelect = true;
            lvDeadlines.HideSelection = false;
            lvDeadlines.Dock = DockStyle.Fill;
            lvDeadlines.Name = "lvDeadlines";
            lvDeadlines.Columns.Add("Due", 90);
            lvDeadlines.Columns.Add("Return or Payment", 120);
            lvDeadlines.Columns.Add("Jurisdiction", 90);
            lvDeadlines.Columns.Add("Type", 110);
            lvDeadlines.Columns.Add("Period", 140);
            lvDeadlines.Columns.Add("Amount", 90);
            linkSetup = new LinkLabel();
            linkSetup.Text = "Set up the deadlines to track...";
            linkSetup.Dock = DockStyle.Bottom;
            linkSetup.Height = 22;
            linkSetup.Name = "linkSetup";
            linkSetup.LinkClicked += new LinkLabelLinkClickedEventHandler(linkSetup_LinkClicked);
            Controls.Add(lvDeadlines);
            Controls.Add(linkSetup);
            Name = "NewDeadlines";
            Size = new Size(640, 400);
        }

        public void UpdateUiWithDeadlineTrackingInfo(IDeadlineTrackerInfo deadlineTracking)
        {
            this.deadlineTracking = deadlineTracking;
            RefreshDeadlines();
        }

        public void UpdateUiWithPayrollViewer(IPayrollViewer payrollViewer)
        {
            this.payrollViewer = payrollViewer;
            linkSetup.Enabled = payrollViewer != null;
        }

        /// <summary>Lists again what is due, from the tracking info as it is now.</summary>
        public void RefreshDeadlines()
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)RefreshDeadlines);
                return;
            }
            lvDeadlines.BeginUpdate();
            lvDeadlines.Items.Clear();
            if (deadlineTracking != null)
            {
                var filings = deadlineTracking.FilingTrackingInfos.Where(f => f.NextDueDateUTC.HasValue && IsTracked(f.TrackingStatus))
                    .Select(f => new { Due = f.NextDueDateUTC.Value.ToLocalTime(), What = "Return", f.Jurisdiction, f.Type, Period = f.NextDueReportingPeriodName, Amount = (decimal?)null });
                var payments = deadlineTracking.PaymentTrackingInfos.Where(p => p.NextDueDateUTC.HasValue && IsTracked(p.TrackingStatus))
                    .Select(p => new { Due = p.NextDueDateUTC.Value.ToLocalTime(), What = "Payment", p.Jurisdiction, p.Type, Period = p.NextDueReportingPeriodStart.ToShortDateString() + " - " + p.NextDueReportingPeriodEnd.ToShortDateString(), Amount = p.NextDueAmount });
                foreach (var d in filings.Concat(payments).OrderBy(d => d.Due))
                {
                    ListViewItem item = new ListViewItem(new string[] { d.Due.ToShortDateString(), d.What, d.Jurisdiction, d.Type, d.Period, d.Amount.HasValue ? d.Amount.Value.ToString("c") : "" });
                    if (d.Due.Date < DateTime.Today)
                        item.ForeColor = Color.DarkRed;
                    lvDeadlines.Items.Add(item);
                }
            }
            lvDeadlines.EndUpdate();
        }

        private static bool IsTracked(string trackingStatus)
        {
            return trackingStatus == null || trackingStatus.IndexOf("Disabled", StringComparison.OrdinalIgnoreCase) < 0;
        }

        public void FocusControl()
        {
            lvDeadlines.Focus();
        }

        private void linkSetup_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (payrollViewer == null || deadlineTracking == null)
                return;
            try
            {
                using (SetupTrackingList list = new SetupTrackingList(payrollViewer, deadlineTracking))
                {
                    list.ShowDialog(this);
                }
                RefreshDeadlines();
            }
            catch (Exception ex)
            {
                Logger.WriteToLog("Error while setting up the tracked deadlines.", ex);
            }
        }
    }
}
