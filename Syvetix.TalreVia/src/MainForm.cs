/*
 * Starts the desktop program and runs its main window. Main checks that the core folder can be
 * written, logs component versions, returns early when VisualUtils.EnsureSingleInstance reports
 * true (unless the multi-server setting is on), may rewrite the service endpoint in the app config
 * and exit, and then builds the single MainForm. The constructor turns the command line, or a
 * login dialog's answers, into one argument array. It finds the package's core and filer among the
 * DLLs beside the program by reflection and inits both with that array; in update-only mode it
 * just runs the updater and stops. On Load, DoLoadingWork resolves the registration, starts
 * deadline, update, ad and recent-changes work on background threads that return to the window
 * through Invoke, themes the window and hands the registration to the modules. The shortcut
 * buttons then swap one panel at a time into the right pane, and the static mf lets other classes
 * reach ShowError, ShowInfo and GoToHomeScreen.
 */
#define GROUPLOG

using System;

using System.Xml;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Microsoft.Win32;

using Syvetix.GSUtils;
using Syvetix.EFP.DeadlineCalculator;
using Syvetix.EFP.DeadlineCalculator.PayrollViewer;
using Syvetix.Ten95CCorrectionIntegration;
using DevExpress.XtraGrid.Views.Grid;
using System.Collections.Generic;
using Syvetix.TalreVia.MainPanelControls;
using System.Threading;
using System.ServiceModel;
using System.Net;
using System.Web;
using System.Diagnostics;
using ServiceStack.ServiceClient.Web;


namespace Syvetix.TalreVia
{
	/// <summary>
	/// The program's one window. Main stores the instance in the static mf before Application.Run,
	/// and the static members (modCenterCore, modFilingWizard, ConnectionString, the service
	/// clients) are shared by the whole process, so any second instance would share them too.
	/// </summary>
	public class MainForm : System.Windows.Forms.Form
	{
        #region Variables
        /// <summary>
        /// Set in the constructor from args[0] and shown by the splash; it stays null when the key
        /// matches none of the known packages.
        /// </summary>
        private string friendlyAccountingPackageName;
        /// <summary>
        /// True only for the package keys the constructor recognises; MainForm_Load then runs
        /// DoLoadingWork inside the splash dialog, and otherwise runs it inline on the UI thread.
        /// </summary>
        private bool shouldShowSplash;
        /// <summary>
        /// The status text of the previous loading step; UpdateLoadingStatus logs how long that
        /// step took before it records the new one.
        /// </summary>
        private string oldStatus;
        /// <summary>
        /// Set by DoLoadingWork when no registration could be resolved, or by a splash that returns
        /// Abort; MainForm_Load closes the form when it finds it set.
        /// </summary>
        private bool closeMainForm;

        /// <summary>
        /// The time the current loading step started, read by UpdateLoadingStatus when the next
        /// step begins.
        /// </summary>
        private DateTime dtLastLoadingStatusStarted = DateTime.Now;
        #region Private Variables
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// True when TFCSettings has no common settings yet; MainForm_Load uses it, together with
        /// the install date, to decide whether to show the tutorial.
        /// </summary>
        private bool firstTime;
        #endregion
        #region Class Specific Objects
        /// <summary>
        /// The tutorial window shown on first load; MainForm_LocationChanged drops its TopMost flag
        /// once the main window is moved.
        /// </summary>
        public Syvetix.GSCTutorial gscTutorial;
        /// <summary>
        /// Null until DoSettingsSecurityCheck resolves it. It is replaced when the settings dialog
        /// returns a new registration, and it is handed to the core, the filer and every panel that
        /// needs the company's identity.
        /// </summary>
        private Syvetix.Registration.RegistrationInfo regInfo;
        public ShowHelpDelegate helpDelegate;
        /// <summary>
        /// Built in LoadFirstTimeSettings from argString. LoadProxy reads its proxy fields, and
        /// linkSettings_LinkClicked shows it as a dialog.
        /// </summary>
        private Settings settings;
		/// <summary>
		/// Created first in the constructor, where a failure shuts the program down; the Forms
		/// panel is built on it.
		/// </summary>
		private Syvetix.StandAloneFiler.StandAloneFiler standAloneFiler;
        private System.Windows.Forms.Panel panTop;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panWholeForm;
        private System.Windows.Forms.Panel panBottom;
        private System.Windows.Forms.PictureBox picHelp;
        private System.Windows.Forms.LinkLabel linkSettings;
        private System.Windows.Forms.Panel panLeft;
        private System.Windows.Forms.Panel panOtherInfo;
        private System.Windows.Forms.Panel panCustContent;
        private System.Windows.Forms.Panel panShortcuts;
        private System.Windows.Forms.Panel splitLeftRight;
        /// <summary>
        /// The right pane. Each shortcut handler puts its own control in here and removes all the
        /// others, so only one main panel shows at a time.
        /// </summary>
        private System.Windows.Forms.Panel panRight;
        private System.Windows.Forms.Splitter splitUnderBox;
        private Panel splitBottomLeft;

        private Dictionary<string, string> companyRegKeys = new Dictionary<string, string>();
        private Hashtable collapsedhash = new Hashtable();
        private System.Windows.Forms.Panel splitShortFromOther;
        private System.Windows.Forms.Panel panBottomContent;
        private System.Windows.Forms.Panel panOtherInfoContent;
        private System.Windows.Forms.Panel panDescriptions;
        private System.Windows.Forms.Label labDescDesc;
        private System.Windows.Forms.Label labDescTitle;
        private System.Windows.Forms.PictureBox pbDescThumbnail;        
        /// <summary>
        /// The theme name handed to every panel's Theme call; theme.xml may change it. Panels
        /// created before DoThemeing runs, such as the deadline container made during
        /// DoLoadingWork, get the value as it was at that time.
        /// </summary>
        public string LookLike = "Gp2013";
        /// <summary>
        /// The first type found by LoadComponents that implements IFilingWizard and supports the
        /// package id, or null. When it is a Form that has been disposed, the handlers replace it
        /// with a fresh instance inited with argArray.
        /// </summary>
        public static IFilingWizard modFilingWizard;
        /// <summary>
        /// Required: when LoadComponents finds no core that supports the package id, the
        /// constructor shuts the program down.
        /// </summary>
        public static ICenterCore modCenterCore;
        private MenuItem menuOutlook;
        private MenuItem menuRun;
        private Syvetix.TalreVia.Controls.ShortcutButton shortDeadlines;
        private Syvetix.TalreVia.Controls.ShortcutButton shortRecent;
        private Syvetix.TalreVia.Controls.ShortcutButton shortHistory;
        private Syvetix.TalreVia.Controls.ShortcutButton shortEFile;
        private Syvetix.TalreVia.Controls.ShortcutButton shortForms;
        private Button bTestButton;
        /// <summary>
        /// Set from theme.xml's ShowWeather attribute. LoadWeatherAndLinks reads it, and because
        /// DoThemeing runs before LoadCustomPanel, the theme's value is the one applied.
        /// </summary>
        private bool showWeather = true;

        /// <summary>
        /// Main calls Application.Run only when this is false; every early exit in the constructor
        /// sets it, and so does the update-only path after it finishes.
        /// </summary>
        public bool shutMeDown;
        /// <summary>
        /// Set only when the program starts without arguments and the login dialog returns a
        /// connection string.
        /// </summary>
        public static string ConnectionString;
        /// <summary>
        /// The final arguments joined with "~", for example {"K","False"} becomes "K~False". It is
        /// handed to Settings and to UpdatesAvailable.RunUpdatePro.
        /// </summary>
        private string argString;
        /// <summary>
        /// The final argument array after every rewrite in the constructor; it is used to re-init a
        /// recreated filer and to init the payroll viewer.
        /// </summary>
        private string[] argArray;
        /// <summary>
        /// The default web proxy as it was before LoadProxy first installed a custom one, kept so
        /// that turning the proxy off can restore it.
        /// </summary>
        private IWebProxy proxback;
        public static Image HeaderBackImage;
        public static Color HeaderFontColor;
        public static Color HeaderRunningBarEdge;
        public static Color HeaderRunningBarMiddle;
        /// <summary>
        /// Becomes true after the first Theme run, so that hiding the forms shortcut shrinks
        /// panShortcuts only once.
        /// </summary>
        private bool havethemed;
        /// <summary>
        /// The running form, assigned in Main before Application.Run; the static helpers
        /// (GoToHomeScreen, ShowError, ShowInfo, GetSingleton) all go through it.
        /// </summary>
        private static MainForm mf;
        /// <summary>
        /// Makes sure Application.EnableVisualStyles is called at most once per process.
        /// </summary>
        private static bool visualenabled;

        /// <summary>
        /// Set by SetAvailableDeadlineTypes, and only when the registration allows e-pay and the
        /// filer supplies an object that implements IPayrollViewer.
        /// </summary>
        public IPayrollViewer payrollViewer;
        /// <summary>
        /// The cloud deadline trackers, created in DoLoadingWork. MarkSubmissionSuccessful advances
        /// them, and MainForm_Closing saves them.
        /// </summary>
        public IDeadlineTrackerInfo deadlineTrackerInfo;
        /// <summary>
        /// The home-screen panel, created on the UI thread by SetAvailableDeadlineTypes or by
        /// shortDeadlines_Click, whichever runs first.
        /// </summary>
        public DeadlineContainer deadlines;
        /// <summary>
        /// The e-file panel. StartEFileWizard(bool) reuses it, while the other overloads replace it
        /// with a new one each time.
        /// </summary>
        private EFile efile;
        /// <summary>
        /// True only after one of the overloads fed from the calendar starts a filing.
        /// MarkSubmissionSuccessful uses it to log to the calendar and to return home afterwards.
        /// </summary>
        private bool filingFromIntelegentCalendar;
        private Syvetix.TalreVia.MainPanelControls.History history;
        public Syvetix.TalreVia.MainPanelControls.Recent recent;
        private Forms forms;
        private AdPanel adPanel;
        #endregion
        #endregion

        #region AutomatedCenterStuff
        /// <summary>
        /// Asks Windows to start the file elevated through the "runas" verb. It returns true as
        /// soon as Process.Start accepts the request, without waiting for the new process, and
        /// false when Win32Exception is raised.
        /// </summary>
        private static bool RunElevated(string fileName)
        {
            ProcessStartInfo processInfo = new ProcessStartInfo();
            processInfo.Verb = "runas";
            processInfo.FileName = fileName;
            try
            {
                Logger.WriteToLog("Restarting as admin: " + fileName);
                Process.Start(processInfo);
                return true;
            }
            catch (System.ComponentModel.Win32Exception)
            {
                //Do nothing. Probably the user canceled the UAC window
            }
            return false;
        }

        /// <summary>
        /// Windows Forms needs the single-threaded apartment on the UI thread for COM-based
        /// features such as common dialogs and drag and drop.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
		{
            // A fresh id for each run of the program.
            TFCCommon.Common.AppGuid = Guid.NewGuid();

			DateTime dtStart = DateTime.Now;
            // Cleans the argument array before anything else reads it, so the logged and stored
            // arguments are already trimmed.
            args = TrimBadCharactersFromCompanyID(args);

            
            // Runs before logging starts: the log is opened in the same core folder that this
            // method tests, so a folder that cannot be written ends the run before the logger
            // tries to create a file there.
            CheckPermissions(args);
			Logger.StartLogging(GeneralProperties.GSCCorePath + "\\GSCenter.log");
			Syvetix.GSUtils.Logger.WriteToLog(string.Format("Logging GSC at version {0}", FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).FileVersion));
            try
            {
                // Both versions are read from the program's own folder; a missing file raises an
                // exception that is only logged.
                FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(Path.GetDirectoryName(Application.ExecutablePath) + "\\StandaloneFiler.dll");
                Logger.WriteToLog("SAF Version is: " + fvi.FileMajorPart + "." + fvi.FileMinorPart + "." + fvi.FileBuildPart + "." + fvi.FilePrivatePart);
                fvi = FileVersionInfo.GetVersionInfo(Path.GetDirectoryName(Application.ExecutablePath) + "\\GSUtils.dll");
                Logger.WriteToLog("GSUtils Version is: " + fvi.FileMajorPart + "." + fvi.FileMinorPart + "." + fvi.FileBuildPart + "." + fvi.FilePrivatePart);
            }
            catch (Exception ex)
            {
                Syvetix.GSUtils.Logger.WriteToLog(ex, "error while getting versions of dlls.");
            }
			try
			{
                // With the multi-server setting on, several copies may run side by side, so the
                // single-instance check is skipped.
                if (TFCSettings.MultiServer)
                {
                    Logger.WriteToLog("They have the multi-server setting turned on.  I'm not going to check for multiple instances.");
                }
                else
                {
                    // When EnsureSingleInstance reports true, this process returns at once without
                    // building a window.
                    if (VisualUtils.EnsureSingleInstance(true, TFCSettings.MultiServer))
                    {
                        return;
                    }
                }
			}
			catch (Exception ex)
			{
				Syvetix.GSUtils.Logger.WriteToLog(ex, "Error while looking for other processes");
			}
		    
		    // May rewrite the config's endpoint and end the process through Environment.Exit, so
		    // it runs before any window or service client exists.
		    EditAppConfigForQA(true);

            Logger.WriteToLog("Test without the gsservice call.");
            try
            {
                // A connectivity probe whose only effect is the logged result; any failure is
                // logged and startup goes on.
                GSClientSecurityCommon.GSSecureService.GSService testConnectionService = new GSClientSecurityCommon.GSSecureService.GSService("");
                Logger.WriteToLog(string.Format("Returned From Test GSService:{0}", testConnectionService.TestProofOfConcept()));
            }
            catch (Exception ex)
            {
                Logger.WriteToLog("Error calling new method in test service", ex);
            }

			try
			{
				// When ThemeBlock.set exists in the core folder, visual styles stay off whatever
				// the arguments say.
				string specThemeLog = GeneralProperties.GSCCorePath + "\\ThemeBlock.set";
				if (File.Exists(specThemeLog))
				{
                    Logger.WriteToLog("We have been blocked from showing XP Themes.");
					try
					{
						Logger.sw.Flush();
					}
					catch { }
				}
				else if (args.Length < 2 || !args[1].ToLower().StartsWith("t"))
				{
					if (!visualenabled)
					{
						visualenabled = true;
						Application.EnableVisualStyles();
						Application.DoEvents();
					}
				}
			}
			catch (Exception ex)
			{
                Syvetix.GSUtils.Logger.WriteToLog(ex, "Error while attempting to determine if we were in updatonly so that we could enablevisualstyles.");
            }
            // Logs how long Main took before the window is built.
            TimeSpan sfspan = DateTime.Now - dtStart;
            Logger.WriteToLog("Finished static Main() prior to starting visuals. Time: " + sfspan.ToString());
            try
			{
                // The constructor may set shutMeDown or end the process itself, so Application.Run
                // only runs for a fully built form.
                mf = new MainForm(args);
                if (!mf.shutMeDown){
                    Application.Run(mf);
                }
			}
			catch (Exception ex)
			{
				Syvetix.GSUtils.Logger.WriteToLog(ex, "Overall Error");
				// mf is null when the constructor itself threw, and no message box is shown in
				// update-only mode.
				if (mf != null && !mf.updateOnly)
				{
                    MessageBox.Show("A critical error has occured with the " + GSUtils.GeneralProperties.GlobalThemeInfo.CompanyName + " Center.  It must now close.", "Critical Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

        /// <summary>
        /// Only a six-element array is changed: "&amp;" and spaces are removed from element 2 in
        /// place, so "My Co&amp;1" becomes "MyCo1". The same array is returned.
        /// </summary>
        private static string[] TrimBadCharactersFromCompanyID(string[] args)
        {
            if (args.Length == 6) {
                args[2] = args[2].Replace("&", "").Replace(" ", "");
            }
            return args;
        }

        /// <summary>
        /// Flips the web-service endpoint written in TalreVia.exe.config. QA users at the office
        /// are moved onto the test-service address; everyone else is moved back onto the regular
        /// one. When a replacement happens the file is rewritten and the process exits, because
        /// .NET reads the app config once at start, so the new address only takes effect on the
        /// next run.
        /// </summary>
        public static void EditAppConfigForQA(bool showPopup)
        {
            // The QA branch runs only when both AtParks and QAUser are true; every other
            // combination takes the first branch.
            if (!GeneralProperties.AtParks || !TFCSettings.QAUser) {
                try {
                    Syvetix.GSUtils.Logger.WriteToLog("Trying to clean app config for non gs user in case it's bad.");
                    string configPath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "TalreVia.exe.config");
                    string configText = String.Empty;
                    using (StreamReader configStreamReader = new StreamReader(configPath)) {
                        configText = configStreamReader.ReadToEnd();
                    }
                    bool wasReplaced = false;
                    // ReplaceAStringToken searches a lowercased copy of the config, so a token
                    // only matches when it is written all in lowercase, as both tokens here are.
                    configText = ReplaceAStringToken(configText, "<endpoint address=\"https://www.syvetix.example/webservices/gstestservice/gsservice.asmx\"", "<endpoint address=\"https://www.syvetix.example/webservices/gsservice/gsservice.asmx\"", out wasReplaced);
                    if (wasReplaced) {
                        using (StreamWriter configStreamWriter = new StreamWriter(configPath, false)) {
                            configStreamWriter.Write(configText);
                        }
                        if (showPopup) {
                            MessageBox.Show("The Tax Filing Center has detected some changes and needs to shut down for them to take affect.", "Shutting down");
                        }
                        // Exits even when no popup was shown, so a silent caller also stops here.
                        Environment.Exit(0);
                    }
                }
                catch (Exception ex) {
                    Syvetix.GSUtils.Logger.WriteToLog("There was an exception in EditAppConfigForQA(): for non-GS user.", ex);
                }
            }
            else {
                try
                {
                    Syvetix.GSUtils.Logger.WriteToLog("Trying to update app config for gs qa user.");
                    string configPath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "TalreVia.exe.config");
                    string configText = String.Empty;
                    using (StreamReader configStreamReader = new StreamReader(configPath)) {
                        configText = configStreamReader.ReadToEnd();
                    }
                    bool wasReplaced = false;
                    Logger.WriteToLog(string.Format("Config String Length: {0}", configText.Length));
                    // The reverse of the replacement in the first branch: the regular address
                    // becomes the test-service address.
                    configText = ReplaceAStringToken(configText, "<endpoint address=\"https://www.syvetix.example/webservices/gsservice/gsservice.asmx\"", "<endpoint address=\"https://www.syvetix.example/webservices/gstestservice/gsservice.asmx\"", out wasReplaced);
                    Logger.WriteToLog("Replaced:" + wasReplaced);
                    if (wasReplaced) {
                        using (StreamWriter configStreamWriter = new StreamWriter(configPath, false)) {
                            configStreamWriter.Write(configText);
                        }
                        if (showPopup) {
                            // Shown only when the caller asks for a popup; Main always does.
                            MessageBox.Show("The Tax Filing Center has detected some QA User changes and needs to shut down for them to take affect.", "Shutting down");
                        }
                        Environment.Exit(0);
                    }
                }
                catch (Exception ex) {
                    Syvetix.GSUtils.Logger.WriteToLog("There was an exception in EditAppConfigForQA() for QAUser:", ex);
                }
            }
        }

        /// <summary>
        /// Replaces only the first match of checkToken, found case-insensitively, with
        /// replaceToken. The index comes from the lowercased copy and is applied to the original
        /// text, so the two must be the same length, which holds for the ASCII text used here.
        /// Worked example: "xAbCy" with "abc" and "Q" gives index 1, removing three characters
        /// leaves "xy", and inserting gives "xQy".
        /// </summary>
        private static string ReplaceAStringToken(string fromConfig, string checkToken, string replaceToken, out bool replaced)
        {
            replaced = false;
            // checkToken itself is not lowercased, so a token with capitals never matches.
            if (fromConfig.ToLower().Contains(checkToken))
            {
                Logger.WriteToLog("contains CheckToken");
                replaced = true;
                int index = fromConfig.ToLower().IndexOf(checkToken);
                Logger.WriteToLog("index of checkToken was " + index);
                fromConfig = fromConfig.Remove(index, checkToken.Length);
                fromConfig = fromConfig.Insert(index, replaceToken);
            }
            return fromConfig;
        }

        /// <summary>
        /// Proves that the core folder can be written by creating RightsTest.txt and deleting it
        /// again. Any exception counts as missing rights; the process then always exits, silently
        /// in update-only mode, and otherwise after a message whose OK button opens a help page
        /// filled with the package key, OS version, machine name and a new GUID.
        /// </summary>
        private static void CheckPermissions(string[] args)
        {
            bool wasError = false;
            try
            {
                string rightsTestPath = Path.Combine(GeneralProperties.GSCCorePath, "RightsTest.txt");
                // FileMode.Create overwrites a leftover test file from an earlier run instead of
                // failing on it.
                using (FileStream rightsTestStream = new FileStream(rightsTestPath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
                {
                    using (StreamWriter rightsTestStreamWriter = new StreamWriter(rightsTestStream))
                    {
                        rightsTestStreamWriter.AutoFlush = true;
                    }
                }
                File.Delete(rightsTestPath);
            }
            catch (Exception ex)
            {
                ex.ToString();
                wasError = true;

                // If we are running in automated mode, let's just die rather than telling the user.
                // We don't need the hassle and it'll probably confuse the task scheduler or something.
                if (args != null && args.Length > 1)
                {
                    // The same test the constructor uses: the second argument contains "true" in
                    // any case, such as "True".
                    bool updateOnly = (args[1].ToLower().IndexOf("true") != -1);
                    if (updateOnly)
                    {
                        Environment.Exit(0);
                    }
                }
            }
            if (wasError)
            {
                if (DialogResult.OK == MessageBox.Show("You have not been granted sufficient permissions to run the Tax Filing Center.  Click OK to view steps to resolve this problem.", "Insufficient Permissions", MessageBoxButtons.OK, MessageBoxIcon.Error))
                {
                    string APKey = string.Empty;
                    // For keys starting with "GP" this opens a database connection, so reaching
                    // the help page can fail on a broken connection as well.
                    APKey = GetAPKey(args);
                    Guid guid = new Guid();                    
                    string machineName = "";
                    try {
                        guid = Guid.NewGuid();
                        // The machine name is URL-encoded because it goes into a query string.
                        machineName = HttpUtility.UrlEncode(Environment.MachineName);
                    }
                    catch {
                    }
                    // The help page is opened through the iexplore executable with the package
                    // key, the OS platform and version, the machine name and the GUID as query
                    // values.
                    Process.Start("iexplore", string.Format("http://www.syvetix.example/TalreViaHelp/permissions.php?APID={0}?OSPLATFORM={1}?OSVERSIONMAJOR={2}?OSVERSIONMINOR={3}?MACHINENAME={4}?GUID={5}", APKey ?? "", Environment.OSVersion.Platform, Environment.OSVersion.Version.Major, Environment.OSVersion.Version.Minor, machineName, guid));
                }
                Environment.Exit(0);
            }
        }

        /// <summary>
        /// Returns args[0] as the key, or "" when there are no arguments. Only when the key starts
        /// with "GP" does it read elements 2 to 5 as login, password, catalog and server, connect,
        /// and replace the key with the version name read from the database, unless
        /// SqlUtils.IsFAKEGP says the connection is a fake one.
        /// </summary>
        private static string GetAPKey(string[] args)
        {
            string APKey = "";
            if (args != null && args.Length != 0)
            {
                APKey = args[0];
                if (APKey.StartsWith("GP"))
                {
                    string sqlLogin = args[2].Trim();
                    string sqlPass = args[3].Trim();
                    string catalog = args[4].Trim();
                    string server = args[5].Trim();
                    using (SqlConnection connection = GSUtils.GreatPlains.GetSqlConnection(sqlLogin, sqlPass, catalog, server))
                    {
                        if (!SqlUtils.IsFAKEGP(connection))
                        {
                            APKey = GetGPVersionStringFromDB(connection);
                        }
                    }
                }
                else
                {
                    return APKey;
                }
            }
            return APKey;
        }     

        /// <summary>
        /// Runs two queries against the package's system database. The first checks whether the
        /// DU000020 table has a PRODID column, and the second reads the major version of each
        /// product row joined to this company through SY01500. The result is a package key such as
        /// "GP10", built from the chosen version number.
        /// </summary>
        private static string GetGPVersionStringFromDB(SqlConnection con)
        {
            using (SqlCommand command = new SqlCommand("", con))
            {
                Logger.WriteToLog("About to try and see if they have a PRODID column in their DU000020 table.");
                // The system database name is spliced into the text because names cannot be bound
                // as parameters; only the company's database name goes in as @interID.
                command.CommandText = "select count(*) from " + GSUtils.GreatPlains.GetSystemDB(con.Database, con) + ".dbo.sysobjects so inner join " + GSUtils.GreatPlains.GetSystemDB(con.Database, con) + ".dbo.syscolumns sc on sc.id = so.id where so.name = 'DU000020' and sc.name = 'PRODID'";
                // count(*) comes back as an int, so a missing table or column yields 0 rather than
                // an error.
                int countIfContainsPRODID = (int)command.ExecuteScalar();
                Logger.WriteToLog("We needed to make sure their version of the DU000020 table had a PRODID column because if fluctuates in versions of GP.  The count from sysobjects returned " + countIfContainsPRODID);
                // PRODID is selected only when the column exists, which changes the column count
                // the reader sees.
                command.CommandText = "select ltrim(rtrim(versionMajor))"+ ((countIfContainsPRODID > 0) ? ", du.PRODID": "") +" from " + GSUtils.GreatPlains.GetSystemDB(con.Database, con) + ".dbo.DU000020 du inner join " + GSUtils.GreatPlains.GetSystemDB(con.Database, con) + ".dbo.SY01500 sy on sy.CMPANYID = du.companyID where sy.INTERID = @interID";
                command.Parameters.AddWithValue("@interID", con.Database);

                decimal highest;
                highest = 0;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        int prodID = -1;
                        // A second column exists only when PRODID was selected; without it every
                        // row keeps prodID -1 and takes part in the highest-value search.
                        if(reader.FieldCount > 1)
                        {
                            // PRODID is read as a smallint.
                            prodID = reader.GetInt16(1);
                        }
                        string val = reader.GetString(0);

                        decimal numval;
                        numval = 0;
                        // A version text that does not parse leaves numval at 0, so such a row can
                        // never win the highest-value search.
                        decimal.TryParse(val, out numval);

                        // The row with PRODID 0 is taken as is and ends the loop; otherwise the
                        // largest major version read wins. For rows 10 and 12 without PRODID,
                        // highest ends as 12.
                        if(prodID == 0)
                        {
                            highest = numval;
                            break;
                        }
                        else
                        {
                            if(numval > highest)
                            {
                                highest = numval;
                            }
                        }
                    }
                }

                Logger.WriteToLog("Got version as " + highest);

                // decimal.ToString keeps the scale that was parsed, so "10" gives "10" and "10.00"
                // gives "10.00".
                string result = highest.ToString();
                // Versions below 11 get the "GP" prefix, so 10 becomes "GP10". From 11 up the bare
                // number stays unless one of the prefix tests below replaces it.
                if (highest < 11)
                {
                    result = "GP" + result.Trim();
                }

                // The tests compare text prefixes, so "11.5" is caught here as well. A number such
                // as 13, which no test matches, is returned unprefixed.
                if (result.StartsWith("11"))//This is the new naming convention since 2013.  Because of foreign accelerators, 2011 == 2010
                {
                    result = "GP2010";
                }

                if (result.StartsWith("12"))//This is the new naming convention since 2013.
                {
                    result = "GP2013";
                }

                if (result.StartsWith("14"))//Dynamics GP2015
                {
                    result = "GP2015";
                }

                if (result.StartsWith("16"))//Dynamics GP2016
                {
                    result = "2016";
                }

                return result;
            }
        }
        #region Updating
        public class UpdateInfo
		{
			public string type;
			public string filename;
			public string fullpath;
		}
        #endregion

        #region Common methods.
        /// <summary>
        /// Builds the form for one run. It loads the standalone filer, settles the argument array
        /// (the login dialog, listener server, trimming), logs it, writes the config, finds and
        /// inits the core and filer, and then either runs the updater and stops, or builds the
        /// controls. Every failure sets shutMeDown and returns, so Main never runs a half-built
        /// form.
        /// </summary>
        public MainForm(string[] args)
		{
            // Pumps pending messages once before the heavy work starts, so earlier windows can
            // repaint.
            Application.DoEvents();

            try{
                Logger.WriteToLog("Loading Stand Alone Filer...");
                // Built before anything else; if it throws, the run stops here.
                standAloneFiler = new Syvetix.StandAloneFiler.StandAloneFiler();
            }catch(Exception ex){
                Logger.WriteToLog("Unable to initialize filer: "+ex.Message);
                shutMeDown=true;
                return;
            }
            Logger.WriteToLog("SAF Loaded");

            bool triedOne = false;
            try
            {
                // Without arguments the login dialog supplies them. Every branch below puts the
                // package key first, "False" (not update-only) second, and the connection fields
                // after them.
                if (args == null || args.Length == 0)
                {
                    Login lf = new Login();
                    lf.ShowDialog();
                    // A null connection string means the login dialog was cancelled.
                    if (lf.ConnectionString == null)
                    {
                        shutMeDown = true;
                        return;
                    }

                    ConnectionString = lf.ConnectionString;

                    // These keys only get a company-name dialog at the office, and the company
                    // name becomes a seventh argument.
                    if (lf.GSCKey.StartsWith("SOLOM") && GeneralProperties.AtParks)
                    {
                        LoginCompanyName comp = new LoginCompanyName(lf.ConnectionString);
                        comp.ShowDialog();
                        args = new string[] { lf.GSCKey, "False", lf.Server, lf.Catalog, lf.Username, lf.Password, comp.CompName };
                    }
                    else if (lf.GSCKey.StartsWith("DYNAX"))
                    {
                        AXCompanySelector acs = new AXCompanySelector(lf.ConnectionString);
                        acs.ShowDialog();
                        if(String.IsNullOrEmpty(acs.SelectedCompanyID) || String.IsNullOrEmpty(acs.Partition))
                        {
                            Logger.WriteToLog(String.Format("I don't have either a companyId or partition so I can't start the AX filer. CompanyID null or empty: {0}, Partition null or empty: {1}",String.IsNullOrEmpty(acs.SelectedCompanyID),String.IsNullOrEmpty(acs.Partition)));
                            MessageBox.Show("The required log in values were not found. Unable to start the Tax Filing Center. Please contact " + GSUtils.GeneralProperties.GlobalThemeInfo.SupportName + " if you continue to experience this issue", "Unable to Proceed", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            shutMeDown = true;
                            return;
                        }

                        args = new string[] { lf.GSCKey, "False", lf.Server, lf.Catalog, lf.Username, lf.Password, acs.SelectedCompanyID, acs.Partition };
                    }
                    else if (lf.IsFake)
                    {
                        args = new string[] { lf.GSCKey, "False", lf.Server, lf.Catalog, lf.Username, lf.Password, "FAKE" };
                    }
                    else
                    {
                        // The plain six-element form is the only one trimmed here, since
                        // TrimBadCharactersFromCompanyID only acts on exactly six elements.
                        args = new string[] { lf.GSCKey, "False", lf.Server, lf.Catalog, lf.Username, lf.Password };
                        args = TrimBadCharactersFromCompanyID(args);
                    }
                    Application.DoEvents();
                }
            }
            catch (Exception e)
            {
                Logger.WriteToLog(e, "Error showing login window.");
            }            

			DateTime dtl = DateTime.Now;

			Logger.WriteToLog("RegKey: " + TFCSettings.RegistrationKey);
			try
			{
                // Outside the office, two specific registration keys each set a fixed listener
                // server name.
                if (!GeneralProperties.AtParks)
                {
                    if (TFCSettings.RegistrationKey == "REGKEY_PLACEHOLDER_1")
                    {
                        TFCSettings.ListenerServerName = "sqlprimary.example\\DYNAMICSGP";
                        Logger.WriteToLog("Using ActiveServerListener based on Reg Key: " + TFCSettings.ListenerServerName);
                    }
                    if (TFCSettings.RegistrationKey == "REGKEY_PLACEHOLDER_2")
                    {
                        TFCSettings.ListenerServerName = "sqlalternate.example";
                        Logger.WriteToLog("Using ActiveServerListener based on Reg Key: " + TFCSettings.ListenerServerName);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.WriteToLog("Error occurred while updating server name to active listener.", ex);
            }

            // A listener server name, whether from settings or from the step above, replaces the
            // server argument when there are at least three arguments.
            if (!String.IsNullOrEmpty(TFCSettings.ListenerServerName) && args.Length > 2)
			{
                Logger.WriteToLog("Using Listener Server Name");
				args[2] = TFCSettings.ListenerServerName;
			}

            // One fixed server name in the server argument is swapped for another fixed name.
            if (args.Length > 2 && args[2] == "sqlsecondary.example\\DYNAMICSGP")
            {
                Logger.WriteToLog("Setting Servername for Contoso");
                args[2] = "sqlprimary.example\\DYNAMICSGP";
            }

			// Stores the final array, after every rewrite above, for later re-inits.
			argArray = args;
			foreach (string s in args)
			{
				argString += s + "~";
			}
			// Drops the trailing "~" added by the loop, so {"K","False"} ends as "K~False".
			argString = argString.Substring(0, argString.Length - 1);

            try
            {
                string safeLog = "";
                for (int x = 0; x < argString.Length; x++)
                {
                    char c = argString[x];
                    // Each character is XORed with its index before logging, so the log never
                    // holds the plain argument text. For example, "AB" is written as "AC": 'A' XOR
                    // 0 stays 'A', and 'B' (66) XOR 1 gives 67, 'C'.
                    safeLog += ((char)(c ^ x));
                }
                Syvetix.GSUtils.Logger.WriteToLog("argstring:\r\n" + safeLog);
            }
            catch (Exception ex)
            {
                Syvetix.GSUtils.Logger.WriteToLog(ex, "Error while logging args");
            }
			
			string idx = null;
			if (!triedOne)
			{
				idx = args[0].Trim();
			}

			// Update-only mode is on when the second argument contains "true" in any case.
			updateOnly = (args[1].ToLower().IndexOf("true") != -1);

            // Each test below overwrites the name, so a key that matches several tests ends with
            // the name of the last one; every match also turns the splash on.
            if(args[0].ToLower().Contains("sol"))
            {
                friendlyAccountingPackageName = "Microsoft Dynamics SL";
                shouldShowSplash = true;
            }

            if (args[0].ToLower().Contains("gp"))
            {
                friendlyAccountingPackageName = "Microsoft Dynamics GP";
                shouldShowSplash = true;
            }

            if (args[0].ToLower().Contains("dynax"))
            {
                friendlyAccountingPackageName = "Microsoft Dynamics AX";
                shouldShowSplash = true;
            }

            if (args[0].ToLower() == "eempact")
            {
                friendlyAccountingPackageName = "Bond eEmpACT Express";
                shouldShowSplash = true;
            }

            if (args[0].ToLower() == "adapt")
            {
                friendlyAccountingPackageName = "Bond AdaptSuite";
                shouldShowSplash = true;
            }

			Logger.WriteToLog("ID is: " + idx);
			Logger.WriteToLog("UpdateOnly is " + updateOnly.ToString());

			// Writes the app config before the modules are loaded, and reports a failure with a
			// warning unless in update-only mode.
			writeConfig();

			// Fills the static modCenterCore and modFilingWizard from the DLLs beside the program,
			// matched on the trimmed first argument.
			LoadComponents(idx);
			// The log is flushed before the message box, so the reason is on disk even if the user
			// ends the process.
			if (modCenterCore == null)
			{
				Logger.WriteToLog("The center core was null.  shutting down");
				try
				{
					Logger.sw.Flush();
				}
				catch { }
				if (!updateOnly)
				{
                    MessageBox.Show("This version of the " + GSUtils.GeneralProperties.GlobalThemeInfo.CompanyName + " Center was not installed properly or is corrupt.  No core module for " + idx + " could be found.", "Core is Corrupt", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
                shutMeDown = true;
				return;
			}
            Logger.WriteToLog("Finished loading components. Center Core was " + modCenterCore.ID);
			try
			{
				Logger.sw.Flush();
			}
			catch{}
            try
            {
                Logger.WriteToLog("Initing Center Core");
                // The core is inited before the filer, both with the same final arguments. Each
                // exception type gets its own message (suppressed in update-only mode) and stops
                // the run.
                modCenterCore.Init(args);
                if (modFilingWizard != null)
                {
                    Logger.WriteToLog("Initing Filing Wizard");
                    modFilingWizard.Init(args);
                }
            }
            catch (VersionNotFoundException ex)
            {
                Logger.WriteToLog(ex, "version after core init");
                if (!updateOnly)
                {
                    MessageBox.Show("A version mismatch has occurred.  Please contact " + GSUtils.GeneralProperties.GlobalThemeInfo.SupportName + ".  The " + GSUtils.GeneralProperties.GlobalThemeInfo.ProductName + " can not continue.", "Versioning Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                shutMeDown = true;
                return;
            }
            catch (System.Security.SecurityException ex)
            {
                Logger.WriteToLog(ex, "security after core init");
                if (!updateOnly)
                {
                    MessageBox.Show(ex.Message, "Authorization Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                shutMeDown = true;
                return;
            }
            catch (System.Data.SqlTypes.SqlTypeException ex)
            {
                Logger.WriteToLog(ex, "data after core init");
                if (!updateOnly)
                {
                    MessageBox.Show(ex.Message, "Connection Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                shutMeDown = true;
                return;
            }
            catch (Exception ex)
            {
                Logger.WriteToLog(ex, "generic after core init");
                if (!updateOnly)
                {
                    // Cores whose id starts with "GP", or is "SBM", get an OK/Cancel box whose OK
                    // opens a page on connection problems.
                    if (modCenterCore != null && (modCenterCore.ID.StartsWith("GP") || modCenterCore.ID == "SBM"))
                    {
                        DialogResult res = MessageBox.Show("A fatal error has occurred while initializing the " + GSUtils.GeneralProperties.GlobalThemeInfo.CompanyName + " Center.\nPlease click OK to view common causes for your connection issues.", "Initialization Error", MessageBoxButtons.OKCancel, MessageBoxIcon.Error); ;
                        if (res == DialogResult.OK)
                        {
                            Process.Start("https://www.syvetix.example/support/GPConnectionIssues.php");
                        }
                    }
                    else
                    {
                        MessageBox.Show("A fatal error has occurred while initializing the " + GSUtils.GeneralProperties.GlobalThemeInfo.CompanyName + " Center.", "Initialization Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                shutMeDown = true;
                return;
            }

            // If we don't have a components info xml file, we should generate one from the registry.  This case should only get hit if we haven't
            // run the updater since v5 went out the door.  It also should only get hit once.
            if (!System.IO.File.Exists(GeneralProperties.GSCCorePath + "\\ComponentsInfo.xml"))
            {
                try
                {
                    RegistryKey compKeys = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Syvetix\\TalreVia\\Components");
                    if (compKeys == null)
                    {
                        GSUtils.Logger.WriteToLog("No Components installed.");
                    }
                    else
                    {
                        if (compKeys.GetSubKeyNames().Length > 0)
                        {
                            // Only the first component subkey's Path, UpdateKey, Name and Version
                            // are written to the file.
                            string name = compKeys.GetSubKeyNames()[0];
                            RegistryKey subOne = compKeys.OpenSubKey(name);
                            string path = subOne.GetValue("Path").ToString();
                            string updatekey = subOne.GetValue("UpdateKey").ToString();
                            string compName = subOne.GetValue("Name").ToString();
                            string version = subOne.GetValue("Version").ToString();
                            GeneralProperties.SaveComponentsInfoXml(GeneralProperties.GSCCorePath + "\\ComponentsInfo.xml", path, updatekey, compName, version);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.WriteToLog(ex, "Unable to update get component information from the registry");
                }
            }

            shutMeDown = false;
			// Update-only mode never shows the window. It checks whether updates are allowed, runs
			// UpdateThread on this thread, runs UpdatePro when UpdateThread asked for it, and then
			// sets shutMeDown so that Main skips Application.Run.
			if (updateOnly)
			{
				this.Visible = false;
				if (AllowUpdates())
				{
					UpdateThread(this);
					if (updateOnClose)
					{
						UpdatesAvailable.RunUpdatePro(false, argString);
					}
				}
                shutMeDown = true;
                return;
			}
			// The controls are only built on the interactive path, after the modules inited
			// successfully.
			InitializeComponent();
            CreateHandle(); // Mono runs Load inside the window's creation when it is shown, before it takes this as the window's thread: the loading work's Invokes from the splash's worker then ran on the worker
			
            // Needs argString, which is set above, to build the Settings object.
            LoadFirstTimeSettings();
            DateTime dtp = DateTime.Now;
		}

        /// <summary>
        /// Reads the stored settings the window needs before Load runs. firstTime is taken from
        /// TFCSettings before the Settings object is built, the archive cut-off is copied to the
        /// standalone filer's static field, and a proxy is installed only when the proxy box is
        /// checked.
        /// </summary>
        private void LoadFirstTimeSettings()
        {
            firstTime = !TFCSettings.HasCommonSettings;
            Syvetix.StandAloneFiler.StandAloneFiler.ArchiveCutOff = TFCSettings.ArchiveCutOff;
            settings = new Settings(argString);
            if (settings.useproxy.Checked)
            {
                LoadProxy();
            }
        }
        #endregion
        #region Event Handlers
        #region Load handlers
        /// <summary>
        /// Runs DoLoadingWork either under the splash, which shows progress and may return Abort,
        /// or inline, then closes when loading flagged a failure. After the splash, the window is
        /// centred on the splash's centre, clamped at 0: a splash at left 100 with width 400 has
        /// centre 300, and 300 minus half of 765 is negative, so X becomes 0.
        /// </summary>
        private void MainForm_Load(object sender, System.EventArgs e)
        {
	        DateTime dtStart = DateTime.Now;
            DateTime dtDebug = DateTime.Now;
            Cursor = Cursors.WaitCursor;

            try
            {
                if (shouldShowSplash)
                {
                    // The splash receives DoLoadingWork and runs it while it is showing;
                    // UpdateLoadingStatus reaches it through the caller argument.
                    GSCSplash splash = new GSCSplash(friendlyAccountingPackageName, DoLoadingWork);
                    if (splash.ShowDialog() == DialogResult.Abort)
                        closeMainForm = true;
                    if (closeMainForm)
                    {
                        Close();
                        return;
                    }
                    Point cent = new Point(splash.Left + (splash.Width / 2), splash.Top + (splash.Height / 2));
                    cent.X = Math.Max(0, cent.X - (this.Width / 2));
                    cent.Y = Math.Max(0, cent.Y - (this.Height / 2));
                    this.Location = cent;
                }
                else
                {
                    DoLoadingWork(this);
                    if (closeMainForm)
                    {
                        Close();
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.WriteToLog("Erorr while doing loading work. showed splash? " + shouldShowSplash, ex);
                try
                {
                    Application.Exit();
                }
                catch { }
                try
                {
                    Close();
                }
                catch { }
                return;
            }

            #region Load GSCTutorial
            // The tutorial appears when the settings are new or the recorded install date is after
            // a fixed cut-off, and only while SkipIntro is off.
            if (firstTime || TFCSettings.InstallDate > new DateTime(2005, 10, 1))
            {
                if (!TFCSettings.SkipIntro)
                {
                    gscTutorial = new GSCTutorial();
                    gscTutorial.Show();
                    gscTutorial.TopMost = true;
                    gscTutorial.BringToFront();
                }
            }
            #endregion
            Cursor = Cursors.Default;
            Application.DoEvents();
        }

        /// <summary>
        /// Logs how long the previous status took, records the new one with its start time, and
        /// passes the text to the splash only when the caller is a GSCSplash. The inline path
        /// passes the form itself, so its statuses are only logged.
        /// </summary>
        private void UpdateLoadingStatus(Form loadingCaller, string newStatus)
        {
            if(oldStatus!=null)
            {
                TimeSpan timeSpent = DateTime.Now - dtLastLoadingStatusStarted;

                Logger.WriteToLog(oldStatus + " took " + timeSpent.TotalMilliseconds + "ms");
            }

            oldStatus = newStatus;
            dtLastLoadingStatusStarted = DateTime.Now;

            Logger.WriteToLog("Update to loading status: "+newStatus);

            GSCSplash splasher = loadingCaller as GSCSplash;
            if (splasher != null)
            {
                splasher.SetStatus(newStatus);
            }
        }

        public delegate void DoLoadingWorkDelegate(Form caller);
        /// <summary>
        /// The loading steps in their needed order. The registration must resolve first, because
        /// the deadline trackers, the update check, SetRegistration and the ads all read regInfo.
        /// The deadline container must exist before GoToHomeScreen shows it, and the theme must run
        /// before LoadCustomPanel reads showWeather. Work that may run on the splash's thread
        /// reaches the controls through Invoke.
        /// </summary>
        private void DoLoadingWork(Form caller)
        {
            DateTime dtStart = DateTime.Now;

            #region Start Services & Help Delegates
            UpdateLoadingStatus(caller, "Loading help library...");
            helpDelegate = new ShowHelpDelegate(ShowHelp);
            #endregion

            UpdateLoadingStatus(caller, "Validating registration...");
            #region Load Registration Information
            try
            {
                // Resolves regInfo; exceptions are only logged here, and the null check below
                // decides whether loading goes on.
                DoSettingsSecurityCheck();
            }
            catch (FaultException fax)
            {
                Logger.WriteToLog("Fault Exception while trying to get reg info...", fax);
            }
            catch (Exception ex)
            {
                Logger.WriteToLog("Generic Exception while trying to get reg info...", ex);
            }
            // Without a registration nothing else can load, so MainForm_Load is told to close.
            if (this.regInfo == null)
            {
                this.closeMainForm = true;
                return;
            }
            #endregion

            #region Initialize Tax Calendar Deadlines

            if (modFilingWizard is IFilingWizard6)
            {
                Logger.WriteToLog("SupportsPayrollViewer:" + (modFilingWizard as IFilingWizard6).SupportsPayrollViewer.ToString());
            }
            // Deadline tracking is set up only when the filer implements IFilingWizard6 and says
            // it supports a payroll viewer.
            if (modFilingWizard is IFilingWizard6 && (modFilingWizard as IFilingWizard6).SupportsPayrollViewer)
            {
                UpdateLoadingStatus(caller, "Retrieving Tax Calendar Items...");

                try
                {
                    SetAvailableDeadlineTypes();

                    DateTime dtDebug = DateTime.Now;
                    // Created before the refresh thread starts, so RefreshDeadlinesThreaded always
                    // finds the tracker set.
                    this.deadlineTrackerInfo = new CloudDeadlineTrackerInfo(this.regInfo.ParentCompanyID, this.regInfo.TheirID);
                    TimeSpan ts = DateTime.Now - dtDebug;
                    Thread refreshDeadlines = new Thread(RefreshDeadlinesThreaded);
                    refreshDeadlines.Start();
                }
                catch (FaultException fax)
                {
                    Logger.WriteToLog(string.Format("There was a fault exception trying to load deadline calculator fault code: {0}... inner exception details: {1}", fax.Code, fax.InnerException), fax);
                }
                catch (Exception ex)
                {
                    string innerExceptionDetails = (ex.InnerException == null ? "" : ex.InnerException.ToString());
                    Logger.WriteToLog("There was an error getting tax calendar information, inner exception details: " + innerExceptionDetails + "\r\n\r\n", ex);
                }
            }
            #endregion

            #region Load Home Screen
            UpdateLoadingStatus(caller, "Loading Homescreen...");
            // Goes through the static mf, which Main assigned before Application.Run, so it
            // targets this form and shows the deadlines panel.
            GoToHomeScreen();
            #endregion

            UpdateLoadingStatus(caller, "Checking for Product Updates...");
            #region Initialize Updates
            // Cleared so that UpdateThread runs the updater visibly and shows its dialogs.
            updateOnly = false;
            // The update check runs on its own thread and shows its dialogs through Invoke.
            Thread t = new Thread(CheckForAndRunUpdatesThreaded);
            t.Start();
            #endregion

            UpdateLoadingStatus(caller, "Theming Interface...");
            #region Do Theming
            DoThemeing();
            #endregion

            UpdateLoadingStatus(caller, "Applying Registration to Modules...");
            #region Set Registration to Filing Wizard and core Utilities
            try
            {
                // The core gets the registration before the filer; a failure shows an error and
                // closes the form.
                modCenterCore.SetRegistration(regInfo);
                Logger.WriteToLog("Data directory: " + TFCSettings.DataDirectory);
                if (modFilingWizard != null)
                {
                    modFilingWizard.SetRegistration(this.regInfo);
                }
            }
            catch (Exception ex)
            {
                Logger.WriteToLog(ex, "SetRegistration failed.");
                ShowError("A critical error occurred while attempting to set your registration privileges.  Please try again and, if the problem persists, contact " + GSUtils.GeneralProperties.GlobalThemeInfo.SupportName + ".", "Registration Problem");
                this.Close();
                return;
            }
            #endregion

            UpdateLoadingStatus(caller, "Adding additional Panels...");
            #region Load Custom Panel
            // LoadCustomPanel adds controls, so it runs on the UI thread through Invoke.
            Invoke((MethodInvoker)delegate {
                LoadCustomPanel();
            });
            
            // adPanel is set inside LoadCustomPanel's LoadAds; it is null when creating the panel
            // failed, and then no ads are fetched.
            if (adPanel != null)
            {
                Thread loadAds = new Thread(delegate()
                {
                    adPanel.LoadAdsThreaded(this.regInfo.ParentCompanyID);
                });
                loadAds.Start();
            }

            #endregion

            UpdateLoadingStatus(caller, "Loading Recent Tax Changes...");
            #region Start Recent Object Creation
            LoadRecentInBackground();
            #endregion

            UpdateLoadingStatus(caller, "Done Loading.");

            TimeSpan tsFinal = DateTime.Now - dtStart;
            Logger.WriteToLog("Finished MainForm_Load() Time: " + tsFinal.ToString());

            // Asks the messenger service whether this parent company should only see the forms
            // feature; the reply is text that is parsed as a bool.
            string serverResult = GSC.Messenger.Manager.GSAPIMessenger.GetResult(regInfo.ParentCompanyID, string.Format("gsc/getisyefonlyparentcompanyid/{0}", regInfo.ParentCompanyID));

            bool containsTaxService = false;
            // Only a parseable "true" hides the other shortcuts and opens the forms panel on the
            // buttons' thread; any other reply leaves the full menu.
            if (bool.TryParse(serverResult, out containsTaxService) && containsTaxService)
            {
                shortForms.Invoke((Action)delegate
                {
                    shortDeadlines.Visible = false;
                    shortEFile.Visible = false;
                    shortHistory.Visible = false;
                    shortRecent.Visible = false;
                    shortForms.IsSelected = true;
                    shortForms_Click(null, null);
                });
            }
        }
        #endregion
        #region Load Proxy
        private void LoadProxy()
        {
            Logger.WriteToLog("checking to see if we need to load a proxy.");
            if (settings.useproxy.Checked)
            {
                Logger.WriteToLog("I have to load a proxy.");
                // With the box checked but no address nothing changes, so an earlier proxy stays
                // in place.
                if (settings.txtadd.Text != string.Empty)
                {
                    try
                    {
                        WebProxy proxy = new WebProxy("http://" + settings.txtadd.Text + ":" + settings.txtport.Text + "/" + settings.txtPost.Text, true);
                        if (settings.txtuser.Text != "" && settings.txtPass.Text != "")
                        {
                            NetworkCredential netcred = null;
                            if (settings.txtDomain.Text.Trim() != "")
                                netcred = new NetworkCredential(settings.txtuser.Text, settings.txtPass.Text, settings.txtDomain.Text);
                            else
                                netcred = new NetworkCredential(settings.txtuser.Text, settings.txtPass.Text);
                            proxy.Credentials = netcred;
                        }

                        // The original default is saved only once, so switching between custom
                        // proxies never overwrites it.
                        if (proxback == null)
                        {
                            proxback = WebRequest.DefaultWebProxy;
                        }

                        WebRequest.DefaultWebProxy = proxy;
                    }
                    catch (Exception ex)
                    {
                        Logger.WriteToLog(ex, "Error loading proxy");
                        MessageBox.Show("Your web proxy could not be established.");
                    }
                }
            }
            else
            {
                Logger.WriteToLog("No proxy will be loaded.");
                // Turning the proxy off only restores something when a custom proxy was installed
                // earlier in this run.
                if (proxback != null)
                {
                    Logger.WriteToLog("Restoring a backup of the old proxy information.");
                    WebRequest.DefaultWebProxy = proxback;
                }
            }
        }
        #endregion

        #region LoadComponents
        /// <summary>
        /// Scans the program folder for DLLs whose file names start with "mod" or "gp", skipping a
        /// few known helper libraries. Every type in each one that implements ICenterCore or
        /// IFilingWizard is instantiated and asked whether it supports the package id. The first
        /// match fills each static slot, and the order follows Directory.GetFiles. A type
        /// implementing both interfaces can fill both slots, as two separate instances.
        /// </summary>
        private void LoadComponents(string dllid)
        {
            string dir = Path.GetDirectoryName(Application.ExecutablePath);

            Logger.WriteToLog("Looking for core module in: " + dir);

            foreach (string checkfile in Directory.GetFiles(dir, "*.dll"))
            {
                if (Path.GetFileName(checkfile).ToLower().StartsWith("mod") || Path.GetFileName(checkfile).ToLower().StartsWith("gp"))
                {
                    if (Path.GetFileName(checkfile).ToLower()=="gpcontrols.dll")
                    {
                        continue;
                    }
                    // This test looks at the whole path, not just the file name, so a folder name
                    // containing "epay" also skips the file.
                    if (checkfile.ToLower().Contains("epay"))
                    {
                        checkfile.ToString();
                        continue;
                    }
                    if (checkfile.ToLower().IndexOf("gpconnnet.dll") != -1 || checkfile.ToLower().IndexOf("gpcrypto") != -1 || checkfile.ToLower().Contains("crystal"))
                    {
                        continue;
                    }

                    DateTime standold = DateTime.MinValue;
                    if (File.Exists("modStandalone.dll"))
                    {
                        standold = File.GetLastWriteTime("modStandalone.dll");
                    }

                    Logger.WriteToLog("Checking for modules in " + checkfile);
                    Type[] types;

                    try
                    {
                        // LoadFrom loads the DLL into the process for good; GetTypes fails for the
                        // whole file when any type cannot be loaded, which the
                        // ReflectionTypeLoadException handler below reports.
                        types = System.Reflection.Assembly.LoadFrom(checkfile).GetTypes();
                        foreach (Type checktype in types)
                        {
                            try
                            {
                                #region Check for Core Module
                                if (modCenterCore == null)
                                {
                                    // The interface is matched by its full name, ignoring case,
                                    // rather than by type identity.
                                    if (checktype.GetInterface(typeof(ICenterCore).FullName, true) != null)
                                    {
                                        // Each candidate is constructed before it is asked, so its
                                        // constructor runs even when it then turns out not to
                                        // support the package; a constructor failure is logged and
                                        // the scan goes on with the next type.
                                        ICenterCore core = (ICenterCore)Activator.CreateInstance(checktype);
                                        if (core.SupportsPackage(dllid))
                                        {
                                            modCenterCore = core;
                                            Logger.WriteToLog("Loaded Core Component: " + modCenterCore.ID + " from " + checkfile);
                                        }
                                    }
                                }
                                #endregion

                                #region Check for Filing Wizard
                                if (modFilingWizard == null)
                                {
                                    if (checktype.GetInterface(typeof(IFilingWizard).FullName, true) != null)
                                    {
                                        IFilingWizard filer = (IFilingWizard)Activator.CreateInstance(checktype);
                                        if (filer.SupportsPackage(dllid))
                                        {
                                            modFilingWizard = filer;
                                            Logger.WriteToLog("Loaded Filing Component: " + modFilingWizard.ID + " from " + checkfile);
                                        }
                                    }
                                }
                                #endregion
                            }
                            catch (Exception ex)
                            {
                                Logger.WriteToLog(ex, "Error while trying to load up a specific type (" + checktype.ToString() + ")");
                            }
                        }
                    }
                    catch (System.Reflection.ReflectionTypeLoadException rtle)
                    {
                        string LoaderExceptionsString = "";
                        if (rtle.LoaderExceptions != null)
                        {
                            foreach (Exception lEx in rtle.LoaderExceptions)
                            {
                                LoaderExceptionsString += "\r\n\r\n" + lEx.ToString();    
                            }
                        }
                        Logger.WriteToLog(rtle, "There was a problem loading types for the modules in " + checkfile + ".  LoaderExceptions: " + LoaderExceptionsString);

                    }
                    catch (Exception ex)
                    {
                        Logger.WriteToLog(ex, "There was a problem Trying to load up the modules in " + checkfile);
                    }
                }
            }
        }
        #endregion
        #endregion
        #region Updates
		public delegate void NeedsDotNetUpgradeDelegate(int updateBlock, string textForUpdateScreen, string directLink);

        /// <summary>
        /// Runs on a background thread during loading. TFCSettings.BlockTFCUpdates skips
        /// everything. Otherwise the service returns a level (0 allow, 1 warn, 2 block): above 0
        /// the upgrade notice is shown on the UI thread, 2 stops, and any other level queues
        /// UpdateThread on the thread pool. When the check itself fails, the update is queued
        /// anyway.
        /// </summary>
        public void CheckForAndRunUpdatesThreaded()
        {
            try
            {
                if (TFCSettings.BlockTFCUpdates)
                {
                    return;
                }
                Logger.WriteToLog("Checking to see if updater can be run.");
                string DotNetVersion = VoyeurUtils.LatestDotNet;

                string message;
                string directLink;
                int updateBlock = oldGsService.GetUpdateBlockingLevel2(out message, out directLink, regInfo.ParentCompanyID, DotNetVersion);
                Logger.WriteToLog(String.Format("Update level was {0} (0: allow, 1: warn, 2: block)", updateBlock));
                if (updateBlock > 0)
                {
                    // DotNetUpgrade is a window, so it is created and shown on the UI thread
                    // through Invoke.
                    Invoke(new NeedsDotNetUpgradeDelegate(NeedsDotNetUpgrade), new object[] { updateBlock, message, directLink });
                    Logger.WriteToLog("Update block came back non-null. Going to have to show the update message: " + updateBlock);
                }
                if (updateBlock == 2)
                {
                    Logger.WriteToLog("Abandining updates process because they're not allowed to receive any.");
                    return;
                }
                ThreadPool.QueueUserWorkItem(new WaitCallback(UpdateThread), this);
            }
            catch (Exception ex)
            {
                Logger.WriteToLog(ex, "Error while trying to see if updater should be run... going to run");
                ThreadPool.QueueUserWorkItem(new WaitCallback(UpdateThread), this);
            }
        }

		/// <summary>
		/// Shows the upgrade notice without waiting for it to close.
		/// </summary>
		public void NeedsDotNetUpgrade(int updateBlock, string textForUpdateScreen, string directLink)
		{
			DotNetUpgrade du = new DotNetUpgrade(updateBlock, textForUpdateScreen, directLink);
			du.Show();
		}

		/// <summary>
		/// The synchronous version of the block check, used by the update-only path in the
		/// constructor. It returns false only for block level 2; an error in the check lets updates
		/// run.
		/// </summary>
		public bool AllowUpdates()
		{
			#region Check for update blocking
			DateTime dtStart = DateTime.Now;
			try
			{
				Logger.WriteToLog("Checking to see if updater can be run.");
				string DotNetVersion = VoyeurUtils.LatestDotNet;
				string message;
				string directLink;
                int updateBlock = oldGsService.GetUpdateBlockingLevel2(out message, out directLink, regInfo.ParentCompanyID, DotNetVersion);
                Logger.WriteToLog(String.Format("Update level was {0} (0: allow, 1: warn, 2: block)", updateBlock));
                if (updateBlock > 0)
				{
					Logger.WriteToLog("Update block came back non-null. Going to have to show the update message: " + updateBlock);
					DotNetUpgrade du = new DotNetUpgrade(updateBlock, message, directLink);
					du.Show();
				}
				if (updateBlock == 2)
				{
					Logger.WriteToLog("Abandining updates process because they're not allowed to receive any.");
					return false;
				}
			}
			catch (Exception ex)
			{
				Logger.WriteToLog(ex, "Error while trying to see if updater should be run... going to run");
			}
			TimeSpan glorp = DateTime.Now - dtStart;
            Logger.WriteToLog("Figured out if we could run the updater. Time: " + glorp.ToString());
			#endregion Check for update blocking

			return true;
		}

		/// <summary>
		/// Tries the newer standalone updater first and falls back to the classic in-program
		/// updater when it is missing, unusable or throws. The argument is the form, used to show
		/// dialogs on the UI thread. It sets updateOnClose when downloaded updates should be
		/// applied by UpdatePro later.
		/// </summary>
		private void UpdateThread(object form1)
		{
			#region new greenshasdes updater
			try
			{
				Logger.WriteToLog("Will be trying to run the (new) Syvetix Updater to check for updates.");

				try
				{
					// When no updater path is registered but the updater exists in a fixed install
					// folder, that folder is written to the registry; any failure here is ignored.
					if (GSUtils.GeneralProperties.SyvetixUpdaterPath == null || !File.Exists(GSUtils.GeneralProperties.SyvetixUpdaterPathAndFile))
					{
						if (File.Exists(@"c:\program files\syvetix software\syvetix updater\syvetixupdater.exe"))
						{
							RegistryKey rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Syvetix", true);
							rk.SetValue("UpdaterPath", @"c:\program files\syvetix software\syvetix updater");
						}
					}
				}
				catch { }

                // Only cores implementing ICenterCore2 can name the database the updater must
                // update, so any other core falls through to the classic updater.
                ICenterCore2 core2 = modCenterCore as ICenterCore2;
                if (core2 == null && modCenterCore != null)
                {
                    Logger.WriteToLog("The center core module (" + modCenterCore.ID + ") does not derive from ICenterCore2 and therefore we can't use the real updater.");
                }

                if (GSUtils.GeneralProperties.SyvetixUpdaterPath != null && File.Exists(GSUtils.GeneralProperties.SyvetixUpdaterPathAndFile) && core2 != null)
				{
					#region Find Core Module DB Name
					string databaseName, databaseType;
					core2.GetDatabaseInformationForUpdates(out databaseName, out databaseType);
					#endregion

                    // The Hashtable removes duplicates, so a core and a filer that share an update
                    // key send it once.
                    Hashtable updateKeys = new Hashtable();
					updateKeys[modCenterCore.UpdateKey] = true;
					if (modFilingWizard != null)
					{
						updateKeys[modFilingWizard.UpdateKey] = true;
					}
                    
                    ArrayList args = new ArrayList(updateKeys.Keys);
                    // QA users receive internal updates; everyone else gets the standard channel.
                    args.Add("UpdateMode:" + ((TFCSettings.QAUser) ? "Internal" : "Standard"));
                    args.Add(String.Format("PCID:{0}",regInfo.ParentCompanyID));
                    Logger.WriteToLog("Running GSU");
                    // Hidden in update-only mode, visible otherwise. Returning here means the
                    // classic updater does not run once the new one was started.
                    GSUtils.GeneralProperties.RunUpdater("GSC", (updateOnly)? GSUtils.SilentModes.Hidden:GSUtils.SilentModes.NotSilent, databaseName, databaseType, (string[])args.ToArray(typeof(string)));
					return;
				}
			}
			catch (Exception ex)
			{
				Logger.WriteToLog(ex, "Error while attempting to use the Syvetix Updater to update.  Will try the classic updater next.");
			}
			#endregion

			#region classic updater
			try
			{
				Logger.WriteToLog("Will be running the (old) Tax Filing Center Updater to check for updates.");
				// In update-only mode, UpdateHistoryCollection.ShouldICheck for the "GSCold" key
				// decides whether a silent check runs at all.
				if (updateOnly && !GSUtils.Transmit.UpdateHistoryCollection.ShouldICheck("GSCold", 36))
				{
					Logger.WriteToLog("I'm not going to check for silent updates again; we've just done this recently.");
					return;
				}

				MainForm parent = (MainForm)form1;
				string path = GeneralProperties.GSCCorePath;
				// Reset before the check so a stale request from an earlier run of this method
				// cannot cause an UpdatePro run.
				updateOnClose = false;

				string compKeys = null;
				GSUtils.Transmit.FileInfoRequestCollection col2 = new GSUtils.Transmit.FileInfoRequestCollection();
				// Files are requested for the core folder's base key, the core's and the filer's
				// update keys, and each component listed in the registry.
				col2.AddFileRequest(GeneralProperties.GSCCorePath, "TalreVia\\Core");
				col2.AddFileRequest(GeneralProperties.GSCCorePath, modCenterCore.UpdateKey);
				col2.AddFileRequest(GeneralProperties.GSCCorePath, modFilingWizard.UpdateKey);
				try
				{
					RegistryKey subKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Syvetix\\TalreVia\\Components");
					if (subKey == null)
					{
						GSUtils.Logger.WriteToLog("No Components installed.");
					}
					else
					{
						string[] compKeyNames = subKey.GetSubKeyNames();
						foreach (string name in compKeyNames)
						{
							// Keeps the name of the component being read so the error log below
							// can name it.
							compKeys = name;
							RegistryKey subOne = subKey.OpenSubKey(name);
							string path2 = subOne.GetValue("Path").ToString();
							string updatekey = subOne.GetValue("UpdateKey").ToString();

							col2.AddFileRequest(path2, "TalreVia\\" + updatekey);
						}
					}
				}
				catch (Exception ex)
				{
					GSUtils.Logger.WriteToLog(ex, "Unable to update a component.  Was trying to update "+compKeys);
				}

                // Asks the server which of the requested files need updating for this company.
                GSUtils.UpdateCollection col3 = GSUtils.Transmit.GetNeededUpdates2(col2, modCenterCore.CompanyID);
				if (col3.Count == 0)
				{
					return;
				}

				// Updates that are all transparent are downloaded without asking, and UpdatePro
				// applies them when the window closes, or at once on the update-only path.
				if (col3.AllUpdatesTransparent)
				{
					Logger.WriteToLog("Starting Transparent Update Process");
					UpdatesAvailable ua3 = new UpdatesAvailable(col3, col3.HasSQL);
					ua3.GetUpdates();
					Logger.WriteToLog("Transparent Update(s) have been downloaded, update thread aborting");
					updateOnClose = true;
					return;
				}

				// Updates that need the user cannot be offered in silent mode, so nothing is
				// downloaded.
				if (updateOnly)
				{
					Logger.WriteToLog("Major updates were available and can not be updated in silent mode.");
					return;
				}

				UpdatesAvailable ua = new UpdatesAvailable(col3, col3.HasSQL);
				ua.TopMost = true;
				// The dialog is shown on the UI thread through Invoke, and this worker waits until
				// the user closes it.
				parent.Invoke(new ShowDialogDelegate(ua.ShowDialog));
				if (ua.needrestart)
				{
					VisualUtils.ShowInfo("In order to finish the update process, the " + GSUtils.GeneralProperties.GlobalThemeInfo.CompanyName + " Center will now restart itself.  Depending on how many files were updated, the " + GSUtils.GeneralProperties.GlobalThemeInfo.CompanyName + " Center may take up to a minute before it restarts.", "Updates Successful");
					Logger.WriteToLog("Attempting to run update pro, close down, and have UP restart us.");
					// UpdatePro is asked to restart the program with the same arguments after the
					// form closes.
					UpdatesAvailable.RunUpdatePro(true, argString);
					Close();
				}
				// Updates that need the package restarted are applied by UpdatePro when the window
				// closes.
				if (ua.packagerestart)
				{
					updateOnClose = true;
				}
			}
			catch (Exception ex)
			{
				ex.ToString();
			}
			#endregion
		}

		/// <summary>
		/// Lets a worker thread run ShowDialog through Invoke and get the DialogResult back.
		/// </summary>
		private delegate System.Windows.Forms.DialogResult ShowDialogDelegate();

		/// <summary>
		/// Reports whether the server's copy of a file is newer, and through transparent whether
		/// the update can be applied without asking. A missing local file is always newer and
		/// transparent. For files that are neither .dll nor .exe, the server's modified time is
		/// shifted by the clock difference between server and client and moved back ten minutes
		/// before it is compared with the local write time.
		/// </summary>
		private static bool ServerLater(GSClientSecurityCommon.GSSecureService.SerFileInfo ser, FileVersionInfo loc, out bool transparent)
		{
			transparent = true;
			if (!File.Exists(loc.FileName))
			{
				return true;
			}

			if (Path.GetExtension(ser.filename).ToLower() != ".dll" && Path.GetExtension(ser.filename).ToLower() != ".exe")
			{
				DateTime locDate = File.GetLastWriteTime(loc.FileName);
				TimeSpan gmtToNow = DateTime.Now - ser.nowtime;
				DateTime servDateTime = ser.modified;
				// Worked example: server clock 12:00, local clock 12:05, a 5-minute difference;
				// server modified 11:00 becomes 11:05, then 10:55, which beats a local file
				// written at 10:50.
				DateTime servDG = servDateTime.AddMinutes(gmtToNow.TotalMinutes);
				servDG = servDG.AddMinutes(-10);

				return servDG > locDate;
			}

			// For .dll and .exe files the major, then minor, then build parts are compared. A
			// difference in major or minor makes the update non-transparent; a build difference
			// stays transparent. Server 5.2.0 against local 5.1.9 returns true and
			// non-transparent; server 5.1.3 against local 5.1.7 returns false.
			if (ser.filemaj != loc.FileMajorPart)
			{
				transparent = false;
				return ser.filemaj > loc.FileMajorPart;
			}
			else if (ser.filemin != loc.FileMinorPart)
			{
				transparent = false;
				return ser.filemin > loc.FileMinorPart;
			}
			else if (ser.filebuild != loc.FileBuildPart)
			{
				return ser.filebuild > loc.FileBuildPart;
			}

			// Equal major, minor and build parts never count as newer; the private part is not
			// compared.
			return false;
		}
        #endregion






        /// <summary>
        /// Runs on its own thread. It first shows the cloud trackers on the UI thread. When the new
        /// deadlines are supported, it inits the payroll viewer with the saved arguments,
        /// recalculates all deadlines in the local time zone on this thread, and then shows the
        /// viewer's results. A failure at any step is logged and the later steps are skipped.
        /// </summary>
        private void RefreshDeadlinesThreaded()
        {
            DateTime dtStart = DateTime.Now;

            try
            {
                // deadlines was created by SetAvailableDeadlineTypes before this thread started,
                // so it is not null here.
                Invoke(new Action<IDeadlineTrackerInfo>(deadlines.UpdateUiWithDeadlineTrackingInfo), this.deadlineTrackerInfo);
            }
            catch (Exception ex)
            {
                Logger.WriteToLog("Error while retrieving Deadline Trackers from the cloud.", ex);
                return;
            }

            TimeSpan ts = DateTime.Now - dtStart;
            Logger.WriteToLog("Finished Retrieving Deadline trackers from Cloud. Time: " + ts.ToString());

            dtStart = DateTime.Now;
            if (this.supportsNewDeadlines)
            {
                #region Initialize Payroll Viewer

                try
                {
                    // The viewer is inited here, off the UI thread, because it may read payroll
                    // data from the database.
                    this.payrollViewer.Init(this.argArray, this.deadlineTrackerInfo);
                }
                catch (Exception ex)
                {
                    Logger.WriteToLog("Error while Initing the Payroll Viewer (right before re-calcing deadlines, this may be a SQL issue).", ex);
                    return;
                }

                TimeSpan ts2 = DateTime.Now - dtStart;
                Logger.WriteToLog("Initialized Payroll Viewer (Likely Cached Liabilities). Time: " + ts2.ToString());

                #endregion
                #region Re-Calc Deadlines (Force UTC)

                dtStart = DateTime.Now;
                try
                {
                    Syvetix.EFP.DeadlineCalculator.Main.RecalcAllDeadlines(this.payrollViewer, this.deadlineTrackerInfo, TimeZoneInfo.Local, true);
                    Invoke(new Action<IPayrollViewer>(deadlines.UpdateUiWithPayrollViewer), this.payrollViewer);
                }
                catch (Exception ex)
                {
                    Logger.WriteToLog("Error while re-calculating all deadlines, this is a serious problem since we probably stopped halfway.", ex);
                    return;
                }

                TimeSpan ts3 = DateTime.Now - dtStart;
                Logger.WriteToLog("Finished Recalulating Deadlines. Time: " + ts3.ToString());

                #endregion
            }
        }
        #region Navigation
        /// <summary>
        /// Shows the deadlines panel, building it on first use. It sets the calendar's data source
        /// first, creates the container on the UI thread, and checks InvokeRequired for the cursor,
        /// because GoToHomeScreen can reach this handler from the loading work on another thread.
        /// </summary>
        private void shortDeadlines_Click(object sender, System.EventArgs e)
        {
            // Clicking the shortcut of the panel already on show does nothing.
            if (panRight.Controls.Contains(deadlines))
            {
                return;
            }

            // The data source is set before the container is created, and again on each switch to
            // this panel.
            Syvetix.EFP.DeadlineCalculator.AtlasUtils.SetAtlasDataInterface(new AtlasDataWebService());

            if (!InvokeRequired)
            {
                Cursor = Cursors.WaitCursor;
            }

            try
            {
                if (deadlines == null)
                {
                    Invoke((MethodInvoker)delegate
                    {
                        deadlines = new DeadlineContainer(this.helpDelegate, this.usedNewDeadlinesLastTime, this.supportsNewDeadlines);
                    });
                    deadlines.Theme(LookLike);
                }

                // The panel swap that every shortcut uses: the new panel is added, brought to the
                // front and shown before the old controls are removed, so the right pane is never
                // empty. Here the whole swap runs on the UI thread.
                Invoke((MethodInvoker)delegate
                {
                    Application.DoEvents();
                    deadlines.Dock = DockStyle.Fill;
                    deadlines.Visible = false;
                    Queue<Control> things = new Queue<Control>();
                    foreach (Control con in panRight.Controls)
                    {
                        if (con != deadlines)
                            things.Enqueue(con);
                    }
                    panRight.Controls.Add(deadlines);
                    deadlines.BringToFront();
                    deadlines.Visible = true;
                    deadlines.Refresh();
                    deadlines.FocusControl();
                    while (things.Count > 0)
                        panRight.Controls.Remove(things.Dequeue());
                });
            }
            catch (Exception ex)
            {
                Invoke((MethodInvoker)delegate
                {
                MessageBox.Show("Error while displaying deadlines.  Please contact " + GSUtils.GeneralProperties.GlobalThemeInfo.SupportName + ".", "Deadline Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                });
                Logger.WriteToLog(ex, "Deadlines Show Catch");
            }
            if (!InvokeRequired)
            {
                Cursor = Cursors.Default;
            }
        }
        #region EFile
        /// <summary>
        /// Shows the e-file panel. The EFile control is built once, around the filer, and reused,
        /// and passing true resets its wizard. Filers that are Forms are recreated and re-inited
        /// when they have been disposed, because closing a form disposes it.
        /// </summary>
        public void StartEFileWizard(bool resetWizard)
        {
            // The panel already on show is left as it is, even when a reset was asked for.
            if (this.panRight.Controls.Contains(this.efile))
            {
                return;
            }
            if (modFilingWizard == null)
            {
                MessageBox.Show("You are missing the necessary components to run the Filing Wizard for " + modCenterCore.DisplayName + ".  If you believe you should be able to run the Filing Wizard, please contact " + GSUtils.GeneralProperties.GlobalThemeInfo.SupportName + ".", "No E-File Wizard", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            
            Cursor = Cursors.WaitCursor;
            try
            {

                if (modFilingWizard is Form)
                {
                    if (((Form)modFilingWizard).IsDisposed == true)
                    {
                        modFilingWizard = (IFilingWizard)Activator.CreateInstance(modFilingWizard.GetType());
                        modFilingWizard.Init(this.argArray);
                    }
                }

                try
                {
                    if (efile == null)
                    {
                        efile = new EFile(modFilingWizard, this.regInfo);
                        efile.Theme(LookLike);
                    }

                    if (resetWizard)
                    {
                        efile.ResetWizard();
                    }

                    efile.Dock = DockStyle.Fill;
                    efile.Visible = false;
                    Queue<Control> things = new Queue<Control>();
                    foreach (Control con in this.panRight.Controls)
                    {
                        if (con != efile)
                            things.Enqueue(con);
                    }
                    this.panRight.Controls.Add(efile);
                    efile.BringToFront();
                    efile.Visible = true;
                    efile.Refresh();
                    while (things.Count > 0)
                        panRight.Controls.Remove(things.Dequeue());

                    shortEFile.IsSelected = true;
                    this.filingFromIntelegentCalendar = false;
                }
                catch (Ten95CCorrectionIntegrationException critEx)
                {
                    Logger.WriteToLog(String.Format("Caught critical error in the Corrected 1095-C Integration. This may or may not be an issue: {0}",critEx.Message));
                    MessageBox.Show(critEx.Message, "Corrected 1095-C Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception ex)
                {
                    Logger.WriteToLog(ex, "catch around running the EFile wizard");
                    MessageBox.Show("Error while attempting to run the EFile Wizard.  Please try again and, if the problem persists, contact " + GSUtils.GeneralProperties.GlobalThemeInfo.SupportName + ".", "EFile Wizard Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                Logger.WriteToLog(ex, "Error running Efile");
                // A UserFriendlyException's message is written for users, so it is shown as it is.
                if (ex is GSUtils.UserFriendlyException)
                {
                    GSUtils.VisualUtils.ShowError(ex.Message, "E-File Error");
                }
                else
                {
                    MessageBox.Show("The E-File wizard has encountered a critical error and had to close.  Please try re-running the wizard and, if the problem persists, contact " + GSUtils.GeneralProperties.GlobalThemeInfo.SupportName + ".", "E-File Wizard Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Starts the e-file wizard on an existing XML file, pre-selecting the reports the
        /// jurisdiction and type point to, and replaces the e-file panel with a new one. JurType
        /// supplies the mapped type and jurisdiction. A type that matches no branch sends null; a
        /// matched type with an unmatched jurisdiction sends an object with no report marked.
        /// </summary>
        public void StartEFileWizard(string xmlPath, string jurisdiction, string type, string subType)
        {
            Syvetix.StandAloneFiler.SelectedReports stuffToMark = null;

            Cursor = Cursors.WaitCursor;
            if (type != null && jurisdiction != null)
            {
                Syvetix.JurType jur = new Syvetix.JurType(jurisdiction, type,subType);
                stuffToMark = new Syvetix.StandAloneFiler.SelectedReports();
                // Unemployment: "US" marks the annual 940, "US-IL" marks the monthly state report,
                // and any other five-character "US-XX" code marks the quarterly state report.
                if (jur.AtlasType.StartsWith("Unemployment"))
                {
                    if (jur.AtlasJurisdiction == "US")
                    {
                        stuffToMark._940 = true;
                        stuffToMark.ReportingAnnual = true;
                    }
                    else if (jur.AtlasJurisdiction == "US-IL")
                    {
                        stuffToMark.MonthlySUTA = true;
                        stuffToMark.ReportingMonthly = true;
                    }
                    else if (jur.AtlasJurisdiction.StartsWith("US-") && jur.AtlasJurisdiction.Length == 5)
                    {
                        stuffToMark.SUTA = true;
                        stuffToMark.ReportingQuarterly = true;
                    }
                }
                else if (jur.AtlasType == "Annual Withholding")
                {
                    if (jur.AtlasJurisdiction == "US")
                    {
                        stuffToMark.FederalW2 = true;
                        stuffToMark.ReportingAnnual = true;
                    }
                    else if (jur.AtlasJurisdiction.StartsWith("US-") && jur.AtlasJurisdiction.Length == 5)
                    {
                        stuffToMark.StateW2 = true;
                        stuffToMark.ReportingAnnual = true;
                        
                    }
                    else if (jur.AtlasJurisdiction.StartsWith("US-") && jur.AtlasJurisdiction.Length > 5)
                    {
                        stuffToMark.LocalW2 = true;
                        stuffToMark.ReportingAnnual = true;
                    }
                }
                else if (jur.AtlasType.StartsWith("Withholding"))
                {
                    if (jur.AtlasJurisdiction == "US")
                    {
                        stuffToMark._941 = true;
                        stuffToMark.ReportingQuarterly = true;
                    }

                    else if (jur.AtlasJurisdiction.StartsWith("US-PA-") && jur.AtlasJurisdiction.Length > 5)
                    {
                        stuffToMark.MonthlyLocal = true;
                        stuffToMark.LocalW2 = true;
                        stuffToMark.ReportingQuarterly = true;
                    }
                }
                else if (jur.CrmMagMediaType == "1099")
                {
                    stuffToMark._1099 = true;
                    stuffToMark.ReportingAnnual = true;
                }                
                else if (jur.AtlasType == "New Hire")//New hire
                {
                    stuffToMark.NewHireMultiState = true;
                }
                else
                {
                    stuffToMark = null;
                }
            }
            try
            {
                // A new EFile replaces any earlier one, and the right pane is cleared, instead of
                // using the swap that keeps the pane filled.
                efile = new EFile(xmlPath, stuffToMark, this.CompanyName, this.regInfo);
                efile.Theme(LookLike);
                efile.Dock = DockStyle.Fill;
                SuspendLayout();
                panRight.Controls.Clear();
                panRight.Controls.Add(efile);
                ResumeLayout();
                efile.Refresh();
            }
            catch (Exception ex)
            {
                Logger.WriteToLog(ex, "catch around running the EFile wizard");
                MessageBox.Show("Error while attempting to run the EFile Wizard.  Please try again and, if the problem persists, contact " + GSUtils.GeneralProperties.GlobalThemeInfo.SupportName + ".", "EFile Wizard Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            shortEFile.IsSelected = true;
            this.filingFromIntelegentCalendar = false;
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Like the XML overload, but the calendar details (id, due and reporting dates, company
        /// name and registration) are all passed in by the caller instead of taken from this form.
        /// </summary>
        public void StartEFileWizard(string xmlPath, int atlasID, string submissionType, string jurisdiction, string type, string returnName, string agencyName, DateTime dueDate, DateTime reportingBeginDate, DateTime reportingEndDate, string companyName, Syvetix.Registration.RegistrationInfo ri)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                efile = new EFile(xmlPath, atlasID, submissionType, jurisdiction, type, returnName, agencyName, dueDate, reportingBeginDate, reportingEndDate, companyName, ri);
                efile.Dock = DockStyle.Fill;
                SuspendLayout();
                panRight.Controls.Clear();
                panRight.Controls.Add(efile);
                ResumeLayout();
                efile.Refresh();
            }
            catch (Exception ex)
            {
                Logger.WriteToLog(ex, "catch around running the EFile wizard");
                MessageBox.Show("Error while attempting to run the EFile Wizard.  Please try again and, if the problem persists, contact " + GSUtils.GeneralProperties.GlobalThemeInfo.SupportName + ".", "EFile Wizard Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            shortEFile.IsSelected = true;
            this.filingFromIntelegentCalendar = false;
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Starts the filer's wizard for a reporting period chosen from the calendar. It sets
        /// filingFromIntelegentCalendar, so a later MarkSubmissionSuccessful logs the filing and
        /// returns to the home screen.
        /// </summary>
        public void StartEFileWizard(string submissionType, string jurisdiction, string type, DateTime reportingBeginDate, DateTime reportingEndDate)
        {
            if (modFilingWizard == null)
            {
                MessageBox.Show("You are missing the necessary components to run the Filing Wizard for " + modCenterCore.DisplayName + ".  If you believe you should be able to run the Filing Wizard, please contact " + GSUtils.GeneralProperties.GlobalThemeInfo.SupportName + ".", "No E-File Wizard", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Cursor = Cursors.WaitCursor;
            try
            {
                if (modFilingWizard is Form)
                {
                    if (((Form)modFilingWizard).IsDisposed == true)
                    {
                        modFilingWizard = (IFilingWizard)Activator.CreateInstance(modFilingWizard.GetType());
                        modFilingWizard.Init(this.argArray);
                    }
                }

                efile = new EFile(modFilingWizard, submissionType, jurisdiction, type, reportingBeginDate, reportingEndDate, this.CompanyName, this.regInfo);
                efile.Dock = DockStyle.Fill;
                SuspendLayout();
                panRight.Controls.Clear();
                panRight.Controls.Add(efile);
                ResumeLayout();
                efile.Refresh();
            }
            catch (Exception ex)
            {
                Logger.WriteToLog(ex, "catch around running the EFile wizard");
                MessageBox.Show("Error while attempting to run the EFile Wizard.  Please try again and, if the problem persists, contact " + GSUtils.GeneralProperties.GlobalThemeInfo.SupportName + ".", "EFile Wizard Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            shortEFile.IsSelected = true;
            this.filingFromIntelegentCalendar = true;
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// The calendar entry point for filers that take the full return details; it also sets
        /// filingFromIntelegentCalendar.
        /// </summary>
        public void StartEFileWizard(int atlasID, string submissionType, string jurisdiction, string type, string returnName, string agencyName, DateTime dueDate, DateTime reportingBeginDate, DateTime reportingEndDate, object[] otherInfo)
        {
            if (modFilingWizard == null)
            {
                MessageBox.Show("You are missing the necessary components to run the Filing Wizard for " + modCenterCore.DisplayName + ".  If you believe you should be able to run the Filing Wizard, please contact " + GSUtils.GeneralProperties.GlobalThemeInfo.SupportName + ".", "No E-File Wizard", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Cursor = Cursors.WaitCursor;
            try
            {
                if (modFilingWizard is Form)
                {
                    if (((Form)modFilingWizard).IsDisposed == true)
                    {
                        modFilingWizard = (IFilingWizard)Activator.CreateInstance(modFilingWizard.GetType());
                        modFilingWizard.Init(this.argArray);
                    }
                }

                efile = new EFile(modFilingWizard, atlasID, submissionType, jurisdiction, type, returnName, agencyName, dueDate, reportingBeginDate, reportingEndDate, this.CompanyName, this.regInfo,otherInfo);
                efile.Dock = DockStyle.Fill;
                SuspendLayout();
                panRight.Controls.Clear();
                panRight.Controls.Add(efile);
                ResumeLayout();
                efile.Refresh();
            }
            catch (Exception ex)
            {
                Logger.WriteToLog(ex, "catch around running the EFile wizard");
                MessageBox.Show("Error while attempting to run the EFile Wizard.  Please try again and, if the problem persists, contact " + GSUtils.GeneralProperties.GlobalThemeInfo.SupportName + ".", "EFile Wizard Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            shortEFile.IsSelected = true;
            this.filingFromIntelegentCalendar = true;
            Cursor = Cursors.Default;
        }
		
		private void shortEFile_Click(object sender, System.EventArgs e)
		{
			StartEFileWizard(false);
		}
		#endregion
		#region History
		/// <summary>
		/// Shows the filing history panel, building it on first use and reloading the histories
		/// each time the panel is shown.
		/// </summary>
		private void shortHistory_Click(object sender, System.EventArgs e)
		{
			if (panRight.Controls.Contains(history))
			{
				return;
			}
			Cursor = Cursors.WaitCursor;
			try
			{
				if (history == null)
				{
					history = new Syvetix.TalreVia.MainPanelControls.History(helpDelegate, this.regInfo);
					history.Theme(LookLike);
				}
				history.ReloadHistories();
				history.Dock = DockStyle.Fill;
				history.Visible = false;
				Queue<Control> things = new Queue<Control>();
				foreach (Control con in panRight.Controls)
				{
					if (con != history)
						things.Enqueue(con);
				}
				panRight.Controls.Add(history);
				history.BringToFront();
				history.Visible = true;
				history.Refresh();
				while (things.Count > 0)
					panRight.Controls.Remove(things.Dequeue());
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error while displaying history.  Please contact " + GSUtils.GeneralProperties.GlobalThemeInfo.SupportName + ".", "History Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				Logger.WriteToLog(ex, "history show catch");
			}
            
			Logger.WriteToLog("History was Viewed.");
			Cursor = Cursors.Default;
		}
		#endregion
        #region Recent
        /// <summary>
        /// Builds the recent-changes panel once and fetches its articles on a background thread, so
        /// the panel has content by the time it is opened. shortRecent_Click builds it the same way
        /// when it does not exist yet.
        /// </summary>
        private void LoadRecentInBackground()
        {
            if (recent == null)
            {
                recent = new Recent(helpDelegate);
                recent.Theme(LookLike);
                Thread recenter = new Thread(recent.GetRecentChangesThreaded);
                recenter.Start();
            }
        }

		private void shortRecent_Click(object sender, System.EventArgs e)
		{
			if (panRight.Controls.Contains(recent))
			{
				return;
			}
			Cursor = Cursors.WaitCursor;
			try
			{
				if (recent == null)
				{
					recent = new Recent(helpDelegate);
					recent.Theme(LookLike);
					Thread recenter = new Thread(recent.GetRecentChangesThreaded);
					recenter.Start();
				}
				recent.Dock = DockStyle.Fill;
				recent.Visible = false;
				Queue<Control> things = new Queue<Control>();
				foreach (Control con in panRight.Controls)
				{
					if (con != recent)
						things.Enqueue(con);
				}
				panRight.Controls.Add(recent);
				recent.BringToFront();
				recent.Visible = true;
				recent.Refresh();
				while (things.Count > 0)
					panRight.Controls.Remove(things.Dequeue());
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error while displaying tax changes.  Please contact " + GSUtils.GeneralProperties.GlobalThemeInfo.SupportName + ".", "Tax Changes Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				Logger.WriteToLog(ex, "tax changes show catch");
			}
			Logger.WriteToLog("Recent Tax Changes Viewed");
			Cursor = Cursors.Default;
		}
		#endregion
        
        /// <summary>
        /// Shows the year-end forms panel. It needs a filer, recreates one that was disposed, and
        /// builds the Forms control once from the filer, the standalone filer, the registration and
        /// the core's supported forms. DoLoadingWork also calls this handler with null arguments
        /// when the company is limited to forms.
        /// </summary>
        private void shortForms_Click(object sender, EventArgs e)
		{
			if (panRight.Controls.Contains(forms))
			{
				return;
			}

            if(modFilingWizard == null)
            {
                Logger.WriteToLog("Tried to run formswizard without a filingwizard module.");
                MessageBox.Show("You are missing the necessary components to run the Forms Wizard for " + modCenterCore.DisplayName + ".  If you believe you should be able to run the Filing Wizard, please contact " + GSUtils.GeneralProperties.GlobalThemeInfo.SupportName + ".", "No E-File Wizard", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (modFilingWizard is Form)
            {
                if (((Form)modFilingWizard).IsDisposed == true)
                {
                    modFilingWizard = (IFilingWizard)Activator.CreateInstance(modFilingWizard.GetType());
                    modFilingWizard.Init(this.argArray);
                }
            }

			Cursor = Cursors.WaitCursor;

			try
            {
                if (forms == null)
                {
                    // Built once, so the panel keeps the registration it was given here.
                    forms = new Forms(modFilingWizard, standAloneFiler, regInfo, modCenterCore.SupportedForms);
                    forms.Theme(LookLike);
                }
				forms.Dock = DockStyle.Fill;
				forms.Visible = false;
				Queue<Control> things = new Queue<Control>();
				foreach (Control con in panRight.Controls)
				{
					if (con != forms)
						things.Enqueue(con);
				}
				panRight.Controls.Add(forms);
				forms.BringToFront();
				forms.Visible = true;
				forms.Refresh();
				while (things.Count > 0)
					panRight.Controls.Remove(things.Dequeue());
			}
			catch (Exception ex)
			{
				Logger.WriteToLog(ex, "catch around running the forms wizard");
				MessageBox.Show("Error while attempting to run the Forms Wizard.  Please try again and, if the problem persists, contact " + GSUtils.GeneralProperties.GlobalThemeInfo.SupportName + ".", "Forms Wizard Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			Logger.WriteToLog("Forms Wizard was Run");
			Cursor = Cursors.Default;
		}

		#endregion
		#region Settings
		/// <summary>
		/// Shows the settings dialog. Unless it was cancelled, the proxy is reapplied, and a new
		/// registration from the dialog replaces regInfo and is handed to the core and the filer. A
		/// failure there returns before AcceptRegKey, so the new key is not accepted;
		/// DoSettingsSecurityCheck also calls this handler when no registration was found.
		/// </summary>
		private void linkSettings_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			settings.ShowDialog();
			if (!settings.cancelled)
			{
				LoadProxy();
                if (settings.RegInfo != null)
                {
                    this.regInfo = settings.RegInfo;
                    try
                    {
                        modCenterCore.SetRegistration(regInfo);
                        if (modFilingWizard != null)
                        {
                            modFilingWizard.SetRegistration(this.regInfo);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.WriteToLog(ex, "SetRegistration failed.");
                        ShowError("A critical error occurred while attempting to set your registration privileges.  Please try again and, if the problem persists, contact " + GSUtils.GeneralProperties.GlobalThemeInfo.SupportName + ".", "Registration Problem");
                        return;
                    }
                    Syvetix.StandAloneFiler.StandAloneFiler.ArchiveCutOff = TFCSettings.ArchiveCutOff;
                    settings.AcceptRegKey();
                }
			}
		}

		#endregion
		
		#region Theming
        /// <summary>
        /// "r,g,b" text is parsed into an RGB colour, so "255,0,0" gives red; any other text is
        /// looked up as a colour name, such as "Navy".
        /// </summary>
        public Color ColorFromString(string s)
        {
            if (s.IndexOf(",") != -1)
            {
                string[] parts = s.Split(new char[] { ',' });
                return Color.FromArgb(int.Parse(parts[0]), int.Parse(parts[1]), int.Parse(parts[2]));
            }
            return Color.FromName(s);
        }

		/// <summary>
		/// Applies theme.xml. The document's first child must be a GSCTheme element, so a file that
		/// starts with an XML declaration is skipped. Only child nodes whose inner text is "true"
		/// (in any case) are applied, and of those only "Overall" is read, for its MainTitle,
		/// ShowForms, ShowWeather and LookLike attributes. An error in one node is logged, and the
		/// rest still apply.
		/// </summary>
		private void Theme()
		{
			XmlDocument doc = new System.Xml.XmlDocument();
			doc.Load(GeneralProperties.GSCCorePath + "\\theme.xml");

			if (doc.FirstChild.Name != "GSCTheme")
			{
				return;
			}

			IEnumerator ie = doc.FirstChild.ChildNodes.GetEnumerator();
			while (ie.MoveNext())
			{
				XmlNode themenode = (XmlNode)ie.Current;
                try
                {
                    if (themenode.InnerText == null || themenode.InnerText.ToLower() != "true")
                        continue;

                    string s = themenode.Name;

                    if (s == "Overall")
                    {
                        if (themenode.Attributes["MainTitle"] != null)
                        {
                            // The title is set through Invoke because theming runs inside the
                            // loading work, which may be on the splash's thread.
                            Invoke((MethodInvoker)delegate
                            {
                                this.Text = themenode.Attributes["MainTitle"].Value;                                
                            });
                        }
                        if (themenode.Attributes["ShowForms"] != null)
                        {
                            // bool.Parse accepts only "true" or "false" in any case; other text
                            // throws, and the node's handler logs it.
                            shortForms.Visible = bool.Parse(themenode.Attributes["ShowForms"].Value);
                            if (!shortForms.Visible && !havethemed)
                            {
                                // Hiding the forms shortcut shrinks the shortcut strip by one
                                // button's height, 169 minus 34 giving 135, and havethemed stops
                                // it from shrinking again.
                                panShortcuts.Height -= shortForms.Height;
                            }
                        }

                        if (themenode.Attributes["ShowWeather"] != null)
                        {
                            this.showWeather = bool.Parse(themenode.Attributes["ShowWeather"].Value);
                        }
                        if (themenode.Attributes["LookLike"] != null)
                        {
                            this.LookLike = themenode.Attributes["LookLike"].Value;
                        }                        
                    }
                }
                catch (Exception ex)
                {
                    Logger.WriteToLog("Theming error with specific segment. Themenode was "+themenode.Name, ex);
                }
			}
			havethemed = true;
		}
		#endregion
		#region Public Methods
		/// <summary>
		/// Selects the deadlines shortcut and runs its handler on the running form; any error is
		/// reported through ShowError.
		/// </summary>
		public static void GoToHomeScreen()
		{
            try
            {
                mf.shortDeadlines.IsSelected = true;
                mf.shortDeadlines_Click(null, null);
            }
            catch (Exception ex)
            {
                ShowError("An unexpected error occured attempting to return to the home screen.  Contact support.", "Unexpected Error");
                Logger.WriteToLog(ex, "Unexpected error attempting to GoToHomeScreen()");
            }
		}

		/// <summary>
		/// Shows an error box on mf's UI thread, so it can be called from any thread; the caller
		/// waits until the box is closed.
		/// </summary>
		public static void ShowError(string message, string caption)
		{
            mf.Invoke((MethodInvoker)delegate{
                MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            });
		}

		/// <summary>
		/// Shows an information box on mf's UI thread, so it can be called from any thread; the
		/// caller waits until the box is closed.
		/// </summary>
		public static void ShowInfo(string message, string caption)
		{
            mf.Invoke((MethodInvoker)delegate
            {
                MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
            });
		}

		/// <summary>
		/// Resolves the registration for the company the core reports. Errors reading the company
		/// are ignored, and resolving is attempted only when a registration key is stored. With no
		/// registration, the settings are flagged as needing one and the settings dialog opens on
		/// the UI thread, where the user may enter a key that sets regInfo.
		/// </summary>
		public void DoSettingsSecurityCheck()
		{
			DateTime dtStart = DateTime.Now;
			#region Handle Company ID
			string regkeyworb = null;
			string regerror = null;
			string theirID = null;
			string theirCompanyName = null;
			try
			{
				theirID = modCenterCore.CompanyID;
				theirCompanyName = modCenterCore.CompanyName;
			}
			catch
			{
				// we just tried one last chance... we don't need to keep trying
			}
			#endregion

			#region Get Registration Info
			if (TFCSettings.RegistrationKey != null)
			{
                // The update-only flag is passed on so that certificate handling is skipped in
                // silent mode.
                regInfo = ResolveRegInfo(TFCSettings.RegistrationKey, theirID, theirCompanyName, out regerror, updateOnly);
			}
			#endregion

			#region Check if not registered
			string errormessage = null;
			if (regInfo == null)
			{
				errormessage = "Before you can use the " + GSUtils.GeneralProperties.GlobalThemeInfo.CompanyName + " Center, you must enter a valid registration key in the settings screen.";
                Logger.WriteToLog("The GSC has been loaded but there's no valid regkey; taking user to settings screen.  Regkey: " + TFCSettings.RegistrationKey + "; CID: " + theirID + "; regerror: " + regerror);
			}
			else
			{
				// With a registration, the prompt is given the parent company and the date the
				// registration runs out, one year after its last renewal.
				Settings.ShowPromptIfRegisteredForGOTFC(regInfo.ParentCompanyID, regInfo.LastRenewalDate.AddYears(1));
			}
			#endregion

			TimeSpan wohoo = DateTime.Now - dtStart;
			Logger.WriteToLog("Retrieved and Resolved Reg Info. Time: " + wohoo.ToString());

			#region Show Error Message if Needed
			if (errormessage != null)
			{
				settings.NeedRegistration = true;
                // Runs on the UI thread because the loading work may be on the splash's thread and
                // the dialog must belong to the window.
                this.Invoke((MethodInvoker)delegate
                {
                    VisualUtils.ShowInfo(errormessage, "Unlock the " + GSUtils.GeneralProperties.GlobalThemeInfo.ProductName);
                    linkSettings_LinkClicked(null, null);
                    Application.DoEvents();
                });
			}
			#endregion

            IntelligentCalendarLogger.CompanyCalendarInfo idc = new IntelligentCalendarLogger.CompanyCalendarInfo(regInfo.ParentCompanyID, regInfo.TheirID, regInfo.TheirCompanyName, regInfo.AccountingPackage.ID);
		}

		/// <summary>
		/// Themes only when theme.xml exists in the core folder; any error is logged and the
		/// defaults stay.
		/// </summary>
		private void DoThemeing()
		{
			#region Load the theme file
            if (System.IO.File.Exists(GeneralProperties.GSCCorePath + "\\theme.xml"))
			{
				try
				{
					Logger.WriteToLog("Found theme file, will perform theming");
					Theme();

				}
				catch (Exception ex)
				{
					Logger.WriteToLog("Error while theming the GSC", ex);
				}
			}
			#endregion Load the theme file
		}

        /// <summary>
        /// Decides which deadline calendar is offered. The new calendar needs e-pay in the
        /// registration and a payroll viewer from an IFilingWizard6 filer. When supported, the last
        /// mode used picks the start view: "Unknown" starts in the new calendar, and any other
        /// value only when it is "NewCalendar". The container is created on the UI thread if
        /// needed, and its toggle panel shows only when both modes exist.
        /// </summary>
        private void SetAvailableDeadlineTypes()
        {
            // Reset first so that a repeated call never keeps a viewer from an earlier
            // registration.
            this.payrollViewer = null;
            this.supportsNewDeadlines = false;

            if (this.regInfo.AllowEPay)
            {
                if (modFilingWizard is IFilingWizard6 && (modFilingWizard as IFilingWizard6).SupportsPayrollViewer)
                {
                    object viewer = (modFilingWizard as IFilingWizard6).PayrollViewer;
                    if (viewer != null && viewer is Syvetix.EFP.DeadlineCalculator.PayrollViewer.IPayrollViewer)
                    {
                        this.payrollViewer = (Syvetix.EFP.DeadlineCalculator.PayrollViewer.IPayrollViewer)viewer;
                        this.supportsNewDeadlines = true;
                    }
                }
            }

            this.usedNewDeadlinesLastTime = false;
            if (this.supportsNewDeadlines)
            {
                string lastMode = DeadlineContainer.LastModeUsed;
                if (lastMode == "Unknown")
                {
                    this.usedNewDeadlinesLastTime = true;
                }
                else
                {
                    this.usedNewDeadlinesLastTime = (lastMode == "NewCalendar");
                }
            }

            if (this.deadlines == null)
            {
                Invoke((MethodInvoker)delegate
                {
                    deadlines = new DeadlineContainer(this.helpDelegate, this.usedNewDeadlinesLastTime, this.supportsNewDeadlines);
                    deadlines.Theme(LookLike);
                });
            }            
            Invoke((MethodInvoker)delegate
            {
                deadlines.ShowTogglePanel = this.supportsNewDeadlines;
            });
        }

		#endregion
		#region Lots of things for Services
		#region Private Variables
		/// <summary>
		/// Set by SetAvailableDeadlineTypes; it decides whether RefreshDeadlinesThreaded inits the
		/// payroll viewer and recalculates.
		/// </summary>
		public bool supportsNewDeadlines = false;
        public bool usedNewDeadlinesLastTime = false;
		/// <summary>
		/// Set from the arguments in the constructor and cleared in DoLoadingWork. While it is
		/// true, dialogs are suppressed and the updater runs hidden.
		/// </summary>
		private bool updateOnly = false;
		/// <summary>
		/// Set by UpdateThread when downloaded updates wait; MainForm_Closing, or the update-only
		/// path, then runs UpdatePro.
		/// </summary>
		private bool updateOnClose = false;

		/// <summary>
		/// Created by the static constructor's thread, or by the first read of oldGsService if that
		/// comes first.
		/// </summary>
		private static GSClientSecurityCommon.GSSecureService.GSService _gsService;
        private static Syvetix.TalreVia.GscServiceSpace.GscServiceClient _gscServiceClient;

		#endregion

		#region Exposed Static Variables
		/// <summary>
		/// Returns the shared legacy service, creating it on first use when the start-up thread has
		/// not done so yet.
		/// </summary>
		public static GSClientSecurityCommon.GSSecureService.GSService oldGsService
		{
			get
			{
                if (_gsService == null)
                {
                    _gsService = new GSClientSecurityCommon.GSSecureService.GSService("");
                }
				return _gsService;
			}
		}

        /// <summary>
        /// Returns the shared GSC service client, created on first use with the username and
        /// password below and then cached; the construction time is logged.
        /// </summary>
        public static Syvetix.TalreVia.GscServiceSpace.GscServiceClient GscServiceClient
        {
            get
            {
                if (_gscServiceClient == null)
                {
                    DateTime dtStart = DateTime.Now;

                    _gscServiceClient = new Syvetix.TalreVia.GscServiceSpace.GscServiceClient(GscWebServiceUsername, GscWebServicePassword, false);
                    TimeSpan ts = DateTime.Now - dtStart;
                    Logger.WriteToLog("Constructing new webservice. Time: " + ts.ToString());
                }
                return _gscServiceClient;
            }
        }

        /// <summary>
        /// Returns the username for the current provider. This string is sent to GscService.rpc to verify that a request has the correct
        /// authentication token.
        /// </summary>
        private static string GscWebServiceUsername
        {
            get
            {
                return "EFPWebServiceClient"; 
            }
        }

        /// <summary>
        /// Returns the password for the current provider. This string is hashed and sent with requests to GscService.rpc to verify that
        /// a request has therequired authentication.
        /// </summary>
        private static string GscWebServicePassword
        {
            get
            {
                // Computed on every read; since the client is cached, only the first construction
                // of GscServiceClient reads it.
                return Syvetix.Utils.CommonCryptography.DecryptMessage("", GscWebServiceUsername);
            }
        }

        /// <summary>
        /// Starts building the legacy service on a background thread as soon as the class is first
        /// used, so it is likely ready when the loading work needs it.
        /// </summary>
        static MainForm()
        {
            try
            {
                // Under Mono two threads that set up the culture's string comparison at once can deadlock; set it up before the thread starts.
                StringComparer.InvariantCulture.Compare(System.Globalization.CultureInfo.CurrentCulture.CompareInfo.Name, "");
                Thread serviceCreator = new Thread(ThreadedInitGSService);

                serviceCreator.Start();
            }
            catch (Exception ex)
            {
                Logger.WriteToLog("Error trying to init GSService", ex);
            }
        }

        private static void ThreadedInitGSService()
        {
            _gsService = new GSClientSecurityCommon.GSSecureService.GSService("");
        }
        #endregion
        #region Public Static Methods
        /// <summary>
        /// Turns a registration key and the company's id and name into a RegistrationInfo, or null
        /// with error set. It checks the inputs, posts the company to the registration service,
        /// copies the reply, tells an ICenterCore3 core the parent company, rejects expired
        /// registrations, selects a user certificate (except in update-only mode), checks that the
        /// registration is for this package, and records the third-party flag and the selected
        /// certificate.
        /// </summary>
        public static Syvetix.Registration.RegistrationInfo ResolveRegInfo(string regkey, string theirID, string theirCompanyName, out string error, bool updateOnly = false)
		{
			DateTime dtStart = DateTime.Now;
			Syvetix.Registration.RegistrationInfo regInLine = null;
			error = null;
			// A blank company id or key is rejected before any service call.
			if (theirID == null || theirID.Trim() == string.Empty)
			{
                Logger.WriteToLog("They don't have an theirID.");
                error = "Your registration could not be verified because the " + GSUtils.GeneralProperties.GlobalThemeInfo.CompanyName + " Center was unable to properly detect your current company.  Please make sure you have properly set up all company information (and tax information) within your accounting package.";
				return null;
			}

            if (regkey == null || regkey.Trim() == string.Empty)
			{
				Logger.WriteToLog("Atetmpted to resolved without a regkey");
                error = "You must enter a registration key in order to become authorized.";
				return null;
			}

			// Dashes are removed, so "AB-CD-EF" is sent as "ABCDEF".
			regkey = regkey.Replace("-", "");
			string oldWsError = null;

            Syvetix.Registration.ServiceModels.CloudModels.ProductRegistration.CompanyRegistrationInformation webServiceReturn = null;
            try
            {
                Logger.WriteToLog(string.Format("companyname: {0}, regkey: {1}, theirID: {2}", modCenterCore.CompanyName, regkey, theirID));
                DateTime dtDebug = DateTime.Now;

                // An empty reply is set up first, so the catch below has an object to put the
                // expiry message in.
                webServiceReturn = new Syvetix.Registration.ServiceModels.CloudModels.ProductRegistration.CompanyRegistrationInformation();

                #region New Registration Service Client
                try
                {
                    Logger.WriteToLog("authprovider.name : " + ServiceStack.ServiceInterface.Auth.CredentialsAuthProvider.Name);
                    Syvetix.Registration.ServiceStackUtils.Clients.RegistrationServiceClient rsAuth = new Syvetix.Registration.ServiceStackUtils.Clients.RegistrationServiceClient(regkey);
                    Logger.WriteToLog("RegistrationServiceClient new'd up fine...");
                    //Added the company name and their ID to the CompanyRegistrationInformationRequest to authenticate company specific info along with the regKey
                    webServiceReturn = rsAuth.Post(new Syvetix.Registration.ServiceModels.CloudModels.ProductRegistration.CompanyRegistrationInformationRequest { CompanyName = theirCompanyName, TheirID = theirID });
                }
                catch (Exception ex)
                {
                    Logger.WriteToLog("Hit an exception from the webservice, is probably bad/expired reg like usual. ex:" + ex.Message);
                    // The service signals a bad or expired key with this exact message, which is
                    // turned into the expiry text; other failures are only logged.
                    if (ex.Message == "Invalid UserName or Password")
                    {
                        Logger.WriteToLog("Looks like a ws error... Invalid reg.");
                        webServiceReturn.ErrorMessage = string.Format("You can no longer use the {0} Center because your key has expired.  Please contact {1} sales to extend your registration.", GSUtils.GeneralProperties.GlobalThemeInfo.CompanyName == "Syvetix Software" ? "Tax Filing" : GSUtils.GeneralProperties.GlobalThemeInfo.CompanyName, GSUtils.GeneralProperties.GlobalThemeInfo.CompanyName);
                    }
                    else
                    {
                        Logger.WriteToLog("Exception calling registration webservice and it wasn't the standard 'invalid username or password' message we usually get...\r\n", ex);
                    }
                }
                #endregion

                // Any error message from the service or from the catch above ends the resolve with
                // that message.
                if (!string.IsNullOrEmpty(webServiceReturn.ErrorMessage))
                {
                    error = webServiceReturn.ErrorMessage;
                    return null;
                }

                regInLine = new Syvetix.Registration.RegistrationInfo();
                regInLine.AccountingPackage = new Syvetix.Registration.AccountingPackageInfo()
                {
                    ID = webServiceReturn.AccountingPackage.ID,
                    Name = webServiceReturn.AccountingPackage.Name,
                    Vendor = webServiceReturn.AccountingPackage.Vendor,
                    Version = webServiceReturn.AccountingPackage.Version
                };
                regInLine.AllowEPay = webServiceReturn.AllowEPay;
                regInLine.CompanyName = webServiceReturn.CompanyName;
                regInLine.DealerName = webServiceReturn.DealerName;
                regInLine.GSPackage = webServiceReturn.GSPackage;
                regInLine.LastRenewalDate = webServiceReturn.LastRenewalDate;
                regInLine.ParentCompanyID = webServiceReturn.ParentCompanyID;
                regInLine.PurchaseDate = webServiceReturn.PurchaseDate;
                regInLine.RegistrationKey = webServiceReturn.RegistrationKey;
                regInLine.serverdate = webServiceReturn.ServerDate;
                regInLine.TheirID = webServiceReturn.TheirID;
                regInLine.TheirCompanyName = theirCompanyName;

                TimeSpan wohoo = DateTime.Now - dtDebug;
                Logger.WriteToLog("Just the RegistrationServiceClient.CompanyRegistrationInfoRequest (NEW) service call. Time: " + wohoo.ToString());
                // The core learns the parent company only from cores that implement ICenterCore3.
                if (modCenterCore is ICenterCore3 && regInLine!=null)
                {
                    Logger.WriteToLog("this is an ICenterCore3. setting pcid");
                    
                    ICenterCore3 newCore = modCenterCore as ICenterCore3;
                    newCore.SetParentCompanyID(regInLine.ParentCompanyID);
                }
            }
            catch (Exception ex)
            {
                Logger.WriteToLog(ex, "Unexpected error while getting registration from webservice.");
                error = "Unexpected error during authorization.  Please ensure that you are properly connected to the internet and have any security measures turned off. " ;
                return null;
            }
			if (regInLine == null)
			{
				Logger.WriteToLog("Registration came back null.  WS Error: " + oldWsError);
				if (oldWsError != null)
				{
					error = oldWsError;
				}
				else
				{
                    error = "Your registration key is invalid.";
				}
				return null;
			}
			// The registration lasts one year from its last renewal, measured against the server's
			// date rather than the local clock.
			if (regInLine.LastRenewalDate.AddYears(1) < regInLine.serverdate)
			{
				Logger.WriteToLog("WS Error: " + error);
                error = string.Format("You can no longer use the {0} Center because your key has expired.  Please contact {1} sales to extend your registration.", GSUtils.GeneralProperties.GlobalThemeInfo.CompanyName == "Syvetix Software" ? "Tax Filing" : GSUtils.GeneralProperties.GlobalThemeInfo.CompanyName, GSUtils.GeneralProperties.GlobalThemeInfo.CompanyName);
				return null;
			}
			if (regInLine.LastRenewalDate.AddYears(1) < regInLine.serverdate.AddDays(-14))
			{
				Logger.WriteToLog("WS Error: " + error);
				ShowInfo("Please note that your registration with " + GSUtils.GeneralProperties.GlobalThemeInfo.CompanyName + " Software will expire within the next two weeks.  If you wish to continue using the " + GSUtils.GeneralProperties.GlobalThemeInfo.ProductName + ", you will need to update your registration with " + GSUtils.GeneralProperties.GlobalThemeInfo.CompanyName + ".", "Registration Near Expiration");
			}

			if (!updateOnly)
			{
				#region Cert Authentication
                try
                {
                    GSClientSecurityCommon.CertManager.Instance.ConfigureForProduct(System.Security.Cryptography.X509Certificates.StoreLocation.CurrentUser, GSClientSecurityCommon.CertManager.ProductName.GSC);
                    string certErrors = "";
                    // Looks for an installed user certificate belonging to this parent company.
                    // When none is found, the key is exchanged for one through RegToCert and the
                    // search is repeated, and a found certificate becomes the selected one. Any
                    // failure is only logged.
                    var foundInstalledCert = GSClientSecurityCommon.CertManager.GetInstalledUserCerts(out certErrors).Where(c => c.ParentCompanyID == regInLine.ParentCompanyID).FirstOrDefault();
                    Logger.WriteToLog(String.Format("Called GetInstalledUserCerts, PCID:{0}, cert:{1}, errorstatus:\r\n{2}", regInLine.ParentCompanyID, GSClientSecurityCommon.CertManager.Instance.SelectedCert, certErrors));
                    if (foundInstalledCert == null)
                    {
                        Logger.WriteToLog("Installed cert was not found, going to try to reg swap...");
                        GSClientSecurityCommon.CertManager.RegToCert(regInLine.RegistrationKey);
                        foundInstalledCert = GSClientSecurityCommon.CertManager.GetInstalledUserCerts().Where(c => c.ParentCompanyID == regInLine.ParentCompanyID).FirstOrDefault();
                        if (foundInstalledCert != null)
                        {
                            GSClientSecurityCommon.CertManager.Instance.SwapSelectedInstalledCert(foundInstalledCert);
                        }
                        else
                        {
                            Logger.WriteToLog("Failed trying to swap a reg key for a cert: regKey[" + regInLine.RegistrationKey + "]");
                        }
                    }
                    else
                    {                        
                        GSClientSecurityCommon.CertManager.Instance.SwapSelectedInstalledCert(foundInstalledCert);
                    }
                }
                catch (Exception ex)
                {
                    Logger.WriteToLog("Error trying to validate cert stuff in ResolveRegInfo():",ex);
                }				
				#endregion
			}

			// Package ids whose decimal text starts with "21", such as 21 or 215, skip the core's
			// package check; every other id must be accepted by RegistrationIsForPackage, or the
			// resolve fails with a mismatch message.
			if (!regInLine.AccountingPackage.ID.ToString().StartsWith("21") && !modCenterCore.RegistrationIsForPackage(regInLine.AccountingPackage.ID, regInLine.AccountingPackage.Vendor, regInLine.AccountingPackage.Name, regInLine.AccountingPackage.Version))
			{
				Logger.WriteToLog("WS Error: " + error);
				error = string.Format("You are authorized to use the {0} Center with " + regInLine.AccountingPackage.Name + " " + regInLine.AccountingPackage.Version + ", but are attempting to use it with " + modCenterCore.PackageDisplayName + ".", GSUtils.GeneralProperties.GlobalThemeInfo.CompanyName=="Syvetix Software"? "Tax Filing": GSUtils.GeneralProperties.GlobalThemeInfo.CompanyName);
				return null;
			}

			// The third-party flag is stored in both settings objects so each library sees the
			// same value.
			TFCSettings.IsThirdParty = IsThirdPartyClient(regInLine.AccountingPackage);
			GSUtils.GeneralProperties.IsThirdParty = TFCSettings.IsThirdParty;

			TimeSpan d = DateTime.Now - dtStart;
			Logger.WriteToLog("Made Registration WebService call. Time: " + d.ToString());
			try
			{
				if (TFCSettings.LastUsedCompanyCert != null)
				{
					var foundInstalledCert = GSClientSecurityCommon.CertManager.GetInstalledUserCerts().Where(c => TFCSettings.LastUsedCompanyCert.TheCert.SerialNumber == c.TheCert.SerialNumber).FirstOrDefault();
				}
			}
			catch (Exception ex)
			{
				Logger.WriteToLog("Error trying to check for last used cert from user settings for this company", ex);
			}
			// The selected certificate is remembered in the user settings for the next run.
			if (GSClientSecurityCommon.CertManager.Instance.SelectedCert != null)
			{
				TFCSettings.LastUsedCompanyCert = GSClientSecurityCommon.CertManager.Instance.SelectedCert;
			}
			return regInLine;
		}

		/// <summary>
		/// Returns false when the vendor contains "great", or the name contains "great", "dynamics
		/// gp", "solomon" or "dynamics sl", all ignoring case, or when the name is exactly "Small
		/// Business Financials", with case; every other package counts as third party.
		/// </summary>
		private static bool IsThirdPartyClient(Syvetix.Registration.AccountingPackageInfo apInfo)
		{
			if (apInfo.Vendor.ToLower().Contains("great"))
			{
				return false;
			}
			if (apInfo.Name.ToLower().Contains("great"))
			{
				return false;
			}
            if (apInfo.Name.ToLower().Contains("dynamics gp"))
            {
                return false;
            }
			if (apInfo.Name.ToLower().Contains("solomon"))
			{
				return false;
			}
            if (apInfo.Name.ToLower().Contains("dynamics sl"))
            {
                return false;
            }
            if (apInfo.Name == "Small Business Financials")
            {
                return false;
            }

			return true;
		}
		#endregion
        #endregion


		/// <summary>
		/// Saves the deadline view mode and the trackers, then starts UpdatePro when updates wait.
		/// A save failure is logged and does not block closing. The working directory is first
		/// reset to the program folder, so relative paths resolved while closing point there.
		/// </summary>
		private void MainForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
            Directory.SetCurrentDirectory(Application.StartupPath);

            try
            {
                if (deadlines != null)
                {
                    deadlines.SaveCurrentModeAsLastModeUsed();
                }

                if (this.deadlineTrackerInfo != null)
                {
                    this.deadlineTrackerInfo.SaveAll();
                }
            }
            catch (Exception ex)
            {
                Logger.WriteToLog(ex, "Error while saving information to settings.");
            }

			#region OLD START UPDATE PRO INFORMATION
            if (updateOnClose)
            {
                UpdatesAvailable.RunUpdatePro(false, argString);
            }
			#endregion
        }
        #region Static Methods
        /// <summary>
        /// Returns the running form, or null before Main has created it.
        /// </summary>
        public static MainForm GetSingleton()
        {
            return mf;
        }
        #endregion

        #endregion

        #region InitializeComponent


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			// Only managed disposal releases the designer's components; the base class then
			// disposes the controls.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// Designer-generated layout for a fixed 765 by 402 window without a maximise box: a
        /// 2-pixel strip on top, a left column (shortcuts, a description or custom-content area,
        /// and a settings row) and the right pane that the panels are swapped into. Docked controls
        /// are laid out from the last added to the first, so shortDeadlines, added last, sits at
        /// the top and shortForms at y 136. The shortcut, help, settings, close, load and move
        /// handlers are all wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.panWholeForm = new System.Windows.Forms.Panel();
            this.panRight = new System.Windows.Forms.Panel();
            this.splitUnderBox = new System.Windows.Forms.Splitter();
            this.splitLeftRight = new System.Windows.Forms.Panel();
            this.panLeft = new System.Windows.Forms.Panel();
            this.panOtherInfo = new System.Windows.Forms.Panel();
            this.panOtherInfoContent = new System.Windows.Forms.Panel();
            this.panDescriptions = new System.Windows.Forms.Panel();
            this.labDescDesc = new System.Windows.Forms.Label();
            this.labDescTitle = new System.Windows.Forms.Label();
            this.pbDescThumbnail = new System.Windows.Forms.PictureBox();
            this.panCustContent = new System.Windows.Forms.Panel();
            this.splitShortFromOther = new System.Windows.Forms.Panel();
            this.panBottom = new System.Windows.Forms.Panel();
            this.panBottomContent = new System.Windows.Forms.Panel();
            this.linkSettings = new System.Windows.Forms.LinkLabel();
            this.bTestButton = new System.Windows.Forms.Button();
            this.picHelp = new System.Windows.Forms.PictureBox();
            this.splitBottomLeft = new System.Windows.Forms.Panel();
            this.panShortcuts = new System.Windows.Forms.Panel();
            this.shortForms = new Syvetix.TalreVia.Controls.ShortcutButton();
            this.shortRecent = new Syvetix.TalreVia.Controls.ShortcutButton();
            this.shortHistory = new Syvetix.TalreVia.Controls.ShortcutButton();
            this.shortEFile = new Syvetix.TalreVia.Controls.ShortcutButton();
            this.shortDeadlines = new Syvetix.TalreVia.Controls.ShortcutButton();
            this.label2 = new System.Windows.Forms.Label();
            this.menuOutlook = new System.Windows.Forms.MenuItem();
            this.menuRun = new System.Windows.Forms.MenuItem();
            this.panTop = new System.Windows.Forms.Panel();
            this.panWholeForm.SuspendLayout();
            this.panRight.SuspendLayout();
            this.panLeft.SuspendLayout();
            this.panOtherInfo.SuspendLayout();
            this.panOtherInfoContent.SuspendLayout();
            this.panDescriptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbDescThumbnail)).BeginInit();
            this.panBottom.SuspendLayout();
            this.panBottomContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picHelp)).BeginInit();
            this.panShortcuts.SuspendLayout();
            this.SuspendLayout();
            // 
            // panWholeForm
            // 
            this.panWholeForm.BackColor = System.Drawing.Color.White;
            this.panWholeForm.Controls.Add(this.panRight);
            this.panWholeForm.Controls.Add(this.splitLeftRight);
            this.panWholeForm.Controls.Add(this.panLeft);
            this.panWholeForm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panWholeForm.Location = new System.Drawing.Point(0, 2);
            this.panWholeForm.Name = "panWholeForm";
            this.panWholeForm.Size = new System.Drawing.Size(765, 400);
            this.panWholeForm.TabIndex = 36;
            // 
            // panRight
            // 
            this.panRight.BackColor = System.Drawing.Color.White;
            this.panRight.Controls.Add(this.splitUnderBox);
            this.panRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panRight.ForeColor = System.Drawing.Color.Black;
            this.panRight.Location = new System.Drawing.Point(220, 0);
            this.panRight.Name = "panRight";
            this.panRight.Size = new System.Drawing.Size(545, 400);
            this.panRight.TabIndex = 41;
            // 
            // splitUnderBox
            // 
            this.splitUnderBox.BackColor = System.Drawing.Color.DarkBlue;
            this.splitUnderBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitUnderBox.Enabled = false;
            this.splitUnderBox.Location = new System.Drawing.Point(0, 0);
            this.splitUnderBox.Name = "splitUnderBox";
            this.splitUnderBox.Size = new System.Drawing.Size(545, 3);
            this.splitUnderBox.TabIndex = 25;
            this.splitUnderBox.TabStop = false;
            // 
            // splitLeftRight
            // 
            this.splitLeftRight.BackColor = System.Drawing.Color.DarkGray;
            this.splitLeftRight.BackgroundImage = Syvetix.TalreVia.Properties.Resources.VerticalSplitterBackground;
            this.splitLeftRight.Dock = System.Windows.Forms.DockStyle.Left;
            this.splitLeftRight.Enabled = false;
            this.splitLeftRight.Location = new System.Drawing.Point(216, 0);
            this.splitLeftRight.Name = "splitLeftRight";
            this.splitLeftRight.Size = new System.Drawing.Size(4, 400);
            this.splitLeftRight.TabIndex = 40;
            // 
            // panLeft
            // 
            this.panLeft.BackColor = System.Drawing.Color.White;
            this.panLeft.Controls.Add(this.panOtherInfo);
            this.panLeft.Controls.Add(this.panBottom);
            this.panLeft.Controls.Add(this.panShortcuts);
            this.panLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panLeft.Location = new System.Drawing.Point(0, 0);
            this.panLeft.Name = "panLeft";
            this.panLeft.Size = new System.Drawing.Size(216, 400);
            this.panLeft.TabIndex = 39;
            // 
            // panOtherInfo
            // 
            this.panOtherInfo.BackColor = System.Drawing.Color.White;
            this.panOtherInfo.Controls.Add(this.panOtherInfoContent);
            this.panOtherInfo.Controls.Add(this.splitShortFromOther);
            this.panOtherInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panOtherInfo.Location = new System.Drawing.Point(0, 169);
            this.panOtherInfo.Name = "panOtherInfo";
            this.panOtherInfo.Size = new System.Drawing.Size(216, 199);
            this.panOtherInfo.TabIndex = 30;
            // 
            // panOtherInfoContent
            // 
            this.panOtherInfoContent.Controls.Add(this.panDescriptions);
            this.panOtherInfoContent.Controls.Add(this.panCustContent);
            this.panOtherInfoContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panOtherInfoContent.Location = new System.Drawing.Point(0, 6);
            this.panOtherInfoContent.Name = "panOtherInfoContent";
            this.panOtherInfoContent.Size = new System.Drawing.Size(216, 193);
            this.panOtherInfoContent.TabIndex = 33;
            // 
            // panDescriptions
            // 
            this.panDescriptions.BackColor = System.Drawing.Color.White;
            this.panDescriptions.Controls.Add(this.labDescDesc);
            this.panDescriptions.Controls.Add(this.labDescTitle);
            this.panDescriptions.Controls.Add(this.pbDescThumbnail);
            this.panDescriptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panDescriptions.Location = new System.Drawing.Point(0, 0);
            this.panDescriptions.Name = "panDescriptions";
            this.panDescriptions.Size = new System.Drawing.Size(216, 193);
            this.panDescriptions.TabIndex = 29;
            // 
            // labDescDesc
            // 
            this.labDescDesc.Location = new System.Drawing.Point(8, 60);
            this.labDescDesc.Name = "labDescDesc";
            this.labDescDesc.Size = new System.Drawing.Size(200, 120);
            this.labDescDesc.TabIndex = 2;
            // 
            // labDescTitle
            // 
            this.labDescTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labDescTitle.Location = new System.Drawing.Point(48, 16);
            this.labDescTitle.Name = "labDescTitle";
            this.labDescTitle.Size = new System.Drawing.Size(160, 48);
            this.labDescTitle.TabIndex = 1;
            // 
            // pbDescThumbnail
            // 
            this.pbDescThumbnail.Location = new System.Drawing.Point(8, 16);
            this.pbDescThumbnail.Name = "pbDescThumbnail";
            this.pbDescThumbnail.Size = new System.Drawing.Size(32, 32);
            this.pbDescThumbnail.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbDescThumbnail.TabIndex = 0;
            this.pbDescThumbnail.TabStop = false;
            // 
            // panCustContent
            // 
            this.panCustContent.BackColor = System.Drawing.Color.White;
            this.panCustContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panCustContent.Location = new System.Drawing.Point(0, 0);
            this.panCustContent.Name = "panCustContent";
            this.panCustContent.Size = new System.Drawing.Size(216, 193);
            this.panCustContent.TabIndex = 32;
            // 
            // splitShortFromOther
            // 
            this.splitShortFromOther.BackColor = System.Drawing.Color.DarkGray;
            this.splitShortFromOther.BackgroundImage = Syvetix.TalreVia.Properties.Resources.HorizontalSplitterBackground;
            this.splitShortFromOther.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitShortFromOther.Enabled = false;
            this.splitShortFromOther.Location = new System.Drawing.Point(0, 0);
            this.splitShortFromOther.Name = "splitShortFromOther";
            this.splitShortFromOther.Size = new System.Drawing.Size(216, 6);
            this.splitShortFromOther.TabIndex = 30;
            // 
            // panBottom
            // 
            this.panBottom.BackColor = System.Drawing.Color.White;
            this.panBottom.Controls.Add(this.panBottomContent);
            this.panBottom.Controls.Add(this.splitBottomLeft);
            this.panBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panBottom.Location = new System.Drawing.Point(0, 368);
            this.panBottom.Name = "panBottom";
            this.panBottom.Size = new System.Drawing.Size(216, 32);
            this.panBottom.TabIndex = 37;
            // 
            // panBottomContent
            // 
            this.panBottomContent.Controls.Add(this.linkSettings);
            this.panBottomContent.Controls.Add(this.bTestButton);
            this.panBottomContent.Controls.Add(this.picHelp);
            this.panBottomContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panBottomContent.Location = new System.Drawing.Point(0, 3);
            this.panBottomContent.Name = "panBottomContent";
            this.panBottomContent.Size = new System.Drawing.Size(216, 29);
            this.panBottomContent.TabIndex = 33;
            // 
            // linkSettings
            // 
            this.linkSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkSettings.BackColor = System.Drawing.Color.Transparent;
            this.linkSettings.Location = new System.Drawing.Point(27, 4);
            this.linkSettings.Name = "linkSettings";
            this.linkSettings.Size = new System.Drawing.Size(48, 23);
            this.linkSettings.TabIndex = 29;
            this.linkSettings.TabStop = true;
            this.linkSettings.Text = "Settings";
            this.linkSettings.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.linkSettings.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkSettings_LinkClicked);
            // 
            // bTestButton
            // 
            this.bTestButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bTestButton.Location = new System.Drawing.Point(81, 6);
            this.bTestButton.Name = "bTestButton";
            this.bTestButton.Size = new System.Drawing.Size(75, 18);
            this.bTestButton.TabIndex = 32;
            this.bTestButton.Text = "Test";
            this.bTestButton.UseVisualStyleBackColor = true;
            this.bTestButton.Visible = false;
            this.bTestButton.Click += new System.EventHandler(this.bTestButton_Click);
            // 
            // picHelp
            // 
            this.picHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.picHelp.BackColor = System.Drawing.Color.Transparent;
            this.picHelp.Image = ((System.Drawing.Image)(resources.GetObject("picHelp.Image")));
            this.picHelp.Location = new System.Drawing.Point(3, 7);
            this.picHelp.Name = "picHelp";
            this.picHelp.Size = new System.Drawing.Size(16, 16);
            this.picHelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picHelp.TabIndex = 28;
            this.picHelp.TabStop = false;
            this.picHelp.Click += new System.EventHandler(this.picHelp_Click);
            // 
            // splitBottomLeft
            // 
            this.splitBottomLeft.BackColor = System.Drawing.Color.DarkGray;
            this.splitBottomLeft.BackgroundImage = Syvetix.TalreVia.Properties.Resources.HorizontalSplitterBackground;
            this.splitBottomLeft.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitBottomLeft.Enabled = false;
            this.splitBottomLeft.Location = new System.Drawing.Point(0, 0);
            this.splitBottomLeft.Name = "splitBottomLeft";
            this.splitBottomLeft.Size = new System.Drawing.Size(216, 3);
            this.splitBottomLeft.TabIndex = 30;
            // 
            // panShortcuts
            // 
            this.panShortcuts.BackColor = System.Drawing.Color.White;
            this.panShortcuts.Controls.Add(this.shortForms);
            this.panShortcuts.Controls.Add(this.shortRecent);
            this.panShortcuts.Controls.Add(this.shortHistory);
            this.panShortcuts.Controls.Add(this.shortEFile);
            this.panShortcuts.Controls.Add(this.shortDeadlines);
            this.panShortcuts.Dock = System.Windows.Forms.DockStyle.Top;
            this.panShortcuts.Location = new System.Drawing.Point(0, 0);
            this.panShortcuts.Name = "panShortcuts";
            this.panShortcuts.Size = new System.Drawing.Size(216, 169);
            this.panShortcuts.TabIndex = 32;
            // 
            // shortForms
            // 
            this.shortForms.AllowSelection = true;
            this.shortForms.BottomBorderColor = System.Drawing.Color.FromArgb(154, 154, 154);
            this.shortForms.ButtonText = "Create Year-End Forms";
            this.shortForms.Description = resources.GetString("shortForms.Description");
            this.shortForms.Dock = System.Windows.Forms.DockStyle.Top;
            this.shortForms.HoverBottomPartBottomColor = System.Drawing.Color.FromArgb(255, 230, 155);
            this.shortForms.HoverBottomPartTopColor = System.Drawing.Color.FromArgb(255, 216, 98);
            this.shortForms.HoverSelectedBottomPartBottomColor = System.Drawing.Color.FromArgb(254, 185, 99);
            this.shortForms.HoverSelectedBottomPartTopColor = System.Drawing.Color.FromArgb(242, 169, 41);
            this.shortForms.HoverSelectedTopPartBottomColor = System.Drawing.Color.FromArgb(255, 173, 68);
            this.shortForms.HoverSelectedTopPartTopColor = System.Drawing.Color.FromArgb(255, 184, 94);
            this.shortForms.HoverTopPartBottomColor = System.Drawing.Color.FromArgb(255, 233, 169);
            this.shortForms.HoverTopPartTopColor = System.Drawing.Color.FromArgb(255, 245, 214);
            this.shortForms.Icon = Syvetix.TalreVia.Properties.Resources.Forms2;
            this.shortForms.IsSelected = false;
            this.shortForms.Location = new System.Drawing.Point(0, 136);
            this.shortForms.Margin = new System.Windows.Forms.Padding(0);
            this.shortForms.MaximumSize = new System.Drawing.Size(350, 34);
            this.shortForms.MinimumSize = new System.Drawing.Size(150, 34);
            this.shortForms.Name = "shortForms";
            this.shortForms.RegularBottomPartBottomColor = System.Drawing.Color.FromArgb(253, 253, 253);
            this.shortForms.RegularBottomPartTopColor = System.Drawing.Color.FromArgb(220, 220, 220);
            this.shortForms.RegularTopPartBottomColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.shortForms.RegularTopPartTopColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.shortForms.SelectedBottomPartBottomColor = System.Drawing.Color.FromArgb(254, 223, 119);
            this.shortForms.SelectedBottomPartTopColor = System.Drawing.Color.FromArgb(247, 173, 56);
            this.shortForms.SelectedTopPartBottomColor = System.Drawing.Color.FromArgb(250, 199, 120);
            this.shortForms.SelectedTopPartTopColor = System.Drawing.Color.FromArgb(251, 217, 174);
            this.shortForms.Size = new System.Drawing.Size(216, 34);
            this.shortForms.TabIndex = 37;
            this.shortForms.TopBorderColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.shortForms.TopPartPrecentage = new decimal(new int[] { 35, 0, 0, 131072 });
            this.shortForms.ShortcutMouseEnter += new System.EventHandler(this.shortcut_MouseEnter);
            this.shortForms.ShortcutMouseLeave += new System.EventHandler(this.shortcut_MouseLeave);
            this.shortForms.ShortcutClick += new System.EventHandler(this.shortForms_Click);
            // 
            // shortRecent
            // 
            this.shortRecent.AllowSelection = true;
            this.shortRecent.BottomBorderColor = System.Drawing.Color.FromArgb(154, 154, 154);
            this.shortRecent.ButtonText = "View Recent Tax Changes";
            this.shortRecent.Description = "Keep current on tax and reporting changes by viewing a collection of articles and change alerts.  ";
            this.shortRecent.Dock = System.Windows.Forms.DockStyle.Top;
            this.shortRecent.HoverBottomPartBottomColor = System.Drawing.Color.FromArgb(255, 230, 155);
            this.shortRecent.HoverBottomPartTopColor = System.Drawing.Color.FromArgb(255, 216, 98);
            this.shortRecent.HoverSelectedBottomPartBottomColor = System.Drawing.Color.FromArgb(254, 185, 99);
            this.shortRecent.HoverSelectedBottomPartTopColor = System.Drawing.Color.FromArgb(242, 169, 41);
            this.shortRecent.HoverSelectedTopPartBottomColor = System.Drawing.Color.FromArgb(255, 173, 68);
            this.shortRecent.HoverSelectedTopPartTopColor = System.Drawing.Color.FromArgb(255, 184, 94);
            this.shortRecent.HoverTopPartBottomColor = System.Drawing.Color.FromArgb(255, 233, 169);
            this.shortRecent.HoverTopPartTopColor = System.Drawing.Color.FromArgb(255, 245, 214);
            this.shortRecent.Icon = Syvetix.TalreVia.Properties.Resources.RecentTaxChanges2;
            this.shortRecent.IsSelected = false;
            this.shortRecent.Location = new System.Drawing.Point(0, 102);
            this.shortRecent.Margin = new System.Windows.Forms.Padding(0);
            this.shortRecent.MaximumSize = new System.Drawing.Size(350, 34);
            this.shortRecent.MinimumSize = new System.Drawing.Size(150, 34);
            this.shortRecent.Name = "shortRecent";
            this.shortRecent.RegularBottomPartBottomColor = System.Drawing.Color.FromArgb(253, 253, 253);
            this.shortRecent.RegularBottomPartTopColor = System.Drawing.Color.FromArgb(220, 220, 220);
            this.shortRecent.RegularTopPartBottomColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.shortRecent.RegularTopPartTopColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.shortRecent.SelectedBottomPartBottomColor = System.Drawing.Color.FromArgb(254, 223, 119);
            this.shortRecent.SelectedBottomPartTopColor = System.Drawing.Color.FromArgb(247, 173, 56);
            this.shortRecent.SelectedTopPartBottomColor = System.Drawing.Color.FromArgb(250, 199, 120);
            this.shortRecent.SelectedTopPartTopColor = System.Drawing.Color.FromArgb(251, 217, 174);
            this.shortRecent.Size = new System.Drawing.Size(216, 34);
            this.shortRecent.TabIndex = 36;
            this.shortRecent.TopBorderColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.shortRecent.TopPartPrecentage = new decimal(new int[] { 35, 0, 0, 131072 });
            this.shortRecent.ShortcutMouseEnter += new System.EventHandler(this.shortcut_MouseEnter);
            this.shortRecent.ShortcutMouseLeave += new System.EventHandler(this.shortcut_MouseLeave);
            this.shortRecent.ShortcutClick += new System.EventHandler(this.shortRecent_Click);
            this.shortRecent.Load += new System.EventHandler(this.shortRecent_Load);
            // 
            // shortHistory
            // 
            this.shortHistory.AllowSelection = true;
            this.shortHistory.BottomBorderColor = System.Drawing.Color.FromArgb(154, 154, 154);
            this.shortHistory.ButtonText = "View Filing History";
            this.shortHistory.Description = "Click this button to view an archive of the electronic files and reports you have created from this application.  ";
            this.shortHistory.Dock = System.Windows.Forms.DockStyle.Top;
            this.shortHistory.HoverBottomPartBottomColor = System.Drawing.Color.FromArgb(255, 230, 155);
            this.shortHistory.HoverBottomPartTopColor = System.Drawing.Color.FromArgb(255, 216, 98);
            this.shortHistory.HoverSelectedBottomPartBottomColor = System.Drawing.Color.FromArgb(254, 185, 99);
            this.shortHistory.HoverSelectedBottomPartTopColor = System.Drawing.Color.FromArgb(242, 169, 41);
            this.shortHistory.HoverSelectedTopPartBottomColor = System.Drawing.Color.FromArgb(255, 173, 68);
            this.shortHistory.HoverSelectedTopPartTopColor = System.Drawing.Color.FromArgb(255, 184, 94);
            this.shortHistory.HoverTopPartBottomColor = System.Drawing.Color.FromArgb(255, 233, 169);
            this.shortHistory.HoverTopPartTopColor = System.Drawing.Color.FromArgb(255, 245, 214);
            this.shortHistory.Icon = Syvetix.TalreVia.Properties.Resources.History2;
            this.shortHistory.IsSelected = false;
            this.shortHistory.Location = new System.Drawing.Point(0, 68);
            this.shortHistory.Margin = new System.Windows.Forms.Padding(0);
            this.shortHistory.MaximumSize = new System.Drawing.Size(350, 34);
            this.shortHistory.MinimumSize = new System.Drawing.Size(150, 34);
            this.shortHistory.Name = "shortHistory";
            this.shortHistory.RegularBottomPartBottomColor = System.Drawing.Color.FromArgb(253, 253, 253);
            this.shortHistory.RegularBottomPartTopColor = System.Drawing.Color.FromArgb(220, 220, 220);
            this.shortHistory.RegularTopPartBottomColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.shortHistory.RegularTopPartTopColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.shortHistory.SelectedBottomPartBottomColor = System.Drawing.Color.FromArgb(254, 223, 119);
            this.shortHistory.SelectedBottomPartTopColor = System.Drawing.Color.FromArgb(247, 173, 56);
            this.shortHistory.SelectedTopPartBottomColor = System.Drawing.Color.FromArgb(250, 199, 120);
            this.shortHistory.SelectedTopPartTopColor = System.Drawing.Color.FromArgb(251, 217, 174);
            this.shortHistory.Size = new System.Drawing.Size(216, 34);
            this.shortHistory.TabIndex = 35;
            this.shortHistory.TopBorderColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.shortHistory.TopPartPrecentage = new decimal(new int[] { 35, 0, 0, 131072 });
            this.shortHistory.ShortcutMouseEnter += new System.EventHandler(this.shortcut_MouseEnter);
            this.shortHistory.ShortcutMouseLeave += new System.EventHandler(this.shortcut_MouseLeave);
            this.shortHistory.ShortcutClick += new System.EventHandler(this.shortHistory_Click);
            this.shortHistory.Load += new System.EventHandler(this.shortHistory_Load);
            // 
            // shortEFile
            // 
            this.shortEFile.AllowSelection = true;
            this.shortEFile.BottomBorderColor = System.Drawing.Color.FromArgb(154, 154, 154);
            this.shortEFile.ButtonText = "Create E-File Returns";
            this.shortEFile.Description = "Use this E-File wizard to create electronic tax returns or E-Files. This wizard will also aid you in submitting these returns to the correct federal, state, or local government agencies.";
            this.shortEFile.Dock = System.Windows.Forms.DockStyle.Top;
            this.shortEFile.HoverBottomPartBottomColor = System.Drawing.Color.FromArgb(255, 230, 155);
            this.shortEFile.HoverBottomPartTopColor = System.Drawing.Color.FromArgb(255, 216, 98);
            this.shortEFile.HoverSelectedBottomPartBottomColor = System.Drawing.Color.FromArgb(254, 185, 99);
            this.shortEFile.HoverSelectedBottomPartTopColor = System.Drawing.Color.FromArgb(242, 169, 41);
            this.shortEFile.HoverSelectedTopPartBottomColor = System.Drawing.Color.FromArgb(255, 173, 68);
            this.shortEFile.HoverSelectedTopPartTopColor = System.Drawing.Color.FromArgb(255, 184, 94);
            this.shortEFile.HoverTopPartBottomColor = System.Drawing.Color.FromArgb(255, 233, 169);
            this.shortEFile.HoverTopPartTopColor = System.Drawing.Color.FromArgb(255, 245, 214);
            this.shortEFile.Icon = Syvetix.TalreVia.Properties.Resources.EFile2;
            this.shortEFile.IsSelected = false;
            this.shortEFile.Location = new System.Drawing.Point(0, 34);
            this.shortEFile.Margin = new System.Windows.Forms.Padding(0);
            this.shortEFile.MaximumSize = new System.Drawing.Size(350, 34);
            this.shortEFile.MinimumSize = new System.Drawing.Size(150, 34);
            this.shortEFile.Name = "shortEFile";
            this.shortEFile.RegularBottomPartBottomColor = System.Drawing.Color.FromArgb(253, 253, 253);
            this.shortEFile.RegularBottomPartTopColor = System.Drawing.Color.FromArgb(220, 220, 220);
            this.shortEFile.RegularTopPartBottomColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.shortEFile.RegularTopPartTopColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.shortEFile.SelectedBottomPartBottomColor = System.Drawing.Color.FromArgb(254, 223, 119);
            this.shortEFile.SelectedBottomPartTopColor = System.Drawing.Color.FromArgb(247, 173, 56);
            this.shortEFile.SelectedTopPartBottomColor = System.Drawing.Color.FromArgb(250, 199, 120);
            this.shortEFile.SelectedTopPartTopColor = System.Drawing.Color.FromArgb(251, 217, 174);
            this.shortEFile.Size = new System.Drawing.Size(216, 34);
            this.shortEFile.TabIndex = 34;
            this.shortEFile.TopBorderColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.shortEFile.TopPartPrecentage = new decimal(new int[] { 35, 0, 0, 131072 });
            this.shortEFile.ShortcutMouseEnter += new System.EventHandler(this.shortcut_MouseEnter);
            this.shortEFile.ShortcutMouseLeave += new System.EventHandler(this.shortcut_MouseLeave);
            this.shortEFile.ShortcutClick += new System.EventHandler(this.shortEFile_Click);
            // 
            // shortDeadlines
            // 
            this.shortDeadlines.AllowSelection = true;
            this.shortDeadlines.BottomBorderColor = System.Drawing.Color.FromArgb(154, 154, 154);
            this.shortDeadlines.ButtonText = "Your Upcoming Deadlines";
            this.shortDeadlines.Description = "View a list of your upcoming tax return and tax payment deadlines. Choose which taxes you wish to track and then file and pay those taxes in just a few clicks.";
            this.shortDeadlines.Dock = System.Windows.Forms.DockStyle.Top;
            this.shortDeadlines.HoverBottomPartBottomColor = System.Drawing.Color.FromArgb(255, 230, 155);
            this.shortDeadlines.HoverBottomPartTopColor = System.Drawing.Color.FromArgb(255, 216, 98);
            this.shortDeadlines.HoverSelectedBottomPartBottomColor = System.Drawing.Color.FromArgb(254, 185, 99);
            this.shortDeadlines.HoverSelectedBottomPartTopColor = System.Drawing.Color.FromArgb(242, 169, 41);
            this.shortDeadlines.HoverSelectedTopPartBottomColor = System.Drawing.Color.FromArgb(255, 173, 68);
            this.shortDeadlines.HoverSelectedTopPartTopColor = System.Drawing.Color.FromArgb(255, 184, 94);
            this.shortDeadlines.HoverTopPartBottomColor = System.Drawing.Color.FromArgb(255, 233, 169);
            this.shortDeadlines.HoverTopPartTopColor = System.Drawing.Color.FromArgb(255, 245, 214);
            this.shortDeadlines.Icon = Syvetix.TalreVia.Properties.Resources.Calendar1;
            this.shortDeadlines.IsSelected = false;
            this.shortDeadlines.Location = new System.Drawing.Point(0, 0);
            this.shortDeadlines.Margin = new System.Windows.Forms.Padding(0);
            this.shortDeadlines.MaximumSize = new System.Drawing.Size(350, 34);
            this.shortDeadlines.MinimumSize = new System.Drawing.Size(150, 34);
            this.shortDeadlines.Name = "shortDeadlines";
            this.shortDeadlines.RegularBottomPartBottomColor = System.Drawing.Color.FromArgb(253, 253, 253);
            this.shortDeadlines.RegularBottomPartTopColor = System.Drawing.Color.FromArgb(220, 220, 220);
            this.shortDeadlines.RegularTopPartBottomColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.shortDeadlines.RegularTopPartTopColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.shortDeadlines.SelectedBottomPartBottomColor = System.Drawing.Color.FromArgb(254, 223, 119);
            this.shortDeadlines.SelectedBottomPartTopColor = System.Drawing.Color.FromArgb(247, 173, 56);
            this.shortDeadlines.SelectedTopPartBottomColor = System.Drawing.Color.FromArgb(250, 199, 120);
            this.shortDeadlines.SelectedTopPartTopColor = System.Drawing.Color.FromArgb(251, 217, 174);
            this.shortDeadlines.Size = new System.Drawing.Size(216, 34);
            this.shortDeadlines.TabIndex = 4;
            this.shortDeadlines.TopBorderColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.shortDeadlines.TopPartPrecentage = new decimal(new int[] { 35, 0, 0, 131072 });
            this.shortDeadlines.ShortcutMouseEnter += new System.EventHandler(this.shortcut_MouseEnter);
            this.shortDeadlines.ShortcutMouseLeave += new System.EventHandler(this.shortcut_MouseLeave);
            this.shortDeadlines.ShortcutClick += new System.EventHandler(this.shortDeadlines_Click);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(48, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 23);
            this.label2.TabIndex = 30;
            this.label2.Text = "label2";
            // 
            // menuOutlook
            // 
            this.menuOutlook.Index = -1;
            this.menuOutlook.Text = "";
            // 
            // menuRun
            // 
            this.menuRun.Index = -1;
            this.menuRun.Text = "";
            // 
            // panTop
            // 
            this.panTop.BackColor = System.Drawing.Color.FromArgb(174, 175, 175);
            this.panTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panTop.Location = new System.Drawing.Point(0, 0);
            this.panTop.Name = "panTop";
            this.panTop.Size = new System.Drawing.Size(765, 2);
            this.panTop.TabIndex = 5;
            // 
            // MainForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.FromArgb(231, 231, 239);
            this.ClientSize = new System.Drawing.Size(765, 402);
            this.Controls.Add(this.panWholeForm);
            this.Controls.Add(this.panTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.Text = "Syvetix Tax Filing Center";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.MainForm_Closing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.LocationChanged += new System.EventHandler(this.MainForm_LocationChanged);
            this.panWholeForm.ResumeLayout(false);
            this.panRight.ResumeLayout(false);
            this.panLeft.ResumeLayout(false);
            this.panOtherInfo.ResumeLayout(false);
            this.panOtherInfoContent.ResumeLayout(false);
            this.panDescriptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbDescThumbnail)).EndInit();
            this.panBottom.ResumeLayout(false);
            this.panBottomContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picHelp)).EndInit();
            this.panShortcuts.ResumeLayout(false);
            this.ResumeLayout(false);
        }
		#endregion

        #region Custom Panel Methods

        /// <summary>
        /// Rebuilds the left column's custom area, the weather and links first and then a new ad
        /// panel, and logs how long each part took. LoadWeatherAndLinks clears the area first, so
        /// an earlier ad panel is removed before a new one is added.
        /// </summary>
        public void LoadCustomPanel()
        {
            DateTime dtStart = DateTime.Now;

            LoadWeatherAndLinks();

            TimeSpan ts = DateTime.Now - dtStart;
            Logger.WriteToLog("LoadCustomPanel -> LoadWeatherAndLinks took " + ts.TotalMilliseconds + "ms");

            dtStart = DateTime.Now;
            LoadAds();

            ts = DateTime.Now - dtStart;
            Logger.WriteToLog("LoadCustomPanel -> LoadAds took " + ts.TotalMilliseconds + "ms");
        }

        /// <summary>
        /// Adds the ad panel at the top of the custom area; its ads are fetched later by a thread
        /// that DoLoadingWork starts.
        /// </summary>
        private void LoadAds()
        {
            try
            {
                this.adPanel = new AdPanel();
                this.adPanel.Dock = DockStyle.Top;
                this.panCustContent.Controls.Add(this.adPanel);
                this.adPanel.BringToFront();
            }
            catch (Exception ex)
            {
                Logger.WriteToLog(ex, "Overall error loading ads.");
            }
        }

        private System.Collections.ArrayList customPanelObjects;

        /// <summary>
        /// The weather and links controls are created once, the weather using the core's ZIP code
        /// and hidden when the theme turned weather off, and then kept in customPanelObjects. Each
        /// call clears the area and stacks them from y 3 with 5-pixel gaps, so a 100-pixel weather
        /// control puts the links at y 108. The area replaces the description panel.
        /// </summary>
        private void LoadWeatherAndLinks()
        {
            if (this.customPanelObjects == null)
            {
                int startup = modCenterCore.ZipCode;
                Customizable_Controls.RssWeather weather = new Customizable_Controls.RssWeather(startup);

                if (!this.showWeather)
                {
                    weather.Visible = false;
                }

                this.customPanelObjects = new System.Collections.ArrayList(new Control[] { weather, new Customizable_Controls.HelpfulLinks() });
            }

            this.panCustContent.Visible = true;
            this.panDescriptions.Visible = false;
            this.panCustContent.Controls.Clear();
            int ceil = 3;
            foreach (Control objCon in this.customPanelObjects)
            {
                objCon.Location = new Point(0, ceil);
                this.panCustContent.Controls.Add(objCon);
                ceil += objCon.Height + 5;
            }
            System.Windows.Forms.LinkLabel lnkCustomize = new LinkLabel();
            lnkCustomize.Text = "Customize Content";
            lnkCustomize.Location = new Point(0, ceil);
            lnkCustomize.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkCustomize_LinkClicked);
        }

        private void lnkCustomize_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LoadCustomPanel();
        }
        #endregion

        #region Other System Command Stuff
        /// <summary>
        /// Opens the home page of the help.
        /// </summary>
        private void picHelp_Click(object sender, EventArgs e)
		{
			ShowHelp(this, "FilingCenterHome");
		}


		/// <summary>
		/// Opens the named help page through the iexplore executable; a failure to start it is only
		/// logged.
		/// </summary>
		private void ShowHelp(Form dockForm, string page)
		{
			try
			{
				System.Diagnostics.Process.Start("iexplore", "http://www.syvetix.example/TalreViaHelp/" + page + ".html");
			}
			catch (Exception ex)
			{
                Logger.WriteToLog(ex, "Could not display help page: " + page);
			}
		}

		/// <summary>
		/// Writes TalreVia.exe.config from the embedded resource when the file is missing and a
		/// service pack of the framework version named in the registry path is recorded, meaning a
		/// non-"0" SP value. An existing file is left alone. Registry or write errors are rethrown
		/// with readable messages and end in the outer catch, which logs them and shows a warning
		/// except in update-only mode, after which startup goes on.
		/// </summary>
		private void writeConfig()
		{
			try
			{
				bool frameworkinstalled = false;
				try
				{
					using (Microsoft.Win32.RegistryKey key92 = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Net Framework Setup\NDP\v1.1.4322"))
					{
						if (key92 != null)
						{
							object sp92 = key92.GetValue("SP");
							if (sp92 != null)
							{
								if (sp92.ToString().Trim() != "0")
								{
									frameworkinstalled = true;
								}
							}
						}
					}
				}
                catch (System.Security.SecurityException sex)
                {
                    throw new System.Security.SecurityException("The user executing the " + GSUtils.GeneralProperties.GlobalThemeInfo.CompanyName + " Center does not have permission to access data from the registry." +
                                                                "  For the " + GSUtils.GeneralProperties.GlobalThemeInfo.ProductName + " to operate correctly, read permissions for the registry must be given to the current user." +
                                                                "  Please contact your IT administrator to enable these permissions.", sex);
                }
                catch (Exception ex)
                {
                    throw new Exception("The following error occurred reading data from the registry: " + ex.Message, ex);
                }

				// figure out where the config file is, and see if it already exists
                string configPath = Application.StartupPath + "\\TalreVia.exe.config";
				if (File.Exists(configPath))
				{
					// if there's a config file but they don't have the appropriate framework, ignore the config file and let it be
                    if (!frameworkinstalled)
                    {
                    }
				}
				else
				{
					// if there's no config file and they don't have the appropriate framework, don't create a config file
					if (frameworkinstalled)
					{
						// get the assembly
						System.Reflection.Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();

						// open a filestream
						using (Stream stm = asm.GetManifestResourceStream("Syvetix.TalreVia.Embedded.TalreVia.exe.config"))
						{
							if (stm != null)
							{
								// write the file out
								byte[] b = new byte[stm.Length];
								stm.Read(b, 0, b.Length);
								try
								{
									using (FileStream fs = new FileStream(configPath, System.IO.FileMode.Create))
									{
										fs.Write(b, 0, b.Length);
									}
								}
								catch (System.Security.SecurityException se)
								{
                                    throw new System.Security.SecurityException("The config file for the " + GSUtils.GeneralProperties.GlobalThemeInfo.CompanyName + " Center could not be written out to disk because the current user does not have the necessary permissions." +
                                                                "  For the " + GSUtils.GeneralProperties.GlobalThemeInfo.ProductName + " to operate correctly, write permissions (file creation) must be given to the current user." +
																"  Please contact your IT administrator to enable these permissions.", se);
								}
								catch (Exception ex)
								{
                                    throw new Exception("The following error occurred writing out the config file for the " + GSUtils.GeneralProperties.GlobalThemeInfo.CompanyName + " Center: " + ex.Message, ex);
								}
							}
						}
					}
					else
					{
						return;
					}
				}
			}
            catch (Exception ex)
            {
                Logger.WriteToLog(ex, "Error while attempting to write out the config file.");
                if (!updateOnly)
                {
                    MessageBox.Show("The " + GSUtils.GeneralProperties.GlobalThemeInfo.ProductName + " encountered an error while attempting to configure the Tax Filing Center to run on your system." +
                                    "  This may be because of insufficient permissions, or because you do not have a fully updated version of Microsoft .NET on your computer.  The " +
                                    "Tax Filing Center will be able to continue, but if you encounter problems while using the center, please contact Support and inform them of the configuration problems.", "Configuration Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
		}

		/// <summary>
		/// Once the main window is moved while visible, the tutorial stops staying on top of other
		/// windows.
		/// </summary>
		private void MainForm_LocationChanged(object sender, EventArgs e)
		{
			try
			{
				if (this.Visible && gscTutorial != null && !gscTutorial.IsDisposed && gscTutorial.TopMost)
				{
					gscTutorial.TopMost = false;
				}
			}
			catch { }
		}

        /// <summary>
        /// Leaving a shortcut hides its description and brings back the custom content.
        /// </summary>
        private void shortcut_MouseLeave(object sender, EventArgs e)
        {
            this.panOtherInfo.SuspendLayout();
            this.panDescriptions.SuspendLayout();
            this.panCustContent.SuspendLayout();
            this.panDescriptions.Visible = false;
            this.panCustContent.Visible = true;
            this.panOtherInfo.ResumeLayout();
            this.panDescriptions.ResumeLayout();
            this.panCustContent.ResumeLayout();
        }

        /// <summary>
        /// Entering a shortcut shows its title, description and icon in place of the custom
        /// content; the sender must be a ShortcutButton, because the cast throws otherwise.
        /// </summary>
        private void shortcut_MouseEnter(object sender, EventArgs e)
        {
            Syvetix.TalreVia.Controls.ShortcutButton sender2 = (Syvetix.TalreVia.Controls.ShortcutButton)sender;
            this.labDescTitle.Text = sender2.ButtonText;
            this.labDescDesc.Text = sender2.Description;
            this.pbDescThumbnail.Image = sender2.Icon;

            this.panOtherInfo.SuspendLayout();
            this.panDescriptions.SuspendLayout();
            this.panCustContent.SuspendLayout();
            this.panDescriptions.Visible = true;
            this.panCustContent.Visible = false;
            this.panOtherInfo.ResumeLayout();
            this.panDescriptions.ResumeLayout();
            this.panCustContent.ResumeLayout();
        }
        #endregion

        private void bTestButton_Click(object sender, EventArgs e)
        {
            DateTime start = new DateTime(2013, 2, 2);
            DateTime end = new DateTime(2013, 2, 16);
            DateTime filing = new DateTime(2013, 2, 18);

            start = new DateTime(2012, 10, 1);
            end = new DateTime(2012, 12, 31);
            filing = new DateTime(2013, 1, 31);
        }

        /// <summary>
        /// Records a successful submission in the deadline trackers. When FileOrPay contains "fil",
        /// the tracker for this jurisdiction and type has ReportedPeriodsThrough advanced; when it
        /// contains "pay", LiabilityPaidThrough is advanced, so a value holding both updates both.
        /// Calendar-started filings are also logged to the calendar, with errors ignored. The
        /// trackers are then saved, the deadlines refreshed, and a calendar-started filing resets
        /// the wizard and returns home.
        /// </summary>
        public void MarkSubmissionSuccessful(string jurisdiction, string type, DateTime reportingBeginDate, DateTime reportingEndDate, string FileOrPay)
        {
            this.Cursor = Cursors.WaitCursor;

            TypeJur tj = new TypeJur(type, jurisdiction);

            if (this.deadlineTrackerInfo != null)
            {
                if (FileOrPay.ToLower().Contains("fil"))
                {
                    // SingleOrDefault gives null when no tracker matches and throws when two
                    // trackers share the same jurisdiction and type.
                    FilingTrackingInfo theFi = this.deadlineTrackerInfo.FilingTrackingInfos.Where(w => (w.Jurisdiction == jurisdiction && w.Type == type)).SingleOrDefault();
                    if (theFi != null)
                    {
                        if (this.filingFromIntelegentCalendar)
                        {
                            try
                            {
                                string freq = Syvetix.EFP.DeadlineCalculator.Main.GetCurrentPaymentFrequencyForTypeJur(tj, this.deadlineTrackerInfo);
                                EFiling calendar = Syvetix.EFP.DeadlineCalculator.Main.GetSpecificAtlasFilingInformationFor(tj, freq);
                                IntelligentCalendarLogger.TFCCalendarLogger.Log(GSClientSecurityCommon.GSSecureService.IntelligentCalendarAction.Filed, IntelligentCalendarLogger.CompanyCalendarInfo.Instance,
                                new GSClientSecurityCommon.GSSecureService.TrackerCollection() { FilingType = theFi.Type, FilingJurisdiction = theFi.Jurisdiction }, new GSClientSecurityCommon.GSSecureService.FilingPaymentCollection() { SpecID = calendar.AtlasEFilingID, FilingOrPayment = FileOrPay });
                            }
                            catch { }
                        }
                        // Comparing with a null date is false in C#, so a null
                        // ReportedPeriodsThrough is caught by the second test; an earlier end date
                        // never moves the date back.
                        if (reportingEndDate > theFi.ReportedPeriodsThrough || theFi.ReportedPeriodsThrough == null)
                        {
                            theFi.ReportedPeriodsThrough = reportingEndDate;
                            theFi.IsDirty = true;
                        }
                    }
                }
                if (FileOrPay.ToLower().Contains("pay"))
                {
                    PaymentTrackingInfo thePi = this.deadlineTrackerInfo.PaymentTrackingInfos.Where(w => (w.Jurisdiction == jurisdiction && w.Type == type)).SingleOrDefault();
                    if (thePi != null)
                    {
                        // A submission that is both a filing and a payment is logged to the
                        // calendar only once, by the filing branch.
                        if (this.filingFromIntelegentCalendar && !FileOrPay.ToLower().Contains("fil"))
                        {
                            try
                            {
                                EPayment calendar = Syvetix.EFP.DeadlineCalculator.Main.GetAtlasPaymentInformationFor(tj);
                                IntelligentCalendarLogger.TFCCalendarLogger.Log(GSClientSecurityCommon.GSSecureService.IntelligentCalendarAction.Filed, IntelligentCalendarLogger.CompanyCalendarInfo.Instance,
                                new GSClientSecurityCommon.GSSecureService.TrackerCollection() { FilingType = calendar.Type, FilingJurisdiction = calendar.Jurisdiction }, new GSClientSecurityCommon.GSSecureService.FilingPaymentCollection() { SpecID = calendar.AtlasEPaymentID, FilingOrPayment = FileOrPay });
                            }
                            catch { }
                        }
                        // Same rule as for filings: LiabilityPaidThrough only moves forward, or is
                        // set when it is null.
                        if (reportingEndDate > thePi.LiabilityPaidThrough || thePi.LiabilityPaidThrough == null)
                        {
                            thePi.LiabilityPaidThrough = reportingEndDate;
                            thePi.IsDirty = true;
                        }
                    }
                }

                // The changed trackers are saved even when only one branch changed something.
                this.deadlineTrackerInfo.SaveAll();
            }

            this.deadlines.RefreshDeadlines();

            if (filingFromIntelegentCalendar)
            {
                // The flag is cleared before returning home, so one calendar-started filing is
                // handled only once.
                this.filingFromIntelegentCalendar = false;
                this.efile.ResetWizard();
                MainForm.GoToHomeScreen();
            }

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Lets other classes stop the program from being run when the constructor returns.
        /// </summary>
        public void setShutMeDown()
        {
            shutMeDown = true;
        }

        private void shortHistory_Load(object sender, EventArgs e)
        {

        }

        private void shortRecent_Load(object sender, EventArgs e)
        {

        }

    }
}
