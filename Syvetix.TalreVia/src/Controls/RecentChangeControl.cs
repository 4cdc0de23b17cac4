/*
 * Builds a panel for one recent change: a header label showing the title and a WebBrowser showing
 * the description HTML. The constructor sizes the header to the title's wrapped line count and the
 * browser to its body's scroll height, and the control's own height is the sum of both plus 10.
 * Navigation inside the browser is cancelled. Absolute http, https and mailto links are opened in
 * an external iexplore process, and a second launch within 100 ms is ignored.
 */
using GSClientSecurityCommon.GSSecureService;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Syvetix.TalreVia.Controls
{
    public partial class RecentChangeControl : UserControl
    {
        /// <summary>
        /// Never null after the constructor, so the property getters below can read it without
        /// checks.
        /// </summary>
        private RecentChange recentChange;
        /// <summary>
        /// DateTime.MinValue means no link has been launched yet. Otherwise it holds the time of
        /// the last launch, which the debounce in the Navigating handler compares against.
        /// </summary>
        DateTime navigated = DateTime.MinValue;

        public RecentChangeControl(RecentChange recentChange, int width)
        {
            this.recentChange = recentChange;

            if (recentChange == null)
            {
                this.recentChange = recentChange = new RecentChange();
            }

            InitializeComponent();

            Width = width;

            lHeader.Text = recentChange.title;

            // Header height is the designer height (18) times the number of lines the title wraps
            // to. For example, a title measuring 45 px tall against a one-line height of 15 + 1 =
            // 16 gives round(2.81) = 3, so the header becomes 54 px.
            Decimal charHeight;
            // Reading Handle forces the window handle to be created so a Graphics can be taken
            // from it.
            using (Graphics g = Graphics.FromHwnd(Handle))
            {
                SizeF strnSize = g.MeasureString(lHeader.Text, lHeader.Font, lHeader.Width);
                charHeight = (decimal)g.MeasureString("TEST", lHeader.Font, lHeader.Width).Height + 1m;

                lHeader.Height = ((int)Math.Round(((decimal)strnSize.Height) / charHeight)) * (lHeader.Height);

            }

            webBrowserContent.DocumentText = recentChange.desc;

            // Assigning DocumentText loads asynchronously. Messages are pumped until Document
            // exists, because Write and Body below need it. A browser without an engine (Mono)
            // never starts loading: its Document never comes and it keeps its designer height.
            while (webBrowserContent.Document == null && webBrowserContent.ReadyState != WebBrowserReadyState.Uninitialized)
            {
                Application.DoEvents();
            }

            if (webBrowserContent.Document != null)
            {
                webBrowserContent.Document.Write(recentChange.desc);

                // Scrollbars are disabled, so the browser must be tall enough to show the whole
                // body; 28 px is added as padding below the measured scroll height.
                webBrowserContent.Height = webBrowserContent.Document.Body.ScrollRectangle.Height + 28;
            }

            // Outer height stacks the two docked-top children plus a 10 px margin. Without an
            // engine, the browser keeps its designer height of 627.
            Height = webBrowserContent.Height + lHeader.Height + 10;
        }

        public string Jurisdiction { get { return recentChange.jurisdiction; } }
        public string Type { get { return recentChange.type; } }
        public string Description { get { return recentChange.desc; } }

        public void webBrowserContent_Navigating(System.Object sender, System.Windows.Forms.WebBrowserNavigatingEventArgs e)
        {
            // The about:blank load comes from assigning DocumentText and must go through, or the
            // description would never appear. Every other navigation is cancelled so the panel
            // keeps showing the description.
            if (e.Url.ToString().Contains("about:blank"))
            {
                return;
            }

            e.Cancel = true;

            // Schemes other than http, https and mailto stay cancelled and are dropped silently.
            if (!IsBrowserLink(e.Url))
            {
                return;
            }

            // Navigate may be fired multiple times, prevent launching new windows 
            if (navigated == DateTime.MinValue)
            {
                navigated = DateTime.Now;
            }
            else
            {
                // Repeated Navigating events within 100 ms of the last launch are ignored; the
                // timestamp is only refreshed when a launch actually happens.
                if (((DateTime.Now - navigated).TotalMilliseconds) < 100)
                {
                    return;
                }

                navigated = DateTime.Now;
            }

            // The link opens in a separate iexplore process instead of inside this panel.
            System.Diagnostics.Process.Start("iexplore", e.Url.AbsoluteUri);
        }

        /// <summary>
        /// Only absolute http, https and mailto URIs are handed to the browser.
        /// </summary>
        private static bool IsBrowserLink(Uri url)
        {
            return url != null && url.IsAbsoluteUri &&
                (url.Scheme == Uri.UriSchemeHttp || url.Scheme == Uri.UriSchemeHttps || url.Scheme == Uri.UriSchemeMailto);
        }


        private void webBrowserContent_DocumentCompleted_1(object sender, WebBrowserDocumentCompletedEventArgs e)
        {

        }

        private void webBrowserContent_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {

        }
    }
}
