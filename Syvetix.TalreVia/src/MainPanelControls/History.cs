/*
 * Lists the filings found under the data directory and opens the one the user picks. When the
 * control loads, ReloadHistories calls RetrieveHistories, which scans two folder layouts (a
 * "NewBuildProcess" tree and older date-named folders) and turns each qualifying filing folder
 * into a HistoryInfo. It then fills the list view with one row per entry, groups rows by the
 * hidden last column and sorts them newest first by creation time. Each row's Tag holds its
 * HistoryInfo, which the double-click, right-click menu and rebuild handlers read to choose a
 * history viewer, submission wizard, report screen or FormsLite process.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using XPListview;
using System.IO;
using Syvetix.EFP.DeadlineCalculator;
using Syvetix.GSUtils;
using Syvetix.Registration;
using Syvetix.TalreVia.HistoryViewer;
using Syvetix.StandAloneFiler;
using Syvetix.EFP;
#endregion

namespace Syvetix.TalreVia.MainPanelControls
{
    public partial class History : UserControl
    {
        /// <summary>
        /// Invoked by picHelp_Click to open the help topic for this screen.
        /// </summary>
        private ShowHelpDelegate helpDelegate;
        /// <summary>
        /// Registration data used by the company-name filter in RetrieveHistories and passed on to
        /// the resubmission viewer and submission wizards.
        /// </summary>
        private RegistrationInfo ri;

        /// <summary>
        /// Both arguments are stored only after InitializeComponent, so the designer-built controls
        /// already exist before anything else runs.
        /// </summary>
        public History(ShowHelpDelegate helpDelegate, RegistrationInfo ri)
        {
            Logger.WriteToLog("History Constructor");
            InitializeComponent();
            this.helpDelegate = helpDelegate;
            this.ri = ri;
        }
        public void Theme(string lookLike)
        {
            // The comparison is case-insensitive, so "cmic" and "Cmic" also match. Any other value
            // leaves the designer's logo and colours unchanged. A null argument throws.
            if (lookLike.ToUpper() == "CMIC")
            {
                headerPanel.Logo = (System.Drawing.Bitmap)Properties.Resources.cmictrans;
                headerPanel.LookLikeCmic();
            }
        }

        /// <summary>
        /// Rebuilt on every right-click, so menu items from an earlier selection are never carried
        /// over.
        /// </summary>
        private System.Windows.Forms.ContextMenu contextPrevious; 
        /// <summary>
        /// Offers actions only when exactly one row is selected. Entries marked Form or IsNewBuild
        /// get no menu. With two or more rows selected no items are added, so the count check below
        /// keeps an empty menu from appearing.
        /// </summary>
        private void view_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button != System.Windows.Forms.MouseButtons.Right)
                return; 
            contextPrevious = new System.Windows.Forms.ContextMenu();
            if (view.SelectedItems.Count < 1)
                return;
            if (view.SelectedItems.Count == 1)
            {
                ListViewItem hiddenLvi = view.SelectedItems[0];
                HistoryInfo hi = ((HistoryInfo)hiddenLvi.Tag);
                if (hi.Form)
                    return;
                if (hi.IsNewBuild)
                    return;
                // "View Report" reuses the double-click handler, so it follows the same choice of
                // viewer as double-clicking the row.
                contextPrevious.MenuItems.Add(new System.Windows.Forms.MenuItem("View Report", new System.EventHandler(view_DoubleClick)));
                // Rebuilding needs saved XML, which ReRun decompresses. It is offered only for
                // folders detected as stand-alone filer builds (fi.dat present).
                if (hi.HasSavedXML && hi.CreatedBySAF)
                {
                    contextPrevious.MenuItems.Add(new System.Windows.Forms.MenuItem("Rebuild Electronic Media", new System.EventHandler(this.ReRun)));
                }
            }
            if (contextPrevious.MenuItems.Count > 0)
            {
                contextPrevious.Show(view, new System.Drawing.Point(e.X, e.Y));
            }

        }

        private void History_Load(object sender, EventArgs e)
        {
            Logger.WriteToLog("About to load histories");
            // The full folder scan runs on the UI thread during Load, so the control stays
            // unresponsive until it finishes.
            ReloadHistories();
        }

        public void ReloadHistories()
        {
            try
            {
                // Histories are gathered before the list is cleared. If RetrieveHistories throws,
                // the existing rows stay as they were and only the log records the failure.
                List<HistoryInfo> hiList = RetrieveHistories();
                view.Items.Clear();
                foreach (HistoryInfo hi in hiList)
                {
                    string type = hi.Type;
                    // An empty or null SubType leaves the Tax Type column as the bare type, for
                    // example "Payroll" rather than "Payroll 941".
                    if (hi.SubType != null && hi.SubType.Length > 0)
                        type += " " + hi.SubType;
                    // Column order must match the designer's headers: Company, Tax Type, Filing
                    // Type, Filed To, Created On, Reporting Date, then the grouping key. Form
                    // entries get image index 0 and all others get 1.
                    XPListViewItem item = new XPListViewItem(new string[] { hi.Company, type, hi.FilingType, hi.JurisdictionAbbr, hi.CreationDate.ToString("MM/dd/yyyy HH:mm"), hi.ReportingDate.ToString("MM/dd/yyyy"), hi.GetGrouping() }, hi.Form ? 0 : 1);
                    item.Tag = hi;
                    view.Items.Add(item);
                }
            }
            catch (Exception err)
            {
                Logger.WriteToLog("Error retrieving histories. More info: ", err);
                err.ToString();
            }
            // The last column is the zero-width "How Recently" column. Grouping on it keeps the
            // key hidden while rows are still bucketed by GetGrouping().
            view.AutoGroupColumn = view.Columns[view.Columns.Count - 1];
            view.AutoGroupMode = true;
            // Grouping and sorting are set up even after a failed retrieval, so the view stays
            // consistent with whatever rows it holds.
            SortColumns();

        }

        /// <summary>
        /// Finds the "Created On" column by its header text rather than a fixed index. If no header
        /// matches, index ends equal to the column count. Assigning ListViewItemSorter makes the
        /// ListView sort its items straight away, here in descending order so the newest filings
        /// come first.
        /// </summary>
        private void SortColumns()
        {
            System.Windows.Forms.ListView.ColumnHeaderCollection columns = view.Columns;
            int index = 0;
            foreach (System.Windows.Forms.ColumnHeader header in columns)
            {
                if (header.Text == "Created On") break;
                index++;
            }
            ListViewColumnSorter lvcSorter = new ListViewColumnSorter();
            lvcSorter.SortColumn = index;
            lvcSorter.Order = SortOrder.Descending;
            this.view.ListViewItemSorter = lvcSorter;
        }

        /// <summary>
        /// Scans the data directory in two passes and returns one HistoryInfo per accepted filing
        /// folder. Folders that do not fit the expected naming or file layout are skipped and
        /// logged, so one malformed folder never stops the scan.
        /// </summary>
        private System.Collections.Generic.List<HistoryInfo> RetrieveHistories()
        {
            Logger.WriteToLog("RetrievingHistories");
            List<HistoryInfo> retVal = new List<HistoryInfo>();
            string parentDir = GeneralProperties.GSCDataDirectory;
            
            Logger.WriteToLog("Data Dir: " + parentDir);
            // Called on the data directory before either scan, so the scan sees the folder tree as
            // ArchiveOldBuilds leaves it.
            HistoryArchive.ArchiveOldBuilds(parentDir);
            //new build process directory
            string newDir = System.IO.Path.Combine(parentDir, "NewBuildProcess");
            // First pass, over NewBuildProcess/<date folder>/<company>/<filing>. Entries from here
            // are marked IsNewBuild and always have HasSavedXML set.
            if (System.IO.Directory.Exists(newDir))
            {
                foreach (string formDir in System.IO.Directory.GetDirectories(newDir))
                {
                    Logger.WriteToLog("NewBuildProcess directory found: " + formDir);
                    DateTime dt = DateTime.MinValue;
                    // The text before the first underscore must parse as a date. It becomes the
                    // ReportingDate of every filing under that folder, and folders that fail to
                    // parse are skipped whole.
                    string titleOfDirectory = RemoveExactTime(System.IO.Path.GetFileName(formDir));
                    if (DateTime.TryParse(titleOfDirectory, out dt))
                    {
                        //loop companies
                        foreach (string companyDir in System.IO.Directory.GetDirectories(formDir))
                        {
                            // cName and companyFolderName hold the same folder name. The first is
                            // stored as the entry's Company and the second is used for matching
                            // and logging.
                            string cName = System.IO.Path.GetFileName(companyDir);
                            string companyFolderName = System.IO.Path.GetFileName(companyDir);
                            Logger.WriteToLog("Found a company data dir: " + companyFolderName);
                            // The entry is hidden only when all of the following hold:
                            // TFCSettings.IsThirdParty is set, GeneralProperties.AtParks is not,
                            // the machine name does not contain "dell13", and the folder name
                            // matches neither the file-safe modCenterCore company name nor the
                            // registered company name. Matching uses strippedStringCompare.
                            if (TFCSettings.IsThirdParty && !GeneralProperties.AtParks && System.Environment.MachineName.ToLower().IndexOf("dell13") == -1 && !strippedStringCompare(FileUtils.GetFileSafeName(Syvetix.TalreVia.MainForm.modCenterCore.CompanyName), companyFolderName) && !strippedStringCompare(ri.CompanyName, companyFolderName))
                            {
                                Logger.WriteToLog("I ommitted displaying something in history mode because of a company name mis-match: I'm " + MainForm.modCenterCore.CompanyName + " and it was " + companyFolderName);
                            }
                            else //register the right to see the company
                            {

                                //Loop the filings within each company
                                foreach (string filingDir in System.IO.Directory.GetDirectories(companyDir))
                                {
                                    string dirName = System.IO.Path.GetFileName(filingDir);
                                    string[] pieces = dirName.Split(' ');
                                    // A filing folder name needs at least four space-separated
                                    // pieces. The first piece is the jurisdiction and the last is
                                    // the filing kind.
                                    if (pieces.Length > 3)
                                    {
                                        string jur = pieces[0];
                                        string justJur = jur;
                                        string[] jurPieces = jur.Split('-');
                                        // The jurisdiction abbreviation is the last dash-separated
                                        // piece when there are two or three pieces. For "US-TX",
                                        // justJur becomes "TX" while Jurisdition keeps "US-TX".
                                        // Any other count leaves the whole first piece.
                                        if (jurPieces.Length == 2)
                                        {
                                            justJur = jurPieces[1];
                                        }
                                        else if (jurPieces.Length == 3)
                                        {
                                            justJur = jurPieces[2];
                                        }
                                        string otherPart = pieces[pieces.Length - 1];
                                        // Skips the jurisdiction and the two characters after it,
                                        // then drops the last piece. For a name such as "US-TX -
                                        // Unemployment FilingAndPayment", Substring(7) gives "
                                        // Unemployment FilingAndPayment", and trimming and cutting
                                        // "FilingAndPayment" leaves "Unemployment". The four-piece
                                        // check guarantees the string is long enough for
                                        // Substring.
                                        string typeName = dirName.Substring(jur.Length + 2).Trim();
                                        typeName = typeName.Substring(0, typeName.Length - otherPart.Length).Trim();
                                        DateTime dt2 = DateTime.Now;
                                        // A new-build folder is listed only when Totals.txt
                                        // exists. Its last write time becomes the creation date
                                        // shown in "Created On".
                                        if (System.IO.File.Exists(System.IO.Path.Combine(filingDir, "Totals.txt")))
                                        {
                                            dt2 = File.GetLastWriteTime(System.IO.Path.Combine(filingDir, "Totals.txt"));
                                            bool hasResults = false;
                                            string atlasEFilingPath = System.IO.Path.Combine(filingDir, "AtlasEFiling.xml");
                                            // When AtlasEFiling.xml is present, its SubmissionType
                                            // overrides the kind taken from the folder name, and
                                            // HasBuildResult makes double-click open the viewer
                                            // with the build result.
                                            if (System.IO.File.Exists(atlasEFilingPath))
                                            {

                                                hasResults = true;
                                                AtlasEFiling aef = null;
                                                try
                                                {
                                                    aef = DeserializeAtlasEfilingFromHistory(atlasEFilingPath);
                                                }
                                                catch (Exception err)
                                                {
                                                    Logger.WriteToLog(err, "Unable to read " + atlasEFilingPath + "; skipping this history entry.");
                                                    // An unreadable AtlasEFiling.xml drops only this
                                                    // filing folder. The scan continues with the next
                                                    // one.
                                                    continue;
                                                }
                                                if (aef.SubmissionType == SubmissionType.FilingOnly)
                                                    otherPart = "Return";
                                                else if (aef.SubmissionType == SubmissionType.FilingAndPayment)
                                                    otherPart = "Return and Payment";
                                                else
                                                    otherPart = "Payment";
                                            }
                                            else if (otherPart == "FilingAndPayment")
                                            {
                                                otherPart = "Form and Payment";
                                            }
                                            else if (otherPart == "Filing")
                                            {
                                                otherPart = "Form";
                                            }
                                            typeName.ToString();
                                            retVal.Add(new HistoryInfo() { Company = cName, CreatedBySAF = false, Form = false, CreationDate = dt2, HasSavedXML = true, JurisdictionAbbr = justJur, Jurisdition = jur, Path = filingDir, ReportingDate = dt, SubType = null, Type = typeName, IsNewBuild = true, HasBuildResult = hasResults, FilingType = otherPart });
                                        }


                                    }
                                }
                            }
                        }
                    }


                }
            }
            Logger.WriteToLog("Newing up TypeJurAndMores");
            // Fetched once and reused for every old-format entry below to decide whether a filing
            // is a "Return and Payment".
            List<TypeJurAndMore> allTjam = AtlasUtils.GetSupportedTypeJursForPayrollViewerSource(EFP.DeadlineCalculator.PayrollViewer.PayrollSources.FilingSetupWorkset);
            // Second pass, over <data dir>/<date folder>/<company>/<filing>. Every top-level
            // folder is tried, and those whose names do not reduce to a date are skipped.
            foreach (string dir in System.IO.Directory.GetDirectories(parentDir))
            {
                Logger.WriteToLog("found some dateDirectories in the old build directory: " + dir);
                DateTime dt = DateTime.MinValue;
                try
                {
                    string dtStr = System.IO.Path.GetFileName(dir);
                    dtStr = RemoveExactTime(dtStr);
                    // The part before the first underscore must have at least 7 characters. Dashes
                    // are inserted at positions 4 and 7, turning a YYYYMMDD name into YYYY-MM-DD
                    // before MathUtils.TryDate parses it.
                    if (dtStr.Length < 7)
                        continue;
                    string dtstr = dtStr.Insert(4, "-").Insert(7, "-");
                    if (!MathUtils.TryDate(dtstr, out dt))
                        continue;
                }
                catch (Exception err)
                {
                    // If anything in the try block throws, the folder is not skipped. Its
                    // companies are still scanned with dt left at DateTime.MinValue as the
                    // reporting date.
                    Logger.WriteToLog(err, "ERror while trying to determine if a history folder was a date.");
                }
                //loop companies
                foreach (string companyDir in System.IO.Directory.GetDirectories(dir))
                {
                    string cName = System.IO.Path.GetFileName(companyDir);
                    Logger.WriteToLog("Found a company data dir: " + cName);
                    // Same company-visibility rule as in the first pass, applied to the old-format
                    // company folder name.
                    if (TFCSettings.IsThirdParty && !GeneralProperties.AtParks && System.Environment.MachineName.ToLower().IndexOf("dell13") == -1 && !strippedStringCompare(FileUtils.GetFileSafeName(Syvetix.TalreVia.MainForm.modCenterCore.CompanyName), cName) && !strippedStringCompare(ri.CompanyName, cName))
                    {
                        Logger.WriteToLog("I ommitted displaying something in history mode because of a company name mis-match: I'm " + MainForm.modCenterCore.CompanyName + " and it was " + cName);
                    }
                    else //register the right to see the company
                    {

                        //Loop the filings within each company
                        foreach(string p in System.IO.Directory.GetDirectories(companyDir))
                        {
                            Logger.WriteToLog("Found a detail folder:" + p);
                            bool isFormsLite = false;
                            bool isSAF = false;
                            // history.dat or RegInfogInfo.dat marks a FormsLite-style folder and
                            // fi.dat marks a stand-alone filer folder. A folder may be both, and
                            // one with neither is skipped.
                            if (System.IO.File.Exists(p + "\\history.dat") || System.IO.File.Exists(p + @"\RegInfogInfo.dat"))
                                isFormsLite = true;
                            if (System.IO.File.Exists(p + "\\fi.dat"))
                                isSAF = true;

                            if (!isSAF && !isFormsLite)
                            {
                                Logger.WriteToLog("I ommitted displaying something in history mode from " + p + " because it didn't have any serialized history files.");
                                continue;
                            }
                            else
                            {
                            
                                //get the file name 
                                string path = System.IO.Path.GetFileName(p);
                                // The double dash separates the jurisdiction part from the type
                                // part. For a name such as "TX-Texas--SUTA", firstPart is
                                // "TX-Texas" and secondPart is "SUTA".
                                int indexOfDashPart = path.IndexOf("--");
                                if (indexOfDashPart == -1)
                                {
                                    //maybe it's like this
                                    //fl_report-US-US 94xTO--Payment_
                                    //instead of fl_report-US-US 94x--TO--Payment_
                                    indexOfDashPart = path.IndexOf("94x");
                                    // The fallback cut is placed four characters after the start
                                    // of "94x", so firstPart keeps "94x" plus the character after
                                    // it.
                                    if (indexOfDashPart != -1)
                                        indexOfDashPart += 4;
                                    
                                }
                                if (indexOfDashPart == -1)
                                {
                                    Logger.WriteToLog("//couldn't tell type form the rest; it's bogus");
                                    continue;
                                }
                                else
                                {
                                    string firstPart = path.Substring(0, indexOfDashPart);
                                    // Every "--" is removed from the remainder, not just the
                                    // leading one, so any later double dashes are joined into the
                                    // type text.
                                    string secondPart = path.Substring(indexOfDashPart).Replace("--", "");

                                    if (path.IndexOf("North") != -1)
                                    {
                                        firstPart.ToString();
                                    }

                                    //get jurisdiction indication
                                    int indexOfLastDash = firstPart.IndexOf("-");
                                    if (indexOfLastDash == -1)
                                    {
                                        Logger.WriteToLog("//couldn't tell the abbrv from the jur");
                                        continue;
                                    }
                                    else
                                    {
                                        HistoryInfo hi = new HistoryInfo();
                                        hi.JurisdictionAbbr = firstPart.Substring(0, indexOfLastDash).Replace("-", "").Trim();
                                        hi.Jurisdition = firstPart.Substring(indexOfLastDash).Replace("-", "").Trim();
                                        int spacey = hi.Jurisdition.IndexOf(" ");
                                        // Only for the "us" abbreviation is text after a space
                                        // split off as SubType. For a Jurisdition such as "US
                                        // 941", SubType becomes "941" and Jurisdition becomes
                                        // "US".
                                        if (spacey != -1)
                                        {
                                            if (hi.JurisdictionAbbr.ToLower() == "us")
                                            {
                                                hi.SubType = hi.Jurisdition.Substring(spacey).Trim();
                                                hi.Jurisdition = hi.Jurisdition.Substring(0, spacey).Trim();
                                            }
                                        }
                                        hi.Company = cName;
                                        hi.CreatedBySAF = isSAF;
                                        hi.ReportingDate = dt;
                                        // The check looks for "(Form" but only the exact "(Form)"
                                        // is stripped from the type. A Form entry opens in
                                        // FormsLite on double-click and gets no context menu.
                                        if (secondPart.IndexOf("(Form") != -1)
                                        {
                                            hi.Form = true;
                                            secondPart = secondPart.Replace("(Form)", "");
                                        }
                                        else
                                            hi.Form = false;
                                        if (System.IO.File.Exists(p + "\\xml.tmp"))
                                            hi.HasSavedXML = true;
                                        // "suta" in any case is shown as "Unemployment". That
                                        // display name is also what the lookup in allTjam below
                                        // matches against.
                                        if (secondPart.Trim().ToLower() == "suta")
                                        {
                                            secondPart = "Unemployment";
                                        }
                                        hi.Type = secondPart;
                                        hi.Path = p;
                                        // The creation date comes from the first source available,
                                        // in this order: tot.tmp, then log.tmp, then the folder's
                                        // own creation time.
                                        if (System.IO.File.Exists(p + "\\tot.tmp"))
                                        {
                                            hi.CreationDate = (new FileInfo(p + "\\tot.tmp")).LastWriteTime;
                                        }
                                        else if (System.IO.File.Exists(p + "\\log.tmp"))
                                        {
                                            hi.CreationDate = (new FileInfo(p + "\\log.tmp")).LastWriteTime;
                                        }
                                        else
                                        {
                                            hi.CreationDate = (new DirectoryInfo(p)).CreationTime;
                                        }

                                        // Defaults to "Return". Only a two-letter abbreviation is
                                        // looked up: "TX" becomes "US-TX", while "us" leaves
                                        // atlasJur empty. The first matching TypeJurAndMore with
                                        // Classification "FilePayReturn" upgrades the entry to
                                        // "Return and Payment".
                                        hi.FilingType = "Return";
                                        string atlasJur = "";
                                        if (hi.JurisdictionAbbr.Length == 2)
                                        {
                                            if (hi.JurisdictionAbbr.Trim().ToLower() != "us")
                                            {
                                                atlasJur = "US-" + hi.JurisdictionAbbr.Trim().ToUpper();
                                            }
                                            List<TypeJurAndMore> somethingd = allTjam.Where(t => t.Type == hi.Type && t.Jurisdiction == atlasJur).ToList();
                                            if (somethingd != null && somethingd.Count > 0)
                                            {
                                                if (somethingd[0].Classification == "FilePayReturn")
                                                {
                                                    hi.FilingType = "Return and Payment";
                                                }
                                            }
                                        }

                                        Logger.WriteToLog("Adding history info: " + hi.ToString());
                                        retVal.Add(hi);
                                    }
                                }
                            }

                        }
                    }
                }

            }
            return retVal;
        }
        /// <summary>
        /// Equal when both names match after lowercasing, trimming and removing every dash, comma
        /// and period. For example, "A-B, C." and "ab c" compare equal. Inner spaces still count. A
        /// null argument throws.
        /// </summary>
        private bool strippedStringCompare(string registeredCompanyName, string companyName)
        {
            if (registeredCompanyName.ToLower().Trim().Replace("-", "").Replace(",", "").Replace(".", "") == companyName.ToLower().Trim().Replace("-", "").Replace(",", "").Replace(".", ""))
                return true;
            return false;
        }
        /// <summary>
        /// Returns the characters before the first underscore, or the whole string if there is
        /// none. For "X_Y" it returns "X", and a name starting with an underscore yields an empty
        /// string.
        /// </summary>
        private string RemoveExactTime(string dateDirectory)
        {
            string retVal = "";
            for (int i = 0; i < dateDirectory.Length; i++)
            {
                if (dateDirectory[i] == '_')
                    return retVal;
                retVal += dateDirectory[i].ToString();
            }
            return retVal;
        }
        /// <summary>
        /// Read-only access with FileShare.Read lets other readers open the file at the same time.
        /// Deserialization errors propagate to the caller, and RetrieveHistories catches them to
        /// skip that entry.
        /// </summary>
        public static AtlasEFiling DeserializeAtlasEfilingFromHistory(string atlasEFilingPath)
        {
            AtlasEFiling retVal = null;
            System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(AtlasEFiling));
            using (FileStream reader = new FileStream(atlasEFilingPath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                retVal = (AtlasEFiling)serializer.Deserialize(reader);
            }
            return retVal;

        }

        /// <summary>
        /// Works through the selected rows, but a new-build entry ends the handler after the first
        /// one it meets, whether it opened or failed. Older entries are handled one after another,
        /// so selecting several can open several modal report screens in turn.
        /// </summary>
        private void view_DoubleClick(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            foreach (ListViewItem item in view.SelectedItems)
            {
                HistoryInfo hi = (HistoryInfo)item.Tag;
                if (hi.IsNewBuild)
                {
                    // The cursor is reset before any window opens because the handler returns from
                    // this branch without reaching the reset at the end.
                    this.Cursor = Cursors.Default;
                    try
                    {
                        // With a build result the resubmit/history path is used. Otherwise a
                        // PTSHistoryDetail window is shown for the folder.
                        if (hi.HasBuildResult)
                        {
                            ShowAppropriateHistoryViewerOrResubmit(hi);
                        }
                        else
                        {
                            PTSHistoryDetail hist = new PTSHistoryDetail(hi);
                            hist.Show();
                        }
                        return;
                    }
                    catch (Exception err)
                    {
                        Logger.WriteToLog(err, "Opening PTS History Detail form: " + hi.ToString());
                        MessageBox.Show("Unable to locate history for " + hi.JurisdictionAbbr + " " + hi.Type + ".  Please ensure that the " + GeneralProperties.GlobalThemeInfo.CompanyName + " Center has been correctly installed and that the history information has not been moved or deleted.", "Unable to Show History", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                else
                {
                    if (!hi.Form)
                    {
                        try
                        {
                            if (hi.CreatedBySAF)
                            {
                                try
                                {
                                    ShowAppropriateHistoryViewerOrResubmit(hi);


                                }
                                catch (Exception err)
                                {
                                    Logger.WriteToLog(err, "Error while trying to display SAF history.  Maybe older?");
                                    // If the stand-alone viewer fails but RegInfogInfo.dat exists,
                                    // the entry is treated as non-SAF. The check below then opens
                                    // the report screen instead, and without that file the error
                                    // reaches the outer message box.
                                    if (System.IO.File.Exists((hi.Path + @"\RegInfogInfo.dat")))
                                    {
                                        hi.CreatedBySAF = false;
                                    }
                                    else
                                        throw;
                                }
                            }
                            if (!hi.CreatedBySAF)
                            {
                                bool isFormsLite = false;
                                string historyFile = "RegInfogInfo.dat";
                                // history.dat takes precedence over RegInfogInfo.dat and switches
                                // the report screen into FormsLite mode.
                                if (System.IO.File.Exists((hi.Path + @"\history.dat")))
                                {
                                    historyFile = "history.dat";
                                    isFormsLite = true;
                                }
                                StandAlone.ReportScreen sf = new StandAlone.ReportScreen(hi.Path, hi.Path + @"\" + historyFile, isFormsLite);
                                sf.ShowDialog();
                            }
                        }
                        catch (Exception err)
                        {
                            Logger.WriteToLog(err, "Starting history; hi.createdbysaf was " + hi.CreatedBySAF);
                            MessageBox.Show("Unable to locate or start our history viewer for " + hi.JurisdictionAbbr + " " + hi.Type + ".  Please ensure that the " + GeneralProperties.GlobalThemeInfo.CompanyName + " Center has been correctly installed and that the history information has not been moved or deleted.", "Unable to Show History", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        try
                        {
                            // The form path is quoted so that a path containing spaces reaches
                            // FormsLite as a single argument.
                            System.Diagnostics.Process.Start(GeneralProperties.NewFormsLitePathAndFile, "\"" + hi.Path + @"\form.gsf" + "\"");
                        }
                        catch (Exception err)
                        {
                            Logger.WriteToLog(err, "Starting FormsLite in history");
                            MessageBox.Show("Unable to locate or start FormsLite for " + hi.JurisdictionAbbr + " " + hi.Type + ".  Please ensure that the " + GeneralProperties.GlobalThemeInfo.CompanyName + " Center has been correctly installed and that the history information has not been moved or deleted.", "Unable to View FormsLite History", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Folders holding EFPSubmissionCollection.xml open in the history viewer, which can
        /// resubmit. Other folders open the stand-alone submission wizard, loaded with the build
        /// result when HasBuildResult is set and from the folder alone when it is not.
        /// </summary>
        private void ShowAppropriateHistoryViewerOrResubmit(HistoryInfo hi)
        {
            if (File.Exists(Path.Combine(hi.Path, "EFPSubmissionCollection.xml")))
            {
                ResubmitInfoCollection resubmitCollection = new ResubmitInfoCollection(this.ri, hi.Path, hi.HasBuildResult);
                HistoryViewer.HistoryViewer historyViewer = new HistoryViewer.HistoryViewer(resubmitCollection);
                historyViewer.Show();
            }
            else
            {
                if (hi.HasBuildResult)
                {
                    StandAloneFiler.StandAloneFiler.DisplaySubmissionWizardWithBuildResult(ri, hi.Path);
                }
                else
                {
                    StandAloneFiler.StandAloneFiler.DisplaySubmissionWizardFrom(hi.Path, ri);
                }
            }
        }

        /// <summary>
        /// Rebuilds the first selected filing by decompressing its saved xml.tmp into out.xml in
        /// the same folder and passing that file to the main form's e-file wizard. A
        /// UserFriendlyException shows its own message, and any other failure shows a generic one.
        /// </summary>
        private void ReRun(object sender, EventArgs ea)
        {
            HistoryInfo hi = null;
            try
            {
                if (view.SelectedItems.Count < 1)
                    return;
                Cursor = Cursors.WaitCursor;
                Application.DoEvents();

                ListViewItem hiddenLvi = view.SelectedItems[0];
                hi = ((HistoryInfo)hiddenLvi.Tag);
                // The control must be hosted in a MainForm. Any other parent makes this cast
                // throw, which lands in the generic error message below.
                Syvetix.TalreVia.MainForm parentForm = ((Syvetix.TalreVia.MainForm)(this.ParentForm));
                string outXmlFile = null;
                 if (File.Exists(Path.Combine(hi.Path, "xml.tmp")))
                {
                    
                    // The decompressed XML is written beside xml.tmp, so the history folder must
                    // be writable for a rebuild to succeed.
                    Crypto.DeCompRess(Path.Combine(hi.Path, "xml.tmp"), Path.Combine(hi.Path, "out.xml"));
                    outXmlFile = Path.Combine(hi.Path, "out.xml"); 
                    parentForm.StartEFileWizard(outXmlFile, hi.JurisdictionAbbr, hi.Type, hi.SubType);

                 }
                 else
                 {
                     MainForm.ShowError("The necessary data was not saved to rebuild this filing.  You can only 'View Report' for this past filing.", "Cannot Rebuild");
                 }
                return;


            }

            catch (Exception ex)
            {
                if (ex is Syvetix.GSUtils.UserFriendlyException)
                    VisualUtils.ShowError(ex.Message, "Unable to Rebuild");
                else
                    VisualUtils.ShowError("The " + GeneralProperties.GlobalThemeInfo.CompanyName + " Center was unable to rebuild this filing.", "Unable to Rebuild");
                Logger.WriteToLog("Error while rerunning a file " + hi.ToString() + ".", ex);
            }
            finally
            {
                // Runs on every exit path, including the early return for an empty selection, so
                // the wait cursor never stays on.
                Cursor = Cursors.Default;
            }
        }

        private void picHelp_Click(object sender, EventArgs e)
        {
            // Passes the main form singleton and the "ViewPreviousFilings" topic key to the help
            // delegate supplied at construction.
            helpDelegate.Invoke(MainForm.GetSingleton(), "ViewPreviousFilings");
        }
    }
}
