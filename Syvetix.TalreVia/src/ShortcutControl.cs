/*
 * A tile control built on GPFadeControl that shows an icon, a bold title and a description split
 * across two labels. The constructor hooks every child created by InitializeComponent to shared
 * handlers. Hovering or releasing the left button anywhere on the tile is then reported as
 * tile-level ShortcutMouseEnter, ShortcutMouseLeave, MouseUp and Click events. The isenabled flag
 * drives the Enabled property: changing it recolors the children, and Click is held back while it
 * is false.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Syvetix.TalreVia
{
    /// <summary>
    /// Summary description for ShortcutControl.
    /// </summary>
    public class ShortcutControl : Syvetix.Controls.GPFadeControl
    {
        private string execute;
        private string desc;

        private System.Windows.Forms.PictureBox pIcon;
        private System.Windows.Forms.Label lDesc1;
        private System.Windows.Forms.Label labTitle;
        private System.Windows.Forms.Label lDesc2;

        public event EventHandler ShortcutMouseEnter;
        public event EventHandler ShortcutMouseLeave;
        public new event EventHandler Click;
        // Indicates whether we're enabled or not.
        bool isenabled = true;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public ShortcutControl()
        {

            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // This runs after InitializeComponent so that Controls already holds the four child
            // controls; any child added later is not wired to these handlers.
            foreach (Control c in Controls)
            {
                c.MouseEnter += new EventHandler(ChildControl_MouseEnter);
                c.MouseUp += new MouseEventHandler(this.ChildControl_MouseUp);
                c.MouseLeave += new EventHandler(ChildControl_MouseLeave);
                c.MouseMove += new MouseEventHandler(this.ChildControl_MouseMove);

            }

            // The tile itself gets only enter and leave handlers, so a button release over bare
            // background does not go through ChildControl_MouseUp.
            this.MouseLeave += new EventHandler(ChildControl_MouseLeave);
            this.MouseEnter += new EventHandler(ChildControl_MouseEnter);

            AllowSelection = false;

        }

        public string Title
        {
            get
            {
                return labTitle.Text;
            }

            set
            {
                labTitle.Text = value;
                labTitle.BringToFront();
            }
        }

        public string Desc
        {
            get
            {
                return desc;
            }
            set
            {
                
                desc = value;
                
                // How many chars will typically fit across the control?
                int width = this.Width / 8;

                // Padding to 40 characters keeps split[i] in range for short text. For example,
                // "Open file" gains spaces at indices 9 to 39, so the last space at or before 24
                // is 24. lDesc1 then gets "Open file" and lDesc2 gets an empty string.
                string split = value.PadRight (40, ' ');

                // Split desc into two parts.
                int lastspace = 0;
                // The split point is the last space at an index no greater than width. If there is
                // none, lastspace stays 0, lDesc1 gets nothing and all the text goes to lDesc2.
                // Both labels start hidden.
                for (int i = 0; i <= width; i++)
                {
                    if (split[i] == ' ')
                        lastspace = i;
                }

                lDesc1.Text = split.Substring(0, lastspace).Trim();
                lDesc2.Text = split.Substring(lastspace).Trim();
            }
        }

        public Image Icon
        {
            get
            {
                return this.pIcon.Image;
            }
            set
            {
                pIcon.Image = value;
            }
        }

        public string Execute
        {
            get
            {
                return execute;
            }
            set
            {
                execute = value;
            }
        }

        VisualDeadline vd = null;
        /// <summary>
        /// Stores the deadline and sets Enabled to true, which also reapplies the child colors
        /// through RefreshEnabled.
        /// </summary>
        public void SetSelectedVisualDeadline(VisualDeadline vd)
        {
            this.vd = vd;
            
            if (vd == null)
            {

                this.Enabled = true;
                return;
            }

            this.Enabled = true;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if(components != null)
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
            this.pIcon = new System.Windows.Forms.PictureBox();
            this.lDesc1 = new System.Windows.Forms.Label();
            this.labTitle = new System.Windows.Forms.Label();
            this.lDesc2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // pIcon
            // 
            this.pIcon.BackColor = System.Drawing.Color.Transparent;
            this.pIcon.Location = new System.Drawing.Point(4, 4);
            this.pIcon.Name = "pIcon";
            this.pIcon.Size = new System.Drawing.Size(24, 24);
            this.pIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pIcon.TabIndex = 9;
            this.pIcon.TabStop = false;
            // 
            // lDesc1
            // 
            this.lDesc1.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right);
            this.lDesc1.BackColor = System.Drawing.Color.Transparent;
            this.lDesc1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lDesc1.Location = new System.Drawing.Point(38, 93);
            this.lDesc1.Name = "lDesc1";
            this.lDesc1.Size = new System.Drawing.Size(136, 16);
            this.lDesc1.TabIndex = 8;
            this.lDesc1.Text = "label1";
            this.lDesc1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lDesc1.Visible = false;
            // 
            // labTitle
            // 
            this.labTitle.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right);
            this.labTitle.BackColor = System.Drawing.Color.Transparent;
            this.labTitle.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labTitle.Location = new System.Drawing.Point(32, 4);
            this.labTitle.Name = "labTitle";
            this.labTitle.Size = new System.Drawing.Size(152, 24);
            this.labTitle.TabIndex = 7;
            this.labTitle.Text = "Financial";
            this.labTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lDesc2
            // 
            this.lDesc2.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right);
            this.lDesc2.BackColor = System.Drawing.Color.Transparent;
            this.lDesc2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lDesc2.Location = new System.Drawing.Point(2, 75);
            this.lDesc2.Name = "lDesc2";
            this.lDesc2.Size = new System.Drawing.Size(188, 36);
            this.lDesc2.TabIndex = 6;
            this.lDesc2.Text = "This is a description of what\'s going on.";
            this.lDesc2.Visible = false;
            // 
            // ShortcutControl
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(231)), ((System.Byte)(231)), ((System.Byte)(239)));
            this.Controls.Add(this.pIcon);
            this.Controls.Add(this.labTitle);
            this.Controls.Add(this.lDesc1);
            this.Controls.Add(this.lDesc2);
            this.Name = "ShortcutControl";
            this.Size = new System.Drawing.Size(192, 32);
            this.Topborder = System.Drawing.Color.FromArgb(((System.Byte)(123)), ((System.Byte)(158)), ((System.Byte)(189)));
            this.Controls.SetChildIndex(this.lDesc2, 0);
            this.Controls.SetChildIndex(this.lDesc1, 0);
            this.Controls.SetChildIndex(this.labTitle, 0);
            this.Controls.SetChildIndex(this.pIcon, 0);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Click is raised only while enabled. When ChildControl_MouseUp calls this, handlers
        /// receive the tile as sender and null event args.
        /// </summary>
        private void pLink_Click(object sender, System.EventArgs e) 
        {
            if (isenabled == false)
                return;
            if (Click != null)
                Click(this, e);
        }


        /// <summary>
        /// Only isenabled changes here, not the base control's enabled state, so the tile still
        /// gets mouse input while "disabled".
        /// </summary>
        public bool Enabled {
            get
            {
                return isenabled;
            }
            set
            {
                isenabled = value;

                RefreshEnabled();
            }
        }

        private void RefreshEnabled() {

            // First, walk through all controls
            foreach (Control c in Controls)
            {
                // Only PictureBox children are truly disabled. Labels stay enabled, keep raising
                // mouse events and are just drawn DarkGray.
                if (c is PictureBox)
                {
                    c.Enabled = isenabled;
                }

                c.ForeColor = isenabled ? Color.Black : Color.DarkGray;

                if (c is LinkLabel)
                    ((LinkLabel)c).LinkColor = isenabled ? Color.FromArgb(0,0,255) : ((LinkLabel)c).DisabledLinkColor;
            }
        }


        void ChildControl_MouseMove(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// This fires on entering the tile or any child. Moving from the background onto a child
        /// raises ShortcutMouseEnter again with no leave in between.
        /// </summary>
        void ChildControl_MouseEnter(object sender, EventArgs e)
        {
            // Get the mouse's position.
            Point p = this.PointToClient(Cursor.Position);

            // If it's gone into one of our children, then we're not leaving for good
            if (this.ClientRectangle.Contains(p))
            {
                if (ShortcutMouseEnter != null)
                {
                    // Things might not have happened, but run the same as if we just entered
                    ShortcutMouseEnter(this, e);
                }
            }
        }

        /// <summary>
        /// A leave is reported only when the cursor is really outside the client area, so moving
        /// between children stays silent.
        /// </summary>
        void ChildControl_MouseLeave(object sender, EventArgs e)
        {

            Point p = this.PointToClient(Cursor.Position);

            if (!this.ClientRectangle.Contains(p))
            {

                if (ShortcutMouseLeave != null)
                {
                    ShortcutMouseLeave(this, e);

                }
            }

        }

        public event MouseEventHandler MouseUp;
        /// <summary>
        /// MouseUp is forwarded with the tile as sender, but e keeps coordinates relative to the
        /// child that raised it. A left-button release also goes on to pLink_Click.
        /// </summary>
        void ChildControl_MouseUp(object sender, MouseEventArgs e)
        {
            if (MouseUp != null)
                MouseUp(this, e);

            if (e.Button == MouseButtons.Left)
                pLink_Click(null, null);
           
        }

        private void labTitle_Click(object sender, System.EventArgs e)
        {
        }

    }
}
