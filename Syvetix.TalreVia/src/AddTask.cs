/*
 * Presents a dialog that builds a new reminder from a shared deadline table through three
 * dropdowns that narrow each other. The constructor loads the table once and fills the first list
 * with its distinct FileorPay values, showing "Filing" as "Return". Choosing an entry refills the
 * title list from matching rows, and choosing a title refills the jurisdiction list. The Add
 * button turns the matching rows into a DeadlineMaster and opens EditTask on it. The result is
 * left in the public field for the caller.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Syvetix;

using Syvetix.Controls;
using Syvetix.GSUtils;
using System.Collections.Generic;

namespace Syvetix.TalreVia {
	/// <summary>
	/// Summary description for AddTask.
	/// </summary>
	public class AddTask : Form {
		private Syvetix.Controls.GPLabel gpLabel1;
        private Syvetix.HorizontalSpecialButtonHolder topbbar;
        private ComboBox cbFilePay;
        private Label label1;
        private Label label2;
        private Label label3;
        private ComboBox cbTitle;
        private ComboBox cbJur;

		/// <summary>
		/// Static, so every instance of the dialog shares one loaded table.
		/// </summary>
		private static DataTable deadtab;

        ShowHelpDelegate helpDelegate;
        protected System.Windows.Forms.ImageList imagelist;
        private PictureBox picHelp;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Set by AddClick to the new deadline. It is reset to null when the user cancels here or
        /// in EditTask.
        /// </summary>
        public DeadlineMaster added;

        public AddTask(ShowHelpDelegate helpDelegate) {
            InitializeComponent();
			
			// Reloads whenever the table is null or has no rows, so an empty load is retried the
			// next time a dialog is built.
			if(deadtab == null || deadtab.Rows.Count == 0)
				deadtab = DeadlineType.LoadDeadlineTable();

            try {
                //fill combobox
                cbFilePay.Items.Clear();
                foreach (string s in GetUniqueRowValues(deadtab.Rows.GetEnumerator(), "FileorPay")) {
                    if (s == "Filing")
                        cbFilePay.Items.Add("Return");
                    else
                        cbFilePay.Items.Add(s);
                }
            } catch(Exception ex) {
                // Any failure while filling leaves the first list holding whatever was added
                // before the error.
                ex.ToString();
            }

            this.helpDelegate = helpDelegate;
        }

        /// <summary>
        /// Collects distinct string values of one column by using them as Hashtable keys, then
        /// sorts them with the default comparer. For example, rows with Sales, Payroll, Sales give
        /// Payroll, Sales. Reading stops at the first null entry.
        /// </summary>
        private ArrayList GetUniqueRowValues(IEnumerator drs, string col)
        {
            Hashtable unique = new Hashtable();

            drs.Reset();
            while (drs.MoveNext() && null != drs.Current)
            {
                string val = ((DataRow)drs.Current)[col].ToString();
                if (!unique.Contains(val))
                    unique.Add(val, true);
            }

            ArrayList toret = new ArrayList(unique.Keys);
            toret.Sort();

            return toret;
        }

        /// <summary>
        /// Doubles single quotes so a value such as O'Hare stays one literal inside a
        /// DataTable.Select filter.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) {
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
		private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            Syvetix.ThreeColorGradient threeColorGradient1 = new Syvetix.ThreeColorGradient();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddTask));
            this.gpLabel1 = new Syvetix.Controls.GPLabel();
            this.topbbar = new Syvetix.HorizontalSpecialButtonHolder();
            this.cbFilePay = new System.Windows.Forms.ComboBox();
            this.cbTitle = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cbJur = new System.Windows.Forms.ComboBox();
            this.imagelist = new System.Windows.Forms.ImageList(this.components);
            this.picHelp = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picHelp)).BeginInit();
            this.SuspendLayout();
            // 
            // gpLabel1
            // 
            this.gpLabel1.Location = new System.Drawing.Point(0, 32);
            this.gpLabel1.Name = "gpLabel1";
            this.gpLabel1.Size = new System.Drawing.Size(254, 20);
            this.gpLabel1.TabIndex = 0;
            this.gpLabel1.Text = "Please specify the options below:";
            this.gpLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // topbbar
            // 
            threeColorGradient1.Bottom = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(170)))), ((int)(((byte)(231)))));
            threeColorGradient1.Middle = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(215)))), ((int)(((byte)(255)))));
            threeColorGradient1.Top = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            threeColorGradient1.TopFade = 0.6F;
            this.topbbar.BackGradient = threeColorGradient1;
            this.topbbar.Dock = System.Windows.Forms.DockStyle.Top;
            this.topbbar.FocusButton = null;
            this.topbbar.Location = new System.Drawing.Point(0, 0);
            this.topbbar.Name = "topbbar";
            this.topbbar.Size = new System.Drawing.Size(254, 24);
            this.topbbar.Style = Syvetix.SpecialButtonHolder.SpecialButtonStyle.TABS;
            this.topbbar.TabIndex = 3;
            // 
            // cbFilePay
            // 
            this.cbFilePay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFilePay.Location = new System.Drawing.Point(16, 80);
            this.cbFilePay.Name = "cbFilePay";
            this.cbFilePay.Size = new System.Drawing.Size(226, 21);
            this.cbFilePay.TabIndex = 4;
            this.cbFilePay.SelectedIndexChanged += new System.EventHandler(this.cbFilePay_SelectedIndexChanged);
            // 
            // cbTitle
            // 
            this.cbTitle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTitle.Enabled = false;
            this.cbTitle.Items.AddRange(new object[] {
            "Return",
            "Payment"});
            this.cbTitle.Location = new System.Drawing.Point(16, 128);
            this.cbTitle.Name = "cbTitle";
            this.cbTitle.Size = new System.Drawing.Size(226, 21);
            this.cbTitle.TabIndex = 5;
            this.cbTitle.SelectedIndexChanged += new System.EventHandler(this.cbTitle_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 64);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(246, 23);
            this.label1.TabIndex = 6;
            this.label1.Text = "Return Filing Deadline or Payment Reminder?";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 112);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(152, 23);
            this.label2.TabIndex = 7;
            this.label2.Text = "Choose a reminder title:";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 160);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(200, 23);
            this.label3.TabIndex = 9;
            this.label3.Text = "This reminder is for:";
            // 
            // cbJur
            // 
            this.cbJur.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbJur.Enabled = false;
            this.cbJur.Items.AddRange(new object[] {
            "Return",
            "Payment"});
            this.cbJur.Location = new System.Drawing.Point(16, 176);
            this.cbJur.Name = "cbJur";
            this.cbJur.Size = new System.Drawing.Size(226, 21);
            this.cbJur.TabIndex = 8;
            // 
            // imagelist
            // 
            this.imagelist.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelist.ImageStream")));
            this.imagelist.TransparentColor = System.Drawing.Color.Transparent;
            this.imagelist.Images.SetKeyName(0, "");
            this.imagelist.Images.SetKeyName(1, "");
            this.imagelist.Images.SetKeyName(2, "");
            this.imagelist.Images.SetKeyName(3, "");
            this.imagelist.Images.SetKeyName(4, "");
            this.imagelist.Images.SetKeyName(5, "");
            // 
            // picHelp
            // 
            this.picHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.picHelp.BackColor = System.Drawing.Color.Transparent;
            this.picHelp.Image = ((System.Drawing.Image)(resources.GetObject("picHelp.Image")));
            this.picHelp.Location = new System.Drawing.Point(8, 200);
            this.picHelp.Name = "picHelp";
            this.picHelp.Size = new System.Drawing.Size(16, 16);
            this.picHelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picHelp.TabIndex = 29;
            this.picHelp.TabStop = false;
            this.picHelp.Click += new System.EventHandler(this.picHelp_Click);
            // 
            // AddTask
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(254, 224);
            this.Controls.Add(this.picHelp);
            this.Controls.Add(this.cbFilePay);
            this.Controls.Add(this.cbTitle);
            this.Controls.Add(this.cbJur);
            this.Controls.Add(this.topbbar);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.gpLabel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddTask";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add a New Reminder";
            this.Load += new System.EventHandler(this.AddTask_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picHelp)).EndInit();
            this.ResumeLayout(false);

		}

		private void AddTask_Load(object sender, EventArgs e) {
            // Image indexes 2 and 5 refer to the resource image strip loaded in
            // InitializeComponent, so the buttons can only be added after it runs.
            topbbar.AddButton(new SpecialButton("Add", imagelist.Images[2], new EventHandler(AddClick)));
            topbbar.AddButton(new SpecialButton("Cancel", imagelist.Images[5], new EventHandler(CancelClick)));
		}

		private void AddClick(object sender, EventArgs ea){
            // Adding needs an enabled jurisdiction list with text, which the two selection
            // handlers guarantee only after both earlier choices.
            if (!cbJur.Enabled || cbJur.Text == null || cbJur.Text == string.Empty)
                return;

            DataRow[] drs = deadtab.Select("FileorPay = '" + EscapeFilterValue(cbFilePay.Text) + "' AND Title = '" + EscapeFilterValue(cbTitle.Text) + "' AND Jurisdiction = '" + EscapeFilterValue(cbJur.Text) + "'");
            if (drs.Length == 0) return;

            DataRow dr = drs[0];

            // Every matching row becomes one recurrence description, while the first row alone
            // supplies the tax type, title and description text.
            ArrayList ar = new ArrayList();
            foreach (DataRow dr2 in drs)
                ar.Add(new RecurrenceDescription(dr2));

            string type = dr["Title"].ToString();

            added = new DeadlineMaster(new DeadlineType(cbFilePay.Text, dr["TaxType"].ToString(), type, ar, (string)dr["RecurrenceDescription"]),
                    null, dr["Jurisdiction"].ToString(), DateTime.Now);

            EditTask et = new EditTask(added, helpDelegate);
            et.ShowDialog();

            // The edit dialog's cancelled flag discards the new deadline. The form closes either
            // way.
            if (et.cancelled)
                added = null;

            this.Close();
        }

		private void CancelClick(object sender, EventArgs ea){
			added = null;
			Close();
		}

		#endregion

        private void cbFilePay_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Setting the title index below fires the title handler, which cascades into refilling
            // the jurisdiction list.
            cbTitle.Items.Clear();
            if (cbFilePay.Text == null || cbFilePay.Text == string.Empty)
            {
                cbTitle.Text = null;
                cbTitle.Enabled = false;
                return;
            }
            DataRow[] drs = deadtab.Select("FileorPay = '" + EscapeFilterValue(cbFilePay.Text) + "'");

            //fill combobox
            foreach(string s in GetUniqueRowValues(drs.GetEnumerator(), "Title"))
                cbTitle.Items.Add(s);

            cbTitle.SelectedIndex = 0;
            cbTitle.Enabled = true;
        }

        private void cbTitle_SelectedIndexChanged(object sender, EventArgs e)
        {
            cbJur.Items.Clear();

            if (cbTitle.Text == string.Empty || cbTitle.Text == null)
            {
                cbJur.Text = null;
                cbJur.Enabled = false;
                return;
            }
            
            DataRow[] drs = deadtab.Select("FileorPay = '" + EscapeFilterValue(cbFilePay.Text) + "' AND Title = '" + EscapeFilterValue(cbTitle.Text) + "'");

            foreach (string s in GetUniqueRowValues(drs.GetEnumerator(), "Jurisdiction"))
                cbJur.Items.Add(s);

            // Moves "All" from its sorted place to the top, so it becomes the default selection.
            if (cbJur.Items.Contains("All"))
            {
                cbJur.Items.Remove("All");
                cbJur.Items.Insert(0, "All");
            }

            cbJur.SelectedIndex = 0;
            cbJur.Enabled = true;
        }

        private void picHelp_Click(object sender, EventArgs e)
        {
            helpDelegate.Invoke(this, "CreateReminder");
        }
	}
}
