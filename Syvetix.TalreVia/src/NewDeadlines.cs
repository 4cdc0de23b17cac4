/*
 * User control that lists the next due date of every tracked filing and payment, soonest first,
 * and starts the e-file wizard on a chosen row. The host hands in the deadline tracking info and
 * the payroll viewer through the two UpdateUi methods, in either order. Each method stores its
 * object and calls RefreshDeadlines, which recalculates deadlines once both are known and rebuilds
 * the rows from Filings and Payments. Each row's Tag holds a Deadline, which FileSelectedDeadline
 * passes to the main form's wizard. The setup link opens SetupTrackingList and refreshes the list
 * after it closes.
 */
using System;
using System.Collections.Generic;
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
    /// soonest first, with links to file or pay the selected one (the e-file wizard) and to set up which ones are
    /// tracked (SetupTrackingList).
    /// </summary>
    public class NewDeadlines : UserControl
    {
        private IDeadlineTrackerInfo deadlineTracking;
        private IPayrollViewer payrollViewer;
        private ListView lvDeadlines;
        private LinkLabel linkSetup;
        private LinkLabel linkFile;

        /// <summary>A return or payment due, with what the e-file wizard needs to build it.</summary>
        private class Deadline
        {
            /// <summary>
            /// Due is in local time. FileOrPay is "File" or "Pay", and AtlasID is 0 when no Atlas
            /// information was found.
            /// </summary>
            public DateTime Due;
            public string FileOrPay;
            public int AtlasID;
            public string Name;
            public string Agency;
            public string Jurisdiction;
            public string Type;
            public DateTime Start;
            public DateTime End;
            public string Period;
            /// <summary>
            /// Null when no amount is known; the list then shows an empty cell.
            /// </summary>
            public decimal? Amount;
        }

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
            lvDeadlines.Columns.Add("Status", 80);
            // Activating a row and clicking the file link both end in FileSelectedDeadline.
            lvDeadlines.ItemActivate += delegate { FileSelectedDeadline(); };
            linkSetup = new LinkLabel();
            linkSetup.Text = "Set up the deadlines to track...";
            linkSetup.Dock = DockStyle.Bottom;
            linkSetup.Height = 22;
            linkSetup.Name = "linkSetup";
            linkSetup.LinkClicked += new LinkLabelLinkClickedEventHandler(linkSetup_LinkClicked);
            linkFile = new LinkLabel();
            linkFile.Text = "File or pay the selected deadline...";
            linkFile.Dock = DockStyle.Bottom;
            linkFile.Height = 22;
            linkFile.Name = "linkFile";
            linkFile.LinkClicked += delegate { FileSelectedDeadline(); };
            // The fill list is added first, so the two links docked to the bottom keep their
            // height. linkSetup, added last, sits lowest.
            Controls.Add(lvDeadlines);
            Controls.Add(linkFile);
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
            // The link follows whether a payroll viewer is present, and its click handler checks
            // again.
            linkSetup.Enabled = payrollViewer != null;
            RefreshDeadlines();
        }

        /// <summary>
        /// Lists again what is due, from the tracking info as it is now; once the payroll viewer is known, the
        /// deadlines changed since (a submission marked, a setup saved) are worked out again first. The callers
        /// run it on the UI thread.
        /// </summary>
        public void RefreshDeadlines()
        {
            // Recalculation needs both objects. If it fails, the error is logged and the list is
            // still rebuilt from the tracking info as it stands.
            if (deadlineTracking != null && payrollViewer != null)
            {
                try
                {
                    Main.RecalcAllDeadlines(payrollViewer, deadlineTracking, TimeZoneInfo.Local, false);
                }
                catch (Exception ex)
                {
                    Logger.WriteToLog("Error while re-calculating the changed deadlines.", ex);
                }
            }
            lvDeadlines.BeginUpdate();
            lvDeadlines.Items.Clear();
            if (deadlineTracking != null)
            {
                // Filings are placed before payments ahead of the sort, and OrderBy is stable, so
                // on equal due times a filing is listed ahead of a payment.
                foreach (Deadline d in Filings().Concat(Payments()).OrderBy(d => d.Due))
                {
                    // A deadline whose local date is before today shows as Past Due and is drawn
                    // dark red; one due today still shows as Upcoming. Amounts use the current
                    // culture's currency format.
                    ListViewItem item = new ListViewItem(new string[] { d.Due.ToShortDateString(), d.Name, d.Jurisdiction, d.Type, d.Period, d.Amount.HasValue ? d.Amount.Value.ToString("c") : "", d.Due.Date < DateTime.Today ? "Past Due" : "Upcoming" });
                    item.Tag = d;
                    if (d.Due.Date < DateTime.Today)
                        item.ForeColor = Color.DarkRed;
                    lvDeadlines.Items.Add(item);
                }
            }
            lvDeadlines.EndUpdate();
        }

        private IEnumerable<Deadline> Filings()
        {
            // Keeps only filings that have a next due date and a status IsTracked accepts. ToList
            // takes a snapshot before the first row is yielded.
            foreach (FilingTrackingInfo f in deadlineTracking.FilingTrackingInfos.Where(f => f.NextDueDateUTC.HasValue && IsTracked(f.TrackingStatus)).ToList())
            {
                TypeJur tj = new TypeJur(f.Type, f.Jurisdiction);
                // The form is looked up for the current payment frequency of this type and
                // jurisdiction. With none found, the row is named "Return" with AtlasID 0.
                EFiling filing = Main.GetSpecificAtlasFilingInformationFor(tj, Main.GetCurrentPaymentFrequencyForTypeJur(tj, deadlineTracking));
                EPayment payment = Main.GetAtlasPaymentInformationFor(tj);
                // Missing period bounds become DateTime.MinValue, which is what the wizard then
                // receives.
                DateTime start = f.NextDueReportingPeriodStart ?? DateTime.MinValue, end = f.NextDueReportingPeriodEnd ?? DateTime.MinValue;
                // The agency comes from the payment information, or else from the jurisdiction's
                // name. The amount is the payroll viewer's liability for the period, and stays
                // null without a viewer or a period start.
                yield return new Deadline()
                {
                    Due = f.NextDueDateUTC.Value.ToLocalTime(), FileOrPay = "File", AtlasID = filing == null ? 0 : filing.AtlasEFilingID,
                    Name = filing == null ? "Return" : filing.FormName, Agency = payment == null ? Main.GetJurisdictionRowForJurisdictionID(f.Jurisdiction).Name : payment.Agency,
                    Jurisdiction = f.Jurisdiction, Type = f.Type, Start = start, End = end, Period = f.NextDueReportingPeriodName,
                    Amount = payrollViewer == null || !f.NextDueReportingPeriodStart.HasValue ? (decimal?)null : payrollViewer.GetPaymentLiability(tj, start, end).Amount
                };
            }
        }

        private IEnumerable<Deadline> Payments()
        {
            // Payments are filtered the same way. Their period bounds are plain dates, and Period
            // shows them as "start - end" in short date form.
            foreach (PaymentTrackingInfo p in deadlineTracking.PaymentTrackingInfos.Where(p => p.NextDueDateUTC.HasValue && IsTracked(p.TrackingStatus)).ToList())
            {
                // With no payment information, the row is named "Payment" with AtlasID 0 and an
                // empty agency.
                EPayment payment = Main.GetAtlasPaymentInformationFor(new TypeJur(p.Type, p.Jurisdiction));
                yield return new Deadline()
                {
                    Due = p.NextDueDateUTC.Value.ToLocalTime(), FileOrPay = "Pay", AtlasID = payment == null ? 0 : payment.AtlasEPaymentID,
                    Name = payment == null ? "Payment" : payment.FriendlyPaymentName, Agency = payment == null ? "" : payment.Agency,
                    Jurisdiction = p.Jurisdiction, Type = p.Type, Start = p.NextDueReportingPeriodStart, End = p.NextDueReportingPeriodEnd,
                    Period = p.NextDueReportingPeriodStart.ToShortDateString() + " - " + p.NextDueReportingPeriodEnd.ToShortDateString(), Amount = p.NextDueAmount
                };
            }
        }

        /// <summary>Opens the e-file wizard on the selected return or payment.</summary>
        private void FileSelectedDeadline()
        {
            // Nothing happens without a selection, and only the first selected row is used.
            if (lvDeadlines.SelectedItems.Count == 0)
                return;
            Deadline d = (Deadline)lvDeadlines.SelectedItems[0].Tag;
            // AtlasID may be 0 and the period dates MinValue when the lookups found nothing.
            MainForm.GetSingleton().StartEFileWizard(d.AtlasID, d.FileOrPay, d.Jurisdiction, d.Type, d.Name, d.Agency, d.Due, d.Start, d.End, null);
        }

        private static bool IsTracked(string trackingStatus)
        {
            // A null status counts as tracked. Any status containing "Disabled", in any letter
            // case, drops the deadline.
            return trackingStatus == null || trackingStatus.IndexOf("Disabled", StringComparison.OrdinalIgnoreCase) < 0;
        }

        public void FocusControl()
        {
            lvDeadlines.Focus();
        }

        private void linkSetup_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Needs both objects, since the setup list is built on them.
            if (payrollViewer == null || deadlineTracking == null)
                return;
            try
            {
                using (SetupTrackingList list = new SetupTrackingList(payrollViewer, deadlineTracking))
                {
                    list.ShowDialog(this);
                }
                // The list is refreshed however the dialog closed, and that refresh also
                // recalculates the deadlines.
                RefreshDeadlines();
            }
            catch (Exception ex)
            {
                Logger.WriteToLog("Error while setting up the tracked deadlines.", ex);
            }
        }
    }
}
