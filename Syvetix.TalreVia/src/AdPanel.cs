/*
 * Shows a rotating set of image ads in a small panel with a close icon. LoadAdsThreaded fetches
 * and decodes the ads on a worker thread into adInfos, then hands off to the UI thread, where
 * UpdateUiAfterLoadAds creates the rotation timer, shows the first ad and reveals the panel. Each
 * timer tick advances lastindex cyclically and calls LoadAd, which swaps the image, the close-icon
 * variant, the cursor and the click target, and resets the timer interval. Closing hides the
 * panel, and the next tick then stops the timer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Web.Services;
using GSC.Messaging.Objects.GSCObjects;
using GSC.Messenger.Manager;
using Newtonsoft.Json;


namespace Syvetix.TalreVia
{
	public class AdPanel : System.Windows.Forms.UserControl
	{
        #region Control Instances
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox adbox;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox picXDark;
        private System.Windows.Forms.PictureBox picXWhite;

        #endregion

        #region Global variables
        int companyID = 0;
        /// <summary>
        /// Ads in display order. The list is rebuilt on each load and read on the UI thread only
        /// after the Invoke.
        /// </summary>
        List<AdInfo> adInfos;
		#endregion

		public bool HasAds { get; set; }

		public AdPanel()
		{
			InitializeComponent();
			Visible = false;
			CreateHandle(); // the window is made here, on the UI thread: Mono would make a hidden panel's window on the thread of the first Invoke, the ad-loading thread, whose messages nothing pumps
		}

		/// <summary>
		/// Index into adInfos of the ad on screen; t_Tick wraps it back to 0 past the end.
		/// </summary>
		int lastindex = 0;
		/// <summary>
		/// Link of the shown ad, or null when it has none; adbox_MouseUp opens it.
		/// </summary>
		string navto;
		/// <summary>
		/// Rotation timer, null until UpdateUiAfterLoadAds creates it. LoadAd writes its Interval,
		/// so the timer has to exist before LoadAd runs.
		/// </summary>
		System.Windows.Forms.Timer t = null;
	
		
        /// <summary>
        /// Loads the ads from the web service; meant to be called off the UI thread.
        /// </summary>
        public void LoadAdsThreaded(int companyID)
        {
            DateTime start = DateTime.Now;

            this.companyID = companyID;
            
            try
            {
                adInfos = new List<AdInfo>();

                string ret = GSAPIMessenger.GetResult(companyID, @"gsc/getads/" + companyID);
                // The service returns a JSON array whose items wrap each ad in an Advertisements
                // object that carries the raw image bytes.
                List<TFCAdvertisementsDto> DtAdArray = JsonConvert.DeserializeObject<List<TFCAdvertisementsDto>>(ret);

                foreach (var adInfo in DtAdArray)
                {   
                    using (MemoryStream stream = new MemoryStream(adInfo.Advertisements.imageBytes))
                    {
                        // Decoding here keeps the image work off the UI thread; LoadAd later casts
                        // clientBitmap back to Bitmap.
                        adInfo.Advertisements.clientBitmap = new Bitmap(stream);
                    }

                    adInfos.Add(adInfo.Advertisements);
                }

                // Control updates must run on the thread that owns the handle. If no ads came
                // back, adInfos[0] throws inside UpdateUiAfterLoadAds; Invoke rethrows it here, so
                // it is logged and the panel stays hidden.
                Invoke(new Action(UpdateUiAfterLoadAds));

            }
            catch (Exception ex)
            {
                Syvetix.GSUtils.Logger.WriteToLog(ex, "error loading rotating ads.");
            }

            // The elapsed time is logged whether or not the load succeeded.
            TimeSpan diff = DateTime.Now-start;
            GSUtils.Logger.WriteToLog("Loaded Ads from the WebService. Time: " + diff.ToString());
        }

		/// <summary>
		/// Changes the UI - called from the UI thread
		/// </summary>
        public void UpdateUiAfterLoadAds()
        {
            // A fresh timer is made on each call, before LoadAd, because LoadAd sets its Interval.
            t = new System.Windows.Forms.Timer();
            t.Tick += new EventHandler(t_Tick);

            LoadAd(adInfos[0]);
            // Must set the following two values after the image is loaded since the height/width of the control
            //is set based on the size of the image.
            AdInfo info = adInfos[0];

            // A rotationSeconds of 1 marks a full-size banner. For a 216x192 panel the image
            // becomes 208x184 at (4,4), and both close icons move 3 pixels down and 3 pixels left
            // and are raised above it.
            if (info.rotationSeconds == 1)
            {
                // Full banner, cannot contain text, change the size and location of the image to fit the whole panel
                label1.Visible = false;
                picXDark.Top = picXDark.Top + 3;
                picXWhite.Top = picXWhite.Top + 3;
                picXDark.Left = picXDark.Left - 3;
                picXWhite.Left = picXWhite.Left - 3;
                adbox.Location = new Point(4, 4);
                adbox.Size = new Size(this.Width - 8, this.Height - 8);
                picXDark.BringToFront();
                picXWhite.BringToFront();
            }

            Visible = true;

            // A single ad does not rotate, so the timer is left stopped.
            if (adInfos.Count == 1) return;

            t.Start();
        }

        #region DesignerStuff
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

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AdPanel));
            this.adbox = new System.Windows.Forms.PictureBox();
            this.picXWhite = new System.Windows.Forms.PictureBox();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.picXDark = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // adbox
            // 
            this.adbox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.adbox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.adbox.Location = new System.Drawing.Point(16, 32);
            this.adbox.Name = "adbox";
            this.adbox.Size = new System.Drawing.Size(184, 152);
            this.adbox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.adbox.TabIndex = 0;
            this.adbox.TabStop = false;
            this.adbox.Click += new System.EventHandler(this.adbox_Click);
            this.adbox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.adbox_MouseUp);
            // 
            // picXWhite
            // 
            this.picXWhite.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.picXWhite.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.picXWhite.Image = ((System.Drawing.Image)(resources.GetObject("picXWhite.Image")));
            this.picXWhite.Location = new System.Drawing.Point(192, 4);
            this.picXWhite.Name = "picXWhite";
            this.picXWhite.Size = new System.Drawing.Size(18, 17);
            this.picXWhite.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picXWhite.TabIndex = 2;
            this.picXWhite.TabStop = false;
            this.picXWhite.Click += new System.EventHandler(this.pClose_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label1.Location = new System.Drawing.Point(14, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(160, 23);
            this.label1.TabIndex = 3;
            this.label1.Text = "";
            // 
            // picXDark
            // 
            this.picXDark.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.picXDark.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.picXDark.Image = ((System.Drawing.Image)(resources.GetObject("picXDark.Image")));
            this.picXDark.Location = new System.Drawing.Point(192, 4);
            this.picXDark.Name = "picXDark";
            this.picXDark.Size = new System.Drawing.Size(18, 18);
            this.picXDark.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picXDark.TabIndex = 4;
            this.picXDark.TabStop = false;
            this.picXDark.Click += new System.EventHandler(this.pClose_Click);
            // 
            // AdPanel
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.adbox);
            this.Controls.Add(this.picXWhite);
            this.Controls.Add(this.picXDark);
            this.Name = "AdPanel";
            this.Size = new System.Drawing.Size(216, 192);
            this.Load += new System.EventHandler(this.AdPanel_Load);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.AdPanel_MouseUp);
            this.ResumeLayout(false);
        }
        #endregion


        #endregion

		#region UI Events

		private void AdPanel_Load(object sender, EventArgs e)
        {
            
		}


		/// <summary>
		/// Hiding is enough to end rotation, because the next t_Tick sees Visible false and stops
		/// the timer.
		/// </summary>
		private void pClose_Click(object sender, System.EventArgs e)
		{
			Visible = false;
		}

		private void t_Tick(object sender, EventArgs e)
		{
			if (!Visible)
			{
				t.Stop();
				return;
			}

			// With three ads the sequence is 0, 1, 2, 0. The check also resets the index whenever
			// the list is shorter than the index.
			lastindex++;

			if (adInfos.Count<= lastindex)
			{
				lastindex = 0;
			}

			AdInfo info = adInfos[lastindex];

			LoadAd(info);

		}

		public void LoadAd(AdInfo ai)
		{
			Bitmap bitmap = (Bitmap)ai.clientBitmap;
			// Samples the pixel 5 in from the right edge and 5 down, near where the close icons
			// sit. Exactly one icon variant is then shown: picXDark over a dark sample (brightness
			// below 0.5), picXWhite otherwise.
			Color color = bitmap.GetPixel(bitmap.Width- 5, 5);

			picXDark.Visible = color.GetBrightness() < .5;
			picXWhite.Visible = color.GetBrightness() >= .5;

			adbox.Image = (Bitmap)ai.clientBitmap;
			// The hand cursor appears only when there is a link to follow.
			adbox.Cursor = (ai.url != null) ? Cursors.Hand : Cursors.Default;
			navto = ai.url;

			// set the rotation timer between loads of individual ads
			if (ai.rotationSeconds > 0)
			{
				// Seconds become milliseconds, so 8 gives 8000. With 0 or less, the interval
				// already set stays in force.
				t.Interval = ai.rotationSeconds * 1000;
			}
		}


		#endregion

		private void adbox_Click(object sender, EventArgs e)
		{

		}

		private void AdPanel_MouseUp(object sender, MouseEventArgs e)
		{
			
		}

		private void adbox_MouseUp(object sender, MouseEventArgs e)
		{
			// The right button runs the Load handler, whose body is empty. Other buttons open the
			// link through iexplore, passed as its argument, and a launch failure is only logged.
			if (e.Button == MouseButtons.Right)
			{
				AdPanel_Load(null, null);
			}
			else if (navto != null)
			{
				try
				{
					System.Diagnostics.Process.Start("iexplore", navto);
				}
				catch (Exception ex)
				{
					Syvetix.GSUtils.Logger.WriteToLog(ex, "Error while trying to show an ad's url.");
				}
			}
		}
	}
}
