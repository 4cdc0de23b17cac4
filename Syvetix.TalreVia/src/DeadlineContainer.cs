/*
 * Hosts one of three deadline views in a content panel, below a header and above a toggle link:
 * the classic reminders list, the newer tracker, and a waiting screen. Each view is created on
 * first use, kept in its field for reuse, and swapped in by adding it before removing the other
 * children. Whether the classic view sits in plContent is the shared state. The toggle handler,
 * the link text and the saved mode all test it. Each link-text update writes that mode to
 * deadlinesettings.xml in the startup folder, and LastModeUsed reads it back.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Syvetix.GSUtils;

using Syvetix.TalreVia.Properties;
using GSClientSecurityCommon;
using Syvetix.IntelligentCalendarLogger;
using GSClientSecurityCommon.GSSecureService;

#endregion

namespace Syvetix.TalreVia
{
    public class DeadlineContainer : System.Windows.Forms.UserControl
    {
        #region Private Variables

        private ShowHelpDelegate helpDelegate;
        private OldDeadlines oldDeadlineControl;
        private NewDeadlines newDeadlineControl;
        private WaitingForDeadlines waitingDeadlineControl;
        /// <summary>
        /// Copy of the constructor's supportsNewDeadlines flag, which gates RefreshDeadlines.
        /// </summary>
        private bool supportsNew = false;

        private System.ComponentModel.IContainer components = null;
        private Syvetix.TalreVia.Controls.HeaderPanel headerPanel;
        private System.Windows.Forms.Panel plToggle;
        private System.Windows.Forms.LinkLabel llToggle;
        private System.Windows.Forms.Panel plContent;

        #endregion        

        #region Constructors
        /// <summary>
        /// showNew picks the first view shown, and supportsNewDeadlines decides whether the toggle
        /// panel is visible.
        /// </summary>
        public DeadlineContainer(ShowHelpDelegate helpDelegate, bool showNew, bool supportsNewDeadlines)
        {
            InitializeComponent();
            this.helpDelegate = helpDelegate;
            // The setter also calls UpdateToggleText, which saves the mode before any view is
            // shown. With no classic view in the panel yet, that save records NewCalendar until
            // the final UpdateToggleText call overwrites it.
            this.ShowTogglePanel = supportsNewDeadlines;
            supportsNew = supportsNewDeadlines;

          Logger.WriteToLog("Showing new deadline container: " + showNew.ToString());
          if (showNew)
            {
                this.ShowNew();
            }
            else
            {
                this.ShowOld();
            }

            // Needed because ShowNew and ShowOld change the panel but not the link text or the
            // saved mode.
            this.UpdateToggleText();
        }

        #endregion

        #region API

        /// <summary>
        /// Is newwDeadlineControl null
        /// </summary>
        /// <returns></returns>
        public bool IsNewDeadlinesControlNull()
        {
            // Lets callers check whether the tracker exists, since UpdateUiWithPayrollViewer and
            // RefreshDeadlines use it without creating it.
            return this.newDeadlineControl == null;
        }

        /// <summary>
        /// updates the UI with the deadline tracking info
        /// </summary>
        /// <param name="deadlineTracking">the deadline tracking info to show</param>
        public void UpdateUiWithDeadlineTrackingInfo(Syvetix.EFP.DeadlineCalculator.IDeadlineTrackerInfo deadlineTracking)
        {
            // Creates the tracker without adding it to the panel, so data can arrive before it is
            // shown. ShowNew later reuses this same instance.
            if(this.newDeadlineControl == null)
            {
                Logger.WriteToLog("Creating NewDeadlines");
                this.newDeadlineControl = new NewDeadlines();
            }

            this.newDeadlineControl.UpdateUiWithDeadlineTrackingInfo(deadlineTracking);
        }

        public void UpdateUiWithPayrollViewer(Syvetix.EFP.DeadlineCalculator.PayrollViewer.IPayrollViewer payrollViewer)
        {
            // Requires the tracker to exist already, created by ShowNew or by
            // UpdateUiWithDeadlineTrackingInfo.
            newDeadlineControl.UpdateUiWithPayrollViewer(payrollViewer);
        }

        /// <summary>
        /// Puts this usercontrol into the themed mode based on the passed in value
        /// </summary>
        /// <param name="lookLike">the name of the 3rd party application to look like</param>
        public void Theme(string lookLike)
        {
            // ToUpper makes the match case-insensitive, so "cmic" and "CMIC" both apply the theme.
            // Any other value leaves the default look.
            if (lookLike.ToUpper() == "CMIC")
            {
                this.headerPanel.Logo = TalreVia.Properties.Resources.cmictrans;
                this.headerPanel.LookLikeCmic();
            }
        }

        /// <summary>
        /// Shows the waiting for deadlines screen.
        /// </summary>
        public void ShowWaiting()
        {
            // Returns early if the waiting screen is already shown, so the header text is not
            // reset and nothing is re-added.
            if (this.plContent.Controls.Contains(this.waitingDeadlineControl))
            {
                return;
            }
            else
            {
                if (this.waitingDeadlineControl == null)
                {
                    Logger.WriteToLog("Creating WaitingForDeadlines");
                    this.waitingDeadlineControl = new WaitingForDeadlines();
                }
                this.TitleText = "Your Upcoming Tax Deadlines";
                this.DescriptionText = "Review the deadlines for upcoming tax reports and payments. (Experimental Trial)";
                waitingDeadlineControl.Dock = DockStyle.Fill;

                // Kept hidden until it is docked, added and brought to front, then shown and
                // refreshed.
                this.waitingDeadlineControl.Visible = false;
                // The other children are collected first because removing them inside the foreach
                // would change the collection while it is being enumerated.
                Queue<Control> controlsToRemove = new Queue<Control>();
                foreach (Control kid in this.plContent.Controls)
                {
                    if (kid != this.waitingDeadlineControl)
                    {
                        controlsToRemove.Enqueue(kid);
                    }
                }

                // The new view is added before the old ones are removed, so the panel is not left
                // empty between the two steps.
                this.plContent.Controls.Add(this.waitingDeadlineControl);
                this.waitingDeadlineControl.BringToFront();
                this.waitingDeadlineControl.Visible = true;
                this.waitingDeadlineControl.Refresh();

                // Removed views are not disposed. They stay in their fields and are reused on the
                // next switch.
                while (controlsToRemove.Count > 0)
                {
                    this.plContent.Controls.Remove(controlsToRemove.Dequeue());
                }
            }
        }

        /// <summary>
        /// Same swap pattern as ShowWaiting, with the same header text, but for the tracker view.
        /// </summary>
        public void ShowNew()
        {
            if (this.plContent.Controls.Contains(this.newDeadlineControl))
            {
                return;
            }
            else
            {
                if (this.newDeadlineControl == null)
                {
                    Logger.WriteToLog("Creating NewDeadlines");
                    this.newDeadlineControl = new NewDeadlines();
                }
                this.TitleText = "Your Upcoming Tax Deadlines";
                this.DescriptionText = "Review the deadlines for upcoming tax reports and payments. (Experimental Trial)";
                newDeadlineControl.Dock = DockStyle.Fill;

                this.newDeadlineControl.Visible = false;
                Queue<Control> controlsToRemove = new Queue<Control>();
                foreach (Control kid in this.plContent.Controls)
                {
                    if (kid != this.newDeadlineControl)
                    {
                        controlsToRemove.Enqueue(kid);
                    }
                }

                this.plContent.Controls.Add(this.newDeadlineControl);
                this.newDeadlineControl.BringToFront();
                this.newDeadlineControl.Visible = true;
                this.newDeadlineControl.Refresh();

                while (controlsToRemove.Count > 0)
                {
                    this.plContent.Controls.Remove(controlsToRemove.Dequeue());
                }
            }
        }

        /// <summary>
        /// Same swap pattern, for the classic view. It is the only view that receives the help
        /// delegate, and it gets its own title and description.
        /// </summary>
        public void ShowOld()
        {
            if (this.plContent.Controls.Contains(this.oldDeadlineControl))
            {
                return;
            }
            else
            {
                if (this.oldDeadlineControl == null)
                {
                    Logger.WriteToLog("Creating OldDeadlines");
                  this.oldDeadlineControl = new OldDeadlines(this.helpDelegate);
                }
                this.TitleText = "View Your Upcoming Deadlines";
                this.DescriptionText = "Review the reminders you have set for upcoming tax filings.";
                oldDeadlineControl.Dock = DockStyle.Fill;

                this.oldDeadlineControl.Visible = false;
                Queue<Control> controlsToRemove = new Queue<Control>();
                foreach (Control kid in this.plContent.Controls)
                {
                    if (kid != this.oldDeadlineControl)
                    {
                        controlsToRemove.Enqueue(kid);
                    }
                }

                this.plContent.Controls.Add(this.oldDeadlineControl);
                this.oldDeadlineControl.BringToFront();
                this.oldDeadlineControl.Visible = true;
                this.oldDeadlineControl.Refresh();

                while (controlsToRemove.Count > 0)
                {
                    this.plContent.Controls.Remove(controlsToRemove.Dequeue());
                }
            }
        }


        /// <summary>
        /// Pass-through to the header panel, with no storage of its own.
        /// </summary>
        public string TitleText
        {
            get
            {
                return this.headerPanel.TitleText;
            }
            set
            {
                this.headerPanel.TitleText = value;
            }
        }


        public string DescriptionText
        {
            get
            {
                return this.headerPanel.DescriptionText;
            }
            set
            {
                this.headerPanel.DescriptionText = value;
            }
        }

        #endregion
        #region Event Handlers

        /// <summary>
        /// The choice rests only on whether the classic view is shown. For example, while the
        /// waiting screen is up the classic view is absent, so a click goes to ShowOld and logs
        /// OpenClassicCalendar.
        /// </summary>
        private void llToggle_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            //Show the other deadline control
            if (this.plContent.Controls.Contains(this.oldDeadlineControl))
            {
                //we are currently showing the old one so show the new one
                this.ShowNew();
              //Log attempt to switch to the new calendar
              TFCCalendarLogger.Log(IntelligentCalendarAction.OpenIntelligentCalendar, CompanyCalendarInfo.Instance);
            }
            else
            {
                this.ShowOld();
                //Log attempt to switch to the classic calendar
                TFCCalendarLogger.Log(IntelligentCalendarAction.OpenClassicCalendar, CompanyCalendarInfo.Instance);
            }
            // Refreshes the link caption and persists the newly shown mode.
            this.UpdateToggleText();
        }
       
        /// <summary>
        /// Looks through the data directory for date named folders from the last year.
        /// </summary>
        private void SetupInitialTrackings()
        {
            string baseDirectory = GeneralProperties.GSCDataDirectory;
            DateTime cutoffDate = DateTime.Now.AddYears(-1); //optimization not to look at files we don't care about

            foreach (string dir in Directory.GetDirectories(baseDirectory))
            {
                string dirName = Path.GetFileName(dir); //all of our datetime files are formatted as yyyymmdd, so we can look for directories that are named this way and nothing else.
                if (dirName.Length == 8)
                {
                    DateTime tempDate = DateTime.MinValue;
                    if (DateTime.TryParse(dirName, out tempDate))
                    {
                      if (tempDate >= cutoffDate)
                        {
                        }

                    }
                }
            }
        }

        #endregion

        #region public methods

        /// <summary>
        /// Updates the UI for the toggleDeadlines panel and links.
        /// </summary>
        public void UpdateToggleText()
        {
            // The link itself is always made visible. Whether the user sees it depends on
            // plToggle.
            this.llToggle.Visible = true;
            if (this.plContent.Controls.Contains(this.oldDeadlineControl))
            {
                // The caption names the view that is not currently shown.
                this.llToggle.Text = "Show Intelligent Calendar";
            }
            else
            {
                this.llToggle.Text = "Show Classic Calendar";
            }
            // Every call rewrites the settings file, including calls from the ShowTogglePanel
            // setter.
            this.SaveCurrentModeAsLastModeUsed();
        }

        /// <summary>
        /// The getter reads plToggle.Visible, which WinForms reports as false while any parent is
        /// hidden.
        /// </summary>
        public bool ShowTogglePanel
        {
            get
            {
                return this.plToggle.Visible;
            }
            set
            {
                this.plToggle.Visible = value;
                // Keeps the saved SupportsNewDeadlines value in step with the panel's visibility.
                this.UpdateToggleText();
            }
        }

        /// <summary>
        /// Static, so it can be read without a container. A missing key yields "Unknown".
        /// </summary>
        public static string LastModeUsed
        {
          get {
            string deadlineSettingsFilePath = Path.Combine(Application.StartupPath, "deadlinesettings.xml");
            Dictionary<string, string> settings = GeneralProperties.GetApplicationSettings(deadlineSettingsFilePath);
            if (settings.ContainsKey("LastModeUsed"))
            {
              // SaveCurrentModeAsLastModeUsed writes only OldCalendar or NewCalendar here.
              return settings["LastModeUsed"]; //This will be OldCalendar, NewCalendar, or possibly Unknown.
            }
            return "Unknown";
          }
        }

        /// <summary>
        /// Writes a fresh two-entry dictionary to deadlinesettings.xml in the startup folder.
        /// </summary>
        public void SaveCurrentModeAsLastModeUsed()
        {
          string deadlineSettingsFilePath = Path.Combine(Application.StartupPath, "deadlinesettings.xml");
          Dictionary<string, string> settings = new Dictionary<string, string>();
          // Any state other than the classic view counts as NewCalendar. The waiting screen
          // therefore saves NewCalendar too.
          settings.Add("LastModeUsed", this.plContent.Controls.Contains(this.oldDeadlineControl) ? "OldCalendar" : "NewCalendar");
          settings.Add("SupportsNewDeadlines", this.ShowTogglePanel.ToString());
          GeneralProperties.SaveApplicationSettings(settings, deadlineSettingsFilePath);
        }

        /// <summary>
        /// Only takes effect when the container was built with supportsNewDeadlines true. It then
        /// expects the tracker to have been created.
        /// </summary>
        public void RefreshDeadlines()
        {
            if (this.supportsNew)
            {
                this.newDeadlineControl.RefreshDeadlines();
            }
        }

        /// <summary>
        /// Does nothing unless the tracker is the view currently in the panel.
        /// </summary>
        public void FocusControl()
        {
            if (plContent.Controls.Contains(this.newDeadlineControl))
            {
                this.newDeadlineControl.FocusControl();
            }
        }


        #endregion

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Controls are added content first and header last. WinForms docks in reverse z-order, so
        /// the header takes the top, the toggle panel takes the bottom, and plContent fills the
        /// rest. The link starts hidden with a placeholder caption until UpdateToggleText runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.plToggle = new System.Windows.Forms.Panel();
            this.llToggle = new System.Windows.Forms.LinkLabel();
            this.plContent = new System.Windows.Forms.Panel();
            this.headerPanel = new Syvetix.TalreVia.Controls.HeaderPanel();
            this.plToggle.SuspendLayout();
            this.SuspendLayout();
            // 
            // plToggle
            // 
            this.plToggle.Controls.Add(this.llToggle);
            this.plToggle.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.plToggle.Location = new System.Drawing.Point(0, 302);
            this.plToggle.Name = "plToggle";
            this.plToggle.Size = new System.Drawing.Size(517, 24);
            this.plToggle.TabIndex = 30;
            // 
            // llToggle
            // 
            this.llToggle.Location = new System.Drawing.Point(3, 6);
            this.llToggle.Name = "llToggle";
            this.llToggle.Size = new System.Drawing.Size(180, 13);
            this.llToggle.TabIndex = 0;
            this.llToggle.TabStop = true;
            this.llToggle.Text = "Show New";
            this.llToggle.Visible = false;
            this.llToggle.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llToggle_LinkClicked);
            // 
            // plContent
            // 
            this.plContent.BackColor = System.Drawing.Color.DimGray;
            this.plContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plContent.Location = new System.Drawing.Point(0, 59);
            this.plContent.Name = "plContent";
            this.plContent.Size = new System.Drawing.Size(517, 243);
            this.plContent.TabIndex = 31;
            // 
            // headerPanel
            // 
            this.headerPanel.AllowSelection = false;
            this.headerPanel.BottomBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(143)))), ((int)(((byte)(163)))), ((int)(((byte)(213)))));
            this.headerPanel.DescriptionText = "See the deadlines for upcoming tax reports and payments. (Experimental Trial)";
            this.headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerPanel.HoverBottomPartBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(110)))), ((int)(((byte)(135)))), ((int)(((byte)(199)))));
            this.headerPanel.HoverBottomPartTopColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(81)))), ((int)(((byte)(145)))));
            this.headerPanel.HoverSelectedBottomPartBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(110)))), ((int)(((byte)(135)))), ((int)(((byte)(199)))));
            this.headerPanel.HoverSelectedBottomPartTopColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(81)))), ((int)(((byte)(145)))));
            this.headerPanel.HoverSelectedTopPartBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(94)))), ((int)(((byte)(153)))));
            this.headerPanel.HoverSelectedTopPartTopColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(94)))), ((int)(((byte)(147)))));
            this.headerPanel.HoverTopPartBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(94)))), ((int)(((byte)(153)))));
            this.headerPanel.HoverTopPartTopColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(94)))), ((int)(((byte)(147)))));
            this.headerPanel.IsSelected = false;
            this.headerPanel.Location = new System.Drawing.Point(0, 0);
            this.headerPanel.Logo = Syvetix.TalreVia.Properties.Resources.logo_trans_white;
            this.headerPanel.Margin = new System.Windows.Forms.Padding(0);
            this.headerPanel.Name = "headerPanel";
            this.headerPanel.RegularBottomPartBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(110)))), ((int)(((byte)(135)))), ((int)(((byte)(199)))));
            this.headerPanel.RegularBottomPartTopColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(81)))), ((int)(((byte)(145)))));
            this.headerPanel.RegularTopPartBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(94)))), ((int)(((byte)(153)))));
            this.headerPanel.RegularTopPartTopColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(94)))), ((int)(((byte)(147)))));
            this.headerPanel.SelectedBottomPartBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(110)))), ((int)(((byte)(135)))), ((int)(((byte)(199)))));
            this.headerPanel.SelectedBottomPartTopColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(81)))), ((int)(((byte)(145)))));
            this.headerPanel.SelectedTopPartBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(94)))), ((int)(((byte)(153)))));
            this.headerPanel.SelectedTopPartTopColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(94)))), ((int)(((byte)(147)))));
            this.headerPanel.Size = new System.Drawing.Size(517, 59);
            this.headerPanel.TabIndex = 28;
            this.headerPanel.TitleText = "View Your Upcoming Deadlines";
            this.headerPanel.TopBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(113)))), ((int)(((byte)(129)))), ((int)(((byte)(170)))));
            this.headerPanel.TopPartPrecentage = new decimal(new int[] {
            35,
            0,
            0,
            131072});
            // 
            // DeadlineContainer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.plContent);
            this.Controls.Add(this.plToggle);
            this.Controls.Add(this.headerPanel);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "DeadlineContainer";
            this.Size = new System.Drawing.Size(517, 326);
            this.plToggle.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
