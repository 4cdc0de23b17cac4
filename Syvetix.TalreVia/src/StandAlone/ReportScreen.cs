using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.InteropServices;
using SyveTix;
using Syvetix.GSUtils;
using System.Text;
using System.Xml;
using System.Collections.Generic;
using System.Diagnostics;
namespace StandAlone {
  public class ReportScreen : System.Windows.Forms.Form {
    private System.Windows.Forms.RichTextBox printRTB;
    private int iStart;
    private int iCurrent;
    private int iTotal;
    private string sPrintText;
    private bool bulk;
    private ListBox reports;

    private string path;
    private string mmfile;
    private int llength;
    private bool nocrlf;
    private string specid;
    public string sourcefile;
    private string desc;
    private string link;
    private string linkname;
    private string directions;
    private bool internet;
    private bool tapeonly;

    private System.Windows.Forms.Button bNext;
    private System.Windows.Forms.Button bBack;
    private System.Windows.Forms.ImageList ilHome;
    private System.Windows.Forms.ImageList ilTotals;
    private System.Windows.Forms.ImageList ilOptions;
    private System.Windows.Forms.ImageList ilInfo;
    private System.Windows.Forms.ImageList ilView;
    private System.Windows.Forms.CheckBox cbShowHelp;
    private System.Windows.Forms.Button bClose;
    private System.Windows.Forms.ImageList ilGeneral;
    private Panel panel1;
    private Splitter splitter1;
    private TabControl tc;
    private TabPage tpHome;
    private AxSHDocVw.AxWebBrowser ieHome;
    private Splitter splitter20;
    private Splitter splitter19;
    private Panel panel2;
    private Label lbCriticalError;
    private Label lbHeader;
    private PictureBox pictureBox1;
    private TabPage tpTotals;
    private AxSHDocVw.AxWebBrowser ieTotals;
    private Splitter splitter22;
    private Splitter splitter16;
    private Panel panel8;
    private ToolBar tbTotals;
    private Splitter splitter2;
    private Splitter splitter3;
    private Panel panel3;
    private Label label1;
    private PictureBox pictureBox2;
    private TabPage tpOptions;
    private Panel panel6;
    private Splitter splitter11;
    private ToolBar tbOptions;
    private Panel panel9;
    private ComboBox cbOptions;
    private Label label5;
    private Splitter splitter14;
    private Splitter splitter13;
    private Splitter splitter4;
    private Panel panel4;
    private Label label2;
    private PictureBox pictureBox3;
    private Splitter splitter5;
    private TabPage tpInfo;
    private Splitter splitter15;
    private Splitter splitter7;
    private Panel panel11;
    private ToolBar tbInfo;
    private Splitter splitter17;
    private Splitter splitter6;
    private Panel panel5;
    private Label lbInfo;
    private PictureBox pictureBox4;
    private Splitter splitter8;
    private TabPage tpView;
    private RichTextBox rtb;
    private Splitter splitter18;
    private Panel panel7;
    private Label lbSelection;
    private Label lbColumn;
    private Label lbLine;
    private Splitter splitter12;
    private Splitter splitter9;
    private Panel panel12;
    private ToolBar tbView;
    private Panel panel10;
    private Label label4;
    private PictureBox pictureBox5;
    private Splitter splitter10;
    private Splitter splitter21;
    private ToolBarButton tbbSaveFile;
    private ToolBarButton tbbDetails;
    private ToolBarButton tbbSaveTotals;
    private ToolBarButton tbbPrintTotals;
    private ToolBarButton tbbSaveMethod;
    private ToolBarButton tbbSaveInfo;
    private ToolBarButton tbbPrintInfo;
    private TabPage tpBulkTotals;
    private TabPage tpBulkInfo;
    private TabPage tbMailing;
    private Panel panel13;
    private Label label8;
    private PictureBox pictureBox6;
    private ToolBar tbBulkTotals;
    private ToolBarButton tbbSaveBulkTotals;
    private ToolBarButton tbbPrintBulkTotals;
    private Splitter splitter23;
    private Splitter splitter24;
    private AxSHDocVw.AxWebBrowser ieBulkTotals;
    private Panel panel14;
    private Label label9;
    private PictureBox pictureBox7;
    private ToolBar tbBulkFiling;
    private ToolBarButton toolBarButton1;
    private ToolBarButton toolBarButton2;
    private Splitter splitter25;
    private Splitter splitter26;
    private AxSHDocVw.AxWebBrowser ieBulkFiling;
    private Panel panel15;
    private Label label10;
    private PictureBox pictureBox8;
    private Panel panel16;
    private Label label11;
    private PictureBox pictureBox9;
    private ToolBar tbMailings;
    private ToolBarButton toolBarButton3;
    private Splitter splitter27;
    private Splitter splitter28;
    private RichTextBox rtbMailing;
    private ToolBarButton toolBarButton4;
    private Splitter splitter29;
    private Splitter splitter30;
    private RichTextBox rtbDiskette;
    private TabPage tpDiskette;
    private ToolBar tbDiskette;
    private ImageList ilBulkInfo;
    private ImageList ilDiskette;
    private ImageList ilMailing;
    private ImageList ilBulkTotals;
    private Panel pInternetInfo;
    private LinkLabel llbInternet;
    private Panel pDisketteInfo;
    private AxSHDocVw.AxWebBrowser ieInfo;
    private ToolBarButton tbbEditView;
    private Splitter splitter31;
    private Panel panel17;
    private Panel pDiskette;
    private Panel pProgress;
    private Label label7;
    private Label label6;
    private ProgressBar pbTotal;
    private ProgressBar pbCurrent;
    private Label label3;
    private Panel pMisc;
    private Label lbMisc;
    private System.ComponentModel.IContainer components;
    private string transformname;
    private bool haveforms;

    [DllImport("Shell32.dll", EntryPoint = "ExtractIconExW", ExactSpelling = true, CharSet = CharSet.Unicode)]
    public static extern int ExtractIconEx(
      string strFile,
      int nIndex,
      out IntPtr pl,
      out IntPtr ps,
      int nIcons);
    [DllImport("user32.dll")]
    private static extern int SendMessage(IntPtr hwnd, int message, int wparam, int lparam);
    private static int EM_LINEINDEX = 187;

    protected override void Dispose(bool disposing) {
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    
    private void InitializeComponent() {
      components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportScreen));
      bNext = new System.Windows.Forms.Button();
      bClose = new System.Windows.Forms.Button();
      bBack = new System.Windows.Forms.Button();
      ilHome = new System.Windows.Forms.ImageList(components);
      ilGeneral = new System.Windows.Forms.ImageList(components);
      ilTotals = new System.Windows.Forms.ImageList(components);
      ilOptions = new System.Windows.Forms.ImageList(components);
      ilInfo = new System.Windows.Forms.ImageList(components);
      ilView = new System.Windows.Forms.ImageList(components);
      cbShowHelp = new System.Windows.Forms.CheckBox();
      panel1 = new System.Windows.Forms.Panel();
      splitter1 = new System.Windows.Forms.Splitter();
      tc = new System.Windows.Forms.TabControl();
      tpHome = new System.Windows.Forms.TabPage();
      ieHome = new AxSHDocVw.AxWebBrowser();
      splitter20 = new System.Windows.Forms.Splitter();
      splitter19 = new System.Windows.Forms.Splitter();
      panel2 = new System.Windows.Forms.Panel();
      lbHeader = new System.Windows.Forms.Label();
      lbCriticalError = new System.Windows.Forms.Label();
      pictureBox1 = new System.Windows.Forms.PictureBox();
      tpTotals = new System.Windows.Forms.TabPage();
      ieTotals = new AxSHDocVw.AxWebBrowser();
      splitter22 = new System.Windows.Forms.Splitter();
      splitter16 = new System.Windows.Forms.Splitter();
      panel8 = new System.Windows.Forms.Panel();
      tbTotals = new System.Windows.Forms.ToolBar();
      tbbDetails = new System.Windows.Forms.ToolBarButton();
      tbbSaveTotals = new System.Windows.Forms.ToolBarButton();
      tbbPrintTotals = new System.Windows.Forms.ToolBarButton();
      splitter2 = new System.Windows.Forms.Splitter();
      splitter3 = new System.Windows.Forms.Splitter();
      panel3 = new System.Windows.Forms.Panel();
      label1 = new System.Windows.Forms.Label();
      pictureBox2 = new System.Windows.Forms.PictureBox();
      tpOptions = new System.Windows.Forms.TabPage();
      panel6 = new System.Windows.Forms.Panel();
      panel17 = new System.Windows.Forms.Panel();
      pMisc = new System.Windows.Forms.Panel();
      lbMisc = new System.Windows.Forms.Label();
      pDiskette = new System.Windows.Forms.Panel();
      pProgress = new System.Windows.Forms.Panel();
      label7 = new System.Windows.Forms.Label();
      label6 = new System.Windows.Forms.Label();
      pbTotal = new System.Windows.Forms.ProgressBar();
      pbCurrent = new System.Windows.Forms.ProgressBar();
      label3 = new System.Windows.Forms.Label();
      splitter31 = new System.Windows.Forms.Splitter();
      splitter11 = new System.Windows.Forms.Splitter();
      tbOptions = new System.Windows.Forms.ToolBar();
      tbbSaveMethod = new System.Windows.Forms.ToolBarButton();
      panel9 = new System.Windows.Forms.Panel();
      cbOptions = new System.Windows.Forms.ComboBox();
      label5 = new System.Windows.Forms.Label();
      splitter14 = new System.Windows.Forms.Splitter();
      splitter13 = new System.Windows.Forms.Splitter();
      splitter4 = new System.Windows.Forms.Splitter();
      panel4 = new System.Windows.Forms.Panel();
      label2 = new System.Windows.Forms.Label();
      pictureBox3 = new System.Windows.Forms.PictureBox();
      splitter5 = new System.Windows.Forms.Splitter();
      tpInfo = new System.Windows.Forms.TabPage();
      pInternetInfo = new System.Windows.Forms.Panel();
      llbInternet = new System.Windows.Forms.LinkLabel();
      pDisketteInfo = new System.Windows.Forms.Panel();
      ieInfo = new AxSHDocVw.AxWebBrowser();
      splitter15 = new System.Windows.Forms.Splitter();
      splitter7 = new System.Windows.Forms.Splitter();
      panel11 = new System.Windows.Forms.Panel();
      tbInfo = new System.Windows.Forms.ToolBar();
      tbbSaveInfo = new System.Windows.Forms.ToolBarButton();
      tbbPrintInfo = new System.Windows.Forms.ToolBarButton();
      tbbEditView = new System.Windows.Forms.ToolBarButton();
      splitter17 = new System.Windows.Forms.Splitter();
      splitter6 = new System.Windows.Forms.Splitter();
      panel5 = new System.Windows.Forms.Panel();
      lbInfo = new System.Windows.Forms.Label();
      pictureBox4 = new System.Windows.Forms.PictureBox();
      splitter8 = new System.Windows.Forms.Splitter();
      tpView = new System.Windows.Forms.TabPage();
      rtb = new System.Windows.Forms.RichTextBox();
      splitter18 = new System.Windows.Forms.Splitter();
      panel7 = new System.Windows.Forms.Panel();
      lbSelection = new System.Windows.Forms.Label();
      lbColumn = new System.Windows.Forms.Label();
      lbLine = new System.Windows.Forms.Label();
      splitter12 = new System.Windows.Forms.Splitter();
      splitter9 = new System.Windows.Forms.Splitter();
      panel12 = new System.Windows.Forms.Panel();
      tbView = new System.Windows.Forms.ToolBar();
      tbbSaveFile = new System.Windows.Forms.ToolBarButton();
      panel10 = new System.Windows.Forms.Panel();
      label4 = new System.Windows.Forms.Label();
      pictureBox5 = new System.Windows.Forms.PictureBox();
      splitter10 = new System.Windows.Forms.Splitter();
      splitter21 = new System.Windows.Forms.Splitter();
      tpBulkTotals = new System.Windows.Forms.TabPage();
      ieBulkTotals = new AxSHDocVw.AxWebBrowser();
      splitter24 = new System.Windows.Forms.Splitter();
      splitter23 = new System.Windows.Forms.Splitter();
      tbBulkTotals = new System.Windows.Forms.ToolBar();
      tbbSaveBulkTotals = new System.Windows.Forms.ToolBarButton();
      tbbPrintBulkTotals = new System.Windows.Forms.ToolBarButton();
      panel13 = new System.Windows.Forms.Panel();
      label8 = new System.Windows.Forms.Label();
      pictureBox6 = new System.Windows.Forms.PictureBox();
      ilBulkTotals = new System.Windows.Forms.ImageList(components);
      tpBulkInfo = new System.Windows.Forms.TabPage();
      ieBulkFiling = new AxSHDocVw.AxWebBrowser();
      splitter26 = new System.Windows.Forms.Splitter();
      splitter25 = new System.Windows.Forms.Splitter();
      tbBulkFiling = new System.Windows.Forms.ToolBar();
      toolBarButton1 = new System.Windows.Forms.ToolBarButton();
      toolBarButton2 = new System.Windows.Forms.ToolBarButton();
      panel14 = new System.Windows.Forms.Panel();
      label9 = new System.Windows.Forms.Label();
      pictureBox7 = new System.Windows.Forms.PictureBox();
      ilBulkInfo = new System.Windows.Forms.ImageList(components);
      tbMailing = new System.Windows.Forms.TabPage();
      rtbMailing = new System.Windows.Forms.RichTextBox();
      splitter28 = new System.Windows.Forms.Splitter();
      splitter27 = new System.Windows.Forms.Splitter();
      tbMailings = new System.Windows.Forms.ToolBar();
      toolBarButton3 = new System.Windows.Forms.ToolBarButton();
      panel15 = new System.Windows.Forms.Panel();
      label10 = new System.Windows.Forms.Label();
      pictureBox8 = new System.Windows.Forms.PictureBox();
      ilMailing = new System.Windows.Forms.ImageList(components);
      tpDiskette = new System.Windows.Forms.TabPage();
      rtbDiskette = new System.Windows.Forms.RichTextBox();
      splitter30 = new System.Windows.Forms.Splitter();
      splitter29 = new System.Windows.Forms.Splitter();
      tbDiskette = new System.Windows.Forms.ToolBar();
      toolBarButton4 = new System.Windows.Forms.ToolBarButton();
      panel16 = new System.Windows.Forms.Panel();
      label11 = new System.Windows.Forms.Label();
      pictureBox9 = new System.Windows.Forms.PictureBox();
      ilDiskette = new System.Windows.Forms.ImageList(components);
      panel1.SuspendLayout();
      tc.SuspendLayout();
      tpHome.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(ieHome)).BeginInit();
      panel2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(pictureBox1)).BeginInit();
      tpTotals.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(ieTotals)).BeginInit();
      panel8.SuspendLayout();
      panel3.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(pictureBox2)).BeginInit();
      tpOptions.SuspendLayout();
      panel6.SuspendLayout();
      panel17.SuspendLayout();
      pMisc.SuspendLayout();
      pDiskette.SuspendLayout();
      pProgress.SuspendLayout();
      panel9.SuspendLayout();
      panel4.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(pictureBox3)).BeginInit();
      tpInfo.SuspendLayout();
      pInternetInfo.SuspendLayout();
      pDisketteInfo.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(ieInfo)).BeginInit();
      panel11.SuspendLayout();
      panel5.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(pictureBox4)).BeginInit();
      tpView.SuspendLayout();
      panel7.SuspendLayout();
      panel12.SuspendLayout();
      panel10.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(pictureBox5)).BeginInit();
      tpBulkTotals.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(ieBulkTotals)).BeginInit();
      panel13.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(pictureBox6)).BeginInit();
      tpBulkInfo.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(ieBulkFiling)).BeginInit();
      panel14.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(pictureBox7)).BeginInit();
      tbMailing.SuspendLayout();
      panel15.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(pictureBox8)).BeginInit();
      tpDiskette.SuspendLayout();
      panel16.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(pictureBox9)).BeginInit();
      this.SuspendLayout();
      // 
      // bNext
      // 
      bNext.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
      bNext.FlatStyle = System.Windows.Forms.FlatStyle.System;
      bNext.Location = new System.Drawing.Point(498, 8);
      bNext.Name = "bNext";
      bNext.Size = new System.Drawing.Size(75, 23);
      bNext.TabIndex = 0;
      bNext.Text = "&Next >";
      bNext.Click += new System.EventHandler(bNext_Click);
      // 
      // bClose
      // 
      bClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      bClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
      bClose.Location = new System.Drawing.Point(583, 8);
      bClose.Name = "bClose";
      bClose.Size = new System.Drawing.Size(75, 23);
      bClose.TabIndex = 1;
      bClose.Text = "&Close";
      bClose.Click += new System.EventHandler(bClose_Click);
      // 
      // bBack
      // 
      bBack.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
      bBack.Enabled = false;
      bBack.FlatStyle = System.Windows.Forms.FlatStyle.System;
      bBack.Location = new System.Drawing.Point(423, 8);
      bBack.Name = "bBack";
      bBack.Size = new System.Drawing.Size(75, 23);
      bBack.TabIndex = 2;
      bBack.Text = "< &Back";
      bBack.Click += new System.EventHandler(bBack_Click);
      // 
      // ilHome
      // 
      ilHome.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilHome.ImageStream")));
      ilHome.TransparentColor = System.Drawing.Color.Transparent;
      ilHome.Images.SetKeyName(0, "");
      ilHome.Images.SetKeyName(1, "");
      // 
      // ilGeneral
      // 
      ilGeneral.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilGeneral.ImageStream")));
      ilGeneral.TransparentColor = System.Drawing.Color.Transparent;
      ilGeneral.Images.SetKeyName(0, "");
      ilGeneral.Images.SetKeyName(1, "");
      ilGeneral.Images.SetKeyName(2, "");
      // 
      // ilTotals
      // 
      ilTotals.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilTotals.ImageStream")));
      ilTotals.TransparentColor = System.Drawing.Color.Transparent;
      ilTotals.Images.SetKeyName(0, "");
      ilTotals.Images.SetKeyName(1, "");
      // 
      // ilOptions
      // 
      ilOptions.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilOptions.ImageStream")));
      ilOptions.TransparentColor = System.Drawing.Color.Transparent;
      ilOptions.Images.SetKeyName(0, "");
      ilOptions.Images.SetKeyName(1, "");
      // 
      // ilInfo
      // 
      ilInfo.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilInfo.ImageStream")));
      ilInfo.TransparentColor = System.Drawing.Color.Transparent;
      ilInfo.Images.SetKeyName(0, "");
      ilInfo.Images.SetKeyName(1, "");
      // 
      // ilView
      // 
      ilView.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilView.ImageStream")));
      ilView.TransparentColor = System.Drawing.Color.Transparent;
      ilView.Images.SetKeyName(0, "");
      ilView.Images.SetKeyName(1, "");
      // 
      // cbShowHelp
      // 
      cbShowHelp.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
      cbShowHelp.Location = new System.Drawing.Point(8, 8);
      cbShowHelp.Name = "cbShowHelp";
      cbShowHelp.Size = new System.Drawing.Size(104, 23);
      cbShowHelp.TabIndex = 14;
      cbShowHelp.Text = "Show Help";
      // 
      // panel1
      // 
      panel1.Controls.Add(bNext);
      panel1.Controls.Add(cbShowHelp);
      panel1.Controls.Add(bBack);
      panel1.Controls.Add(bClose);
      panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
      panel1.Location = new System.Drawing.Point(0, 506);
      panel1.Name = "panel1";
      panel1.Size = new System.Drawing.Size(667, 39);
      panel1.TabIndex = 15;
      // 
      // splitter1
      // 
      splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
      splitter1.Location = new System.Drawing.Point(0, 503);
      splitter1.Name = "splitter1";
      splitter1.Size = new System.Drawing.Size(667, 3);
      splitter1.TabIndex = 16;
      splitter1.TabStop = false;
      splitter1.Visible = false;
      // 
      // tc
      // 
      tc.Controls.Add(tpHome);
      tc.Controls.Add(tpTotals);
      tc.Controls.Add(tpOptions);
      tc.Controls.Add(tpInfo);
      tc.Controls.Add(tpView);
      tc.Dock = System.Windows.Forms.DockStyle.Fill;
      tc.Font = new System.Drawing.Font("Times New Roman", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(0)));
      tc.HotTrack = true;
      tc.Location = new System.Drawing.Point(0, 0);
      tc.Multiline = true;
      tc.Name = "tc";
      tc.SelectedIndex = 2;
      tc.Size = new System.Drawing.Size(667, 503);
      tc.TabIndex = 17;
      tc.SelectedIndexChanged += new System.EventHandler(this.tc_SelectionChanged);
      // 
      // tpHome
      // 
      tpHome.Controls.Add(ieHome);
      tpHome.Controls.Add(splitter20);
      tpHome.Controls.Add(splitter19);
      tpHome.Controls.Add(panel2);
      tpHome.ImageIndex = 0;
      tpHome.Location = new System.Drawing.Point(4, 24);
      tpHome.Name = "tpHome";
      tpHome.Size = new System.Drawing.Size(659, 475);
      tpHome.TabIndex = 3;
      tpHome.Text = "Home Page";
      // 
      // ieHome
      // 
      ieHome.Dock = System.Windows.Forms.DockStyle.Fill;
      ieHome.Enabled = true;
      ieHome.Location = new System.Drawing.Point(0, 60);
      ieHome.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("ieHome.OcxState")));
      ieHome.Size = new System.Drawing.Size(659, 415);
      ieHome.TabIndex = 7;
      // 
      // splitter20
      // 
      splitter20.Dock = System.Windows.Forms.DockStyle.Top;
      splitter20.Location = new System.Drawing.Point(0, 57);
      splitter20.Name = "splitter20";
      splitter20.Size = new System.Drawing.Size(659, 3);
      splitter20.TabIndex = 6;
      splitter20.TabStop = false;
      splitter20.Visible = false;
      // 
      // splitter19
      // 
      splitter19.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      splitter19.Dock = System.Windows.Forms.DockStyle.Top;
      splitter19.Location = new System.Drawing.Point(0, 56);
      splitter19.Name = "splitter19";
      splitter19.Size = new System.Drawing.Size(659, 1);
      splitter19.TabIndex = 4;
      splitter19.TabStop = false;
      // 
      // panel2
      // 
      panel2.BackColor = System.Drawing.Color.White;
      panel2.Controls.Add(lbHeader);
      panel2.Controls.Add(lbCriticalError);
      panel2.Controls.Add(pictureBox1);
      panel2.Dock = System.Windows.Forms.DockStyle.Top;
      panel2.Location = new System.Drawing.Point(0, 0);
      panel2.Name = "panel2";
      panel2.Size = new System.Drawing.Size(659, 56);
      panel2.TabIndex = 3;
      // 
      // lbHeader
      // 
      lbHeader.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      lbHeader.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      lbHeader.Location = new System.Drawing.Point(6, 6);
      lbHeader.Name = "lbHeader";
      lbHeader.Size = new System.Drawing.Size(589, 44);
      lbHeader.TabIndex = 1;
      lbHeader.Text = "Review the messages below.  If there are errors, please close Mag.NET, correct the" +
  "m in your accounting package, and re-run Mag.NET.  Otherwise, click Next to cont" +
  "inue.";
      lbHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lbCriticalError
      // 
      lbCriticalError.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      lbCriticalError.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      lbCriticalError.ForeColor = System.Drawing.Color.Red;
      lbCriticalError.Location = new System.Drawing.Point(6, 6);
      lbCriticalError.Name = "lbCriticalError";
      lbCriticalError.Size = new System.Drawing.Size(589, 44);
      lbCriticalError.TabIndex = 2;
      lbCriticalError.Text = "Mag.NET Reports Screen";
      lbCriticalError.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // pictureBox1
      // 
      pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
      pictureBox1.Location = new System.Drawing.Point(606, 3);
      pictureBox1.Name = "pictureBox1";
      pictureBox1.Size = new System.Drawing.Size(50, 50);
      pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      pictureBox1.TabIndex = 0;
      pictureBox1.TabStop = false;
      // 
      // tpTotals
      // 
      tpTotals.Controls.Add(ieTotals);
      tpTotals.Controls.Add(splitter22);
      tpTotals.Controls.Add(splitter16);
      tpTotals.Controls.Add(panel8);
      tpTotals.Controls.Add(splitter2);
      tpTotals.Controls.Add(splitter3);
      tpTotals.Controls.Add(panel3);
      tpTotals.ImageIndex = 0;
      tpTotals.Location = new System.Drawing.Point(4, 24);
      tpTotals.Name = "tpTotals";
      tpTotals.Size = new System.Drawing.Size(659, 475);
      tpTotals.TabIndex = 4;
      tpTotals.Text = "Totals";
      tpTotals.Visible = false;
      // 
      // ieTotals
      // 
      ieTotals.Dock = System.Windows.Forms.DockStyle.Fill;
      ieTotals.Enabled = true;
      ieTotals.Location = new System.Drawing.Point(0, 57);
      ieTotals.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("ieTotals.OcxState")));
      ieTotals.Size = new System.Drawing.Size(659, 380);
      ieTotals.TabIndex = 10;
      // 
      // splitter22
      // 
      splitter22.Dock = System.Windows.Forms.DockStyle.Bottom;
      splitter22.Location = new System.Drawing.Point(0, 437);
      splitter22.Name = "splitter22";
      splitter22.Size = new System.Drawing.Size(659, 3);
      splitter22.TabIndex = 9;
      splitter22.TabStop = false;
      splitter22.Visible = false;
      // 
      // splitter16
      // 
      splitter16.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      splitter16.Dock = System.Windows.Forms.DockStyle.Top;
      splitter16.Location = new System.Drawing.Point(0, 56);
      splitter16.Name = "splitter16";
      splitter16.Size = new System.Drawing.Size(659, 1);
      splitter16.TabIndex = 8;
      splitter16.TabStop = false;
      // 
      // panel8
      // 
      panel8.Controls.Add(tbTotals);
      panel8.Dock = System.Windows.Forms.DockStyle.Bottom;
      panel8.Location = new System.Drawing.Point(0, 440);
      panel8.Name = "panel8";
      panel8.Size = new System.Drawing.Size(659, 29);
      panel8.TabIndex = 7;
      // 
      // tbTotals
      // 
      tbTotals.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
      tbTotals.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      tbTotals.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            tbbDetails,
            tbbSaveTotals,
            tbbPrintTotals});
      tbTotals.Dock = System.Windows.Forms.DockStyle.Fill;
      tbTotals.DropDownArrows = true;
      tbTotals.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      tbTotals.ImageList = ilGeneral;
      tbTotals.Location = new System.Drawing.Point(0, 0);
      tbTotals.Name = "tbTotals";
      tbTotals.ShowToolTips = true;
      tbTotals.Size = new System.Drawing.Size(659, 29);
      tbTotals.TabIndex = 8;
      tbTotals.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
      tbTotals.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.tbTotals_ButtonClick);
      // 
      // tbbDetails
      // 
      tbbDetails.ImageIndex = 2;
      tbbDetails.Name = "tbbDetails";
      tbbDetails.Text = "View Details";
      // 
      // tbbSaveTotals
      // 
      tbbSaveTotals.ImageIndex = 0;
      tbbSaveTotals.Name = "tbbSaveTotals";
      tbbSaveTotals.Text = "Save Totals";
      // 
      // tbbPrintTotals
      // 
      tbbPrintTotals.ImageIndex = 1;
      tbbPrintTotals.Name = "tbbPrintTotals";
      tbbPrintTotals.Text = "Print Totals";
      // 
      // splitter2
      // 
      splitter2.Dock = System.Windows.Forms.DockStyle.Bottom;
      splitter2.Location = new System.Drawing.Point(0, 469);
      splitter2.Name = "splitter2";
      splitter2.Size = new System.Drawing.Size(659, 3);
      splitter2.TabIndex = 6;
      splitter2.TabStop = false;
      splitter2.Visible = false;
      // 
      // splitter3
      // 
      splitter3.Dock = System.Windows.Forms.DockStyle.Bottom;
      splitter3.Location = new System.Drawing.Point(0, 472);
      splitter3.Name = "splitter3";
      splitter3.Size = new System.Drawing.Size(659, 3);
      splitter3.TabIndex = 5;
      splitter3.TabStop = false;
      splitter3.Visible = false;
      // 
      // panel3
      // 
      panel3.BackColor = System.Drawing.Color.White;
      panel3.Controls.Add(label1);
      panel3.Controls.Add(pictureBox2);
      panel3.Dock = System.Windows.Forms.DockStyle.Top;
      panel3.Location = new System.Drawing.Point(0, 0);
      panel3.Name = "panel3";
      panel3.Size = new System.Drawing.Size(659, 56);
      panel3.TabIndex = 2;
      // 
      // label1
      // 
      label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      label1.Font = new System.Drawing.Font("Times New Roman", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(0)));
      label1.Location = new System.Drawing.Point(6, 6);
      label1.Name = "label1";
      label1.Size = new System.Drawing.Size(589, 44);
      label1.TabIndex = 1;
      label1.Text = "This page lists the totals that were registered by Mag.NET while preparing your e" +
  "lectronic file.  To explore the totals in greater detail, click View Details.  T" +
  "o save the totals, click Save Totals.";
      label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // pictureBox2
      // 
      pictureBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
      pictureBox2.Location = new System.Drawing.Point(606, 3);
      pictureBox2.Name = "pictureBox2";
      pictureBox2.Size = new System.Drawing.Size(50, 50);
      pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      pictureBox2.TabIndex = 0;
      pictureBox2.TabStop = false;
      // 
      // tpOptions
      // 
      tpOptions.Controls.Add(panel6);
      tpOptions.Controls.Add(splitter4);
      tpOptions.Controls.Add(panel4);
      tpOptions.Controls.Add(splitter5);
      tpOptions.ImageIndex = 0;
      tpOptions.Location = new System.Drawing.Point(4, 24);
      tpOptions.Name = "tpOptions";
      tpOptions.Size = new System.Drawing.Size(659, 475);
      tpOptions.TabIndex = 5;
      tpOptions.Text = "Filing Options";
      tpOptions.Visible = false;
      // 
      // panel6
      // 
      panel6.Controls.Add(panel17);
      panel6.Controls.Add(splitter31);
      panel6.Controls.Add(splitter11);
      panel6.Controls.Add(tbOptions);
      panel6.Controls.Add(panel9);
      panel6.Controls.Add(splitter14);
      panel6.Controls.Add(splitter13);
      panel6.Dock = System.Windows.Forms.DockStyle.Fill;
      panel6.Font = new System.Drawing.Font("Times New Roman", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(0)));
      panel6.Location = new System.Drawing.Point(0, 60);
      panel6.Name = "panel6";
      panel6.Size = new System.Drawing.Size(659, 415);
      panel6.TabIndex = 5;
      // 
      // panel17
      // 
      panel17.Controls.Add(pMisc);
      panel17.Controls.Add(pDiskette);
      panel17.Dock = System.Windows.Forms.DockStyle.Fill;
      panel17.Location = new System.Drawing.Point(0, 46);
      panel17.Name = "panel17";
      panel17.Size = new System.Drawing.Size(659, 334);
      panel17.TabIndex = 12;
      // 
      // pMisc
      // 
      pMisc.BackColor = System.Drawing.Color.Ivory;
      pMisc.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      pMisc.Controls.Add(lbMisc);
      pMisc.Dock = System.Windows.Forms.DockStyle.Fill;
      pMisc.Location = new System.Drawing.Point(0, 0);
      pMisc.Name = "pMisc";
      pMisc.Size = new System.Drawing.Size(659, 334);
      pMisc.TabIndex = 16;
      // 
      // lbMisc
      // 
      lbMisc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      lbMisc.Font = new System.Drawing.Font("Times New Roman", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(0)));
      lbMisc.Location = new System.Drawing.Point(8, 8);
      lbMisc.Name = "lbMisc";
      lbMisc.Size = new System.Drawing.Size(639, 48);
      lbMisc.TabIndex = 0;
      lbMisc.Text = "You have selected to submit your electronic file via the Internet.  Click the Sav" +
  "e File button to save your electronic file to your computer.  Once saved, click " +
  "Next to view the Filing Info page.  This page will give the website URL and dire" +
  "ctions for submitting your file over the Internet.";
      // 
      // pDiskette
      // 
      pDiskette.BackColor = System.Drawing.Color.Ivory;
      pDiskette.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      pDiskette.Controls.Add(pProgress);
      pDiskette.Controls.Add(label3);
      pDiskette.Dock = System.Windows.Forms.DockStyle.Fill;
      pDiskette.Location = new System.Drawing.Point(0, 0);
      pDiskette.Name = "pDiskette";
      pDiskette.Size = new System.Drawing.Size(659, 334);
      pDiskette.TabIndex = 15;
      // 
      // pProgress
      // 
      pProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      pProgress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      pProgress.Controls.Add(label7);
      pProgress.Controls.Add(label6);
      pProgress.Controls.Add(pbTotal);
      pProgress.Controls.Add(pbCurrent);
      pProgress.Location = new System.Drawing.Point(16, 64);
      pProgress.Name = "pProgress";
      pProgress.Size = new System.Drawing.Size(620, 88);
      pProgress.TabIndex = 1;
      // 
      // label7
      // 
      label7.Font = new System.Drawing.Font("Times New Roman", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(0)));
      label7.Location = new System.Drawing.Point(8, 48);
      label7.Name = "label7";
      label7.Size = new System.Drawing.Size(100, 16);
      label7.TabIndex = 8;
      label7.Text = "Total Progress:";
      // 
      // label6
      // 
      label6.Font = new System.Drawing.Font("Times New Roman", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(0)));
      label6.Location = new System.Drawing.Point(8, 8);
      label6.Name = "label6";
      label6.Size = new System.Drawing.Size(100, 16);
      label6.TabIndex = 7;
      label6.Text = "Current Progress:";
      // 
      // pbTotal
      // 
      pbTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      pbTotal.Location = new System.Drawing.Point(8, 64);
      pbTotal.Name = "pbTotal";
      pbTotal.Size = new System.Drawing.Size(602, 15);
      pbTotal.TabIndex = 6;
      // 
      // pbCurrent
      // 
      pbCurrent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      pbCurrent.Location = new System.Drawing.Point(8, 24);
      pbCurrent.Name = "pbCurrent";
      pbCurrent.Size = new System.Drawing.Size(602, 15);
      pbCurrent.TabIndex = 5;
      // 
      // label3
      // 
      label3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      label3.Font = new System.Drawing.Font("Times New Roman", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(0)));
      label3.Location = new System.Drawing.Point(8, 8);
      label3.Name = "label3";
      label3.Size = new System.Drawing.Size(639, 48);
      label3.TabIndex = 0;
      label3.Text = "Mag.NET is about to save your electronic file to the diskette drive.  Once you ha" +
  "ve inserted a diskette you may click Finish to save the file.";
      // 
      // splitter31
      // 
      splitter31.Dock = System.Windows.Forms.DockStyle.Top;
      splitter31.Location = new System.Drawing.Point(0, 43);
      splitter31.Name = "splitter31";
      splitter31.Size = new System.Drawing.Size(659, 3);
      splitter31.TabIndex = 11;
      splitter31.TabStop = false;
      splitter31.Visible = false;
      // 
      // splitter11
      // 
      splitter11.Dock = System.Windows.Forms.DockStyle.Bottom;
      splitter11.Location = new System.Drawing.Point(0, 380);
      splitter11.Name = "splitter11";
      splitter11.Size = new System.Drawing.Size(659, 3);
      splitter11.TabIndex = 10;
      splitter11.TabStop = false;
      splitter11.Visible = false;
      // 
      // tbOptions
      // 
      tbOptions.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
      tbOptions.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      tbOptions.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            tbbSaveMethod});
      tbOptions.Dock = System.Windows.Forms.DockStyle.Bottom;
      tbOptions.DropDownArrows = true;
      tbOptions.Font = new System.Drawing.Font("Times New Roman", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(0)));
      tbOptions.ImageList = ilGeneral;
      tbOptions.Location = new System.Drawing.Point(0, 383);
      tbOptions.Name = "tbOptions";
      tbOptions.ShowToolTips = true;
      tbOptions.Size = new System.Drawing.Size(659, 29);
      tbOptions.TabIndex = 9;
      tbOptions.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
      tbOptions.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.tbOptions_ButtonClick);
      // 
      // tbbSaveMethod
      // 
      tbbSaveMethod.ImageIndex = 0;
      tbbSaveMethod.Name = "tbbSaveMethod";
      tbbSaveMethod.Text = "Save File";
      // 
      // panel9
      // 
      panel9.Controls.Add(cbOptions);
      panel9.Controls.Add(label5);
      panel9.Dock = System.Windows.Forms.DockStyle.Top;
      panel9.Location = new System.Drawing.Point(0, 3);
      panel9.Name = "panel9";
      panel9.Size = new System.Drawing.Size(659, 40);
      panel9.TabIndex = 3;
      // 
      // cbOptions
      // 
      cbOptions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      cbOptions.Font = new System.Drawing.Font("Times New Roman", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(0)));
      cbOptions.ItemHeight = 15;
      cbOptions.Location = new System.Drawing.Point(296, 8);
      cbOptions.Name = "cbOptions";
      cbOptions.Size = new System.Drawing.Size(121, 23);
      cbOptions.TabIndex = 11;
      cbOptions.SelectedIndexChanged += new System.EventHandler(this.cbOptions_SelectedIndexChanged);
      // 
      // label5
      // 
      label5.Font = new System.Drawing.Font("Times New Roman", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(0)));
      label5.Location = new System.Drawing.Point(8, 8);
      label5.Name = "label5";
      label5.Size = new System.Drawing.Size(283, 23);
      label5.TabIndex = 10;
      label5.Text = "Please select one of the following filing method(s):";
      label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // splitter14
      // 
      splitter14.Dock = System.Windows.Forms.DockStyle.Top;
      splitter14.Location = new System.Drawing.Point(0, 0);
      splitter14.Name = "splitter14";
      splitter14.Size = new System.Drawing.Size(659, 3);
      splitter14.TabIndex = 2;
      splitter14.TabStop = false;
      splitter14.Visible = false;
      // 
      // splitter13
      // 
      splitter13.Dock = System.Windows.Forms.DockStyle.Bottom;
      splitter13.Location = new System.Drawing.Point(0, 412);
      splitter13.Name = "splitter13";
      splitter13.Size = new System.Drawing.Size(659, 3);
      splitter13.TabIndex = 0;
      splitter13.TabStop = false;
      splitter13.Visible = false;
      // 
      // splitter4
      // 
      splitter4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      splitter4.Dock = System.Windows.Forms.DockStyle.Top;
      splitter4.Font = new System.Drawing.Font("Times New Roman", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(0)));
      splitter4.Location = new System.Drawing.Point(0, 59);
      splitter4.Name = "splitter4";
      splitter4.Size = new System.Drawing.Size(659, 1);
      splitter4.TabIndex = 4;
      splitter4.TabStop = false;
      // 
      // panel4
      // 
      panel4.BackColor = System.Drawing.Color.White;
      panel4.Controls.Add(label2);
      panel4.Controls.Add(pictureBox3);
      panel4.Dock = System.Windows.Forms.DockStyle.Top;
      panel4.Font = new System.Drawing.Font("Times New Roman", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(0)));
      panel4.Location = new System.Drawing.Point(0, 3);
      panel4.Name = "panel4";
      panel4.Size = new System.Drawing.Size(659, 56);
      panel4.TabIndex = 3;
      // 
      // label2
      // 
      label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      label2.BackColor = System.Drawing.Color.White;
      label2.Font = new System.Drawing.Font("Times New Roman", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(0)));
      label2.Location = new System.Drawing.Point(6, 6);
      label2.Name = "label2";
      label2.Size = new System.Drawing.Size(589, 44);
      label2.TabIndex = 1;
      label2.Text = "When you are finished reviewing the generated electronic file, please choose a fi" +
  "ling method from the list below and click Save File.";
      label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // pictureBox3
      // 
      pictureBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      pictureBox3.BackColor = System.Drawing.Color.White;
      pictureBox3.Font = new System.Drawing.Font("Times New Roman", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(0)));
      pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
      pictureBox3.Location = new System.Drawing.Point(606, 3);
      pictureBox3.Name = "pictureBox3";
      pictureBox3.Size = new System.Drawing.Size(50, 50);
      pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      pictureBox3.TabIndex = 0;
      pictureBox3.TabStop = false;
      // 
      // splitter5
      // 
      splitter5.Dock = System.Windows.Forms.DockStyle.Top;
      splitter5.Font = new System.Drawing.Font("Times New Roman", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(0)));
      splitter5.Location = new System.Drawing.Point(0, 0);
      splitter5.Name = "splitter5";
      splitter5.Size = new System.Drawing.Size(659, 3);
      splitter5.TabIndex = 0;
      splitter5.TabStop = false;
      splitter5.Visible = false;
      // 
      // tpInfo
      // 
      tpInfo.Controls.Add(pInternetInfo);
      tpInfo.Controls.Add(pDisketteInfo);
      tpInfo.Controls.Add(splitter15);
      tpInfo.Controls.Add(splitter7);
      tpInfo.Controls.Add(panel11);
      tpInfo.Controls.Add(splitter17);
      tpInfo.Controls.Add(splitter6);
      tpInfo.Controls.Add(panel5);
      tpInfo.Controls.Add(splitter8);
      tpInfo.ImageIndex = 0;
      tpInfo.Location = new System.Drawing.Point(4, 24);
      tpInfo.Name = "tpInfo";
      tpInfo.Size = new System.Drawing.Size(659, 475);
      tpInfo.TabIndex = 6;
      tpInfo.Text = "Transmittal Info";
      tpInfo.Visible = false;
      // 
      // pInternetInfo
      // 
      pInternetInfo.BackColor = System.Drawing.Color.Ivory;
      pInternetInfo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      pInternetInfo.Controls.Add(llbInternet);
      pInternetInfo.Dock = System.Windows.Forms.DockStyle.Fill;
      pInternetInfo.Location = new System.Drawing.Point(0, 63);
      pInternetInfo.Name = "pInternetInfo";
      pInternetInfo.Size = new System.Drawing.Size(659, 377);
      pInternetInfo.TabIndex = 13;
      // 
      // llbInternet
      // 
      llbInternet.BackColor = System.Drawing.Color.Ivory;
      llbInternet.Font = new System.Drawing.Font("Times New Roman", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(0)));
      llbInternet.Location = new System.Drawing.Point(8, 24);
      llbInternet.Name = "llbInternet";
      llbInternet.Size = new System.Drawing.Size(651, 344);
      llbInternet.TabIndex = 14;
      llbInternet.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llbInternet_LinkClicked);
      // 
      // pDisketteInfo
      // 
      pDisketteInfo.Controls.Add(ieInfo);
      pDisketteInfo.Dock = System.Windows.Forms.DockStyle.Fill;
      pDisketteInfo.Font = new System.Drawing.Font("Times New Roman", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(0)));
      pDisketteInfo.Location = new System.Drawing.Point(0, 63);
      pDisketteInfo.Name = "pDisketteInfo";
      pDisketteInfo.Size = new System.Drawing.Size(659, 377);
      pDisketteInfo.TabIndex = 15;
      // 
      // ieInfo
      // 
      ieInfo.Dock = System.Windows.Forms.DockStyle.Fill;
      ieInfo.Enabled = true;
      ieInfo.Location = new System.Drawing.Point(0, 0);
      ieInfo.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("ieInfo.OcxState")));
      ieInfo.Size = new System.Drawing.Size(659, 377);
      ieInfo.TabIndex = 0;
      // 
      // splitter15
      // 
      splitter15.Dock = System.Windows.Forms.DockStyle.Top;
      splitter15.Location = new System.Drawing.Point(0, 60);
      splitter15.Name = "splitter15";
      splitter15.Size = new System.Drawing.Size(659, 3);
      splitter15.TabIndex = 11;
      splitter15.TabStop = false;
      splitter15.Visible = false;
      // 
      // splitter7
      // 
      splitter7.Dock = System.Windows.Forms.DockStyle.Bottom;
      splitter7.Location = new System.Drawing.Point(0, 440);
      splitter7.Name = "splitter7";
      splitter7.Size = new System.Drawing.Size(659, 3);
      splitter7.TabIndex = 10;
      splitter7.TabStop = false;
      splitter7.Visible = false;
      // 
      // panel11
      // 
      panel11.Controls.Add(tbInfo);
      panel11.Dock = System.Windows.Forms.DockStyle.Bottom;
      panel11.Location = new System.Drawing.Point(0, 443);
      panel11.Name = "panel11";
      panel11.Size = new System.Drawing.Size(659, 29);
      panel11.TabIndex = 9;
      // 
      // tbInfo
      // 
      tbInfo.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
      tbInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      tbInfo.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            tbbSaveInfo,
            tbbPrintInfo,
            tbbEditView});
      tbInfo.Dock = System.Windows.Forms.DockStyle.Fill;
      tbInfo.DropDownArrows = true;
      tbInfo.Font = new System.Drawing.Font("Times New Roman", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(0)));
      tbInfo.ImageList = ilGeneral;
      tbInfo.Location = new System.Drawing.Point(0, 0);
      tbInfo.Name = "tbInfo";
      tbInfo.ShowToolTips = true;
      tbInfo.Size = new System.Drawing.Size(659, 29);
      tbInfo.TabIndex = 10;
      tbInfo.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
      tbInfo.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.tbInfo_ButtonClick);
      // 
      // tbbSaveInfo
      // 
      tbbSaveInfo.ImageIndex = 0;
      tbbSaveInfo.Name = "tbbSaveInfo";
      tbbSaveInfo.Text = "Save Filing Info";
      // 
      // tbbPrintInfo
      // 
      tbbPrintInfo.ImageIndex = 1;
      tbbPrintInfo.Name = "tbbPrintInfo";
      tbbPrintInfo.Text = "Print Filing Info";
      // 
      // tbbEditView
      // 
      tbbEditView.ImageIndex = 2;
      tbbEditView.Name = "tbbEditView";
      tbbEditView.Text = "Edit/Print Transmittal Form";
      // 
      // splitter17
      // 
      splitter17.Dock = System.Windows.Forms.DockStyle.Bottom;
      splitter17.Location = new System.Drawing.Point(0, 472);
      splitter17.Name = "splitter17";
      splitter17.Size = new System.Drawing.Size(659, 3);
      splitter17.TabIndex = 8;
      splitter17.TabStop = false;
      splitter17.Visible = false;
      // 
      // splitter6
      // 
      splitter6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      splitter6.Dock = System.Windows.Forms.DockStyle.Top;
      splitter6.Location = new System.Drawing.Point(0, 59);
      splitter6.Name = "splitter6";
      splitter6.Size = new System.Drawing.Size(659, 1);
      splitter6.TabIndex = 3;
      splitter6.TabStop = false;
      // 
      // panel5
      // 
      panel5.BackColor = System.Drawing.Color.White;
      panel5.Controls.Add(lbInfo);
      panel5.Controls.Add(pictureBox4);
      panel5.Dock = System.Windows.Forms.DockStyle.Top;
      panel5.Location = new System.Drawing.Point(0, 3);
      panel5.Name = "panel5";
      panel5.Size = new System.Drawing.Size(659, 56);
      panel5.TabIndex = 2;
      // 
      // lbInfo
      // 
      lbInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      lbInfo.Font = new System.Drawing.Font("Times New Roman", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(0)));
      lbInfo.Location = new System.Drawing.Point(8, 6);
      lbInfo.Name = "lbInfo";
      lbInfo.Size = new System.Drawing.Size(592, 44);
      lbInfo.TabIndex = 1;
      lbInfo.Text = "This page provides information related to the filing method shown to the left.  T" +
  "o change the filing method, go to the E-File Method page by clicking Back.";
      lbInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // pictureBox4
      // 
      pictureBox4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
      pictureBox4.Location = new System.Drawing.Point(606, 3);
      pictureBox4.Name = "pictureBox4";
      pictureBox4.Size = new System.Drawing.Size(50, 50);
      pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      pictureBox4.TabIndex = 0;
      pictureBox4.TabStop = false;
      // 
      // splitter8
      // 
      splitter8.Dock = System.Windows.Forms.DockStyle.Top;
      splitter8.Location = new System.Drawing.Point(0, 0);
      splitter8.Name = "splitter8";
      splitter8.Size = new System.Drawing.Size(659, 3);
      splitter8.TabIndex = 0;
      splitter8.TabStop = false;
      splitter8.Visible = false;
      // 
      // tpView
      // 
      tpView.Controls.Add(rtb);
      tpView.Controls.Add(splitter18);
      tpView.Controls.Add(panel7);
      tpView.Controls.Add(splitter12);
      tpView.Controls.Add(splitter9);
      tpView.Controls.Add(panel12);
      tpView.Controls.Add(panel10);
      tpView.Controls.Add(splitter10);
      tpView.Controls.Add(splitter21);
      tpView.ImageIndex = 0;
      tpView.Location = new System.Drawing.Point(4, 24);
      tpView.Name = "tpView";
      tpView.Size = new System.Drawing.Size(659, 475);
      tpView.TabIndex = 7;
      tpView.Text = "View File";
      tpView.Visible = false;
      // 
      // rtb
      // 
      rtb.BackColor = System.Drawing.Color.Ivory;
      rtb.Dock = System.Windows.Forms.DockStyle.Fill;
      rtb.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      rtb.Location = new System.Drawing.Point(0, 60);
      rtb.Name = "rtb";
      rtb.ReadOnly = true;
      rtb.Size = new System.Drawing.Size(659, 357);
      rtb.TabIndex = 17;
      rtb.Text = "";
      rtb.WordWrap = false;
      rtb.SelectionChanged += new System.EventHandler(this.rtb_SelectionChanged);
      // 
      // splitter18
      // 
      splitter18.Dock = System.Windows.Forms.DockStyle.Bottom;
      splitter18.Location = new System.Drawing.Point(0, 417);
      splitter18.Name = "splitter18";
      splitter18.Size = new System.Drawing.Size(659, 3);
      splitter18.TabIndex = 16;
      splitter18.TabStop = false;
      splitter18.Visible = false;
      // 
      // panel7
      // 
      panel7.Controls.Add(lbSelection);
      panel7.Controls.Add(lbColumn);
      panel7.Controls.Add(lbLine);
      panel7.Dock = System.Windows.Forms.DockStyle.Bottom;
      panel7.Location = new System.Drawing.Point(0, 420);
      panel7.Name = "panel7";
      panel7.Size = new System.Drawing.Size(659, 20);
      panel7.TabIndex = 15;
      // 
      // lbSelection
      // 
      lbSelection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      lbSelection.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      lbSelection.Location = new System.Drawing.Point(280, 0);
      lbSelection.Name = "lbSelection";
      lbSelection.Size = new System.Drawing.Size(300, 20);
      lbSelection.TabIndex = 2;
      lbSelection.Text = "Selection Length: 0";
      lbSelection.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lbColumn
      // 
      lbColumn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      lbColumn.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      lbColumn.Location = new System.Drawing.Point(141, 0);
      lbColumn.Name = "lbColumn";
      lbColumn.Size = new System.Drawing.Size(125, 20);
      lbColumn.TabIndex = 1;
      lbColumn.Text = "Column: 1";
      lbColumn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lbLine
      // 
      lbLine.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      lbLine.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      lbLine.Location = new System.Drawing.Point(8, 0);
      lbLine.Name = "lbLine";
      lbLine.Size = new System.Drawing.Size(125, 20);
      lbLine.TabIndex = 0;
      lbLine.Text = "Line: 1";
      lbLine.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // splitter12
      // 
      splitter12.BackColor = System.Drawing.SystemColors.Control;
      splitter12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      splitter12.Dock = System.Windows.Forms.DockStyle.Top;
      splitter12.Location = new System.Drawing.Point(0, 59);
      splitter12.Name = "splitter12";
      splitter12.Size = new System.Drawing.Size(659, 1);
      splitter12.TabIndex = 10;
      splitter12.TabStop = false;
      // 
      // splitter9
      // 
      splitter9.Dock = System.Windows.Forms.DockStyle.Bottom;
      splitter9.Location = new System.Drawing.Point(0, 440);
      splitter9.Name = "splitter9";
      splitter9.Size = new System.Drawing.Size(659, 3);
      splitter9.TabIndex = 9;
      splitter9.TabStop = false;
      splitter9.Visible = false;
      // 
      // panel12
      // 
      panel12.Controls.Add(tbView);
      panel12.Dock = System.Windows.Forms.DockStyle.Bottom;
      panel12.Location = new System.Drawing.Point(0, 443);
      panel12.Name = "panel12";
      panel12.Size = new System.Drawing.Size(659, 29);
      panel12.TabIndex = 8;
      // 
      // tbView
      // 
      tbView.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
      tbView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      tbView.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            tbbSaveFile});
      tbView.Dock = System.Windows.Forms.DockStyle.Fill;
      tbView.DropDownArrows = true;
      tbView.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      tbView.ImageList = ilGeneral;
      tbView.Location = new System.Drawing.Point(0, 0);
      tbView.Name = "tbView";
      tbView.ShowToolTips = true;
      tbView.Size = new System.Drawing.Size(659, 29);
      tbView.TabIndex = 8;
      tbView.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
      tbView.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.tbFile_ButtonClick);
      // 
      // tbbSaveFile
      // 
      tbbSaveFile.ImageIndex = 0;
      tbbSaveFile.Name = "tbbSaveFile";
      tbbSaveFile.Text = "Save File";
      // 
      // panel10
      // 
      panel10.BackColor = System.Drawing.Color.White;
      panel10.Controls.Add(label4);
      panel10.Controls.Add(pictureBox5);
      panel10.Dock = System.Windows.Forms.DockStyle.Top;
      panel10.Location = new System.Drawing.Point(0, 3);
      panel10.Name = "panel10";
      panel10.Size = new System.Drawing.Size(659, 56);
      panel10.TabIndex = 2;
      // 
      // label4
      // 
      label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      label4.Font = new System.Drawing.Font("Times New Roman", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(0)));
      label4.Location = new System.Drawing.Point(6, 6);
      label4.Name = "label4";
      label4.Size = new System.Drawing.Size(589, 44);
      label4.TabIndex = 1;
      label4.Text = "This page shows you a copy of your electronic file.  You may print a copy of your" +
  " electronic file using the yellow toolbar below; otherwise, please do not edit t" +
  "his file.";
      label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // pictureBox5
      // 
      pictureBox5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      pictureBox5.BackColor = System.Drawing.Color.White;
      pictureBox5.Font = new System.Drawing.Font("Times New Roman", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(0)));
      pictureBox5.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox5.Image")));
      pictureBox5.Location = new System.Drawing.Point(606, 3);
      pictureBox5.Name = "pictureBox5";
      pictureBox5.Size = new System.Drawing.Size(50, 50);
      pictureBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      pictureBox5.TabIndex = 0;
      pictureBox5.TabStop = false;
      // 
      // splitter10
      // 
      splitter10.Dock = System.Windows.Forms.DockStyle.Top;
      splitter10.Location = new System.Drawing.Point(0, 0);
      splitter10.Name = "splitter10";
      splitter10.Size = new System.Drawing.Size(659, 3);
      splitter10.TabIndex = 0;
      splitter10.TabStop = false;
      splitter10.Visible = false;
      // 
      // splitter21
      // 
      splitter21.Dock = System.Windows.Forms.DockStyle.Bottom;
      splitter21.Font = new System.Drawing.Font("Times New Roman", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(0)));
      splitter21.Location = new System.Drawing.Point(0, 472);
      splitter21.Name = "splitter21";
      splitter21.Size = new System.Drawing.Size(659, 3);
      splitter21.TabIndex = 5;
      splitter21.TabStop = false;
      splitter21.Visible = false;
      // 
      // tpBulkTotals
      // 
      tpBulkTotals.Controls.Add(ieBulkTotals);
      tpBulkTotals.Controls.Add(splitter24);
      tpBulkTotals.Controls.Add(splitter23);
      tpBulkTotals.Controls.Add(tbBulkTotals);
      tpBulkTotals.Controls.Add(panel13);
      tpBulkTotals.ImageIndex = 0;
      tpBulkTotals.Location = new System.Drawing.Point(0, 45);
      tpBulkTotals.Name = "tpBulkTotals";
      tpBulkTotals.Size = new System.Drawing.Size(667, 458);
      tpBulkTotals.TabIndex = 8;
      // 
      // ieBulkTotals
      // 
      ieBulkTotals.Dock = System.Windows.Forms.DockStyle.Fill;
      ieBulkTotals.Enabled = true;
      ieBulkTotals.Location = new System.Drawing.Point(0, 57);
      ieBulkTotals.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("ieBulkTotals.OcxState")));
      ieBulkTotals.Size = new System.Drawing.Size(667, 370);
      ieBulkTotals.TabIndex = 8;
      // 
      // splitter24
      // 
      splitter24.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      splitter24.Dock = System.Windows.Forms.DockStyle.Top;
      splitter24.Location = new System.Drawing.Point(0, 56);
      splitter24.Name = "splitter24";
      splitter24.Size = new System.Drawing.Size(667, 1);
      splitter24.TabIndex = 7;
      splitter24.TabStop = false;
      // 
      // splitter23
      // 
      splitter23.Dock = System.Windows.Forms.DockStyle.Bottom;
      splitter23.Location = new System.Drawing.Point(0, 427);
      splitter23.Name = "splitter23";
      splitter23.Size = new System.Drawing.Size(667, 3);
      splitter23.TabIndex = 6;
      splitter23.TabStop = false;
      splitter23.Visible = false;
      // 
      // tbBulkTotals
      // 
      tbBulkTotals.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
      tbBulkTotals.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            tbbSaveBulkTotals,
            tbbPrintBulkTotals});
      tbBulkTotals.Dock = System.Windows.Forms.DockStyle.Bottom;
      tbBulkTotals.DropDownArrows = true;
      tbBulkTotals.Font = new System.Drawing.Font("Times New Roman", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(0)));
      tbBulkTotals.ImageList = ilGeneral;
      tbBulkTotals.Location = new System.Drawing.Point(0, 430);
      tbBulkTotals.Name = "tbBulkTotals";
      tbBulkTotals.ShowToolTips = true;
      tbBulkTotals.Size = new System.Drawing.Size(667, 28);
      tbBulkTotals.TabIndex = 5;
      tbBulkTotals.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
      tbBulkTotals.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.tbBulkTotals_ButtonClick);
      // 
      // tbbSaveBulkTotals
      // 
      tbbSaveBulkTotals.ImageIndex = 0;
      tbbSaveBulkTotals.Name = "tbbSaveBulkTotals";
      tbbSaveBulkTotals.Text = "Save Bulk Totals";
      // 
      // tbbPrintBulkTotals
      // 
      tbbPrintBulkTotals.ImageIndex = 1;
      tbbPrintBulkTotals.Name = "tbbPrintBulkTotals";
      tbbPrintBulkTotals.Text = "Print Bulk Totals";
      // 
      // panel13
      // 
      panel13.BackColor = System.Drawing.Color.White;
      panel13.Controls.Add(label8);
      panel13.Controls.Add(pictureBox6);
      panel13.Dock = System.Windows.Forms.DockStyle.Top;
      panel13.Font = new System.Drawing.Font("Times New Roman", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(0)));
      panel13.Location = new System.Drawing.Point(0, 0);
      panel13.Name = "panel13";
      panel13.Size = new System.Drawing.Size(667, 56);
      panel13.TabIndex = 4;
      // 
      // label8
      // 
      label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      label8.BackColor = System.Drawing.Color.White;
      label8.Font = new System.Drawing.Font("Times New Roman", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(0)));
      label8.Location = new System.Drawing.Point(6, 6);
      label8.Name = "label8";
      label8.Size = new System.Drawing.Size(597, 44);
      label8.TabIndex = 1;
      label8.Text = "The set of electronic files below have been successfully created.  For each file," +
  " Mag.NET will track totals reported within the file.  Please click a link below " +
  "to view the totals for a particular electronic file.  If you would like a copy o" +
  "f all totals, please click Save Bulk Totals.";
      label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // pictureBox6
      // 
      pictureBox6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      pictureBox6.BackColor = System.Drawing.Color.White;
      pictureBox6.Font = new System.Drawing.Font("Times New Roman", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(0)));
      pictureBox6.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox6.Image")));
      pictureBox6.Location = new System.Drawing.Point(614, 3);
      pictureBox6.Name = "pictureBox6";
      pictureBox6.Size = new System.Drawing.Size(50, 50);
      pictureBox6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      pictureBox6.TabIndex = 0;
      pictureBox6.TabStop = false;
      // 
      // ilBulkTotals
      // 
      ilBulkTotals.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilBulkTotals.ImageStream")));
      ilBulkTotals.TransparentColor = System.Drawing.Color.Transparent;
      ilBulkTotals.Images.SetKeyName(0, "");
      ilBulkTotals.Images.SetKeyName(1, "");
      // 
      // tpBulkInfo
      // 
      tpBulkInfo.Controls.Add(ieBulkFiling);
      tpBulkInfo.Controls.Add(splitter26);
      tpBulkInfo.Controls.Add(splitter25);
      tpBulkInfo.Controls.Add(tbBulkFiling);
      tpBulkInfo.Controls.Add(panel14);
      tpBulkInfo.ImageIndex = 0;
      tpBulkInfo.Location = new System.Drawing.Point(0, 45);
      tpBulkInfo.Name = "tpBulkInfo";
      tpBulkInfo.Size = new System.Drawing.Size(667, 458);
      tpBulkInfo.TabIndex = 9;
      // 
      // ieBulkFiling
      // 
      ieBulkFiling.Dock = System.Windows.Forms.DockStyle.Fill;
      ieBulkFiling.Enabled = true;
      ieBulkFiling.Location = new System.Drawing.Point(0, 57);
      ieBulkFiling.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("ieBulkFiling.OcxState")));
      ieBulkFiling.Size = new System.Drawing.Size(667, 370);
      ieBulkFiling.TabIndex = 9;
      // 
      // splitter26
      // 
      splitter26.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      splitter26.Dock = System.Windows.Forms.DockStyle.Top;
      splitter26.Location = new System.Drawing.Point(0, 56);
      splitter26.Name = "splitter26";
      splitter26.Size = new System.Drawing.Size(667, 1);
      splitter26.TabIndex = 8;
      splitter26.TabStop = false;
      // 
      // splitter25
      // 
      splitter25.Dock = System.Windows.Forms.DockStyle.Bottom;
      splitter25.Location = new System.Drawing.Point(0, 427);
      splitter25.Name = "splitter25";
      splitter25.Size = new System.Drawing.Size(667, 3);
      splitter25.TabIndex = 7;
      splitter25.TabStop = false;
      splitter25.Visible = false;
      // 
      // tbBulkFiling
      // 
      tbBulkFiling.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
      tbBulkFiling.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            toolBarButton1,
            toolBarButton2});
      tbBulkFiling.Dock = System.Windows.Forms.DockStyle.Bottom;
      tbBulkFiling.DropDownArrows = true;
      tbBulkFiling.Font = new System.Drawing.Font("Times New Roman", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(0)));
      tbBulkFiling.ImageList = ilGeneral;
      tbBulkFiling.Location = new System.Drawing.Point(0, 430);
      tbBulkFiling.Name = "tbBulkFiling";
      tbBulkFiling.ShowToolTips = true;
      tbBulkFiling.Size = new System.Drawing.Size(667, 28);
      tbBulkFiling.TabIndex = 6;
      tbBulkFiling.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
      tbBulkFiling.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.tbBulkFiling_ButtonClick);
      // 
      // toolBarButton1
      // 
      toolBarButton1.ImageIndex = 0;
      toolBarButton1.Name = "toolBarButton1";
      toolBarButton1.Text = "Save Bulk Filing Info";
      // 
      // toolBarButton2
      // 
      toolBarButton2.ImageIndex = 1;
      toolBarButton2.Name = "toolBarButton2";
      toolBarButton2.Text = "Print Bulk Filing Info";
      // 
      // panel14
      // 
      panel14.BackColor = System.Drawing.Color.White;
      panel14.Controls.Add(label9);
      panel14.Controls.Add(pictureBox7);
      panel14.Dock = System.Windows.Forms.DockStyle.Top;
      panel14.Font = new System.Drawing.Font("Times New Roman", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(0)));
      panel14.Location = new System.Drawing.Point(0, 0);
      panel14.Name = "panel14";
      panel14.Size = new System.Drawing.Size(667, 56);
      panel14.TabIndex = 5;
      // 
      // label9
      // 
      label9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      label9.BackColor = System.Drawing.Color.White;
      label9.Font = new System.Drawing.Font("Times New Roman", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(0)));
      label9.Location = new System.Drawing.Point(6, 6);
      label9.Name = "label9";
      label9.Size = new System.Drawing.Size(597, 44);
      label9.TabIndex = 1;
      label9.Text = "The set of electronic files below have been successfully created. Please click a " +
  "link below to view the filing information for a particular electronic file.  If " +
  "you would like a copy of all filing information, please click Save Bulk Filing I" +
  "nfo.";
      label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // pictureBox7
      // 
      pictureBox7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      pictureBox7.BackColor = System.Drawing.Color.White;
      pictureBox7.Font = new System.Drawing.Font("Times New Roman", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(0)));
      pictureBox7.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox7.Image")));
      pictureBox7.Location = new System.Drawing.Point(614, 3);
      pictureBox7.Name = "pictureBox7";
      pictureBox7.Size = new System.Drawing.Size(50, 50);
      pictureBox7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      pictureBox7.TabIndex = 0;
      pictureBox7.TabStop = false;
      // 
      // ilBulkInfo
      // 
      ilBulkInfo.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilBulkInfo.ImageStream")));
      ilBulkInfo.TransparentColor = System.Drawing.Color.Transparent;
      ilBulkInfo.Images.SetKeyName(0, "");
      ilBulkInfo.Images.SetKeyName(1, "");
      // 
      // tbMailing
      // 
      tbMailing.Controls.Add(rtbMailing);
      tbMailing.Controls.Add(splitter28);
      tbMailing.Controls.Add(splitter27);
      tbMailing.Controls.Add(tbMailings);
      tbMailing.Controls.Add(panel15);
      tbMailing.ImageIndex = 0;
      tbMailing.Location = new System.Drawing.Point(0, 45);
      tbMailing.Name = "tbMailing";
      tbMailing.Size = new System.Drawing.Size(667, 458);
      tbMailing.TabIndex = 10;
      // 
      // rtbMailing
      // 
      rtbMailing.Dock = System.Windows.Forms.DockStyle.Fill;
      rtbMailing.Font = new System.Drawing.Font("Courier New", 8.25F);
      rtbMailing.Location = new System.Drawing.Point(0, 57);
      rtbMailing.Name = "rtbMailing";
      rtbMailing.Size = new System.Drawing.Size(667, 370);
      rtbMailing.TabIndex = 9;
      rtbMailing.Text = "";
      rtbMailing.WordWrap = false;
      // 
      // splitter28
      // 
      splitter28.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      splitter28.Dock = System.Windows.Forms.DockStyle.Top;
      splitter28.Location = new System.Drawing.Point(0, 56);
      splitter28.Name = "splitter28";
      splitter28.Size = new System.Drawing.Size(667, 1);
      splitter28.TabIndex = 8;
      splitter28.TabStop = false;
      // 
      // splitter27
      // 
      splitter27.Dock = System.Windows.Forms.DockStyle.Bottom;
      splitter27.Location = new System.Drawing.Point(0, 427);
      splitter27.Name = "splitter27";
      splitter27.Size = new System.Drawing.Size(667, 3);
      splitter27.TabIndex = 7;
      splitter27.TabStop = false;
      splitter27.Visible = false;
      // 
      // tbMailings
      // 
      tbMailings.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
      tbMailings.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            toolBarButton3});
      tbMailings.Dock = System.Windows.Forms.DockStyle.Bottom;
      tbMailings.DropDownArrows = true;
      tbMailings.Font = new System.Drawing.Font("Times New Roman", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(0)));
      tbMailings.ImageList = ilGeneral;
      tbMailings.Location = new System.Drawing.Point(0, 430);
      tbMailings.Name = "tbMailings";
      tbMailings.ShowToolTips = true;
      tbMailings.Size = new System.Drawing.Size(667, 28);
      tbMailings.TabIndex = 6;
      tbMailings.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
      tbMailings.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.tbMailings_ButtonClick);
      // 
      // toolBarButton3
      // 
      toolBarButton3.ImageIndex = 0;
      toolBarButton3.Name = "toolBarButton3";
      toolBarButton3.Text = "Save Mailing Labels";
      // 
      // panel15
      // 
      panel15.BackColor = System.Drawing.Color.White;
      panel15.Controls.Add(label10);
      panel15.Controls.Add(pictureBox8);
      panel15.Dock = System.Windows.Forms.DockStyle.Top;
      panel15.Font = new System.Drawing.Font("Times New Roman", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(0)));
      panel15.Location = new System.Drawing.Point(0, 0);
      panel15.Name = "panel15";
      panel15.Size = new System.Drawing.Size(667, 56);
      panel15.TabIndex = 5;
      // 
      // label10
      // 
      label10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      label10.BackColor = System.Drawing.Color.White;
      label10.Font = new System.Drawing.Font("Times New Roman", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(0)));
      label10.Location = new System.Drawing.Point(6, 6);
      label10.Name = "label10";
      label10.Size = new System.Drawing.Size(597, 44);
      label10.TabIndex = 1;
      label10.Text = "Please save the mailing labels shown below and print them using any mail merge ca" +
  "pable program.  For more information about mail merging, click the \'Show Help\' " +
  "box below.";
      label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // pictureBox8
      // 
      pictureBox8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      pictureBox8.BackColor = System.Drawing.Color.White;
      pictureBox8.Font = new System.Drawing.Font("Times New Roman", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(0)));
      pictureBox8.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox8.Image")));
      pictureBox8.Location = new System.Drawing.Point(614, 3);
      pictureBox8.Name = "pictureBox8";
      pictureBox8.Size = new System.Drawing.Size(50, 50);
      pictureBox8.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      pictureBox8.TabIndex = 0;
      pictureBox8.TabStop = false;
      // 
      // ilMailing
      // 
      ilMailing.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilMailing.ImageStream")));
      ilMailing.TransparentColor = System.Drawing.Color.Transparent;
      ilMailing.Images.SetKeyName(0, "");
      ilMailing.Images.SetKeyName(1, "");
      // 
      // tpDiskette
      // 
      tpDiskette.Controls.Add(rtbDiskette);
      tpDiskette.Controls.Add(splitter30);
      tpDiskette.Controls.Add(splitter29);
      tpDiskette.Controls.Add(tbDiskette);
      tpDiskette.Controls.Add(panel16);
      tpDiskette.ImageIndex = 0;
      tpDiskette.Location = new System.Drawing.Point(0, 45);
      tpDiskette.Name = "tpDiskette";
      tpDiskette.Size = new System.Drawing.Size(667, 458);
      tpDiskette.TabIndex = 11;
      // 
      // rtbDiskette
      // 
      rtbDiskette.Dock = System.Windows.Forms.DockStyle.Fill;
      rtbDiskette.Font = new System.Drawing.Font("Courier New", 8.25F);
      rtbDiskette.Location = new System.Drawing.Point(0, 57);
      rtbDiskette.Name = "rtbDiskette";
      rtbDiskette.Size = new System.Drawing.Size(667, 370);
      rtbDiskette.TabIndex = 10;
      rtbDiskette.Text = "";
      rtbDiskette.WordWrap = false;
      // 
      // splitter30
      // 
      splitter30.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      splitter30.Dock = System.Windows.Forms.DockStyle.Top;
      splitter30.Location = new System.Drawing.Point(0, 56);
      splitter30.Name = "splitter30";
      splitter30.Size = new System.Drawing.Size(667, 1);
      splitter30.TabIndex = 9;
      splitter30.TabStop = false;
      // 
      // splitter29
      // 
      splitter29.Dock = System.Windows.Forms.DockStyle.Bottom;
      splitter29.Location = new System.Drawing.Point(0, 427);
      splitter29.Name = "splitter29";
      splitter29.Size = new System.Drawing.Size(667, 3);
      splitter29.TabIndex = 8;
      splitter29.TabStop = false;
      splitter29.Visible = false;
      // 
      // tbDiskette
      // 
      tbDiskette.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
      tbDiskette.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            toolBarButton4});
      tbDiskette.Dock = System.Windows.Forms.DockStyle.Bottom;
      tbDiskette.DropDownArrows = true;
      tbDiskette.Font = new System.Drawing.Font("Times New Roman", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(0)));
      tbDiskette.ImageList = ilGeneral;
      tbDiskette.Location = new System.Drawing.Point(0, 430);
      tbDiskette.Name = "tbDiskette";
      tbDiskette.ShowToolTips = true;
      tbDiskette.Size = new System.Drawing.Size(667, 28);
      tbDiskette.TabIndex = 7;
      tbDiskette.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
      tbDiskette.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.tbDiskette_ButtonClick);
      // 
      // toolBarButton4
      // 
      toolBarButton4.ImageIndex = 0;
      toolBarButton4.Name = "toolBarButton4";
      toolBarButton4.Text = "Save Diskette Labels";
      // 
      // panel16
      // 
      panel16.BackColor = System.Drawing.Color.White;
      panel16.Controls.Add(label11);
      panel16.Controls.Add(pictureBox9);
      panel16.Dock = System.Windows.Forms.DockStyle.Top;
      panel16.Font = new System.Drawing.Font("Times New Roman", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(0)));
      panel16.Location = new System.Drawing.Point(0, 0);
      panel16.Name = "panel16";
      panel16.Size = new System.Drawing.Size(667, 56);
      panel16.TabIndex = 5;
      // 
      // label11
      // 
      label11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      label11.BackColor = System.Drawing.Color.White;
      label11.Font = new System.Drawing.Font("Times New Roman", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(0)));
      label11.Location = new System.Drawing.Point(6, 6);
      label11.Name = "label11";
      label11.Size = new System.Drawing.Size(597, 44);
      label11.TabIndex = 1;
      label11.Text = "Please save the diskette labels shown below and print them using any mail merge ca" +
  "pable program.  For more information about mail merging, click the \'Show Help\' " +
  "box below.";
      label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // pictureBox9
      // 
      pictureBox9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      pictureBox9.BackColor = System.Drawing.Color.White;
      pictureBox9.Font = new System.Drawing.Font("Times New Roman", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(0)));
      pictureBox9.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox9.Image")));
      pictureBox9.Location = new System.Drawing.Point(614, 3);
      pictureBox9.Name = "pictureBox9";
      pictureBox9.Size = new System.Drawing.Size(50, 50);
      pictureBox9.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      pictureBox9.TabIndex = 0;
      pictureBox9.TabStop = false;
      // 
      // ilDiskette
      // 
      ilDiskette.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilDiskette.ImageStream")));
      ilDiskette.TransparentColor = System.Drawing.Color.Transparent;
      ilDiskette.Images.SetKeyName(0, "");
      ilDiskette.Images.SetKeyName(1, "");
      // 
      // ReportScreen
      // 
      AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      BackColor = System.Drawing.SystemColors.Control;
      ClientSize = new System.Drawing.Size(667, 545);
      Controls.Add(tc);
      Controls.Add(splitter1);
      Controls.Add(panel1);
      Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      MinimumSize = new System.Drawing.Size(675, 572);
      Name = "ReportScreen";
      Load += new System.EventHandler(Form1_Load);
      Move += new EventHandler(ReportScreen_Move);
      panel1.ResumeLayout(false);
      tc.ResumeLayout(false);
      tpHome.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(ieHome)).EndInit();
      panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(pictureBox1)).EndInit();
      tpTotals.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(ieTotals)).EndInit();
      panel8.ResumeLayout(false);
      panel8.PerformLayout();
      panel3.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(pictureBox2)).EndInit();
      tpOptions.ResumeLayout(false);
      panel6.ResumeLayout(false);
      panel6.PerformLayout();
      panel17.ResumeLayout(false);
      pMisc.ResumeLayout(false);
      pDiskette.ResumeLayout(false);
      pProgress.ResumeLayout(false);
      panel9.ResumeLayout(false);
      panel4.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(pictureBox3)).EndInit();
      tpInfo.ResumeLayout(false);
      pInternetInfo.ResumeLayout(false);
      pDisketteInfo.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(ieInfo)).EndInit();
      panel11.ResumeLayout(false);
      panel11.PerformLayout();
      panel5.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(pictureBox4)).EndInit();
      tpView.ResumeLayout(false);
      panel7.ResumeLayout(false);
      panel12.ResumeLayout(false);
      panel12.PerformLayout();
      panel10.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(pictureBox5)).EndInit();
      tpBulkTotals.ResumeLayout(false);
      tpBulkTotals.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(ieBulkTotals)).EndInit();
      panel13.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(pictureBox6)).EndInit();
      tpBulkInfo.ResumeLayout(false);
      tpBulkInfo.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(ieBulkFiling)).EndInit();
      panel14.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(pictureBox7)).EndInit();
      tbMailing.ResumeLayout(false);
      tbMailing.PerformLayout();
      panel15.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(pictureBox8)).EndInit();
      tpDiskette.ResumeLayout(false);
      tpDiskette.PerformLayout();
      panel16.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(pictureBox9)).EndInit();
      this.ResumeLayout(false);
    }
    #endregion

    private Hashtable saved = new Hashtable();
    public ReportScreen(string path, string mmfile, string specid) {
      InitializeComponent();

      initRS(path, mmfile, specid);
    }

    public ReportScreen(string path, ListBox reports) {
      InitializeComponent();
      bulk = true;
      this.reports = reports;
      initRS(path, null, null);

      tc.TabPages.Clear();
      tc.TabPages.Add(tpBulkTotals);
      tc.TabPages.Add(tpBulkInfo);
      tc.TabPages.Add(tpDiskette);
      tc.TabPages.Add(tbMailing);
    }

    public ReportScreen(string path, string histpath, bool oldstyle) {
      InitializeComponent();

      System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new
        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
      string specid = null;
      string mmfile = null;
      if (oldstyle) {
        object[] obj = null;
        using (FileStream fs = new FileStream(histpath, FileMode.Open)) {
          obj = (object[]) bf.Deserialize(fs);
        }
        if (obj != null) {
          SyveTix.LocalInfo li = (LocalInfo) obj[0];
          specid = li.SpecId.ToString();
          SyveTix.SpecType st = (SyveTix.SpecType) obj[1];
          mmfile = st.filename;
          convertReports(path);
        }
      } else {
        ReportInfo saveObj = null;
        using (System.IO.FileStream fs = new System.IO.FileStream(histpath, System.IO.FileMode.Open)) {
          System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter =
            new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
          try {
            formatter.Binder = new Syvetix.VersionConfigToNamespaceAssemblyObjectBinder();
            object obj = formatter.Deserialize(fs);
            Type type = obj.GetType();
            saveObj = new ReportInfo();
            saveObj.compname = (string) type.GetField("compname").GetValue(obj);
            saveObj.compressedXML = (string) type.GetField("compressedXML").GetValue(obj);
            saveObj.mmfile = (string) type.GetField("mmfile").GetValue(obj);
            saveObj.others = (ArrayList) type.GetField("others").GetValue(obj);
            saveObj.packid = (string) type.GetField("packid").GetValue(obj);
            saveObj.regkey = (string) type.GetField("regkey").GetValue(obj);
            saveObj.specid = (string) type.GetField("specid").GetValue(obj);
          } catch (Exception ex) {
            Syvetix.GSUtils.Logger.WriteToLog("Error while bringing up reportinfo screen.", ex);
          }
        }
        if (saveObj != null) {
          mmfile = saveObj.mmfile;
          specid = saveObj.specid;
          try {
            SyveTix.Utils.DeCompRess(saveObj.compressedXML, Path.Combine(path, "uncomp.xml"));
            sourcefile = Path.Combine(path, "uncomp.xml");
          } catch (Exception cruy) {
            cruy.ToString();
          }
        }
      }

      initRS(path, mmfile, specid);
    }

    private void tc_SelectionChanging(object sender, System.EventArgs e) {
      TabControl sTC = sender as TabControl;
      if (sTC == null || sTC.TabPages.Count == 0) return;

      if (sTC.SelectedTab != null)
        sTC.SelectedTab.ImageIndex = 0;
    }

    private void tc_SelectionChanged(object sender, System.EventArgs e) {
      TabControl sTC = sender as TabControl;
      if (sTC == null || sTC.TabPages.Count == 0) return;

      if (sTC.SelectedTab != null)
        sTC.SelectedTab.ImageIndex = 1;

      if (sTC.SelectedIndex == sTC.TabPages.Count - 1)
        bNext.Enabled = false;
      else
        bNext.Enabled = true;

      if (sTC.SelectedIndex == 0)
        bBack.Enabled = false;
      else
        bBack.Enabled = true;

      if (!bNext.Enabled && !bBack.Enabled) bNext.Enabled = true;

      Cursor = Cursors.WaitCursor;

      try {
        if (sTC.SelectedTab == tpHome)
          displayHomeTab();
        else if (sTC.SelectedTab == tpInfo)
          displayFilingInfoTab();
        else if (sTC.SelectedTab == tpOptions)
          displayFilingOptionsTab();
        else if (sTC.SelectedTab == tpTotals)
          displayTotalsTab();
        else if (sTC.SelectedTab == tpView)
          displayFileTab();
        else if (sTC.SelectedTab == tpBulkTotals)
          displayBulkTotals();
        else if (sTC.SelectedTab == tpBulkInfo)
          displayBulkFilingInfo();
        else if (sTC.SelectedTab == tpDiskette)
          displayDisketteLabels();
        else if (sTC.SelectedTab == tbMailing)
          displayMailingLabels();
      } catch (Exception ex) {
        MessageBox.Show("An error occurred displaying the selected report.  Please contact " +
          Syvetix.GSUtils.GeneralProperties.GlobalThemeInfo.SupportName +
          " with the following error message: " + ex.Message,
          "Error Displaying Report", MessageBoxButtons.OK, MessageBoxIcon.Error);
      } finally {
        Cursor = Cursors.Default;
      }
    }

    private void bNext_Click(object sender, System.EventArgs e) {
      if (tc.SelectedIndex < tc.TabPages.Count - 1) {
        if (tc.SelectedTab == tpOptions) {
          if (saved[cbOptions.SelectedItem.ToString()] == null || !(bool) saved[cbOptions.SelectedItem.ToString()]) {
            if (DialogResult.No == MessageBox.Show("Are you sure you wish to continue without saving your electronic file?  Clicking No will allow you to save your electronic file.", "Continue without saving?", MessageBoxButtons.YesNo, MessageBoxIcon.Question)) {
              tbOptions_ButtonClick(tbOptions, new ToolBarButtonClickEventArgs(tbbSaveMethod));
              if (saved[cbOptions.SelectedItem.ToString()] == null || !(bool) saved[cbOptions.SelectedItem.ToString()])
                return;
            }
          }
        }

        tc.SelectedIndex++;
      }
    }
    
    private void bBack_Click(object sender, System.EventArgs e) {
      if (tc.SelectedIndex > 0)
        tc.SelectedIndex--;
    }
    
    private void bClose_Click(object sender, System.EventArgs e) {
      this.Close();
    }

    private void displayHomeTab() {
      if (ieHome.Document != null) return;
      lbHeader.BringToFront();

      if (File.Exists(path + "fail.log")) {
        lbCriticalError.Text = "Critical Error: ";
        using (StreamReader sr = new StreamReader(path + "fail.log")) {
          string line1 = sr.ReadLine();
          string line2 = sr.ReadLine();

          if (line1.IndexOf("spec.tmp(") != -1) {
            int p1 = line1.IndexOf("spec.tmp(");
            int p2 = line1.IndexOf(")", p1);
            string ln = line1.Substring(p1 + 8, p2 - p1 - 8);
            lbCriticalError.Text += "(Error with the specification provided by " +
              Syvetix.GSUtils.GeneralProperties.GlobalThemeInfo.CompanyName + " at " + ln + "))";
          } else
            lbCriticalError.Text += "(" + line1 + ")";
          lbCriticalError.BringToFront();

          object zzz = null;
          ieHome.Navigate("about:Mag.NET encountered a critical error while creating your electronic file.  " +
            "Please re-run Mag.NET.  If the problem persists, contact " + 
            Syvetix.GSUtils.GeneralProperties.GlobalThemeInfo.SupportName + 
            " with the error message found above.", ref zzz, ref zzz, ref zzz, ref zzz);
        }
      } else if (File.Exists(path + "log.tmp")) {
        Hashtable errorsHT = new Hashtable();
        ArrayList errorsAL = new ArrayList();
        Hashtable warningHT = new Hashtable();
        ArrayList warningsAL = new ArrayList();
        using (StreamReader sr = new StreamReader(path + "log.tmp")) {
          string line = null;
          string[] values = null;
          Hashtable stacks = new Hashtable();

          while ((line = sr.ReadLine()) != null) {
            if (line.Trim() == string.Empty)
              continue;

            string submitter, company, employee, vendor;
            employee = vendor = company = submitter = null;
            values = line.Split('~');
            foreach (string v in values) {
              if (submitter == null && v.ToLower().StartsWith("submitter") && v.IndexOf("[") != -1) {
                submitter = "Submitter " + parseStack(v);
              } else if (company == null && v.ToLower().StartsWith("company") && v.IndexOf("[") != -1) {
                company = "Company " + parseStack(v);
              } else if (employee == null && v.ToLower().StartsWith("employee") && v.IndexOf("[") != -1) {
                employee = "Employee " + parseStack(v);
              } else if (vendor == null && v.ToLower().StartsWith("vendor") && v.IndexOf("[") != -1) {
                vendor = "Vendor " + parseStack(v);
              }
            }
            string stack = "General";
            if (employee != null) {
              stack = employee;
            } else if (vendor != null) {
              stack = vendor;
            } else if (company != null) {
              stack = company;
              stacks.Clear();
            } else if (submitter != null) {
              stack = submitter;
              stacks.Clear();
            }

            line = sr.ReadLine();
            values = line.Split('~');
            bool error = false;
            if (values[0].Trim().ToUpper() == "ERROR") {
              error = true;
            }

            string message = null;
            string checkstr = null;
            string tostr = values[2].ToUpper();

            if (tostr.IndexOf("NO VALUE OR DEFAULT VALUE") != -1) {
              message = "Missing the " + values[1].Trim() + ".";
              checkstr = "Missing " + values[1].Trim();
            } else if (tostr.IndexOf("SHORTENED BECAUSE") != -1) {
              if (values[1].ToLower().IndexOf("address") != -1 || 
                  values[1].ToLower().IndexOf("name") != -1 || 
                  values[1].ToLower().IndexOf("zip") != -1 || 
                  values[1].ToLower().IndexOf("vendorna") != -1) {
                sr.ReadLine();
                continue;
              } else {
                string val = values[2].Substring(tostr.IndexOf("VAL=") + 4);
                string len = val.Substring(val.IndexOf("len=") + 4);
                val = val.Substring(0, val.IndexOf("len="));
                message = "The " + values[1].Trim() + " was shortened because it was longer than the maximum length.  The maximum length is "
                  + len.ToLower() + ", however, the value is " + val + ".";
                checkstr = "Too Long " + values[1].Trim();

              }
            } else {
              message = values[2] + ": " + values[1] + ".";
            }

            if (checkstr != null) {
              if (vendor == null && employee == null) {
                stacks[checkstr] = true;
              } else if (stacks.Contains(checkstr)) {
                sr.ReadLine();
                continue;
              }
            }


            Hashtable messageHT = warningHT;
            ArrayList messageAL = warningsAL;
            if (error) {
              messageHT = errorsHT;
              messageAL = errorsAL;
            }

            if (!messageAL.Contains(stack))
              messageAL.Add(stack);

            ArrayList alist = (ArrayList) messageHT[stack];
            if (alist == null)
              alist = new ArrayList();

            if (!alist.Contains(message))
              alist.Add(message);

            messageHT[stack] = alist;
            sr.ReadLine();
          }
        }

        XmlTextWriter xtw = new XmlTextWriter(path + "rsHome.html", Encoding.ASCII);

        xtw.WriteStartElement("html");
        xtw.WriteStartElement("head");
        xtw.WriteStartElement("style");
        xtw.WriteAttributeString("type", "text/css");
        xtw.WriteString(@"body { background-color: #FFFFF0; }
body, table { font-family: Times New Roman; font-size: 12px; }
toc ul { display: block; }
ul { display: list-item; }
li { margin-left: -25px; }
.indent { margin-left: 40px; }
.warnings { color: #000000; font-weight: bold; font-size: 16px; }
.errors { color: #FF0000; font-weight: bold; font-size: 16px; }
");
        xtw.WriteEndElement();
        xtw.WriteEndElement();

        xtw.WriteStartElement("body");
        xtw.WriteStartElement("a"); xtw.WriteAttributeString("name", "top"); xtw.WriteEndElement();
        xtw.WriteString("Messages are broken down into two sections: ");
        xtw.WriteStartElement("a"); xtw.WriteAttributeString("href", "#errors"); xtw.WriteString("Errors"); xtw.WriteEndElement();
        xtw.WriteString(" and ");
        xtw.WriteStartElement("a"); xtw.WriteAttributeString("href", "#warnings"); xtw.WriteString("Warnings"); xtw.WriteEndElement();
        xtw.WriteString(".  Errors will cause your electronic file to be rejected by the filing agency and must be corrected prior to submitting your file.  Warnings, however, will not cause your file to be rejected and can be ignored.  Warnings are displayed in this report for your information only.");




        writeMessages(xtw, errorsAL, errorsHT, "errors");
        writeMessages(xtw, warningsAL, warningHT, "warnings");

        xtw.WriteEndElement();
        xtw.WriteEndElement();
        xtw.Close();

        object obj = null;
        try {
          ieHome.Navigate(path + "rsHome.html", ref obj, ref obj, ref obj, ref obj);
        } catch (Exception ex) {
	        var buffer = ex.Message + "\r\n\r\n";
	        while (ex.InnerException != null) {
	          ex = ex.InnerException;
		        buffer += ex.Message;
	        }

	        MessageBox.Show(buffer);
        }
      }
    }
    
    private void displayFilingOptionsTab() {
      if (cbOptions.Items.Count > 0) return;
      determineFilingMethods();
    }
    
    private void displayFileTab() {
      if (rtb.Text.Length > 0) return;
      if (!File.Exists(path + mmfile)) {
        rtb.Text = "No electronic file was produced.";
        tbbSaveFile.Enabled = false;
        return;
      }
      tbbSaveFile.Enabled = true;

      string output = null;
      using (StreamReader sr = new StreamReader(path + mmfile)) {
        output = sr.ReadToEnd();
      }

      if (nocrlf && llength > 0) {
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < output.Length; i += llength) {
          sb.Append(output.Substring(i, Math.Min(llength, output.Length - 1 - i)) + "\r\n");
        }
        output = sb.ToString();
      }

      rtb.Text = output;
    }
    
    private void displayFilingInfoTab() {
      llbInternet.Links.Clear();
      if (cbOptions.Items.Count == 0) determineFilingMethods();

      lbInfo.Text = "You have selected " + cbOptions.SelectedItem.ToString() + " filing.  ";
      tbbSaveInfo.Enabled = false;
      tbbPrintInfo.Enabled = false;
      tbbEditView.Enabled = false;
      switch (cbOptions.SelectedItem.ToString().ToUpper()) {
        case "DISKETTE":
          lbInfo.Text +=
            "You must now create a label for your diskette and fill out any transmittal forms required by your reporting agency.  Use the Diskette Label and Transmittal Forms sections below to help you complete these tasks.  Once finished, click Next to continue.";
          tbbSaveInfo.Enabled = true;
          tbbPrintInfo.Enabled = true;
          tbbEditView.Enabled = haveforms;
          pDiskette.Visible = true;
          pDisketteInfo.BringToFront();
          pInternetInfo.Visible = false;
          if (ieInfo.Document != null) return;

          string transInfo = string.Empty;
          string disketteInfo = string.Empty;
          if (File.Exists(path + "label.html")) {
            disketteInfo += "<h3>Diskette Label</h3>";
            disketteInfo +=
                "Below is an appropriately formatted diskette label which contains information required by the filing agency.  The information should either be written onto the label directly or copied/pasted into a program which will print diskette labels (such as Microsoft Word).<p>";
            using (StreamReader sr = new StreamReader(path + "label.html")) {
              disketteInfo += "<div style=\"border: 1px solid black; padding: 10px; float: left; background-color: White\">";
              disketteInfo += sr.ReadToEnd();
              disketteInfo += "</div>";
              disketteInfo += "<br clear=\"all\"><br>";
            }
          }

          if (File.Exists(path + "transmittal.html")) {
            using (StreamReader sr = new StreamReader(path + "transmittal.html")) {
              string line = null;
              while (haveforms && (line = sr.ReadLine()) != null) {
                if (line.ToLower().IndexOf("the following forms are requested by your filing agency:") != -1)
                  break;
              }
              while (haveforms && (line = sr.ReadLine()) != null) {
                if (line.ToLower().IndexOf("transmittal info") != -1)
                  break;
              }
              transInfo += line;
              transInfo += sr.ReadToEnd();
            }
          }

          if (transInfo == string.Empty)
            transInfo = "<html><body bgcolor=\"#FFFFF0\">Filing information was not generated for this file.</body></html>";

          using (StreamWriter sw = new StreamWriter(path + "rsTransInfo.html", false)) {
            sw.WriteLine(disketteInfo);
            if (haveforms)
              sw.WriteLine("<h3>Transmittal Forms</h3>To View, Edit, and Print the " + transformname + ", please click the 'Edit/Print Transmittal Form' button on the bar.</b>  Additional Transmittal Information has also been provided for your convenience:");
            sw.WriteLine(transInfo);
          }

          bool check = true;
          if (disketteInfo.IndexOf("not generated") != -1 || transInfo.IndexOf("not generated") != -1)
            check = false;
          tbbPrintInfo.Enabled = check;
          tbbSaveInfo.Enabled = check;

          object obj = null;
          ieInfo.Navigate(path + "rsTransInfo.html", ref obj, ref obj, ref obj, ref obj);
          break;
        case "INTERNET":
          lbInfo.Text += "Please review the Internet submission information found below.";
          pDiskette.Visible = false;
          pInternetInfo.Visible = true;
          pInternetInfo.BringToFront();

          llbInternet.Text = desc.Trim();
          if (directions != null)
            llbInternet.Text += "  " + directions.Trim();

          int index = llbInternet.Text.IndexOf(linkname);
          llbInternet.Links.Add(index, linkname.Length, link);

          break;
        default:
          lbInfo.Text += "No information is available for this method.  Click Next to continue.";
          pDiskette.Visible = false;
          pInternetInfo.Visible = true;
          llbInternet.Text = "No information is available for the selected filing method.";
          break;
      }
    }
    
    private void displayTotalsTab() {
      if (ieTotals.Document != null) return;

      tbbDetails.Enabled = File.Exists(path + "Excel Output.xls");

      const string FILENAME = "rsTotals.html";
      XmlTextWriter xtwriter = createReport(path + FILENAME);
      doSomethingCool(xtwriter, path + "tot.tmp");
      endReport(xtwriter);

      bool check = false;
      using (StreamReader sr = new StreamReader(path + FILENAME)) {
        string buffer = sr.ReadToEnd();
        check = buffer.IndexOf("not generated") == -1;
      }

      tbbPrintTotals.Enabled = check;
      tbbSaveTotals.Enabled = check;

      object obj = null;
      ieTotals.Navigate(path + FILENAME, ref obj, ref obj, ref obj, ref obj);
    }

    class FilingMethods {
      public bool Diskette = true;
      public bool Internet;
      public string URL;
      public string Description;
      public string LinkName;
      public string Directions;
      public bool Tape;
    }

    private void displayBulkFilingInfo() {
      if (ieBulkFiling.Document != null) return;

      const string FILENAME = "rsBulkFilingInfo.html";
      XmlTextWriter xtwriter = createReport(path + FILENAME);
      xtwriter.WriteStartElement("a"); xtwriter.WriteAttributeString("name", "top"); xtwriter.WriteEndElement();
      xtwriter.WriteString("Below you will find filing information for each of the successfully created electronic files.  If an electronic file has multiple methods of filing (Internet and diskette, etc), information will be listed for both.");

      Hashtable companylist = writeReportsTOC(xtwriter);
      int index = -1;
      foreach (string comp in companylist.Keys) {
        index++;
        foreach (string company in (ArrayList) companylist[comp]) {
          string curr = company + " -- " + comp;
          xtwriter.WriteStartElement("div");
          xtwriter.WriteAttributeString("class", "header");
          xtwriter.WriteStartElement("a"); xtwriter.WriteAttributeString("name", cleanCompanyName(curr)); xtwriter.WriteString(curr); xtwriter.WriteEndElement();
          xtwriter.WriteEndElement();

          FilingMethods fm = readFilingMethods(path + curr + "\\FilingOptions.xml");
          ArrayList methods = new ArrayList();
          if (fm.Internet) methods.Add("Internet");
          if (fm.Diskette) methods.Add("Diskette");
          if (fm.Tape) methods.Add("Tape");

          if (methods.Count > 1) {
            xtwriter.WriteStartElement("ul");
            foreach (string method in methods) {
              xtwriter.WriteStartElement("li");
              xtwriter.WriteStartElement("a"); xtwriter.WriteAttributeString("href", "#" + method + index); xtwriter.WriteString(method); xtwriter.WriteEndElement();
              xtwriter.WriteEndElement();
            }
            xtwriter.WriteEndElement();
          }

          if (fm.Internet) {
            xtwriter.WriteStartElement("h4");
            xtwriter.WriteStartElement("a"); xtwriter.WriteAttributeString("name", "#internet" + index); xtwriter.WriteString("Internet"); xtwriter.WriteEndElement();
            xtwriter.WriteEndElement();

            xtwriter.WriteStartElement("div");
            xtwriter.WriteAttributeString("class", "indent");
            xtwriter.WriteString("In order to submit your electronic file over the Internet, please visit the following URL: ");
            xtwriter.WriteStartElement("a"); xtwriter.WriteAttributeString("href", fm.URL); xtwriter.WriteAttributeString("target", "_blank"); xtwriter.WriteString(fm.URL); xtwriter.WriteEndElement();
            xtwriter.WriteString(".  Be sure to read and follow the instructions given on the webiste in order to successfully submit your electronic file.");
            xtwriter.WriteEndElement();
          }
          
          if (fm.Diskette) {
            xtwriter.WriteStartElement("h4");
            xtwriter.WriteStartElement("a"); xtwriter.WriteAttributeString("name", "#diskette" + index); xtwriter.WriteString("Diskette"); xtwriter.WriteEndElement();
            xtwriter.WriteEndElement();
            
            xtwriter.WriteStartElement("div");
            xtwriter.WriteAttributeString("class", "indent");
            if (File.Exists(path + curr + "\\transmittal.html")) {
              string buffer = null;
              using (StreamReader sr = new StreamReader(path + curr + "\\transmittal.html")) {
                buffer = sr.ReadToEnd();
              }
              xtwriter.WriteRaw(buffer);
            } else
              xtwriter.WriteString("No diskette filing information is available.");
            xtwriter.WriteEndElement();
          }

          if (fm.Tape) {
            xtwriter.WriteStartElement("h4");
            xtwriter.WriteStartElement("a"); xtwriter.WriteAttributeString("name", "#tape" + index); xtwriter.WriteString("Tape"); xtwriter.WriteEndElement();
            xtwriter.WriteEndElement();


            xtwriter.WriteStartElement("div");
            xtwriter.WriteAttributeString("class", "indent");
            xtwriter.WriteString("No tape filing information is available.");
            xtwriter.WriteEndElement();
          }

          xtwriter.WriteStartElement("p");
          xtwriter.WriteStartElement("a"); xtwriter.WriteAttributeString("href", "#top"); xtwriter.WriteString("Back to Top"); xtwriter.WriteEndElement();
          xtwriter.WriteEndElement();
        }
      }

      endReport(xtwriter);

      object obj = null;
      ieBulkFiling.Navigate(path + FILENAME, ref obj, ref obj, ref obj, ref obj);
    }

    private void displayBulkTotals() {
      if (ieBulkTotals.Document != null) return;
      
      const string FILENAME = "rsBulkTotals.html";
      XmlTextWriter xtwriter = createReport(path + FILENAME);
      xtwriter.WriteStartElement("a"); xtwriter.WriteAttributeString("name", "top"); xtwriter.WriteEndElement();
      xtwriter.WriteString("Below you will find a list of electronic files that were successfully created.  To view totals for a specific file, please click the appropriate link.  The totals will be broken down into Overall Totals which apply to the entire file.  If available, totals will be further broken down by company.");

      Hashtable companylist = writeReportsTOC(xtwriter);
      
      int index = -1;
      foreach (string comp in companylist.Keys) {
        index++;
        foreach (string company in (ArrayList) companylist[comp]) {
          string curr = company + " -- " + comp;
          xtwriter.WriteStartElement("div");
          xtwriter.WriteAttributeString("class", "header");
          xtwriter.WriteStartElement("a"); xtwriter.WriteAttributeString("name", cleanCompanyName(curr)); xtwriter.WriteString(curr); xtwriter.WriteEndElement();
          xtwriter.WriteEndElement();

          doSomethingCool(xtwriter, path + curr + "\\tot.tmp", true, index);
        }
      }

      endReport(xtwriter);

      object obj = null;
      ieBulkTotals.Navigate(path + FILENAME, ref obj, ref obj, ref obj, ref obj);
    }

    private void displayMailingLabels() {
      if (rtbMailing.Text.Length > 0) return;

      using (StreamWriter sw = new StreamWriter(path + "rsMailingLabels.txt")) {
        sw.Write("Company\tState\tType\t");
        int lines = 11;
        for (int i = 1; i < lines; i++) {
          sw.Write("Line " + i);
          if (i != lines)
            sw.Write("\t");
        }
        sw.WriteLine();
        
        foreach (SomeType st in reports.Items) {
          if (!st.IsFormSpec) {
            if (!File.Exists(path + st.SavePathExtension + "\\transmittal.html") && File.Exists(path + st.SavePathExtension + "\\trans.tmp")) {
                using (StreamReader sr = File.OpenText(path + st.SavePathExtension + "\\trans.tmp")) {
                  using (StreamWriter sw2 = new StreamWriter(path + st.SavePathExtension + "\\transmittal.html")) {
                    sw2.WriteLine("<font size=\"2.5\">");
                    string s;
                    while ((s = sr.ReadLine()) != null) {
                      sw2.WriteLine(s + "<br>");
                    }
                    sw2.WriteLine("</font>");
                  }
                }
              }
            if (File.Exists(path + st.SavePathExtension + "\\transmittal.html")) {
              string[] spl = path.Split('\\');
              string type = string.Empty;
              if (spl.Length - 2 >= 0)
                type = spl[spl.Length - 2];
              spl = st.SavePathExtension.Substring(1).Split('-');
              string state, form;
              state = form = string.Empty;
              if (spl.Length >= 4) {
                state = spl[3].Trim();
                form = spl[0].Trim();
              }
              sw.Write("{0}\t{1}\t{2}\t", type, state, form);
              
              int foundline = 0;
              using (StreamReader sr = new StreamReader(path + st.SavePathExtension + "\\transmittal.html")) {
                string line = null;
                bool show = false;
                while ((line = sr.ReadLine()) != null) {
                  if (show) {
                    if (line.IndexOf("Phone:") != -1)
                      break;
                    line = stripHTML(line);
                    if (line.Trim() != string.Empty) {
                      sw.Write(line + "\t");
                      foundline++;
                    }
                  } else {
                    if (line.IndexOf("The agency to which this electronic media should be reported is:") != -1)
                      show = true;
                  }
                }
              }

              while (foundline < lines - 1) {
                sw.Write("\t");
                foundline++;
              }

              sw.WriteLine();
            }
          }
        }
      }

      string buffer = null;
      using (StreamReader sr = new StreamReader(path + "rsMailingLabels.txt")) {
        buffer = sr.ReadToEnd();
      }
      rtbMailing.Text = buffer;
    }

    private void displayDisketteLabels() {
      if (rtbDiskette.Text.Length > 0) return;

      int lines = 6;
      using (StreamWriter sw = new StreamWriter(path + "rsDisketteLabels.txt")) {
        for (int i = 0; i < lines; i++) {
          sw.Write("LabelField" + (i + 1));
          if (i != lines - 1)
            sw.Write("\t");
        }
        sw.WriteLine();

        foreach (SomeType st in reports.Items) {
          if (!st.IsFormSpec && File.Exists(path + st.SavePathExtension + "\\label.tmp")) {
            using (StreamReader sr = new StreamReader(path + st.SavePathExtension + "\\label.tmp")) {
              string line = null;
              for (int i = 0; i < lines; i++) {
                line = sr.ReadLine();
                if (line == null || line.Trim().StartsWith("[")) {
                  break;
                }
                sw.Write(line);
                if (i != lines - 1)
                  sw.Write("\t");
              }
              sw.WriteLine();
            }
          }
        }
      }

      string buffer = null;
      using (StreamReader sr = new StreamReader(path + "rsDisketteLabels.txt")) {
        buffer = sr.ReadToEnd();
      }
      rtbDiskette.Text = buffer;
    }

    private void writeOverallTotals(XmlTextWriter xtw, ArrayList al, bool toc, int index) {
      if (toc) {
        xtw.WriteString("The table below represents the overall totals found within your electronic file.  A breakdown of the totals by company can be found in the ");
        xtw.WriteStartElement("a"); xtw.WriteAttributeString("href", "#ctotals" + index); xtw.WriteString("Company Totals"); xtw.WriteEndElement();
        xtw.WriteString(" section.");
      }

      writeCompanyTotals(xtw, al, "Overall Totals", false, index);
    }

    private void writeCompanyTotals(XmlTextWriter xtw, ArrayList al, string company, bool href, int index) {
      string heading = company.Trim().ToUpper().IndexOf("OVERALL") != -1 ? "h3" : "h4";

      xtw.WriteStartElement(heading);
      if (href) {
        xtw.WriteStartElement("a"); xtw.WriteAttributeString("name", cleanCompanyName(company));
        xtw.WriteString(company);
        xtw.WriteEndElement();
      } else
        xtw.WriteString(company);
      xtw.WriteEndElement();


      xtw.WriteStartElement("table");
      string line = null;
      string classType = null;
      string[] values = null;
      for (int i = 0; i < al.Count; i++) {
        {
          line = (string) al[i];
          values = line.Split('~');
          xtw.WriteStartElement("tr");
          classType = (i % 2 == 0) ? "tr1" : "tr2";
          xtw.WriteAttributeString("class", classType);
          xtw.WriteElementString("td", values[0]);

          string value = values[1];
          try {
            double dv = double.Parse(value);
            if (dv != 0.0) {
              value = dv.ToString("#,###.##");
              if (value == null || value.Trim() == string.Empty) {
                value = values[1];
                int decpl = value.Trim().IndexOf(".");
                if (decpl != -1) {
                  int decnum = value.Trim().Length - decpl - 1;
                  string decform = "#,###." + string.Empty.PadLeft(decnum, '#');
                  value = dv.ToString(decform);
                }
              }
            }
                
            if (values[0].Trim().ToUpper().IndexOf("TAX") != -1 && values[0].Trim().ToUpper().IndexOf("RATE") != -1) {
              value = dv.ToString("#.####");
            }
          } catch {
            // a value that is not a number is written as it is
          }

          xtw.WriteElementString("td", value);
          xtw.WriteEndElement();
        }
      }
      xtw.WriteEndElement();

      if (href) {
        xtw.WriteStartElement("p");
        xtw.WriteStartElement("a"); xtw.WriteAttributeString("href", "#ctotals" + index); xtw.WriteString("Back to Company Totals"); xtw.WriteEndElement();
        xtw.WriteEndElement();
      }
    }

    private string cleanCompanyName(string company) {
      string val = string.Empty;

      string comp = company;
      for (int i = 0; i < comp.Length; i++) {
        char c = comp[i];
        if (char.IsLetterOrDigit(c))
          val += c;
      }

      return val;
    }

    private IDictionary readTotals(string filename) {
      string name = null;
      string actName = null;
      string value = null;
      ArrayList compAL = null;
      SortedList sl = new SortedList();
      XmlTextReader xtr = new XmlTextReader(filename);
      xtr.XmlResolver = null;

      while (xtr.Read()) {
        if (xtr.NodeType == XmlNodeType.Element) {
          name = xtr.GetAttribute("Name");
          value = xtr.GetAttribute("Value");

          if (name != null && value != null) {
            if (!name.Trim().StartsWith("(")) {
              actName = name;
              name = "Overall";
            } else {
              string comp = "Unknown";
              int index = name.Trim().IndexOf("(");
              int index2 = name.Trim().IndexOf(")");
              if ((index2 - index - 1) != 0)
                comp = name.Trim().Substring(index + 1, index2 - index - 1);

              actName = name.Trim().Substring(index2 + 1).Trim();
              name = comp;
            }

            compAL = (ArrayList) sl[name.Trim()];
            if (compAL == null)
              compAL = new ArrayList();
            compAL.Add(actName.Trim() + "~" + value.Trim());

            sl[name.Trim()] = compAL;
          }
        }
      }

      xtr.Close();
      return sl;
    }

    private void writeTOC(XmlTextWriter xtw, IDictionary totals, int index) {
      xtw.WriteStartElement("h3");
      xtw.WriteStartElement("a"); xtw.WriteAttributeString("name", "ctotals" + index); xtw.WriteString("Company Totals"); xtw.WriteEndElement();
      xtw.WriteEndElement();

      xtw.WriteStartElement("ul");
      foreach (string comp in totals.Keys) {
        if (comp == "Overall") continue;
        xtw.WriteStartElement("li");
        xtw.WriteStartElement("a"); xtw.WriteAttributeString("href", "#" + cleanCompanyName(comp)); xtw.WriteString(comp); xtw.WriteEndElement();
        xtw.WriteEndElement();
      }
      xtw.WriteEndElement();
    }
    
    private string parseStack(string sa) {
      string inner = sa.Substring(sa.IndexOf("["));
      string[] outer = inner.Split(':');
      string type = outer[0].Replace("[", string.Empty).Trim();
      string id = outer[1].Replace("]", string.Empty).Replace(",", string.Empty).Trim();
      string val = string.Empty;
      if (type != string.Empty && id != string.Empty) {
        if (id.Length == 9) {
          switch (type.Trim().ToUpper()) {
            case "TIN":
              break;
            case "EIN":
              id = id.Insert(2, "-");
              break;
            case "SSN":
              id = id.Insert(3, "-").Insert(6, "-");
              break;
          }
        }
        val = "(" + type + ": " + id + ")";
      }
      return val;
    }

    private void tbInfo_ButtonClick(object sender, ToolBarButtonClickEventArgs e) {
      ToolBar tb = sender as ToolBar;
      if (tb == null) return;

      int index = tb.Buttons.IndexOf(e.Button);
      switch (index) {
        case 0:
          saveReport(path + "rsTransInfo.html", "All Files (*.*)|*.*", "Filing Info Report");
          break;
        case 1:
          printReport(ieInfo, "Filing Information Report");
          break;
      }
    }

    private void tbFile_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e) {
      ToolBar tb = sender as ToolBar;
      if (tb == null) return;

      int index = tb.Buttons.IndexOf(e.Button);
      if (index == 0) {
        saveReport(path + mmfile, "All Files (*.*)|*.*", mmfile);
      }
    }

    private void tbTotals_ButtonClick(object sender, ToolBarButtonClickEventArgs e) {
      ToolBar tb = sender as ToolBar;
      if (tb == null) return;

      int index = tb.Buttons.IndexOf(e.Button);
      switch (index) {
        case 0:
          if (!File.Exists(path + "Excel Output.xls")) {
            MessageBox.Show("A Detailed Report was not produced for your electronic file.",
              "Detail Report Unavailable", MessageBoxButtons.OK, MessageBoxIcon.Information);
	          return;
          }
          try {
            System.Diagnostics.Process.Start(path + "Excel Output.xls");
          } catch (Exception ex) {
            ex.ToString();
            MessageBox.Show(
              "You could not view the details for this EFile because you do not have Microsoft Excel properly installed.",
              "Detail Report Unavailable", MessageBoxButtons.OK, MessageBoxIcon.Information);
          }
          break;
        case 1:
          saveReport(path + "rsTotals.html", "All Files (*.*)|*.*", "Totals Report");
          break;
        case 2:
          printReport(ieTotals, "Totals Report");
          break;
      }
    }


    private void tbOptions_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e) {

      if (e.Button.Text.ToUpper().IndexOf("SAVE") != -1) {
        switch (cbOptions.SelectedItem.ToString().ToUpper()) {
          case "DISKETTE":
            DisketteChooser dc = new DisketteChooser();
            if (dc.ShowDialog() != DialogResult.Cancel) {
              try {
                this.Cursor = Cursors.WaitCursor;
                pProgress.Visible = true;
                saveToFloppy(dc.SelectedDrive);
              } catch (Exception ex) {
                MessageBox.Show("Unable to save the electronic file.  Error: " + ex.Message,
                  "Error Saving", MessageBoxButtons.OK, MessageBoxIcon.Error);
              } finally {
                this.Cursor = Cursors.Default;
              }
            }
            break;
          default:
            string check = saveReport(path + mmfile, "All Files (*.*)|*.*", mmfile);
            if (check != null)
              saved[cbOptions.SelectedItem.ToString()] = true;
            break;
        }
      }
    }
    
    private void tb_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e) {
      ToolBar tb = sender as ToolBar;
      if (tb == null) return;
      
      int index = tb.Buttons.IndexOf(e.Button);
      if (index == 0) {
        Margins m = (Margins) tb.Buttons[0].Tag;
        printRTB = (RichTextBox) tb.Parent.Controls[0];
        PrintDialog pd = new PrintDialog();
        PrintDocument pdoc = new PrintDocument();
        pdoc.DefaultPageSettings.Margins = m;

        pd.Document = pdoc;
        pd.AllowSelection = false;
        if (DialogResult.OK != pd.ShowDialog()) return;
        pdoc.PrintPage += new PrintPageEventHandler(this.pdoc_PrintPage);

        iStart = 1;
        iTotal = pd.PrinterSettings.MaximumPage;
        iCurrent = 1;
        sPrintText = printRTB.Text;
        pdoc.Print();
      }
    }

    private void rtb_SelectionChanged(object sender, System.EventArgs e) {
      int pos = rtb.SelectionStart;
      lbLine.Text = "Line: " + (rtb.GetLineFromCharIndex(pos) + 1);
      lbColumn.Text = "Column: " + (pos - SendMessage(rtb.Handle, EM_LINEINDEX, -1, 0) + 1);
      lbSelection.Text = "Selection Length: " + rtb.SelectionLength;
    }

    private void Form1_Load(object sender, System.EventArgs e) {
      if (bulk)
        displayBulkTotals();
      else
        displayHomeTab();

      string[] str = path.Split(Path.DirectorySeparatorChar);
      for (int i = str.Length - 1; i >= 0; i--) {
        if (str[i].Trim() != string.Empty) {
          this.Text = str[i].Trim();
          break;
        }
      }

      if (File.Exists(path + "TransmittalForms.dat")) {
        using (StreamReader sr = new StreamReader(path + "TransmittalForms.dat")) {
          string line = null;
          while ((line = sr.ReadLine()) != null) {
            if (line.Trim() == string.Empty) continue;
            try {
              loadExtraForm(line);
            } catch (Exception ex) {
              ex.ToString();
            }
          }
        }
      }

      tc.SelectedIndex = 0;
    }

    private void cbOptions_SelectedIndexChanged(object sender, System.EventArgs e) {
      ComboBox cb = sender as ComboBox;
      if (cb == null) return;

      pMisc.Focus();
      pMisc.Visible = true;
      pDiskette.Visible = false;

      switch (cb.SelectedItem.ToString().ToUpper()) {
        case "INTERNET":
          lbMisc.Text = "You have selected to submit your electronic file via the Internet.  Click the Save File button to save your electronic file to your computer.  Once saved, click Next to view the Filing Info page.  This page will give the website URL and directions for submitting your file over the Internet.";
          break;
        case "TAPE":
          lbMisc.Text =
            "The reporting agency for this electronic file requires submission via tape, cartridge, or reel.  Please save your file to your computer by clicking the Save File button and have the file converted into the appropriate media.";
          break;
        case "DISKETTE":
          pProgress.Visible = false;
          pDiskette.Focus();
          pDiskette.Visible = true;
          pMisc.Visible = false;
          break;
        case "OTHER":
          lbMisc.Text =
            "The reporting agency for this electronic file does not support Internet or diskette filing.  Please contact the agency for supported filing methods.  Contact information for the agency can be found by clicking Next to view the Filing Info page.  You electronic file may still be saved by clicking the Save File button.";
          break;
      }
    }

    private void llbInternet_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
      try {
        System.Diagnostics.Process.Start(e.Link.LinkData.ToString());
      } catch (Exception ex) {
        ex.ToString();
        MessageBox.Show("Unable to open the URL " + e.Link.ToString() + ".  Please manually open the URL in your default browser.",
          "Unable to Open URL", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
      }
    }

    #region printing related code

    private void pdoc_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs ppea) {

      Graphics g = ppea.Graphics;
      Font printFont = printRTB.Font;
      float lineHeight = printFont.GetHeight(g);

      StringFormat stringFormat = new StringFormat();

      RectangleF layoutRectangle;
      if (g.VisibleClipBounds.X < 0) {
        //if Graphics object is not from a print control object, print margins are 
        //in effect and VisibleClipBounds is larger than MarginBounds.
        layoutRectangle = ppea.MarginBounds;
      } else {
        //if Graphics object is from a print control object, VisibleClipBounds is larger 
        //than portion selected on control, but print margins do not apply
        layoutRectangle = new RectangleF(
           ppea.MarginBounds.Left - (ppea.PageBounds.Width - g.VisibleClipBounds.Width) / 2, //add back left portion of page area not shown in clipping
           ppea.MarginBounds.Top - (ppea.PageBounds.Height - g.VisibleClipBounds.Height) / 2, //add back top portion of page area not shown in clipping
           ppea.MarginBounds.Width, ppea.MarginBounds.Height);
      }

      RectangleF printRect = RectangleF.Inflate(layoutRectangle, 0, -2 * lineHeight);

      //Number of lines that will fit on a page
      int numberOfLinesPerPage = (int) Math.Floor(printRect.Height / lineHeight);

      //fit width
      int actualChars;
      int actualLines;
      if (printRTB.WordWrap == true) {
        stringFormat.Trimming = StringTrimming.Word;
      } else {
        stringFormat.Trimming = StringTrimming.EllipsisCharacter;
        stringFormat.FormatFlags |= StringFormatFlags.NoWrap;
      }

      //No more text to print - stop
      if (sPrintText.Length == 0) {
        ppea.Cancel = true;
        return;
      }

      g.DrawString(sPrintText, printFont,
        System.Drawing.Brushes.Black, printRect, stringFormat);

      //calculate characters in drawn text
      if (printRTB.WordWrap == true) {
        //Word wrap so text can end on partial line
        g.MeasureString(sPrintText, printFont, printRect.Size, stringFormat,
           out actualChars, out actualLines);
      } else {
        //true lines so only whole lines
        actualChars = charsInLines(sPrintText, numberOfLinesPerPage);
      }
      //remove text drawn
      sPrintText = sPrintText.Substring(actualChars);
      stringFormat = new StringFormat();

      //print on as many paged as specified, otherwise do not cancel
      iCurrent++;
      ppea.HasMorePages = sPrintText.Length > 0 && iCurrent < iStart + iTotal;
    }

    private int charsInLines(string strPrintText, int iNumLines) {
      int index = 0;
      for (int i = 0; i < iNumLines; i++) {
        index = 1 + strPrintText.IndexOf('\n', index);
        if (index == 0)
          return strPrintText.Length;
      }
      return index;
    }
    #endregion

    private string getMultiDiskFileName(string filename, int filenum) {
      return filename;
    }

    #region helper methods for interface
    private string saveReport(string file, string filter, string report) {
      string ret = null;
      if (!File.Exists(file)) {
        MessageBox.Show("A " + report + " was not produced for your electronic file.",
          report + " Unavailable", MessageBoxButtons.OK, MessageBoxIcon.Information);
        return ret;
      }

      SaveFileDialog sfd = new SaveFileDialog();
      if (!Path.HasExtension(report))
        report += Path.GetExtension(file);

      sfd.FileName = report;
      sfd.Filter = filter;
      if (sfd.ShowDialog() == DialogResult.OK) {
        try {
          this.Cursor = Cursors.WaitCursor;
          File.Copy(file, sfd.FileName, true);
          ret = sfd.FileName;
        } catch (Exception ex) {
          MessageBox.Show("Unable to save the " + report + ".  Error: " + ex.Message,
            "Error Saving " + report, MessageBoxButtons.OK, MessageBoxIcon.Error);
        } finally {
          this.Cursor = Cursors.Default;
        }
      }
      return ret;
    }

    private void printReport(AxSHDocVw.AxWebBrowser ie, string report) {
      try {
        this.Cursor = Cursors.WaitCursor;
        object obj = null;
        ie.ExecWB(SHDocVw.OLECMDID.OLECMDID_PRINT, SHDocVw.OLECMDEXECOPT.OLECMDEXECOPT_PROMPTUSER, ref obj, ref obj);
      } catch (Exception ex) {
        MessageBox.Show("Unable to print the " + report + ".  Error: " + ex.Message,
          "Error Print " + report, MessageBoxButtons.OK, MessageBoxIcon.Error);
      } finally {
        this.Cursor = Cursors.Default;
      }
    }

    private void saveToFloppy(string drivestr) {
      ArrayList files = new ArrayList();
      pbCurrent.Value = 0;
      pbTotal.Value = 0;
      using (StreamReader sr = new StreamReader(path + mmfile)) {
        pbTotal.Maximum = (int) sr.BaseStream.Length;
        if (sr.BaseStream.Length > 1300000) {
          string buffer = null;
          Directory.CreateDirectory(path + "Disk " + Convert.ToString(files.Count + 1));
          Directory.CreateDirectory(path + "Full File");
          files.Add(path + "Disk " + Convert.ToString(files.Count + 1) + "\\" + getMultiDiskFileName(mmfile, files.Count + 1));
          StreamWriter sw = new StreamWriter((string) files[files.Count - 1], false);
          StreamWriter swf = new StreamWriter(path + "Full File\\" + mmfile, false);
          char[] chrs = new char[llength];
          int num;
          bool split = false;
          while (sr.Peek() != -1) {
            if (nocrlf) {
              num = sr.ReadBlock(chrs, 0, llength);
              buffer = new string(chrs, 0, num);
            } else
              buffer = sr.ReadLine();
            if (buffer.StartsWith("#File Break#")) {
              split = true;
            } else {
              if (sw.BaseStream.Length > 1320000)
                split = true;
              if (nocrlf) {
                sw.Write(buffer);
                swf.Write(buffer);
              } else {
                sw.WriteLine(buffer);
                swf.WriteLine(buffer);
              }
            }
            if (split) {
              sw.Close();
              Directory.CreateDirectory(path + "Disk " + Convert.ToString(files.Count + 1));
              files.Add(path + "Disk " + Convert.ToString(files.Count + 1) + "\\" + getMultiDiskFileName(mmfile, files.Count + 1));
              sw = new StreamWriter((string) files[files.Count - 1], false);
              split = false;
            }
          }
          sw.Close();
          swf.Close();
        }
      }

      if (files.Count > 1) {
        for (int i = 0; i < files.Count; i++) {
          if (MessageBox.Show("Mag.NET is about to save file " + Convert.ToString(i + 1) + " of " + files.Count.ToString() + " to the " + drivestr + " drive.  Please place a blank diskette in the drive.  Any information stored on your diskette will be erased.",
            "Saving Files", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK) {
            foreach (string fil in Directory.GetFiles(drivestr)) {
              try {
                File.Delete(fil);
              } catch {
              }
            }
            foreach (string dir in Directory.GetDirectories(drivestr)) {
              try {
                Directory.Delete(dir, true);
              } catch {
              }
            }
            copyFile((string) files[i], drivestr + Path.GetFileName((string) files[i]));
            saved[cbOptions.SelectedItem.ToString()] = true;
          }
        }
      } else {
        if (MessageBox.Show("Mag.NET is about to save your electronic file to the " + drivestr + " drive.  Please place a blank diskette in the drive.  Any information stored on your diskette will be erased.",
          "Saving Files", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK) {
          foreach (string fil in Directory.GetFiles(drivestr)) {
            try {
              File.Delete(fil);
            } catch {
            }
          }
          foreach (string dir in Directory.GetDirectories(drivestr)) {
            try {
              Directory.Delete(dir, true);
            } catch {
            }
          }
          copyFile(path + mmfile, drivestr + mmfile);
          saved[cbOptions.SelectedItem.ToString()] = true;
        }
      }
      if (saved[cbOptions.SelectedItem.ToString()] != null && (bool) saved[cbOptions.SelectedItem.ToString()])
        MessageBox.Show("Your electronic file has been saved successfully.", "Save Finished", MessageBoxButtons.OK, MessageBoxIcon.Information);

    }

    private void copyFile(string frompath, string topath) {
      pbCurrent.Value = 0;
      using (FileStream fs = new FileStream(frompath, FileMode.Open)) {
        using (FileStream fs2 = new FileStream(topath, FileMode.Create)) {
          pbCurrent.Maximum = (int) fs.Length;
          byte[] buffer = new byte[25600];
          int cur = 0;
          while (fs2.Length < fs.Length) {
            try {
              cur = fs.Read(buffer, 0, 25600);
              fs2.Write(buffer, 0, cur);
              pbCurrent.Value += cur;
              pbTotal.Value += cur;
              Application.DoEvents();
            } catch (Exception ex) {
              ex.ToString();
              throw;
            }
          }
        }
      }
      pbCurrent.Value = pbCurrent.Maximum;
    }
    #endregion

    #region general purpose methods

    private void getSpecInfo(string specid) {
    }

    private void writeMessages(XmlTextWriter xtw, ArrayList alist, Hashtable ht, string heading) {
      xtw.WriteElementString("p", string.Empty);

      xtw.WriteStartElement("div");
      xtw.WriteAttributeString("class", heading);
      xtw.WriteStartElement("a"); xtw.WriteAttributeString("name", heading); xtw.WriteString(heading.ToUpper()); xtw.WriteEndElement();
      xtw.WriteEndElement();

      if (alist.Count == 0) {
        if (heading.ToUpper().IndexOf("WARN") != -1)
          xtw.WriteString("There were no warnings found in your electronic file.");
        else
          xtw.WriteString("There were no errors found in your electronic file.");
      }

      bool indent = false;
      string lastcompname = null;

      foreach (string key in alist) {
        ArrayList al = (ArrayList) ht[key];
        if (al != null && al.Count != 0) {
          if (lastcompname != null && (key.ToUpper().IndexOf("EMPLOYEE") != -1 || key.ToUpper().IndexOf("VENDOR") != -1)) {
            indent = true;
          } else if (key.ToUpper().IndexOf("COMPANY") != -1) {
            lastcompname = key;
            indent = false;
          }

          xtw.WriteElementString("p", string.Empty);

          if (indent) {
            xtw.WriteStartElement("div");
            xtw.WriteAttributeString("class", "indent");
          }

          xtw.WriteElementString("b", key);

          xtw.WriteStartElement("ul");
          foreach (string msg in al) {
            xtw.WriteElementString("li", msg);
          }
          xtw.WriteEndElement();

          if (indent)
            xtw.WriteEndElement();
        }
      }

      xtw.WriteStartElement("p");
      xtw.WriteStartElement("a"); xtw.WriteAttributeString("href", "#top"); xtw.WriteString("Back to Top"); xtw.WriteEndElement();
      xtw.WriteEndElement();
    }

    private void determineFilingMethods() {
      diskette = true;
      internet = false;
      tapeonly = false;
      desc = link = linkname = directions = null;
      if (File.Exists(path + "FilingOptions.xml")) {
        FilingMethods fm = readFilingMethods(path + "FilingOptions.xml");
        diskette = fm.Diskette;
        internet = fm.Internet;
        tapeonly = fm.Tape;
        desc = fm.Description;
        link = fm.URL;
        linkname = fm.LinkName;
        directions = fm.Directions;
      }

      cbOptions.Items.Clear();
      if (internet) cbOptions.Items.Add("Internet");
      if (diskette) cbOptions.Items.Add("Diskette");
      if (tapeonly) cbOptions.Items.Add("Tape");
      if (cbOptions.Items.Count == 0)
        cbOptions.Items.Add("Other");
      cbOptions.SelectedIndex = 0;
    }

    private void loadExtraForm(string s) {
      string[] values = s.Split('\t');
      string file = values[1];
      string tabname = values[0];

      if (File.Exists(path + file)) {
        string info = null;
        string buffer = null;
        using (StreamReader sr = new StreamReader(path + file)) {
          info = sr.ReadLine();

          buffer = string.Empty;
          string line = null;
          bool first = true;
          while ((line = sr.ReadLine()) != null) {
            if (!first) buffer += "\n"; else first = false;
            buffer += line;
          }
        }

        TabPage tp = new TabPage(tabname);
        tp.Text = info.Substring(70, 10).Trim();

        #region construct tab page
        Panel pHeader = new Panel();
        Label lbHeader = new Label();
        PictureBox pictureBox1 = new PictureBox();
        tp.Controls.Add(pHeader);
        tp.Location = new Point(0, 25);
        tp.Name = "tp";
        tp.Size = new Size(667, 478);
        tp.TabIndex = 8;
        pHeader.BackColor = Color.White;
        pHeader.Controls.Add(lbHeader);
        pHeader.Controls.Add(pictureBox1);
        pHeader.Dock = DockStyle.Top;
        pHeader.Location = new Point(0, 0);
        pHeader.Name = "pHeader";
        pHeader.Size = new Size(667, 56);
        pHeader.TabIndex = 3;

        lbHeader.Anchor = ((AnchorStyles) ((AnchorStyles.Left | AnchorStyles.Right)));
        lbHeader.Font = new Font("Times New Roman", 13F, FontStyle.Regular, GraphicsUnit.World, ((byte) (0)));
        lbHeader.Location = new Point(6, 6);
        lbHeader.Name = "lbHeader";
        lbHeader.Size = new Size(597, 44);
        lbHeader.TabIndex = 1;
        lbHeader.Text = info.Substring(80, 50).Trim();
        lbHeader.TextAlign = ContentAlignment.MiddleLeft;

        pictureBox1.Anchor = ((AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Right)));
        pictureBox1.Image = this.pictureBox1.Image;
        pictureBox1.Location = new Point(614, 3);
        pictureBox1.Name = "pictureBox6";
        pictureBox1.Size = new Size(50, 50);
        pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
        pictureBox1.TabIndex = 0;
        pictureBox1.TabStop = false;

        Splitter sp = new Splitter();
        sp.BorderStyle = BorderStyle.FixedSingle;
        sp.Dock = DockStyle.Top;
        sp.Location = new Point(0, 56);
        sp.Name = "split";
        sp.Size = new Size(667, 1);
        sp.TabIndex = 4;
        sp.TabStop = false;

        ToolBarButton tb1 = new ToolBarButton();
        tb1.ImageIndex = 1;
        tb1.Text = "Print";

        Margins margins = new Margins(int.Parse(info.Substring(30, 10)), int.Parse(info.Substring(40, 10)), int.Parse(info.Substring(50, 10)), int.Parse(info.Substring(60, 10)));
        tb1.Tag = margins;

        ToolBar tb = new ToolBar();
        tb.Appearance = ToolBarAppearance.Flat;
        tb.Buttons.AddRange(new ToolBarButton[] { tb1 });
        tb.Dock = DockStyle.Bottom;
        tb.DropDownArrows = true;
        tb.Font = new Font("Times New Roman", 13F, FontStyle.Regular, GraphicsUnit.World, ((byte) (0)));
        tb.ImageList = ilGeneral;
        tb.Location = new Point(0, 450);
        tb.Name = "tb";
        tb.ShowToolTips = true;
        tb.Size = new Size(667, 28);
        tb.TabIndex = 5;
        tb.TextAlign = ToolBarTextAlign.Right;
        tb.ButtonClick += new ToolBarButtonClickEventHandler(tb_ButtonClick);

        RichTextBox rtb = new RichTextBox();
        rtb.Dock = DockStyle.Fill;

        FontStyle fs = FontStyle.Regular;
        if (info.Substring(20, 10).ToLower().IndexOf("bold") != -1)
          fs = FontStyle.Bold;

        string temp = info.Substring(10, 10);
        rtb.Font = new Font(info.Substring(0, 10).Trim(), (float) double.Parse(temp), fs);
        rtb.Text = buffer;

        tp.Controls.Add(rtb);
        tp.Controls.Add(tb);
        tp.Controls.Add(sp);
        tp.Controls.Add(pHeader);
        #endregion

        tc.TabPages.Add(tp);
      }
    }
    #endregion

    #region manage spec versions
    private void convertReports(string path) {
      if (!File.Exists(path + "\\label.html") && File.Exists(path + "\\label.tmp")) {
        using (StreamReader sr = File.OpenText(path + "\\label.tmp")) {
          using (StreamWriter sw = new StreamWriter(path + "\\label.html")) {
            string s;
            while ((s = sr.ReadLine()) != null) {
              sw.WriteLine(s + "<br>");
            }

          }
        }
      }

      if (!File.Exists(path + "\\transmittal.html") && File.Exists(path + "\\trans.tmp")) {
        using (StreamReader sr = File.OpenText(path + "\\trans.tmp")) {
          using (StreamWriter sw = new StreamWriter(path + "\\transmittal.html")) {
            sw.WriteLine("<font size=\"2.5\">");
            string s;
            while ((s = sr.ReadLine()) != null) {
              sw.WriteLine(s + "<br>");
            }
            sw.WriteLine("</font>");
          }
        }
      }

      if (!File.Exists(path + "\\totals.html") && File.Exists(path + "\\tot.tmp")) {
        using (FileStream fs = new FileStream(path + "\\tot.tmp", FileMode.Open)) {
          XmlTextReader xtr = new XmlTextReader(fs);
          xtr.XmlResolver = null;
          using (StreamWriter sw = new StreamWriter(path + "\\totals.html")) {
            while (xtr.Read()) {
              if (xtr.Name != "Total") continue;
              sw.WriteLine(xtr.GetAttribute("Name") + "\t" + xtr.GetAttribute("Value") + "<br>");
            }
          }
          xtr.Close();
        }
      }
    }
    #endregion



    private void initRS(string path, string mmfile, string specid) {
      if (!Directory.Exists(path)) {
        throw new DirectoryNotFoundException("No reports could be found because the directory " + path + " does not exist.");
      }

      if (!path.Trim().EndsWith(Path.DirectorySeparatorChar.ToString()))
        path += Path.DirectorySeparatorChar;

      while (path.IndexOf(Path.DirectorySeparatorChar.ToString() + Path.DirectorySeparatorChar.ToString()) != -1)
        path = path.Replace(Path.DirectorySeparatorChar.ToString() + Path.DirectorySeparatorChar.ToString(), Path.DirectorySeparatorChar.ToString());

      this.path = path;

      if (!bulk) {
        getSpecInfo(specid);
        this.mmfile = mmfile;
        this.specid = specid;
      }
    }

    private void ShowTFIPanel() {      
      haveforms = true;
    }

    #region util functions
    private XmlTextWriter createReport(string file) {
      XmlTextWriter xtw = new XmlTextWriter(file, Encoding.ASCII);
      xtw.WriteStartElement("html");
      xtw.WriteStartElement("head");
      xtw.WriteStartElement("style");
      xtw.WriteAttributeString("type", "text/css");
      xtw.WriteString(@"body { background-color: #FFFFF0; }
body, table { font-family: Times New Roman; font-size: 12px; }
a:link, a:visited { color: #0000FF; }
table { border-collapse: collapse; margin-left: 20px; border: 1px solid #CCCCCC; }
td { padding: 2px 5px 2px 50px; }
.tr1 { background-color: #D7E6FE; text-align: right; }
.tr2 { background-color: #FFFFF0; text-align: right; }
.indent { margin-left: 20px; }
.header { background-color: #DDDDDD; padding: 1px 5px; margin: 5px 0px; font-size: 1.5em; font-weight: bold; }");
      xtw.WriteEndElement();
      xtw.WriteEndElement();

      xtw.WriteStartElement("body");
      return xtw;
    }

    private void endReport(XmlTextWriter xtw) {
      if (xtw != null) {
        xtw.WriteEndElement();
        xtw.WriteEndElement();
        xtw.Close();
      }
    }

    private void doSomethingCool(XmlTextWriter xtw, string file) {
      doSomethingCool(xtw, file, false, 0);
    }
    #endregion

    private void tbDiskette_ButtonClick(object sender, ToolBarButtonClickEventArgs e) {
      ToolBar tb = sender as ToolBar;
      if (tb == null) return;

      int index = tb.Buttons.IndexOf(e.Button);
      if (index == 0) {
        saveReport(path + "rsDisketteLabels.txt", "All Files (*.*)|*.*", "Diskette Labels");
      }
    }

    private void tbMailings_ButtonClick(object sender, ToolBarButtonClickEventArgs e) {
      ToolBar tb = sender as ToolBar;
      if (tb == null) return;

      int index = tb.Buttons.IndexOf(e.Button);
      if (index == 0) {
        saveReport(path + "rsMailingLabels.txt", "All Files (*.*)|*.*", "Mailing Labels");
      }
    }

    private void tbBulkFiling_ButtonClick(object sender, ToolBarButtonClickEventArgs e) {
      ToolBar tb = sender as ToolBar;
      if (tb == null) return;

      int index = tb.Buttons.IndexOf(e.Button);
      switch (index) {
        case 0:
          saveReport(path + "rsBulkFilingInfo.html", "All Files (*.*)|*.*", "Bulk Filing Info Report");
          break;
        case 1:
          printReport(ieBulkFiling, "Bulk Filing Info Report");
          break;
      }
    }

    private void tbBulkTotals_ButtonClick(object sender, ToolBarButtonClickEventArgs e) {
      ToolBar tb = sender as ToolBar;
      if (tb == null) return;

      int index = tb.Buttons.IndexOf(e.Button);
      switch (index) {
        case 0:
          saveReport(path + "rsBulkTotals.html", "All Files (*.*)|*.*", "Bulk Totals Report");
          break;
        case 1:
          printReport(ieBulkTotals, "Bulk Totals Report");
          break;
      }
    }

    private void doSomethingCool(XmlTextWriter xtw, string file, bool bulk, int index) {
      if (!File.Exists(file)) {
        xtw.WriteString("Totals were not generated for this file.");
        return;
      }

      SortedList totals = (SortedList) readTotals(file);
      ArrayList overalls = (ArrayList) totals["Overall"];
      if (overalls == null && totals.Count == 1) overalls = (ArrayList) totals.GetByIndex(0);
      
      bool toc = false;
      if (totals["Overall"] == null && totals.Count > 1 || totals["Overall"] != null && totals.Count > 2) toc = true;

      if (bulk && totals.Count > 0) {
        xtw.WriteStartElement("div");
        xtw.WriteAttributeString("class", "indent");
      }

      if (overalls != null) {
        writeOverallTotals(xtw, overalls, toc, index);
      }
      if (toc)
        writeTOC(xtw, totals, index);

      foreach (string key in totals.Keys) {
        if (key == "Overall") continue;
        writeCompanyTotals(xtw, (ArrayList) totals[key], key, toc, index);
      }

      if (bulk) {
        if (totals.Count > 0) {
          xtw.WriteEndElement();
        }

        xtw.WriteStartElement("p");
        xtw.WriteStartElement("a"); xtw.WriteAttributeString("href", "#top"); xtw.WriteString("Back to Top"); xtw.WriteEndElement();
        xtw.WriteEndElement();
      }
    }

    private Hashtable writeReportsTOC(XmlTextWriter xtw) {
      Hashtable cnames = new Hashtable();
      foreach (SomeType st in reports.Items) {
        if (st.IsFormSpec) continue;

        string str = st.SavePathExtension.Replace("\\", string.Empty);
        int index = str.LastIndexOf("--");
        string comp = str;
        string type = "Miscellaneous";
        if (index != -1) {
          comp = str.Substring(0, index).Trim();
          type = str.Substring(index + 2).Trim();
        }

        ArrayList alist = (ArrayList) cnames[type];
        if (alist == null)
          alist = new ArrayList();
        alist.Add(comp);
        cnames[type] = alist;
      }

      foreach (string type in cnames.Keys) {
        xtw.WriteStartElement("ul");
        xtw.WriteElementString("b", type);

        foreach (string comp in (ArrayList) cnames[type]) {
          xtw.WriteStartElement("li");
          xtw.WriteStartElement("a"); xtw.WriteAttributeString("href", "#" + cleanCompanyName(comp + " -- " + type)); xtw.WriteString(comp); xtw.WriteEndElement();
          xtw.WriteEndElement();
        }
        xtw.WriteEndElement();
      }
      return cnames;
    }

    private FilingMethods readFilingMethods(string file) {
      FilingMethods fm = new FilingMethods();
      if (!File.Exists(file)) return fm;

      XmlTextReader xtr = new XmlTextReader(file);
      xtr.XmlResolver = null;
      while (xtr.Read()) {
        if (xtr.NodeType == XmlNodeType.Element) {
          string test;
          switch (xtr.Name.ToUpper().Trim()) {
            case "DISK":
              test = xtr.GetAttribute("Value");
              if (test == null || test.Trim().ToUpper() != "FALSE") continue;
              fm.Diskette = false;
              break;
            case "EFILE":
              fm.Description = xtr.GetAttribute("EFileDesc");
              fm.URL = xtr.GetAttribute("EFileLink");
              fm.LinkName = xtr.GetAttribute("EFileLinkName");
              fm.Directions = xtr.GetAttribute("EFileDirect");
              if (fm.Description == null || fm.LinkName == null) continue;
              fm.Internet = true;
              break;
            case "TAPEONLY":
              test = xtr.GetAttribute("Value");
              if (test != null && test.Trim().ToUpper() == "TRUE")
                fm.Tape = true;
              break;
          }
        }
      }
      xtr.Close();

      return fm;
    }

    private string stripHTML(string line) {
      line = line.Trim();
      while (true) {
        int p1 = line.IndexOf("<");
        int p2 = line.IndexOf(">");
        if (p1 == -1 || p2 == -1) break;
        line = line.Remove(p1, p2 - p1 + 1);
      }
      return line.Trim();
    }

    private void ReportScreen_Move(object sender, EventArgs e) {
      prevLocation = this.Location;
    }

    private Point prevLocation = Point.Empty;
    private Size prevSize = Size.Empty;

    private bool diskette = true;

    private void linkLabel1_Click(object sender, EventArgs e) {

    }


    private Hashtable madeforms = new Hashtable();
  }
}
