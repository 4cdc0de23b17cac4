/*
 * Fetches a list of recent changes from a service when the form is constructed and fills two
 * filter drop-downs with the distinct types and jurisdictions found in it. It then lays out the
 * matching items as stacked header panels, title labels and measured description labels inside a
 * scrolling panel. The Load handler themes the header, fills the filters and renders. Each filter
 * change calls RenderChanges, which clears the panel, runs ShowChange as the filter and
 * AddRecentChange as the builder for each item. The fields lastpoint and lasttype hold the layout
 * position and current group, and RenderChanges resets them before each pass.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Syvetix.CollectionsEx;
using Syvetix.GSUtils;
using GSSecureService = GSClientSecurityCommon.GSSecureService;

namespace Syvetix.TalreVia
{
	#region Changes
	/// <summary>
	/// Lists recent changes fetched once when the form is built. Changing either filter rebuilds
	/// the whole list.
	/// </summary>
	public class Changes : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ComboBox cbType;
		private System.Windows.Forms.ComboBox cbJurisdiction;
		private System.Windows.Forms.Panel panel2;
        private Syvetix.Controls.GPLabel gpLabel2;
        private Syvetix.Controls.GPLabel gpLabel4;
        private System.Windows.Forms.Label header;
		private System.ComponentModel.Container components;
        private PictureBox picHelp;
        private Panel pancontrols;
        private Syvetix.Controls.GPFadeControl gpFadeControl1;

        private ShowHelpDelegate helpDelegate;

        /// <summary>
        /// Starts as an empty list rather than null, so the filter setup and rendering can iterate
        /// it without a check.
        /// </summary>
        private ArrayList changes = new ArrayList();
		/// <summary>
		/// Holds the "type~jurisdiction" key of the last header written. A null value forces the
		/// next rendered item to open a new header.
		/// </summary>
		private string lasttype;
		/// <summary>
		/// Holds the next free position in pancontrols. X stays 0, and each control added advances
		/// Y by that control's height.
		/// </summary>
		private System.Drawing.Point lastpoint = new Point(0,0);

        /// <summary>
        /// The fetch runs after InitializeComponent and before Load, so the filters and list are
        /// built from whatever it returned.
        /// </summary>
        public Changes(ShowHelpDelegate helpDelegate)
		{
			InitializeComponent();
            try
            {
                // If the fetch fails, the list stays empty, so both filters offer only "All" and
                // nothing is rendered.
                changes = new ArrayList(MainForm.oldGsService.GetRecentChanges("YOUR_SERVICE_KEY"));

            }
            catch (Exception ex)
            {
                ex.ToString();
                System.Windows.Forms.MessageBox.Show("A connection to the " + GSUtils.GeneralProperties.GlobalThemeInfo.CompanyName + " news server could not be established.  No recent changes can be displayed.  Please ensure that your internet connection is active and try again.", "Unable to Connect", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            this.helpDelegate = helpDelegate;
		}


        public Changes(VisualDeadline vd, ShowHelpDelegate helpDelegate) : this(helpDelegate)
        {
        }


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
            private void InitializeComponent()
            {
                System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Changes));
                this.cbType = new System.Windows.Forms.ComboBox();
                this.cbJurisdiction = new System.Windows.Forms.ComboBox();
                this.panel2 = new System.Windows.Forms.Panel();
                this.header = new System.Windows.Forms.Label();
                this.picHelp = new System.Windows.Forms.PictureBox();
                this.gpLabel2 = new Syvetix.Controls.GPLabel();
                this.gpLabel4 = new Syvetix.Controls.GPLabel();
                this.pancontrols = new System.Windows.Forms.Panel();
                this.gpFadeControl1 = new Syvetix.Controls.GPFadeControl();
                this.panel2.SuspendLayout();
                this.SuspendLayout();
                // 
                // cbType
                // 
                this.cbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                this.cbType.Location = new System.Drawing.Point(72, 48);
                this.cbType.Name = "cbType";
                this.cbType.Size = new System.Drawing.Size(88, 21);
                this.cbType.TabIndex = 0;
                this.cbType.SelectedIndexChanged += new System.EventHandler(this.RenderChanges);
                // 
                // cbJurisdiction
                // 
                this.cbJurisdiction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                this.cbJurisdiction.Location = new System.Drawing.Point(272, 48);
                this.cbJurisdiction.Name = "cbJurisdiction";
                this.cbJurisdiction.Size = new System.Drawing.Size(88, 21);
                this.cbJurisdiction.TabIndex = 2;
                this.cbJurisdiction.SelectedIndexChanged += new System.EventHandler(this.RenderChanges);
                // 
                // panel2
                // 
                this.panel2.BackColor = System.Drawing.Color.Blue;
                this.panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
                this.panel2.Controls.Add(this.header);
                this.panel2.Controls.Add(this.picHelp);
                this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
                this.panel2.Location = new System.Drawing.Point(0, 0);
                this.panel2.Name = "panel2";
                this.panel2.Size = new System.Drawing.Size(538, 34);
                this.panel2.TabIndex = 5;
                // 
                // header
                // 
                this.header.BackColor = System.Drawing.Color.Transparent;
                this.header.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.header.ForeColor = System.Drawing.Color.White;
                this.header.Location = new System.Drawing.Point(8, 3);
                this.header.Name = "header";
                this.header.Size = new System.Drawing.Size(240, 40);
                this.header.TabIndex = 0;
                this.header.Text = "News and Changes";
                // 
                // picHelp
                // 
                this.picHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
                this.picHelp.BackColor = System.Drawing.Color.Transparent;
                this.picHelp.Image = ((System.Drawing.Image)(resources.GetObject("picHelp.Image")));
                this.picHelp.Location = new System.Drawing.Point(502, 5);
                this.picHelp.Name = "picHelp";
                this.picHelp.Size = new System.Drawing.Size(24, 24);
                this.picHelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
                this.picHelp.TabIndex = 29;
                this.picHelp.TabStop = false;
                this.picHelp.Click += new System.EventHandler(this.picHelp_Click);
                // 
                // gpLabel2
                // 
                this.gpLabel2.Location = new System.Drawing.Point(8, 48);
                this.gpLabel2.Name = "gpLabel2";
                this.gpLabel2.Size = new System.Drawing.Size(104, 21);
                this.gpLabel2.TabIndex = 20;
                this.gpLabel2.Text = "Filing Type";
                this.gpLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                // 
                // gpLabel4
                // 
                this.gpLabel4.Location = new System.Drawing.Point(200, 48);
                this.gpLabel4.Name = "gpLabel4";
                this.gpLabel4.Size = new System.Drawing.Size(104, 21);
                this.gpLabel4.TabIndex = 22;
                this.gpLabel4.Text = "Jurisdiction";
                this.gpLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                // 
                // pancontrols
                // 
                this.pancontrols.AutoScroll = true;
                this.pancontrols.BackColor = System.Drawing.Color.White;
                this.pancontrols.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                this.pancontrols.Dock = System.Windows.Forms.DockStyle.Bottom;
                this.pancontrols.Location = new System.Drawing.Point(0, 80);
                this.pancontrols.Name = "pancontrols";
                this.pancontrols.Size = new System.Drawing.Size(538, 216);
                this.pancontrols.TabIndex = 3;
                // 
                // gpFadeControl1
                // 
                this.gpFadeControl1.AllowBorder = false;
                this.gpFadeControl1.AllowHighlight = false;
                this.gpFadeControl1.AllowMultiSelection = false;
                this.gpFadeControl1.AllowSelection = false;
                this.gpFadeControl1.Botborder = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(121)))), ((int)(((byte)(189)))));
                this.gpFadeControl1.Dock = System.Windows.Forms.DockStyle.Top;
                this.gpFadeControl1.FadeColor = System.Drawing.SystemColors.ControlText;
                this.gpFadeControl1.FadeText = "";
                this.gpFadeControl1.FadeTextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                this.gpFadeControl1.FontSize = 12F;
                this.gpFadeControl1.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
                this.gpFadeControl1.IsSelected = false;
                this.gpFadeControl1.Location = new System.Drawing.Point(0, 34);
                this.gpFadeControl1.Name = "gpFadeControl1";
                this.gpFadeControl1.NormalBackBottom = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(111)))), ((int)(((byte)(198)))));
                this.gpFadeControl1.NormalBackMiddle = System.Drawing.Color.Orange;
                this.gpFadeControl1.NormalBackTop = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(111)))), ((int)(((byte)(198)))));
                this.gpFadeControl1.SelectedBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(223)))), ((int)(((byte)(156)))));
                this.gpFadeControl1.SelectedMiddleColor = System.Drawing.Color.Empty;
                this.gpFadeControl1.SelectedTopColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(134)))), ((int)(((byte)(66)))));
                this.gpFadeControl1.Size = new System.Drawing.Size(538, 4);
                this.gpFadeControl1.TabIndex = 4;
                this.gpFadeControl1.Topborder = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(240)))), ((int)(((byte)(228)))));
                // 
                // Changes
                // 
                this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
                this.BackColor = System.Drawing.Color.White;
                this.ClientSize = new System.Drawing.Size(538, 296);
                this.Controls.Add(this.gpFadeControl1);
                this.Controls.Add(this.cbJurisdiction);
                this.Controls.Add(this.cbType);
                this.Controls.Add(this.gpLabel4);
                this.Controls.Add(this.gpLabel2);
                this.Controls.Add(this.panel2);
                this.Controls.Add(this.pancontrols);
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
                this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
                this.MaximizeBox = false;
                this.Name = "Changes";
                this.ShowInTaskbar = false;
                this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                this.Text = "News and Changes";
                this.Load += new System.EventHandler(this.History_Load);
                this.panel2.ResumeLayout(false);
                this.ResumeLayout(false);

            }

		#endregion

		/// <summary>
		/// Theming from MainForm is applied only when a header background image is set; otherwise
		/// the designer colors stay.
		/// </summary>
		private void History_Load(object sender, EventArgs e)
		{
			try
			{
                if (null != MainForm.HeaderBackImage)
                {
                    panel2.BackgroundImage = MainForm.HeaderBackImage;
                    header.ForeColor = MainForm.HeaderFontColor;
                    // The chained assignment gives the running bar the same color at top and
                    // bottom, with a separate middle color.
                    gpFadeControl1.NormalBackBottom = gpFadeControl1.NormalBackTop = MainForm.HeaderRunningBarEdge;
                    gpFadeControl1.NormalBackMiddle = MainForm.HeaderRunningBarMiddle;
                }
			}
			catch (Exception ex)
			{
				// A theming failure is only logged. The filters and list are still built below.
				Logger.WriteToLog("Error while theming changes",ex);
			}
            // ShowChange reads the combo text, so the filters must be filled before rendering.
            setupComboBoxes();
			// The SelectedIndex assignments in setupComboBoxes have already triggered renders.
			// This call renders again with both filters showing "All".
			RenderChanges(null, null);
		}

		/// <summary>
		/// Handles both combo boxes' SelectedIndexChanged events and is also called directly with
		/// null arguments. Neither argument is read.
		/// </summary>
		private void RenderChanges(object o, System.EventArgs ea)
		{
			this.Cursor = Cursors.WaitCursor;
            // Scrolling and layout are held off while controls are rebuilt, then restored together
            // below.
            pancontrols.AutoScroll = false;
            pancontrols.SuspendLayout();
            pancontrols.Controls.Clear();
            // Resetting both values makes the first item start a header at the top with no
            // padding.
            lastpoint = new Point(0, 0);
            lasttype = null;
            // ShowChange serves as the predicate and AddRecentChange as the output target, so
            // items are laid out in the order they appear in changes.
            Algorithms.CopyIf(changes, new FunctionOutputIterator(new UnaryFunction(AddRecentChange)), new UnaryPredicate(ShowChange));
            
            //add empty label at the end to ensure that the padding is correct.
            System.Windows.Forms.Label endLabel = new Label();
            // This blank label sits below the last item so the scroll area keeps space after it.
            endLabel.Text = "";
            endLabel.Width = pancontrols.Width - 20;
            // Placed at the final Y after all items. With no matching items, it sits at 0.
            endLabel.Location = new Point(0, lastpoint.Y);
            pancontrols.Controls.Add(endLabel);

            pancontrols.AutoScroll = true;
            pancontrols.ResumeLayout();

			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Accepts an item only when it passes both filters. For example, with type "All" and
		/// jurisdiction "Ohio", an item whose jurisdiction is "OHIO" is shown.
		/// </summary>
		private bool ShowChange(object o)
		{
			GSSecureService.RecentChange rc = (GSSecureService.RecentChange)o;
			string type = cbType.Text;
			string jur = cbJurisdiction.Text;

			// "All" must match exactly. Other filter values are compared case-insensitively.
			if(type != "All")
				if(type.ToLower() != rc.type.ToLower())
					return false;

			if(jur != "All")
				if(jur.ToLower() != rc.jurisdiction.ToLower())
					return false;
			return true;
		}

		/// <summary>
		/// Appends one item below lastpoint: a header panel when the group changes, then a bold
		/// title, then a wrapped description. Y advances after each control.
		/// </summary>
		private void AddRecentChange(object o)
		{
			GSSecureService.RecentChange rc = (GSSecureService.RecentChange)o;
			bool fAdded = false;
			Label l = null;

			// A header is added whenever type and jurisdiction differ from the previous item, for
			// example "Payroll~Ohio". Grouping therefore depends on list order, and interleaved
			// items repeat headers.
			if (lasttype != rc.type + "~" + rc.jurisdiction)
			{
				//add header
				Syvetix.Controls.GPFadeControl panel = new Syvetix.Controls.GPFadeControl();
				panel.AllowSelection = false;
				panel.AllowHighlight = false;
				panel.Botborder = System.Drawing.Color.FromArgb(57, 121, 189);
                panel.NormalBackBottom = System.Drawing.Color.FromArgb(7, 52, 155);
                panel.NormalBackTop = System.Drawing.Color.FromArgb(89, 135, 214);
				panel.Topborder = System.Drawing.Color.FromArgb(123, 158, 189);
				panel.Height = 20;
                panel.Width = pancontrols.Width - 20;
                panel.Enter += new EventHandler(l_Enter);
                panel.Click += new EventHandler(l_Enter);
				// The type "other", in any case, is left out of the header text. So jurisdiction
				// "Ohio" with type "Other" gives "Recent news for Ohio ".
				panel.FadeText = "Recent news for " + rc.jurisdiction + " " +
					(rc.type.ToLower() == "other" ? "" : rc.type);
				panel.FadeColor = System.Drawing.Color.White;

                // Every header except the first gets 10 px above it. Items within one group are 3
                // px apart.
                if (0 != lastpoint.Y)
                {
                    //add padding to the start of the header section
                    lastpoint.Y += 10;
                }
                panel.Location = lastpoint;
                pancontrols.Controls.Add(panel);
                lastpoint.Y += panel.Height;

				lasttype = rc.type + "~" + rc.jurisdiction;
				fAdded = true;
			}
            //make the result more aesthetic
            if (!fAdded)
                lastpoint.Y += 3;
                
			fAdded = true;

			//add title
			l = new Label();
			l.Text = rc.title;
			l.Font = new Font("Arial", 10, FontStyle.Bold);
			l.Location = lastpoint;
            l.Enter += new EventHandler(l_Enter);
            l.Click += new EventHandler(l_Enter);
            l.BackColor = Color.FromArgb(196, 218, 250);
            l.Width = pancontrols.Width - 20;
			l.Height = 18;
            pancontrols.Controls.Add(l);
            lastpoint.Y += l.Height;

			//add the desciption
			l = new Label();
            l.BorderStyle = BorderStyle.None;
            l.BackColor = Color.White;
			// The description spans the full panel width, unlike the header and title. Its right
			// anchor makes it follow the panel width.
			l.Width = pancontrols.Width;
			l.Text = rc.desc;
            l.Enter += new EventHandler(l_Enter);
            l.Click += new EventHandler(l_Enter);
			l.Location = lastpoint;
			// Drawing on the form's handle gives a Graphics object to measure with. The using
			// block disposes it after measuring.
			using (System.Drawing.Graphics g = 
				   System.Drawing.Graphics.FromHwnd(this.Handle))
			{
				System.Drawing.SizeF textSize;
				textSize = g.MeasureString(l.Text, l.Font,
					l.Width);
				// The description height is measured at the label width and rounded up, so a 41.2
				// px text block gets 42 px.
				l.Height = (int)Math.Ceiling(textSize.Height);
			}
			l.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lastpoint.Y += l.Height;
			pancontrols.Controls.Add(l);
		}

        /// <summary>
        /// Shared by headers, titles and descriptions, so clicking or entering any of them moves
        /// focus to the scrolling panel.
        /// </summary>
        private void l_Enter(object o, EventArgs ea) 
        {
            pancontrols.Focus();
        }
		/// <summary>
		/// Sorting is on only while the distinct values are added, so they come out in alphabetical
		/// order. It is turned off again so that "All" can be inserted at index 0 and stay first.
		/// </summary>
		private void setupComboBoxes()
		{
			//fill the types and jurisdiction comboboxes
			cbJurisdiction.Sorted = true;
			cbType.Sorted = true;
			foreach(GSSecureService.RecentChange rc in changes )
			{
				// Duplicate checks here are case-sensitive, although filtering ignores case.
				if(!cbType.Items.Contains(rc.type))
					cbType.Items.Add(rc.type);
                if (!cbJurisdiction.Items.Contains(rc.jurisdiction))
                    cbJurisdiction.Items.Add(rc.jurisdiction);
			}
			cbJurisdiction.Sorted = false;
			cbType.Sorted = false;
			cbType.Items.Insert(0, "All");
			cbJurisdiction.Items.Insert(0, "All");
			// Each assignment raises RenderChanges through SelectedIndexChanged.
			cbJurisdiction.SelectedIndex = 0;
			// When the jurisdiction assignment above renders, cbType has no selection yet and its
			// text is empty. That pass therefore matches only items with an empty type. This
			// assignment then renders again with both filters at "All".
			cbType.SelectedIndex = 0;
		}

        private void picHelp_Click(object sender, EventArgs e)
        {
            // Opens help through the delegate given to the constructor, passing this form and a
            // fixed topic key.
            helpDelegate.Invoke(this, "ViewRecentTaxChanges");
        }
	}
	#endregion
}
