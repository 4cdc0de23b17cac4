/*
 * Shows one tax deadline as a single row control: a completion check box, a task icon, the due
 * date and a title built from the deadline's pay type, name and jurisdiction. The two icon bitmaps
 * come from embedded resources and are kept in static fields, so every row reuses them. Mouse-up
 * and double-click on the row or its non-checkbox children go to the row's own handlers, which
 * select the row and raise SelectionChanged, RightClick or VDDoubleClick with the row as sender.
 * Ticking the check box stamps the deadline's completion time and raises DeadlineChecked.
 */
namespace Syvetix.TalreVia
{
    using System;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;

    public class VisualDeadline : UserControl
    {
        /// <summary>
        /// Raised with the row itself as sender, and with coordinates already translated into this
        /// row's client space.
        /// </summary>
        public delegate void VisualDeadlineMouseHandler(VisualDeadline vd, MouseEventArgs ea);
        public delegate void SelectionChangedHandler(VisualDeadline vd, bool isselected);

        private CheckBox ckCompleted;
        private Label lTitle;
        private Label lDue;
        private PictureBox taskpic;
        private PictureBox filingpic;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Shared by all instances and loaded lazily by the first constructor that finds them null;
        /// later rows reuse the same bitmaps.
        /// </summary>
        public static Bitmap bTask;
        public static Bitmap bFolder;
        /// <summary>
        /// Adds up the milliseconds spent assigning the images across all rows built so far; it is
        /// never reset here.
        /// </summary>
        public static double imgtime = 0;

        public TaxDeadline td;
        private bool isForm = false;		//indidcates whether the underlying deadilne is an EFP or not

        public VisualDeadline()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            if (bTask == null)
            {
                System.IO.Stream imgstrm = Assembly.GetExecutingAssembly().GetManifestResourceStream("Syvetix.TalreVia.task.jpg");
                bTask = new Bitmap(imgstrm);
            }
            if (bFolder == null)
            {
                System.IO.Stream imgstrm = Assembly.GetExecutingAssembly().GetManifestResourceStream("Syvetix.TalreVia.folder.jpg");
                bFolder = new Bitmap(imgstrm);
            }

            
            DateTime t1 = DateTime.Now;
            taskpic.Image = (Image)bTask;
            filingpic.Image = (Image)bFolder;
            imgtime += (DateTime.Now - t1).TotalMilliseconds;


            // Clicks on the labels and pictures now act as clicks on the row, while the check box
            // keeps its own toggle behaviour. Only children present after InitializeComponent get
            // wired; controls added later do not.
            foreach (Control c in Controls)
            {
                if (!(c is CheckBox) && !(c is RadioButton))
                {
                    c.DoubleClick += ChildControl_DoubleClick;
                    c.MouseUp += c_MouseUp;

                }
            }

            // The row itself is wired too, so clicks on empty space between children behave the
            // same way.
            MouseUp += c_MouseUp;
            DoubleClick += ChildControl_DoubleClick;
            
        }

        public event EventHandler DeadlineChecked;

        public event VisualDeadlineMouseHandler RightClick;

        public event EventHandler VDDoubleClick;

        public event SelectionChangedHandler SelectionChanged;

        public void DisableCheck()
        {
            ckCompleted.Visible = false;
        }

        /// <summary>
        /// Chains to the default constructor first, so the child controls exist before they are
        /// filled in.
        /// </summary>
        public VisualDeadline(TaxDeadline td, bool finished)
            : this()
        {
            // This runs before td is assigned. CheckedChanged returns early here because no
            // DeadlineChecked subscriber can exist while the constructor is still running.
            ckCompleted.Checked = finished;

            // Deadlines without an owner get no check box.
            if (td.owner == null)
                ckCompleted.Visible = false;

            this.td = td;
            lDue.Text = "Due: " + td.deadline.ToShortDateString();
            // For example, filepaytype "Payroll", name "Q1" and jurisdiction "CA" give "Payroll
            // for Q1 in CA". A jurisdiction of "US" or "All" adds no suffix.
            lTitle.Text = td.filepaytype + " for " + td.name;
            if (td.jurisdiction != "All" && td.jurisdiction != "US")
                lTitle.Text += " in " + td.jurisdiction;
        }

        public Color DateColor
        {
            get { return lDue.ForeColor; }
            set { lDue.ForeColor = value; }
        }

        public Color TypeColor
        {
            get { return Color.Empty; }
        }

        public bool IsForm
        {
            get { return isForm; }
            set { isForm = value; }
        }

        private void c_MouseEnter(object sender, EventArgs e)
        {
            if (!(sender is CheckBox))
                Cursor = Cursors.Hand;
        }

        private void c_MouseLeave(object sender, EventArgs e)
        {
            if (!(sender is CheckBox))
                Cursor = Cursors.Default;
        }

        private bool selected;
        /// <summary>
        /// Setting this only stores the value and applies colours; it never raises
        /// SelectionChanged, which only c_MouseUp does.
        /// </summary>
        public bool Selected
        {
            get
            {
                return selected;
            }
            set
            {
                selected = value;

                if (selected)
                {
                    BackColor = Color.White;
                    lDue.ForeColor = Color.Black;
                    lTitle.ForeColor = Color.Black;
                }
                else
                {
                    BackColor = Color.White;
                    lDue.ForeColor = Color.Black;
                    lTitle.ForeColor = Color.Black;
                }
            }
        }

        /// <summary>
        /// A mouse-up with any button selects an unselected row and raises SelectionChanged once;
        /// an already selected row raises nothing.
        /// </summary>
        private void c_MouseUp(object sender, MouseEventArgs e)
        {
            if(!Selected)
            {
                Selected = true;
                SelectionChanged.Invoke(this, Selected);
            }

            if (e.Button == MouseButtons.Right)
            {
                // e.X and e.Y are relative to the child that was hit, so they go to screen
                // coordinates and back into this row's space. For example, (5,3) on lTitle at
                // (181,4) becomes (186,7).
                Control c = (Control)sender;
                Point p = c.PointToScreen(new Point(e.X, e.Y));
                Point rp = PointToClient(p);
                RightClick(this, new MouseEventArgs(e.Button, e.Clicks, rp.X, rp.Y, e.Delta));
            }
        }

        /// <summary>
        /// Forwards the click with this row as sender instead of the child that was double-clicked.
        /// </summary>
        private void ChildControl_DoubleClick(object sender, System.EventArgs ea)
        {
            VDDoubleClick(this, ea);
        }

        private Color sideBorders = Color.Empty;
        public Color SideBorders
        {
            get { return sideBorders; }
            set { sideBorders = value; }
        }

        private Color botBorder = Color.Empty;
        public Color BotBorder
        {
            get { return botBorder; }
            set { botBorder = value; }
        }

        /// <summary>
        /// The lines are drawn after the base background so they sit on top of it; Color.Empty
        /// means that border is not drawn.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            base.OnPaintBackground(pevent);

            if (sideBorders != Color.Empty)
            {
                Pen p = new Pen(sideBorders, 1);
                // The side lines go at x=1 and x=Width-1, so at the default width of 452 they land
                // at 1 and 451.
                pevent.Graphics.DrawLine(p, new Point(1, 0), new Point(1, Height));
                pevent.Graphics.DrawLine(p, new Point(Width - 1, 0), new Point(Width - 1, Height));
                p.Dispose();
            }

            if (botBorder != Color.Empty)
            {
                Pen p = new Pen(botBorder, 1);
                // The bottom line goes on the last pixel row, y=22 at the default height of 23.
                pevent.Graphics.DrawLine(p, new Point(0, Height - 1), new Point(Width, Height - 1));
                p.Dispose();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lTitle = new System.Windows.Forms.Label();
            this.ckCompleted = new System.Windows.Forms.CheckBox();
            this.lDue = new System.Windows.Forms.Label();
            this.taskpic = new System.Windows.Forms.PictureBox();
            this.filingpic = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.taskpic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filingpic)).BeginInit();
            this.SuspendLayout();
            // 
            // lTitle
            // 
            this.lTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lTitle.BackColor = System.Drawing.Color.Transparent;
            this.lTitle.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lTitle.Location = new System.Drawing.Point(181, 4);
            this.lTitle.Name = "lTitle";
            this.lTitle.Size = new System.Drawing.Size(271, 16);
            this.lTitle.TabIndex = 0;
            this.lTitle.Text = "This is what\'s due on that date...";
            // 
            // ckCompleted
            // 
            this.ckCompleted.BackColor = System.Drawing.Color.Transparent;
            this.ckCompleted.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ckCompleted.Location = new System.Drawing.Point(9, 5);
            this.ckCompleted.Name = "ckCompleted";
            this.ckCompleted.Size = new System.Drawing.Size(13, 13);
            this.ckCompleted.TabIndex = 1;
            this.ckCompleted.UseVisualStyleBackColor = false;
            this.ckCompleted.CheckedChanged += new System.EventHandler(this.ckCompleted_CheckedChanged);
            // 
            // lDue
            // 
            this.lDue.BackColor = System.Drawing.Color.Transparent;
            this.lDue.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lDue.Location = new System.Drawing.Point(53, 4);
            this.lDue.Name = "lDue";
            this.lDue.Size = new System.Drawing.Size(128, 16);
            this.lDue.TabIndex = 2;
            this.lDue.Text = "Due...";
            this.lDue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // taskpic
            // 
            this.taskpic.Location = new System.Drawing.Point(29, 4);
            this.taskpic.Name = "taskpic";
            this.taskpic.Size = new System.Drawing.Size(13, 14);
            this.taskpic.TabIndex = 4;
            this.taskpic.TabStop = false;
            // 
            // filingpic
            // 
            this.filingpic.Location = new System.Drawing.Point(29, 4);
            this.filingpic.Name = "filingpic";
            this.filingpic.Size = new System.Drawing.Size(15, 12);
            this.filingpic.TabIndex = 5;
            this.filingpic.TabStop = false;
            this.filingpic.Visible = false;
            // 
            // VisualDeadline
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.ckCompleted);
            this.Controls.Add(this.taskpic);
            this.Controls.Add(this.lDue);
            this.Controls.Add(this.lTitle);
            this.Controls.Add(this.filingpic);
            this.Name = "VisualDeadline";
            this.Size = new System.Drawing.Size(452, 23);
            ((System.ComponentModel.ISupportInitialize)(this.taskpic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filingpic)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region CheckBox Changing Code
        /// <summary>
        /// When nobody is listening it returns without touching td, so completeddate is stamped
        /// only when a subscriber will be told. Any change, unticking included, restamps it with
        /// the current time.
        /// </summary>
        private void ckCompleted_CheckedChanged(object sender, System.EventArgs e)
        {
            if (sender == null || DeadlineChecked == null)
                return;

            td.completeddate = DateTime.Now;
            DeadlineChecked(this, e);
        }

        /// <summary>
        /// Setting this in code goes through CheckedChanged as well, so it stamps completeddate and
        /// raises DeadlineChecked whenever a subscriber exists.
        /// </summary>
        public bool Checked
        {
            get { return ckCompleted.Checked; }
            set { ckCompleted.Checked = value; }
        }
        #endregion
    }
}
