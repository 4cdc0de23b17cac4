/*
 * Shows current weather and tomorrow's forecast for a zip code in a small fixed-size panel.
 * Loading queues DisplayWeather on the thread pool, which settles the zip and asks
 * MainForm.oldGsService for a WeatherStruct. When a result with a temperature comes back, the UI
 * thread runs ActuallyDisplayWeather to fill the labels and download both icons. Otherwise only
 * labTitle is cleared through BeginInvoke, and the other labels stay as they were. The zip field
 * is written by the constructor and may be rewritten by the worker thread.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GSC.Messaging.Objects;
using Syvetix.GSUtils;
using GSClientSecurityCommon.GSSecureService;
using Syvetix.TalreVia;
using System.Threading;
using System.Net;
using DevExpress.XtraEditors;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Linq;
using System.Net.Sockets;


namespace Syvetix.TalreVia.Customizable_Controls
{
    /// <summary>
    /// Summary description for RssWeather.
    /// </summary>
    public class RssWeather : UserControl
    {
        private System.Windows.Forms.Label labTemp;
        private System.Windows.Forms.PictureBox pbWeather;
        private System.Windows.Forms.Label labhumidity;
        private System.Windows.Forms.Label labwind;
        private System.Windows.Forms.Label labFeelsLike;
        private System.Windows.Forms.Label labhigh;
        private System.Windows.Forms.Label labrain;
        private System.Windows.Forms.Label lablow;
        private System.Windows.Forms.PictureBox pbforecast;
        private System.Windows.Forms.Label labTomorrowTitle;
        private System.Windows.Forms.Label labTitle;
        private System.Windows.Forms.Label labPlace;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Set by the constructor and possibly replaced in DisplayWeather; the replaced value is
        /// the one sent to the service and written to the log.
        /// </summary>
        private int zip;
        public RssWeather(int zip)
        {
            this.InitializeComponent();
            this.zip = zip;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Runs on a thread-pool thread, queued from the Load handler. A zip of 0 or under five
        /// digits (for example 2134) is replaced by one looked up from the public IP. If that
        /// lookup throws, the stored zip is kept.
        /// </summary>
        public void DisplayWeather(object o)
        {
            // Because zip is an int, a code written with a leading zero such as 02134 is held as
            // 2134 and so falls under five digits here.
            if (zip == 0 || zip.ToString().Length < 5)
            {
                try
                {
                    // A successful lookup replaces zip even if the new value is itself 0 or short,
                    // since nothing checks it again; an exception leaves it unchanged.
                    zip = WeatherHelper.GetZipByIp();
                }
                catch { }
            }

            WeatherStruct ws = null;
            try
            {
                // The zip goes to the service as plain digits with no padding, so 2134 is sent as
                // "2134".
                string svcZip = zip.ToString();
                ws = MainForm.oldGsService.GetWeather(svcZip);
                if (ws != null)
                {
                    // A result with no temperature is treated the same as no result, so nothing is
                    // shown.
                    if (ws.Temperature == null || ws.Temperature == string.Empty)
                    {
                        ws = null;
                    }
                }
            }
            catch (Exception ex)
            {
                // A failed call is logged and then handled like an empty result, falling into the
                // clearing branch below.
                ws = null;
                Logger.WriteToLog("Error while getting weather", ex);
            }

            if (ws == null)
            {
                Logger.WriteToLog("Weather retrieved from GS for zip " + zip.ToString() + " is null, no weather will be shown");
                try
                {
                    // BeginInvoke does not wait, so this worker ends without knowing whether the
                    // title was cleared; a dispose after this check makes BeginInvoke throw, which
                    // the catch logs.
                    if (!IsDisposed)
                        BeginInvoke(new MethodInvoker(delegate { labTitle.Text = ""; }));
                }
                catch (Exception ex3)
                {
                    Logger.WriteToLog("Error while invoking UI thread to clear weather.", ex3);
                }
            }
            else
            {
                // Invoke on a disposed control throws. This check narrows the window; the catch
                // below covers a dispose that happens after it.
                if (IsDisposed)
                    return;

                try
                {
                    // Invoke blocks this worker until the UI thread has finished, including both
                    // image downloads.
                    Invoke(new WeatherInvoker(ActuallyDisplayWeather), new object[] { ws });
                }
                catch (Exception ex2)
                {
                    Logger.WriteToLog("Error while invoking UI thread to show weather.", ex2);
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread, and both icon downloads block it. If any step throws, labels set
        /// before the failure keep their new text and only the title is cleared.
        /// </summary>
        private void ActuallyDisplayWeather(WeatherStruct ws)
        {
            try
            {
                // Every path out of the try must call ResumeLayout, so the catch repeats it.
                this.SuspendLayout();
                labPlace.Text = "Weather for " + ws.Place;

                labTomorrowTitle.Text = "Tomorrow: " + ws.TomorrowSkyCondition;
                labhigh.Text = "High: " + ws.TomorrowHigh;
                lablow.Text = "Low: " + ws.TomorrowLow;
                labrain.Text = "Chance of precipitation: " + ws.TomorrowPOP;
                Logger.WriteToLog("TomorrowPictureURL:" + ws.TomorrowPictureURL);
                // If this download throws, the current-conditions labels and pbWeather below are
                // never set, leaving only the place and tomorrow's text shown.
                pbforecast.Image = new Bitmap(new System.IO.MemoryStream(new WebClient().DownloadData(ws.TomorrowPictureURL)));

                labTitle.Text = "Currently: " + ws.SkyCondition;
                labwind.Text = "Wind: " + ws.Wind;
                labhumidity.Text = "Humidity: " + ws.Humidity;
                labTemp.Text = ws.Temperature;
                labFeelsLike.Text = "Feels Like: " + ws.FeelsLike;

                Logger.WriteToLog("PictureURL:" + ws.PictureURL);
                // The current icon is fetched last, so a failure here still leaves every label
                // filled except labTitle, which the catch clears.
                pbWeather.Image = new Bitmap(new System.IO.MemoryStream(new WebClient().DownloadData(ws.PictureURL)));
                this.ResumeLayout();
            }
            catch (Exception ex)
            {
                Logger.WriteToLog("Encountered an error attempting to display weather.", ex);
                labTitle.Text = "";
                this.ResumeLayout();
            }
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labTemp = new System.Windows.Forms.Label();
            this.pbWeather = new System.Windows.Forms.PictureBox();
            this.labhumidity = new System.Windows.Forms.Label();
            this.labwind = new System.Windows.Forms.Label();
            this.labFeelsLike = new System.Windows.Forms.Label();
            this.labTitle = new System.Windows.Forms.Label();
            this.labhigh = new System.Windows.Forms.Label();
            this.labrain = new System.Windows.Forms.Label();
            this.lablow = new System.Windows.Forms.Label();
            this.pbforecast = new System.Windows.Forms.PictureBox();
            this.labTomorrowTitle = new System.Windows.Forms.Label();
            this.labPlace = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labTemp
            // 
            this.labTemp.BackColor = System.Drawing.Color.White;
            this.labTemp.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labTemp.Location = new System.Drawing.Point(9, 63);
            this.labTemp.Name = "labTemp";
            this.labTemp.Size = new System.Drawing.Size(40, 24);
            this.labTemp.TabIndex = 12;
            // 
            // pbWeather
            // 
            this.pbWeather.BackColor = System.Drawing.Color.White;
            this.pbWeather.Location = new System.Drawing.Point(9, 31);
            this.pbWeather.Name = "pbWeather";
            this.pbWeather.Size = new System.Drawing.Size(32, 32);
            this.pbWeather.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbWeather.TabIndex = 11;
            this.pbWeather.TabStop = false;
            // 
            // labhumidity
            // 
            this.labhumidity.BackColor = System.Drawing.Color.White;
            this.labhumidity.Location = new System.Drawing.Point(57, 63);
            this.labhumidity.Name = "labhumidity";
            this.labhumidity.Size = new System.Drawing.Size(112, 16);
            this.labhumidity.TabIndex = 15;
            this.labhumidity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labwind
            // 
            this.labwind.BackColor = System.Drawing.Color.White;
            this.labwind.Location = new System.Drawing.Point(57, 47);
            this.labwind.Name = "labwind";
            this.labwind.Size = new System.Drawing.Size(168, 16);
            this.labwind.TabIndex = 14;
            this.labwind.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labFeelsLike
            // 
            this.labFeelsLike.BackColor = System.Drawing.Color.White;
            this.labFeelsLike.Location = new System.Drawing.Point(57, 31);
            this.labFeelsLike.Name = "labFeelsLike";
            this.labFeelsLike.Size = new System.Drawing.Size(112, 16);
            this.labFeelsLike.TabIndex = 13;
            this.labFeelsLike.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labTitle
            // 
            this.labTitle.BackColor = System.Drawing.Color.White;
            this.labTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labTitle.Location = new System.Drawing.Point(6, 15);
            this.labTitle.Name = "labTitle";
            this.labTitle.Size = new System.Drawing.Size(200, 16);
            this.labTitle.TabIndex = 10;
            // 
            // labhigh
            // 
            this.labhigh.BackColor = System.Drawing.Color.White;
            this.labhigh.Location = new System.Drawing.Point(121, 103);
            this.labhigh.Name = "labhigh";
            this.labhigh.Size = new System.Drawing.Size(72, 16);
            this.labhigh.TabIndex = 18;
            // 
            // labrain
            // 
            this.labrain.BackColor = System.Drawing.Color.White;
            this.labrain.Location = new System.Drawing.Point(57, 119);
            this.labrain.Name = "labrain";
            this.labrain.Size = new System.Drawing.Size(176, 16);
            this.labrain.TabIndex = 20;
            // 
            // lablow
            // 
            this.lablow.BackColor = System.Drawing.Color.White;
            this.lablow.Location = new System.Drawing.Point(57, 103);
            this.lablow.Name = "lablow";
            this.lablow.Size = new System.Drawing.Size(80, 16);
            this.lablow.TabIndex = 19;
            // 
            // pbforecast
            // 
            this.pbforecast.BackColor = System.Drawing.Color.White;
            this.pbforecast.Location = new System.Drawing.Point(9, 103);
            this.pbforecast.Name = "pbforecast";
            this.pbforecast.Size = new System.Drawing.Size(32, 32);
            this.pbforecast.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbforecast.TabIndex = 17;
            this.pbforecast.TabStop = false;
            // 
            // labTomorrowTitle
            // 
            this.labTomorrowTitle.BackColor = System.Drawing.Color.White;
            this.labTomorrowTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labTomorrowTitle.ForeColor = System.Drawing.Color.Black;
            this.labTomorrowTitle.Location = new System.Drawing.Point(6, 87);
            this.labTomorrowTitle.Name = "labTomorrowTitle";
            this.labTomorrowTitle.Size = new System.Drawing.Size(256, 16);
            this.labTomorrowTitle.TabIndex = 16;
            // 
            // labPlace
            // 
            this.labPlace.BackColor = System.Drawing.Color.White;
            this.labPlace.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labPlace.Location = new System.Drawing.Point(0, 0);
            this.labPlace.Name = "labPlace";
            this.labPlace.Size = new System.Drawing.Size(240, 16);
            this.labPlace.TabIndex = 21;
            this.labPlace.Text = "";
            // 
            // RssWeather
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.labPlace);
            this.Controls.Add(this.labhigh);
            this.Controls.Add(this.labrain);
            this.Controls.Add(this.lablow);
            this.Controls.Add(this.pbforecast);
            this.Controls.Add(this.labTomorrowTitle);
            this.Controls.Add(this.labTemp);
            this.Controls.Add(this.pbWeather);
            this.Controls.Add(this.labhumidity);
            this.Controls.Add(this.labwind);
            this.Controls.Add(this.labFeelsLike);
            this.Controls.Add(this.labTitle);
            this.Name = "RssWeather";
            this.Size = new System.Drawing.Size(256, 136);
            this.Load += new System.EventHandler(this.RssWeather_Load);
            this.ResumeLayout(false);

        }
        #endregion

        private void RssWeather_Load(object sender, EventArgs e)
        {
            // Queued off the UI thread so the zip lookup and service call do not stall loading.
            ThreadPool.QueueUserWorkItem(this.DisplayWeather);
        }

        /// <summary>
        /// Matches ActuallyDisplayWeather's signature so Invoke can marshal it with ws as its only
        /// argument.
        /// </summary>
        private delegate void WeatherInvoker(WeatherStruct ws);
    }
}
