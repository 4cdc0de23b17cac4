/*
 * Shows recent tax changes fetched from a web service as a scrolling list filtered by two
 * drop-downs, filing type and jurisdiction. RefreshChanges empties the panel and fetches on a
 * worker thread into the shared changes array, then invokes LoadChangesVisually on the UI thread.
 * That method adds one hidden RecentChangeControl per change and refills the drop-downs with "All"
 * plus the distinct values; selecting their first entries fires the filter, which shows the
 * matching controls. The Old_ members are a separate hand-positioned layout with headers, title
 * labels and embedded browsers, tracked through lastpoint and lasttype.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using Syvetix.TalreVia.Controls;
using Syvetix.GSUtils;
using GSClientSecurityCommon.GSSecureService;
using Syvetix.TalreVia.Properties;

namespace Syvetix.TalreVia.MainPanelControls
{
    public partial class Recent : UserControl
    {
        /// <summary>
        /// Supplied by the owner and called by the help icon with the main form singleton and the
        /// topic key "ViewRecentTaxChanges".
        /// </summary>
        ShowHelpDelegate helpDelegate;

        /// <summary>
        /// Replaced by the worker thread in RefreshChanges and read by the UI-thread layout; starts
        /// empty so an early load lays out nothing.
        /// </summary>
        private RecentChange[] changes = new RecentChange[0];
        /// <summary>
        /// Running insertion point and last type~jurisdiction key, used only by the Old_ layout to
        /// stack headers and entries.
        /// </summary>
        private Point lastpoint = new Point(0, 0);
        private string lasttype = null;

        public Recent(ShowHelpDelegate helpDelegate)
        {
            InitializeComponent();
            this.helpDelegate = helpDelegate;
        }

        public void Theme(string lookLike)
        {
            if (lookLike.ToUpper() == "SYLARO")
            {
                this.headerPanel.Logo = Syvetix.TalreVia.Properties.Resources.cmictrans;
                this.headerPanel.LookLikeSylaro();

            }
        }

        private void Recent_Load(object sender, EventArgs e)
        {
            // Fills both drop-downs with just "All", then lays out whatever changes holds at that
            // point.
            FillComboBoxes(new List<string>(), new List<string>());
            LoadChangesVisually();
        }

        public void RefreshChanges()
        {
            // Old entries are removed at once; the new ones appear only after the fetch finishes.
            panControls.Controls.Clear();
            // The web service call runs off the UI thread so the panel stays responsive while it
            // waits; the answer is then laid out on the UI thread.
            Thread getRecentChangesThread = new Thread(delegate()
            {
                GetRecentChangesThreaded();
                // Invoke runs the layout on the UI thread even when the fetch failed, in which
                // case the panel stays empty and the drop-downs hold only "All".
                Invoke(new MethodInvoker(LoadChangesVisually));
            });
            getRecentChangesThread.Start();
        }


        private void LoadChangesVisually()
        {
            
            List<String> jurs = new List<string>();
            List<String> types = new List<string>();

            // Each change gets a hidden control; nothing shows until FillComboBoxes sets the
            // selections and the filter decides visibility. Empty or repeated jurisdictions and
            // types are left out of the drop-down lists.
            foreach (RecentChange rc in changes)
            {
                if (!jurs.Contains(rc.jurisdiction) && !String.IsNullOrEmpty(rc.jurisdiction))
                    jurs.Add(rc.jurisdiction);
                if (!types.Contains(rc.type) && !String.IsNullOrEmpty(rc.type))
                    types.Add(rc.type);

                AddRecentChange(rc);
            }

            jurs.Sort();
            types.Sort();

            FillComboBoxes(jurs, types);

            
        }

        public void GetRecentChangesThreaded()
        {
            // Reset first so a failed call leaves an empty list instead of the previous results; a
            // null answer is also turned into an empty array below.
            changes = new RecentChange[0];
            try
            {
                changes = ((GSSecureServiceSoapClient)MainForm.oldGsService).GetRecentChanges("YOUR_SERVICE_KEY");
                
            }
            catch (Exception ex)
            {
                Logger.WriteToLog("Error getting recent changes from the webservice.", ex);
                return;
            }

            if (changes == null)
                changes = new RecentChange[0];
        }

        private void AddRecentChange(RecentChange recentChange)
        {
            // Added hidden and docked to the top of the scrolling panel;
            // cbType_SelectedIndexChanged is what makes it visible.
            RecentChangeControl recentChangeControl = new RecentChangeControl(recentChange, this.Width);
            recentChangeControl.Dock = System.Windows.Forms.DockStyle.Top;
            recentChangeControl.Visible = false;
            panControls.Controls.Add(recentChangeControl);
        }


        private void FillComboBoxes(List<string> jurs, List<string> types)
        {
            // Clear drops the selection to -1, so setting index 0 raises SelectedIndexChanged. The
            // jurisdiction change runs the filter while cbType is still empty, where the null
            // check skips it; the filter takes effect when cbType gets its index, so the type box
            // must be filled last.
            cbJurisdiction.Items.Clear();
            cbJurisdiction.Items.Add("All");
            cbJurisdiction.Items.AddRange(jurs.ToArray());
            cbJurisdiction.SelectedIndex = 0;

            cbType.Items.Clear();
            cbType.Items.Add("All");
            cbType.Items.AddRange(types.ToArray());
            cbType.SelectedIndex = 0;
        }


        private void l_Enter(object o, EventArgs ea)
        {
            panControls.Focus();
        }

        private void cbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbType.SelectedItem != null && cbJurisdiction.SelectedItem != null)
            {
                string selectedType = cbType.SelectedItem.ToString();
                string selectedJur = cbJurisdiction.SelectedItem.ToString();

                foreach (Control c in panControls.Controls)
                {
                    if (c is RecentChangeControl)
                    {
                        RecentChangeControl rcc = (RecentChangeControl)c;
                        // A control shows when both its type and jurisdiction match, "All"
                        // matching anything; e.g. type W2 with jurisdiction All shows every W2
                        // change.
                        rcc.Visible = (selectedType == "All" || selectedType == rcc.Type) && (selectedJur == "All" || selectedJur == rcc.Jurisdiction);
                    }
                }

            }
            
        }

        private void cbJurisdiction_SelectedIndexChanged(object sender, EventArgs e)
        {
            cbType_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// Attached only to browsers built by Old_AddRecentChange. about:blank, which DocumentText
        /// loads through, is ignored, as is any scheme other than http, https or mailto; those
        /// three are opened by starting iexplore with the address.
        /// </summary>
        private void webBrowser1_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            if (e.Url.ToString().Contains("about:blank"))
                return;
            if (e.Url.Scheme != Uri.UriSchemeHttp && e.Url.Scheme != Uri.UriSchemeHttps && e.Url.Scheme != Uri.UriSchemeMailto)
                return;
            Process.Start("iexplore", e.Url.ToString());
        }

        private void picHelp_Click(object sender, EventArgs e)
        {
            helpDelegate(TalreVia.MainForm.GetSingleton(), "ViewRecentTaxChanges");
        }

        private void bRefresh_Click(object sender, EventArgs e)
        {
            RefreshChanges();
        }




        private void Old_cbJurisdiction_SelectedIndexChanged(object sender, EventArgs e)
        {
            Old_RenderChanges(sender, e);
        }

        /// <summary>
        /// Rebuilds the jurisdiction list to those having changes of the selected type; changes
        /// whose jurisdiction is "All" are skipped because "All" is already the first entry.
        /// </summary>
        private void Old_cbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            cbJurisdiction.Items.Clear();
            cbJurisdiction.Items.Add("All");

            List<string> juris = new List<string>();

            foreach (RecentChange rc in changes)
            {
                if (rc.jurisdiction == "All")
                    continue;
                if (rc.type == cbType.SelectedItem.ToString() || cbType.SelectedItem.ToString() == "All")
                {
                    if (!juris.Contains(rc.jurisdiction))
                        juris.Add(rc.jurisdiction);
                }
                
            }

            juris.Sort();
            cbJurisdiction.Items.AddRange(juris.ToArray());

            cbJurisdiction.SelectedIndex = 0;
        }

        private void Old_setupComboBoxes()
        {
            // Sorted is on while items are added so they come in alphabetical order, and off again
            // so the inserted "All" stays at index 0.
            cbJurisdiction.Sorted = true;
            cbType.Sorted = true;
            foreach (RecentChange rc in changes)
            {
                if (!cbType.Items.Contains(rc.type))
                    cbType.Items.Add(rc.type);
                if (!cbJurisdiction.Items.Contains(rc.jurisdiction))
                    cbJurisdiction.Items.Add(rc.jurisdiction);
            }
            cbJurisdiction.Sorted = false;
            cbType.Sorted = false;

            cbType.Items.Insert(0, "All");
            cbJurisdiction.Items.Insert(0, "All");

            cbJurisdiction.SelectedIndex = 0;
            cbType.SelectedIndex = 0;

        }


        public delegate void FillComboBoxesDelegate(List<string> jurs, List<string> types);

        public delegate void AddRecentChangeDelegate(RecentChange recentChange);

        /// <summary>
        /// Takes object and compares case-insensitively against the drop-down text, returning
        /// whether the change passes both filters.
        /// </summary>
        private bool Old_ShowChange(object o)
        {
            RecentChange rc = (RecentChange)o;
            string selectedType = cbType.Text;
            string selectedJur = cbJurisdiction.Text;
            if (selectedType != "All" && selectedType.ToLower() != rc.type.ToLower()) return false;
            if (selectedJur != "All" && selectedJur.ToLower() != rc.jurisdiction.ToLower()) return false;
            return true;
        }


        private void Old_RenderChanges(object o, EventArgs ea)
        {
            // Autoscroll and layout are suspended while the panel is emptied; lastpoint and
            // lasttype are reset so the next Old_AddRecentChange starts a fresh header at the top.
            Cursor = Cursors.WaitCursor;

            panControls.AutoScroll = false;
            panControls.SuspendLayout();

            panControls.Controls.Clear();
            lastpoint = new Point(0, 0);
            lasttype = null;

            Label pt = new Label();
            pt.Text = "";
            pt.Width = panControls.Width - 20;
            pt.Location = new Point(0, lastpoint.Y);
            panControls.Controls.Add(pt);


            panControls.AutoScroll = true;
            panControls.ResumeLayout();
            Cursor = Cursors.Default;
        }


        private void Old_AddRecentChange(RecentChange rc)
        {
            if (cbType.SelectedItem.ToString().ToLower() != "all" && cbType.SelectedItem.ToString() != rc.type) return;
            if (cbJurisdiction.SelectedItem.ToString().ToLower() != "all" && cbJurisdiction.SelectedItem.ToString() != rc.jurisdiction) return;

            bool needline = false;
            Label l = null;

            // A header is drawn whenever the type~jurisdiction key differs from the previous
            // entry's, so only consecutive changes share one.
            if (lasttype != rc.type + "~" + rc.jurisdiction)
            {
                Syvetix.Controls.GPFadeControl l2 = new Syvetix.Controls.GPFadeControl();
                l2.AllowSelection = false;
                l2.AllowHighlight = false;

                l2.Topborder = System.Drawing.Color.FromArgb(57, 81, 145);
                l2.NormalBackTop = System.Drawing.Color.FromArgb(57, 81, 145);

                l2.NormalBackMiddle = System.Drawing.Color.FromArgb(72, 94, 147);
                l2.NormalBackBottom = System.Drawing.Color.FromArgb(110, 135, 199);

                l2.Botborder = System.Drawing.Color.FromArgb(110, 135, 199);

                l2.Height = 20;
                l2.Width = panControls.Width - 20;
                l2.Enter += new EventHandler(l_Enter);
                l2.Click += new EventHandler(l_Enter);
                // With jurisdiction "PA" and type "W2" the text is "Recent news for PA W2";
                // jurisdiction "All" and type "other" in any case both drop out, leaving "Recent
                // news for ".
                l2.FadeText = "Recent news for " + (rc.jurisdiction == "All" ? "" : rc.jurisdiction + " ") + (rc.type.ToLower() == "other" ? "" : rc.type);

                l2.FadeColor = Color.White;

                if (lastpoint.Y != 0)
                    lastpoint.Y += 10;

                l2.Location = lastpoint;

                panControls.Controls.Add(l2);

                lastpoint.Y += l2.Height;

                lasttype = rc.type + "~" + rc.jurisdiction;
                needline = true;
            }



            // Entries under the same header get a 3-pixel gap; right after a header there is none.
            if (!needline)
                lastpoint.Y += 3;

            needline = true;

            l = new Label();
            l.Text = rc.title;
            l.Font = new Font("Arial", 10, FontStyle.Bold);
            l.Location = lastpoint;
            l.Enter += new EventHandler(l_Enter);
            l.Click += new EventHandler(l_Enter);
            l.BackColor = System.Drawing.Color.FromArgb(110, 135, 199);
            l.Width = panControls.Width - 20;
            l.Height = 18;

            panControls.Controls.Add(l);
            lastpoint.Y += l.Height;

            WebBrowser wb = new WebBrowser();
            wb.Location = lastpoint;
            wb.DocumentText = rc.desc;
            // DoEvents pumps messages until the browser has created its Document, so the
            // description can be written and its scroll height measured; the browser is then sized
            // to that height with scrollbars off so the whole text shows.
            while (wb.Document == null)
                Application.DoEvents();

            wb.Document.Write(rc.desc);
            wb.Width = panControls.Width - 20;
            wb.Height = wb.Document.Body.ScrollRectangle.Height;
            wb.ScrollBarsEnabled = false;
            wb.Navigating += new WebBrowserNavigatingEventHandler(webBrowser1_Navigating);

            lastpoint.Y += wb.Height;

            panControls.Controls.Add(wb);
        }

    }
}
