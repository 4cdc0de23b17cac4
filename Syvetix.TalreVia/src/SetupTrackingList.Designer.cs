namespace Syvetix.TalreVia
{
    partial class SetupTrackingList
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetupTrackingList));
            this.panel1 = new System.Windows.Forms.Panel();
            this.cbFilter = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblInstructions = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.gridTrackingList = new DevExpress.XtraGrid.GridControl();
            this.gridTrackingView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colEditLink = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repEditLink = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.colFiling = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTS = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFiledThrough = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPaidThrough = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridTrackingList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTrackingView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repEditLink)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cbFilter);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.lblInstructions);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(651, 59);
            this.panel1.TabIndex = 0;
            // 
            // cbFilter
            // 
            this.cbFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFilter.FormattingEnabled = true;
            this.cbFilter.Items.AddRange(new object[] {
            "All",
            "Tracking",
            "Not Enabled",
            "Not Supported"});
            this.cbFilter.Location = new System.Drawing.Point(47, 27);
            this.cbFilter.Name = "cbFilter";
            this.cbFilter.Size = new System.Drawing.Size(119, 21);
            this.cbFilter.TabIndex = 2;
            this.cbFilter.SelectedIndexChanged += new System.EventHandler(this.cbFilter_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Show";
            // 
            // lblInstructions
            // 
            this.lblInstructions.AutoSize = true;
            this.lblInstructions.Location = new System.Drawing.Point(5, 7);
            this.lblInstructions.Name = "lblInstructions";
            this.lblInstructions.Size = new System.Drawing.Size(608, 13);
            this.lblInstructions.TabIndex = 0;
            this.lblInstructions.Text = "The following tax liabilities were found in your payroll system. Click edit below to start showing their deadlines on your homepage.";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.gridTrackingList);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 59);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(651, 273);
            this.panel2.TabIndex = 1;
            // 
            // gridTrackingList
            // 
            this.gridTrackingList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridTrackingList.Location = new System.Drawing.Point(0, 0);
            this.gridTrackingList.MainView = this.gridTrackingView;
            this.gridTrackingList.Name = "gridTrackingList";
            this.gridTrackingList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repEditLink});
            this.gridTrackingList.Size = new System.Drawing.Size(651, 273);
            this.gridTrackingList.TabIndex = 0;
            this.gridTrackingList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridTrackingView});
            this.gridTrackingList.Click += new System.EventHandler(this.gridTrackingList_Click);
            // 
            // gridTrackingView
            // 
            this.gridTrackingView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colEditLink,
            this.colFiling,
            this.colTS,
            this.colFiledThrough,
            this.colPaidThrough,
            this.gridColumn1});
            this.gridTrackingView.GridControl = this.gridTrackingList;
            this.gridTrackingView.Name = "gridTrackingView";
            this.gridTrackingView.OptionsSelection.UseIndicatorForSelection = false;
            this.gridTrackingView.OptionsView.EnableAppearanceEvenRow = true;
            this.gridTrackingView.OptionsView.ShowGroupPanel = false;
            this.gridTrackingView.OptionsView.ShowIndicator = false;
            this.gridTrackingView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridTrackingView_CustomDrawCell);
            this.gridTrackingView.BeforeLeaveRow += new DevExpress.XtraGrid.Views.Base.RowAllowEventHandler(this.gridTrackingView_BeforeLeaveRow);
            this.gridTrackingView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridTrackingView_MouseDown);
            // 
            // colEditLink
            // 
            this.colEditLink.Caption = " ";
            this.colEditLink.ColumnEdit = this.repEditLink;
            this.colEditLink.FieldName = "CommandString";
            this.colEditLink.Name = "colEditLink";
            this.colEditLink.OptionsColumn.FixedWidth = true;
            this.colEditLink.OptionsFilter.AllowAutoFilter = false;
            this.colEditLink.OptionsFilter.AllowFilter = false;
            this.colEditLink.Visible = true;
            this.colEditLink.VisibleIndex = 0;
            this.colEditLink.Width = 40;
            // 
            // repEditLink
            // 
            this.repEditLink.AutoHeight = false;
            this.repEditLink.Caption = "Edit";
            this.repEditLink.Name = "repEditLink";
            this.repEditLink.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.repEditLink_OpenLink);
            this.repEditLink.Click += new System.EventHandler(this.repEditLink_Click);
            // 
            // colFiling
            // 
            this.colFiling.Caption = "Filing";
            this.colFiling.FieldName = "TJShort";
            this.colFiling.Name = "colFiling";
            this.colFiling.OptionsColumn.AllowEdit = false;
            this.colFiling.Visible = true;
            this.colFiling.VisibleIndex = 1;
            this.colFiling.Width = 370;
            // 
            // colTS
            // 
            this.colTS.Caption = "Tracking Status";
            this.colTS.FieldName = "TrackingStatus";
            this.colTS.Name = "colTS";
            this.colTS.OptionsColumn.AllowEdit = false;
            this.colTS.OptionsColumn.AllowFocus = false;
            this.colTS.OptionsColumn.FixedWidth = true;
            this.colTS.Visible = true;
            this.colTS.VisibleIndex = 2;
            this.colTS.Width = 100;
            // 
            // colFiledThrough
            // 
            this.colFiledThrough.Caption = "Filed Through";
            this.colFiledThrough.DisplayFormat.FormatString = "d";
            this.colFiledThrough.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colFiledThrough.FieldName = "FiledThroughString";
            this.colFiledThrough.Name = "colFiledThrough";
            this.colFiledThrough.OptionsColumn.AllowEdit = false;
            this.colFiledThrough.OptionsColumn.AllowFocus = false;
            this.colFiledThrough.OptionsColumn.FixedWidth = true;
            this.colFiledThrough.Visible = true;
            this.colFiledThrough.VisibleIndex = 3;
            this.colFiledThrough.Width = 90;
            // 
            // colPaidThrough
            // 
            this.colPaidThrough.Caption = "Paid Through";
            this.colPaidThrough.DisplayFormat.FormatString = "d";
            this.colPaidThrough.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colPaidThrough.FieldName = "PaidThroughString";
            this.colPaidThrough.Name = "colPaidThrough";
            this.colPaidThrough.OptionsColumn.AllowEdit = false;
            this.colPaidThrough.OptionsColumn.AllowFocus = false;
            this.colPaidThrough.OptionsColumn.FixedWidth = true;
            this.colPaidThrough.Visible = true;
            this.colPaidThrough.VisibleIndex = 4;
            this.colPaidThrough.Width = 90;
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "Payment Frequency";
            this.gridColumn1.FieldName = "CurrentPaymentFrequency";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.AllowEdit = false;
            this.gridColumn1.OptionsColumn.AllowFocus = false;
            this.gridColumn1.OptionsColumn.FixedWidth = true;
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 5;
            this.gridColumn1.Width = 120;
            // 
            // SetupTrackingList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(651, 332);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetupTrackingList";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Taxes Available For Tracking";
            this.Load += new System.EventHandler(this.SetupTrackingList_Load);
            this.Shown += new System.EventHandler(this.SetupTrackingList_Shown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridTrackingList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTrackingView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repEditLink)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblInstructions;
        private System.Windows.Forms.Panel panel2;
        private DevExpress.XtraGrid.GridControl gridTrackingList;
        private DevExpress.XtraGrid.Views.Grid.GridView gridTrackingView;
        private DevExpress.XtraGrid.Columns.GridColumn colEditLink;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit repEditLink;
        private DevExpress.XtraGrid.Columns.GridColumn colFiling;
        private DevExpress.XtraGrid.Columns.GridColumn colTS;
        private DevExpress.XtraGrid.Columns.GridColumn colFiledThrough;
        private DevExpress.XtraGrid.Columns.GridColumn colPaidThrough;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbFilter;
    }
}
