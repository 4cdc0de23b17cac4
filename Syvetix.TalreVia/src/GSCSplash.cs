using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Syvetix.GSUtils;

namespace Syvetix.TalreVia
{
    public partial class GSCSplash : Form
    {
        #region Some declarations

        private MainForm.DoLoadingWorkDelegate doLoadingWorkDelegate;
        /// <summary>
        /// Win32 WM_NCLBUTTONDOWN (0xA1); HtCaption is HTCAPTION.
        /// </summary>
        private const int WmNcLButtonDown = 161;
        private const int HtCaption = 2;

        #endregion

        #region Native methods used to drag the borderless form

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern int SendMessage(IntPtr hwnd, int msg, int wparam, int lparam);

        [DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
        private static extern bool ReleaseCapture();

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GSCSplash"/> class.
        /// </summary>
        private GSCSplash() 
        { 
            InitializeComponent(); 
            lblAccountingPackage.Text = "Please wait";
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GSCSplash" /> class.
        /// </summary>
        /// <param name="AccountingPackageName">Name of the accounting package.</param>
        /// <param name="doLoadingWorkDelegate">The do loading work delegate.</param>
        public GSCSplash(string AccountingPackageName, MainForm.DoLoadingWorkDelegate doLoadingWorkDelegate) : this()
        {
            lblAccountingPackage.Text = string.Format("For {0}", AccountingPackageName);
            this.doLoadingWorkDelegate = doLoadingWorkDelegate;
        }
        #endregion

        /// <summary>
        /// Shows the splash screen without activating it.
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            // Lets the splash appear without taking focus from the active window.
            get { return true; }
        }

        #region GSCSplash_Load
        /// <summary>
        /// Centers the form and executes the core load process with the help of a background worker.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void GSCSplash_Load(object sender, EventArgs e)
        {
            CenterToScreen();
            BackgroundWorker backgroundWorker1 = new BackgroundWorker();
            backgroundWorker1.DoWork += backgroundWorker1_DoWork;
            backgroundWorker1.RunWorkerCompleted += bw_RunWorkerCompleted;
            backgroundWorker1.RunWorkerAsync();
        }

        /// <summary>
        /// Called when [run worker completed] that sets the dialog result as OK
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.ComponentModel.RunWorkerCompletedEventArgs"/> instance containing the event data.</param>
        void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A clean finish sets DialogResult to OK, which closes a modal form; on failure this
            // handler logs the error and closes the form with Abort.
            if (e.Error == null)
                DialogResult = DialogResult.OK;
            else
            {
                Logger.WriteToLog("There was an exception in the GSCSplash background worker", e.Error);
                DialogResult = DialogResult.Abort;
            }
        }
        #endregion

        #region The loading functions, which are called by backgroundworker1 by way of delegates

        /// <summary>
        /// Handles the DoWork event of the backgroundWorker1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.DoWorkEventArgs"/> instance containing the event data.</param>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            DateTime start = DateTime.Now;
            // Runs on the worker thread and receives this form so the work can call SetStatus; any
            // exception thrown here reaches bw_RunWorkerCompleted as e.Error.
            doLoadingWorkDelegate.Invoke(this);
            DateTime end = DateTime.Now;
            TimeSpan elapsedTime = end - start;
        }
        #endregion

        #region SetStatus
        /// <summary>
        /// Sets the status text
        /// </summary>
        /// <param name="status">The status.</param>
        public void SetStatus(string status)
        {
            // Invoke marshals to the UI thread and blocks the worker until the label is updated,
            // since controls must not be touched from the worker thread.
            this.Invoke(new MethodInvoker(() =>
            {
                labSplashStatus.Text = status;
                Application.DoEvents();
                Application.DoEvents();
            }));
        }
        #endregion

        private void GSCSplash_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Mouse capture must be released first, or the control under the cursor keeps the
                // mouse messages and the move loop does not start.
                ReleaseCapture();
                // Sending WM_NCLBUTTONDOWN with HTCAPTION makes Windows treat the press as a click
                // on a title bar, so it starts its own move loop and the borderless form follows
                // the mouse.
                SendMessage(Handle, WmNcLButtonDown, HtCaption, 0);
            }
        }
    }
}
