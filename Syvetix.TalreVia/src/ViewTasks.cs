/*
 * Shows the caller's list of DeadlineMaster reminder tasks in a grouped list view, with New, Edit
 * and Delete buttons on a top bar. Each change is made directly on the shared ArrayList.
 * DisplayMasterDeadlines then rebuilds every row from that list, so the view follows the list.
 * Each row keeps its DeadlineMaster in Tag, and that is how Edit and Delete find the object to act
 * on. Adding a task also logs a reminder-task-create event, and double-clicking a row runs Edit.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using XPListview;
using Syvetix;
using Syvetix.GSUtils;
using Syvetix.IntelligentCalendarLogger;

namespace Syvetix.TalreVia {
	/// <summary>
	/// Edits the caller's masterDeadlines list in place. edited is set after any add, delete or
	/// edit so the caller can tell whether to save.
	/// </summary>
	public class ViewTasks : System.Windows.Forms.Form
	{
		private Syvetix.HorizontalSpecialButtonHolder topbar;
		private XPListview.XPListView view;
		private System.Windows.Forms.ColumnHeader columnTitle;
		private System.Windows.Forms.ColumnHeader columnJur;
		private System.Windows.Forms.ImageList images;
		protected System.Windows.Forms.ImageList buttonimagelist;
		private System.Windows.Forms.ColumnHeader columnEnabled;
        private System.Windows.Forms.ColumnHeader FilingType;
        private System.Windows.Forms.ColumnHeader columnTaxType;
		private System.ComponentModel.IContainer components;
		private ShowHelpDelegate helpDelegate;

		/// <summary>
		/// This holds the caller's own ArrayList reference, not a copy, so adds and removes made
		/// here are seen by the caller after the form closes.
		/// </summary>
		private System.Collections.ArrayList masterDeadlines;
		public bool edited = false;

		public ViewTasks(System.Collections.ArrayList masterDeadlines, ShowHelpDelegate helpDelegate)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.helpDelegate = helpDelegate;
			this.masterDeadlines = masterDeadlines;
			// The indexes refer to positions in buttonimagelist's resource stream, so reordering
			// that stream changes the button icons.
			topbar.AddButton(new SpecialButton("New", buttonimagelist.Images[4], new EventHandler(NewClick)));
			topbar.AddButton(new SpecialButton("Edit", buttonimagelist.Images[1], new EventHandler(EditClick)));
			topbar.AddButton(new SpecialButton("Delete", buttonimagelist.Images[0], new EventHandler(DeleteClick)));

			// Rows are built once here, and then rebuilt after each add, edit or delete.
			DisplayMasterDeadlines();
		}

		private void DisplayMasterDeadlines()
		{
			// The view is cleared before refilling, so a rebuild never shows the same task twice.
			view.Items.Clear();
			foreach(DeadlineMaster egm in masterDeadlines)
			{
				// The string order must match the column order set in InitializeComponent: Title,
				// Action, Type, Applies To, Enabled. "Filing" is shown as "Return" in the Action
				// column.
				XPListViewItem i  = new XPListViewItem(
					new string[]
					{
						egm.Title,
                        (egm.FilePayType == "Filing")?"Return":egm.FilePayType,
						egm.TaxType,
					    egm.jur,
						egm.Enabled.ToString()
					},
					0);
				// Edit and delete read the DeadlineMaster back from Tag, so every item must carry
				// it.
				i.Tag = egm;
				view.Items.Add(i);
			}
			// Every rebuild resets grouping to the Action column and drops any grouping chosen by
			// a column click.
			view.AutoGroupColumn = view.Columns[1];
			view.AutoGroupMode = true;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Both image lists were created with components as their container, so disposing it
			// also frees them.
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
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ViewTasks));
            this.view = new XPListview.XPListView();
            this.columnTitle = new System.Windows.Forms.ColumnHeader();
            this.FilingType = new System.Windows.Forms.ColumnHeader();
            this.columnTaxType = new System.Windows.Forms.ColumnHeader();
            this.columnJur = new System.Windows.Forms.ColumnHeader();
            this.columnEnabled = new System.Windows.Forms.ColumnHeader();
            this.images = new System.Windows.Forms.ImageList(this.components);
            this.topbar = new Syvetix.HorizontalSpecialButtonHolder();
            this.buttonimagelist = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // view
            // 
            this.view.AlternatingBackColor = System.Drawing.Color.Empty;
            this.view.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.view.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnTitle,
            this.FilingType,
            this.columnTaxType,
            this.columnJur,
            this.columnEnabled});
            this.view.FullRowSelect = true;
            this.view.HideSelection = false;
            this.view.Location = new System.Drawing.Point(0, 24);
            this.view.MultiSelect = false;
            this.view.Name = "view";
            this.view.SelectedBackColor = System.Drawing.Color.Black;
            this.view.SelectedForeColor = System.Drawing.Color.White;
            this.view.Size = new System.Drawing.Size(506, 248);
            this.view.SmallImageList = this.images;
            this.view.Sorting = System.Windows.Forms.SortOrder.Descending;
            this.view.TabIndex = 1;
            this.view.View = System.Windows.Forms.View.Details;
            this.view.DoubleClick += new System.EventHandler(this.view_DoubleClick);
            this.view.SelectedIndexChanged += new System.EventHandler(this.view_SelectedIndexChanged);
            this.view.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.view_ColumnClick);
            // 
            // columnTitle
            // 
            this.columnTitle.Text = "Title";
            this.columnTitle.Width = 186;
            // 
            // FilingType
            // 
            this.FilingType.Text = "Action";
            this.FilingType.Width = 87;
            // 
            // columnTaxType
            // 
            this.columnTaxType.Text = "Type";
            this.columnTaxType.Width = 90;
            // 
            // columnJur
            // 
            this.columnJur.Text = "Applies To";
            this.columnJur.Width = 57;
            // 
            // columnEnabled
            // 
            this.columnEnabled.Text = "Enabled?";
            // 
            // images
            // 
            this.images.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.images.ImageSize = new System.Drawing.Size(16, 16);
            this.images.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("images.ImageStream")));
            this.images.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // topbar
            // 
            this.topbar.Dock = System.Windows.Forms.DockStyle.Top;
            this.topbar.FocusButton = null;
            this.topbar.Location = new System.Drawing.Point(0, 0);
            this.topbar.Name = "topbar";
            this.topbar.Size = new System.Drawing.Size(506, 24);
            this.topbar.Style = Syvetix.HorizontalSpecialButtonHolder.SpecialButtonStyle.Normal;
            this.topbar.TabIndex = 0;
            // 
            // buttonimagelist
            // 
            this.buttonimagelist.ImageSize = new System.Drawing.Size(32, 32);
            this.buttonimagelist.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("buttonimagelist.ImageStream")));
            this.buttonimagelist.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // ViewTasks
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(506, 266);
            this.Controls.Add(this.topbar);
            this.Controls.Add(this.view);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ViewTasks";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "View all Return Filing and Payment Reminders";
            this.Load += new System.EventHandler(this.ViewTasks_Load);
            this.ResumeLayout(false);

		}
		#endregion

		private void ViewTasks_Load(object sender, EventArgs e)
		{

		}

		private void view_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			// Clicking the Title column leaves the current grouping unchanged.
			if (e.Column != 0)
			{
				// e.Column follows the Columns order set in InitializeComponent, so clicking
				// "Type" (index 2), for example, groups rows by tax type.
				view.AutoGroupColumn = view.Columns[e.Column];
				view.AutoGroupMode = true;
			}
		}

		private void topbar_Click(object sender, EventArgs e)
		{

		}

		private void NewClick(object sender, EventArgs ea)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;
				// helpDelegate is passed on so the add dialog can show help in the same way as
				// this form.
				AddTask newtask = new AddTask(helpDelegate);
				newtask.ShowDialog();
				// added stays null when the dialog closes without adding a task, and then nothing
				// is stored or logged.
				if (newtask.added != null)
				{
					// The new task goes at the end of the list. Its place on screen depends on the
					// view's descending sort, not on its position in the list.
					masterDeadlines.Add(newtask.added);
					DisplayMasterDeadlines();
					//Log that we have added a new reminder task.
					edited = true;
					// The log entry records the task title as FilingType and jur as
					// FilingJurisdiction, with SpecID fixed at 0 and FilePayType as
					// FilingOrPayment.
					TFCCalendarLogger.Log(GSClientSecurityCommon.GSSecureService.IntelligentCalendarAction.TF_ReminderTaskCreate, CompanyCalendarInfo.Instance,
						new GSClientSecurityCommon.GSSecureService.TrackerCollection { FilingType = newtask.added.Title, FilingJurisdiction = newtask.added.jur },
						new GSClientSecurityCommon.GSSecureService.FilingPaymentCollection { SpecID = 0, FilingOrPayment = newtask.added.FilePayType });
				}
				this.Cursor = Cursors.Default;
			}
			catch(Exception e)
			{
                e.ToString();
				MessageBox.Show("Unexpected error while adding a new task.", "Unexpected Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		private void DeleteClick(object sender, EventArgs ea)
		{
			// MultiSelect is false, so in practice this only rejects the case where nothing is
			// selected.
			if (view.SelectedItems.Count != 1) return;
			// Tag holds the DeadlineMaster that DisplayMasterDeadlines attached to the row.
			DeadlineMaster GON = (DeadlineMaster)view.SelectedItems[0].Tag;
			// Any answer other than Yes, including closing the message box, returns without
			// changing the list or edited.
			if (DialogResult.Yes != MessageBox.Show("Are you sure you wish to delete the "+GON.Title+" task and all its reminders?", "Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question)) return;
			// ArrayList.Remove removes only the first element equal to GON.
			masterDeadlines.Remove(GON);
			DisplayMasterDeadlines();
			edited = true;
		}

		private void CloseClick(object sender, EventArgs ea)
		{
			Close();
		}

		private void EditClick(object sender, EventArgs ea)
		{
			if (view.SelectedItems.Count != 1) return;
			this.Cursor = Cursors.WaitCursor;
			// The dialog receives the object taken from the row's Tag, which is the same element
			// that the rebuild read from masterDeadlines.
			EditTask et = new EditTask((DeadlineMaster)view.SelectedItems[0].Tag, helpDelegate);
			et.ShowDialog();
			// edited is set whenever the edit dialog closes, whether or not anything changed, and
			// the rebuild then shows any new values.
			edited = true;
			DisplayMasterDeadlines();
			this.Cursor = Cursors.Default;
		}

		private void view_SelectedIndexChanged(object sender, EventArgs e)
		{

		}

		private void view_DoubleClick(object sender, EventArgs e)
		{
			// Because double-click reuses EditClick, it does nothing unless exactly one row is
			// selected.
			EditClick(sender, e);
		}

		private void topbar_Paint(object sender, PaintEventArgs e)
		{

		}
	}
}
