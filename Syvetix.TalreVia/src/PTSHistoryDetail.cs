/*
 * Shows one past filing. The constructor turns the history entry into a folder path under the
 * shared data directory and reads optional instructions, payment details, description and
 * tab-separated totals from that folder. It then writes two HTML pages back into the same folder.
 * The link handlers point the single WebBrowser at those written files by path, so the files must
 * exist before a handler can show anything. Construction errors are logged rather than thrown,
 * which can leave the form partly filled.
 */
namespace Syvetix.TalreVia
{
    using Syvetix.TalreVia.MainPanelControls;
    using Syvetix.GSUtils;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;

    public class PTSHistoryDetail : Form
    {
        /// <summary>
        /// The folder for this filing, set once in the constructor. The local gSCDataDirectory
        /// holds the same value, and the two are used interchangeably.
        /// </summary>
        private string DataDirectory;
        private HistoryInfo historyInfo;
        /// <summary>
        /// Full paths of the pages the constructor writes. The link handlers only navigate when the
        /// file at these paths exists.
        /// </summary>
        private string totalsAndDetailsHTMLPath;
        private string instructionsHTMLPath;
        private IContainer components;
        private Panel pnlHeader;
        private Panel pnlLinkMenu;
        private LinkLabel lnkViewSubmissionInstructions;
        private LinkLabel lnkPrintThisPage;
        private LinkLabel lnkViewTotals;
        private Label label1;
        private Label lblTitle;
        private Label lblTotalHeader;
        private DataGridView dgvTotals;
        private DataGridViewTextBoxColumn colTotalName;
        private DataGridViewTextBoxColumn colTotalValue;
        private WebBrowser wbInstructionsAndDetails;
        private TableLayoutPanel pnlTable;
        private Panel panel1;
        private Panel panel2;
        private PictureBox piclogo;

        public PTSHistoryDetail(HistoryInfo historyInfo)
        {
            this.InitializeComponent();
            try
            {
                this.historyInfo = historyInfo;
                // After each page loads, the browser's height is stretched to the page's full
                // scroll height so the whole page fits in the control. The surrounding AutoScroll
                // table panel then does the scrolling.
                this.wbInstructionsAndDetails.DocumentCompleted += (x, y) => this.wbInstructionsAndDetails.Size = new Size(this.wbInstructionsAndDetails.Size.Width, this.wbInstructionsAndDetails.Document.Body.ScrollRectangle.Height);
                string gSCDataDirectory = Syvetix.GSUtils.GeneralProperties.GSCDataDirectory;
                string filingType = historyInfo.FilingType;
                // Maps FilingType to its folder-name form: "Form" becomes "Filing", and both
                // payment variants become "FilingAndPayment". Any other value is used unchanged.
                // The title below still shows the raw FilingType.
                if (filingType == "Form")
                {
                    filingType = "Filing";
                }
                if ((filingType == "Form and Payment") || (filingType == "Return and Payment"))
                {
                    filingType = "FilingAndPayment";
                }
                // Builds the folder as
                // <data>\NewBuildProcess\<yyyy-MM-dd>\<Company>\"<Jurisdition> - <Type>
                // <filingType>", for example "... - <Type> FilingAndPayment".
                gSCDataDirectory = Path.Combine(new string[] { gSCDataDirectory, "NewBuildProcess", historyInfo.ReportingDate.ToString("yyyy-MM-dd"), historyInfo.Company, string.Format("{0} - {1} {2}", historyInfo.Jurisdition, historyInfo.Type, filingType) });
                this.DataDirectory = gSCDataDirectory;
                this.lblTitle.Text = string.Format("{0}: {1} {2} {3}", new object[] { historyInfo.ReportingDate.ToShortDateString(), historyInfo.JurisdictionAbbr, historyInfo.Type, historyInfo.FilingType });
                this.Text = this.lblTitle.Text;
                // Each source file is optional. A missing file leaves an empty string, or an empty
                // totals list, and the pages are still built.
                string str4 = "";
                if (File.Exists(Path.Combine(this.DataDirectory, "SubmissionInstructions.html")))
                {
                    str4 = File.ReadAllText(Path.Combine(this.DataDirectory, "SubmissionInstructions.html"));
                }
                string text = "";
                if (File.Exists(Path.Combine(this.DataDirectory, "AdditionalPaymentDetails.html")))
                {
                    text = File.ReadAllText(Path.Combine(this.DataDirectory, "AdditionalPaymentDetails.html"));
                }
                string description = "";
                if (File.Exists(Path.Combine(gSCDataDirectory, "Description.txt")))
                {
                    description = File.ReadAllText(Path.Combine(gSCDataDirectory, "Description.txt"));
                }
                List<Total> totals = new List<Total>();
                string path = Path.Combine(gSCDataDirectory, "Totals.txt");
                if (File.Exists(path))
                {
                    using (StreamReader reader = new StreamReader(path))
                    {
                        // Skips the first line as a header. Each later line is split on tabs, and
                        // only the first two fields are kept, so "Sales\t100.00\tx" becomes
                        // Total("Sales", "100.00"). Lines with fewer than two fields are dropped.
                        reader.ReadLine();
                        string str5 = null;
                        while ((str5 = reader.ReadLine()) != null)
                        {
                            string[] strArray = str5.Split(new char[] { '\t' });
                            if (strArray.Length > 1)
                            {
                                totals.Add(new Total(strArray[0], strArray[1]));
                            }
                        }
                    }
                }
                string tabHtml = this.GetTotalsTabHtml(description, text, totals);
                this.totalsAndDetailsHTMLPath = Path.Combine(gSCDataDirectory, "historyTotalsAndDetails.html");
                this.instructionsHTMLPath = Path.Combine(gSCDataDirectory, "instructions.html");
                // Both pages are rewritten every time the form opens. The instructions page is
                // written even when empty, so after a successful build both links always find a
                // file.
                File.WriteAllText(this.totalsAndDetailsHTMLPath, tabHtml);
                File.WriteAllText(this.instructionsHTMLPath, str4);
                // Switches the three percentage rows to AutoSize so each row takes its content's
                // height instead of an equal third.
                foreach (RowStyle rowStyle in this.pnlTable.RowStyles)
                {
                    rowStyle.SizeType = SizeType.AutoSize;
                }
                this.dgvTotals.AutoSize = true;
                this.dgvTotals.DataSource = totals;
                // Clearing the current cell means no cell appears selected when the grid is bound.
                this.dgvTotals.CurrentCell = null;
                // Calls the totals handler directly so the totals page is loaded first. Its
                // arguments are unused, so nulls are fine.
                this.lnkViewTotals_LinkClicked(null, null);
                Syvetix.GSUtils.Logger.WriteToLog("Constructed dialog, no error");
                this.wbInstructionsAndDetails.Navigating += (s, e) => Syvetix.GSUtils.Logger.WriteToLog("Navigating: " + e.Url.ToString());
                this.wbInstructionsAndDetails.Navigated += (s, e) => Syvetix.GSUtils.Logger.WriteToLog("Navigated: " + e.Url.ToString());
            }
            catch (Exception exception)
            {
                // If an exception occurs, fields set before it keep their values. If the page
                // paths were never set, File.Exists returns false in the handlers and the browser
                // stays hidden.
                Syvetix.GSUtils.Logger.WriteToLog("Error constructing history detail form: \r\n" + exception.ToString());
            }
        }

        /// <summary>
        /// Output order is: a style block, the description paragraph (only if it is not blank), the
        /// totals table, then the payment details appended raw. All text is inserted as-is, so any
        /// markup inside it is rendered by the browser.
        /// </summary>
        private string GetTotalsTabHtml(string description, string additionalPaymentInstuctions, List<Total> totals)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("<style type=\"text/css\">table.myTable { border-collapse:collapse; font-family:Sans Serif; font-size:small}table.myTable td, table.myTable th { border:1px solid black;padding:5px; }tr.evenRow { background-color:#EBF2FF;}</style>");
            if (!string.IsNullOrWhiteSpace(description))
            {
                builder.Append(string.Format("<p style=\"font-family:Sans Serif; font-size:small;\">{0}</p>", description));
            }
            builder.Append("<table class=\"myTable\" width=\"70%\">");
            // The flag flips after every row, so the 2nd, 4th, and later even rows get evenRow.
            // For three totals, only the middle row is shaded.
            bool flag = false;
            foreach (Total total in totals)
            {
                builder.Append(string.Format("<tr {2}><td>{0}</td><td style=\"text-align:Right\">{1}</td></tr>", total.TotalName, total.TotalValue, flag ? "class=\"evenRow\"" : ""));
                flag = !flag;
            }
            builder.Append("</table></br>");
            builder.Append(additionalPaymentInstuctions);
            return builder.ToString();
        }

        private void lnkPrintThisPage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Prints whichever page the browser currently holds, either totals or instructions.
            this.wbInstructionsAndDetails.ShowPrintDialog();
        }

        /// <summary>
        /// Hides the grid and the header label, then shows the browser again only if the
        /// instructions file exists. An empty file still displays as a blank page.
        /// </summary>
        private void lnkViewSubmissionInstructions_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.dgvTotals.Visible = false;
            this.lblTotalHeader.Visible = false;
            this.wbInstructionsAndDetails.Visible = false;
            if (File.Exists(this.instructionsHTMLPath))
            {
                this.wbInstructionsAndDetails.Url = new Uri(this.instructionsHTMLPath);
                this.wbInstructionsAndDetails.Visible = true;
                this.wbInstructionsAndDetails.Dock = DockStyle.Fill;
            }
        }

        /// <summary>
        /// Same switching as the instructions handler. Dock is not set here because the browser is
        /// already docked Fill at layout time.
        /// </summary>
        private void lnkViewTotals_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.dgvTotals.Visible = false;
            this.lblTotalHeader.Visible = false;
            this.wbInstructionsAndDetails.Visible = false;
            if (File.Exists(this.totalsAndDetailsHTMLPath))
            {
                this.wbInstructionsAndDetails.Url = new Uri(this.totalsAndDetailsHTMLPath);
                this.wbInstructionsAndDetails.Visible = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Stacks the header and link menu at the top. Below them, a one-column, three-row table
        /// holds the header label, the grid panel and the browser panel.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PTSHistoryDetail));
            DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            this.pnlHeader = new Panel();
            this.piclogo = new PictureBox();
            this.label1 = new Label();
            this.lblTitle = new Label();
            this.pnlLinkMenu = new Panel();
            this.lnkViewSubmissionInstructions = new LinkLabel();
            this.lnkPrintThisPage = new LinkLabel();
            this.lnkViewTotals = new LinkLabel();
            this.dgvTotals = new DataGridView();
            this.colTotalName = new DataGridViewTextBoxColumn();
            this.colTotalValue = new DataGridViewTextBoxColumn();
            this.lblTotalHeader = new Label();
            this.wbInstructionsAndDetails = new WebBrowser();
            this.pnlTable = new TableLayoutPanel();
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.pnlHeader.SuspendLayout();
            ((ISupportInitialize)this.piclogo).BeginInit();
            this.pnlLinkMenu.SuspendLayout();
            ((ISupportInitialize)this.dgvTotals).BeginInit();
            this.pnlTable.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            base.SuspendLayout();
            this.pnlHeader.BackColor = Color.Transparent;
            this.pnlHeader.BackgroundImage = Syvetix.TalreVia.Properties.Resources.Header;
            this.pnlHeader.Controls.Add(this.piclogo);
            this.pnlHeader.Controls.Add(this.label1);
            this.pnlHeader.Controls.Add(this.lblTitle);
            this.pnlHeader.Dock = DockStyle.Top;
            this.pnlHeader.Location = new Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new Size(540, 0x3f);
            this.pnlHeader.TabIndex = 20;
            this.piclogo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.piclogo.Image = (Image)resources.GetObject("piclogo.Image");
            this.piclogo.Location = new Point(0x1dc, 5);
            this.piclogo.Name = "piclogo";
            this.piclogo.Size = new Size(0x3d, 0x36);
            this.piclogo.SizeMode = PictureBoxSizeMode.StretchImage;
            this.piclogo.TabIndex = 6;
            this.piclogo.TabStop = false;
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label1.ForeColor = Color.White;
            this.label1.Location = new Point(40, 0x22);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x113, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "View totals or submission  instructions for this filing below.";
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new Font("Microsoft Sans Serif", 14.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblTitle.ForeColor = Color.White;
            this.lblTitle.Location = new Point(0x1a, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(0x147, 0x18);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "ReportingDate: Jur Type SubType";
            this.pnlLinkMenu.Controls.Add(this.lnkViewSubmissionInstructions);
            this.pnlLinkMenu.Controls.Add(this.lnkPrintThisPage);
            this.pnlLinkMenu.Controls.Add(this.lnkViewTotals);
            this.pnlLinkMenu.Dock = DockStyle.Top;
            this.pnlLinkMenu.Location = new Point(0, 0x3f);
            this.pnlLinkMenu.Name = "pnlLinkMenu";
            this.pnlLinkMenu.Size = new Size(540, 0x24);
            this.pnlLinkMenu.TabIndex = 0x15;
            this.lnkViewSubmissionInstructions.AutoSize = true;
            this.lnkViewSubmissionInstructions.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lnkViewSubmissionInstructions.LinkColor = Color.RoyalBlue;
            this.lnkViewSubmissionInstructions.Location = new Point(0x94, 9);
            this.lnkViewSubmissionInstructions.Name = "lnkViewSubmissionInstructions";
            this.lnkViewSubmissionInstructions.Size = new Size(0xc9, 0x12);
            this.lnkViewSubmissionInstructions.TabIndex = 2;
            this.lnkViewSubmissionInstructions.TabStop = true;
            this.lnkViewSubmissionInstructions.Text = "View Submission Instructions";
            this.lnkViewSubmissionInstructions.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkViewSubmissionInstructions_LinkClicked);
            this.lnkPrintThisPage.AutoSize = true;
            this.lnkPrintThisPage.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lnkPrintThisPage.LinkColor = Color.RoyalBlue;
            this.lnkPrintThisPage.Location = new Point(0x17f, 9);
            this.lnkPrintThisPage.Name = "lnkPrintThisPage";
            this.lnkPrintThisPage.Size = new Size(0x6c, 0x12);
            this.lnkPrintThisPage.TabIndex = 1;
            this.lnkPrintThisPage.TabStop = true;
            this.lnkPrintThisPage.Text = "Print This Page";
            this.lnkPrintThisPage.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkPrintThisPage_LinkClicked);
            this.lnkViewTotals.AutoSize = true;
            this.lnkViewTotals.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lnkViewTotals.LinkColor = Color.RoyalBlue;
            this.lnkViewTotals.Location = new Point(0x1b, 9);
            this.lnkViewTotals.Name = "lnkViewTotals";
            this.lnkViewTotals.Size = new Size(0x54, 0x12);
            this.lnkViewTotals.TabIndex = 0;
            this.lnkViewTotals.TabStop = true;
            this.lnkViewTotals.Text = "View Totals";
            this.lnkViewTotals.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkViewTotals_LinkClicked);
            this.dgvTotals.AllowUserToAddRows = false;
            this.dgvTotals.AllowUserToDeleteRows = false;
            this.dgvTotals.AllowUserToResizeColumns = false;
            this.dgvTotals.AllowUserToResizeRows = false;
            dataGridViewCellStyle.BackColor = Color.FromArgb(0xf2, 0xf7, 0xff);
            dataGridViewCellStyle.ForeColor = Color.Black;
            dataGridViewCellStyle.SelectionBackColor = Color.LightSteelBlue;
            dataGridViewCellStyle.SelectionForeColor = Color.Black;
            this.dgvTotals.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle;
            this.dgvTotals.BackgroundColor = Color.White;
            this.dgvTotals.BorderStyle = BorderStyle.None;
            this.dgvTotals.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            this.dgvTotals.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTotals.ColumnHeadersVisible = false;
            this.dgvTotals.Columns.AddRange(new DataGridViewColumn[] { this.colTotalName, this.colTotalValue });
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = Color.White;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle2.ForeColor = Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = Color.White;
            dataGridViewCellStyle2.SelectionForeColor = Color.Black;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.dgvTotals.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvTotals.Dock = DockStyle.Fill;
            this.dgvTotals.GridColor = Color.LightGray;
            this.dgvTotals.Location = new Point(0x19, 0);
            this.dgvTotals.Name = "dgvTotals";
            this.dgvTotals.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = Color.White;
            dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle3.ForeColor = Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = Color.White;
            dataGridViewCellStyle3.SelectionForeColor = Color.Black;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            this.dgvTotals.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvTotals.RowHeadersVisible = false;
            dataGridViewCellStyle4.BackColor = Color.White;
            dataGridViewCellStyle4.ForeColor = Color.Black;
            dataGridViewCellStyle4.SelectionBackColor = Color.LightSteelBlue;
            dataGridViewCellStyle4.SelectionForeColor = Color.Black;
            this.dgvTotals.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvTotals.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.dgvTotals.Size = new Size(0x1fd, 0x99);
            this.dgvTotals.TabIndex = 1;
            this.colTotalName.DataPropertyName = "TotalName";
            this.colTotalName.HeaderText = "Total Name";
            this.colTotalName.Name = "colTotalName";
            this.colTotalName.ReadOnly = true;
            this.colTotalName.Width = 0xe0;
            this.colTotalValue.DataPropertyName = "TotalValue";
            this.colTotalValue.HeaderText = "Total Value";
            this.colTotalValue.Name = "colTotalValue";
            this.colTotalValue.ReadOnly = true;
            this.colTotalValue.Width = 0x6d;
            this.lblTotalHeader.AutoSize = true;
            this.lblTotalHeader.Dock = DockStyle.Fill;
            this.lblTotalHeader.Font = new Font("Microsoft Sans Serif", 9.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblTotalHeader.ForeColor = Color.Black;
            this.lblTotalHeader.Location = new Point(3, 0);
            this.lblTotalHeader.Name = "lblTotalHeader";
            this.lblTotalHeader.Padding = new Padding(0x19, 10, 0, 10);
            this.lblTotalHeader.Size = new Size(0x216, 0x9f);
            this.lblTotalHeader.TabIndex = 2;
            this.lblTotalHeader.Text = resources.GetString("lblTotalHeader.Text");
            this.wbInstructionsAndDetails.Dock = DockStyle.Fill;
            this.wbInstructionsAndDetails.Location = new Point(0x19, 0);
            this.wbInstructionsAndDetails.MinimumSize = new Size(20, 20);
            this.wbInstructionsAndDetails.Name = "wbInstructionsAndDetails";
            this.wbInstructionsAndDetails.Size = new Size(0x1fd, 0x99);
            this.wbInstructionsAndDetails.TabIndex = 0x1a;
            this.wbInstructionsAndDetails.Url = new Uri("", UriKind.Relative);
            this.pnlTable.AutoScroll = true;
            this.pnlTable.AutoSize = true;
            this.pnlTable.BackColor = Color.White;
            this.pnlTable.ColumnCount = 1;
            this.pnlTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            this.pnlTable.Controls.Add(this.lblTotalHeader, 0, 0);
            this.pnlTable.Controls.Add(this.panel1, 0, 1);
            this.pnlTable.Controls.Add(this.panel2, 0, 2);
            this.pnlTable.Dock = DockStyle.Fill;
            this.pnlTable.Location = new Point(0, 0x63);
            this.pnlTable.Name = "pnlTable";
            this.pnlTable.RowCount = 3;
            this.pnlTable.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333f));
            this.pnlTable.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333f));
            this.pnlTable.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333f));
            this.pnlTable.Size = new Size(540, 0x1dd);
            this.pnlTable.TabIndex = 0x1c;
            this.panel1.AutoSize = true;
            this.panel1.Controls.Add(this.dgvTotals);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(3, 0xa2);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new Padding(0x19, 0, 0, 0);
            this.panel1.Size = new Size(0x216, 0x99);
            this.panel1.TabIndex = 0x1b;
            this.panel2.AutoSize = true;
            this.panel2.Controls.Add(this.wbInstructionsAndDetails);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new Point(3, 0x141);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new Padding(0x19, 0, 0, 0);
            this.panel2.Size = new Size(0x216, 0x99);
            this.panel2.TabIndex = 0x1c;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(540, 0x240);
            base.Controls.Add(this.pnlTable);
            base.Controls.Add(this.pnlLinkMenu);
            base.Controls.Add(this.pnlHeader);
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.MinimumSize = new Size(0x22c, 0x1e7);
            base.Name = "PTSHistoryDetail";
            this.Text = "Historical Filing Viewer";
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            ((ISupportInitialize)this.piclogo).EndInit();
            this.pnlLinkMenu.ResumeLayout(false);
            this.pnlLinkMenu.PerformLayout();
            ((ISupportInitialize)this.dgvTotals).EndInit();
            this.pnlTable.ResumeLayout(false);
            this.pnlTable.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// A row for both the grid binding and the HTML table. Its property names must stay equal
        /// to the columns' DataPropertyName values, "TotalName" and "TotalValue".
        /// </summary>
        private class Total
        {
            public Total(string name, string value)
            {
                this.TotalName = name;
                this.TotalValue = value;
            }

            public string TotalName { get; set; }

            public string TotalValue { get; set; }
        }
    }
}
