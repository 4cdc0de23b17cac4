/*
 * Offers to download a list of updates and applies them on the UI thread when the user chooses
 * Update Now. Each NeededUpdate is fetched as bytes through MainForm.oldGsService and written
 * under its local folder. Libraries and executables go to a .upd file that is then renamed over
 * the original, while .sql files are run with the SA password typed into the form. The updated,
 * needrestart and packagerestart flags record the outcome for the caller and pick the closing
 * message. The static RunUpdatePro overloads separately start UpdatePro.exe over the core, forms
 * and registered component folders.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Data.SqlClient;
using Syvetix.GSUtils;
using GSClientSecurityCommon.GSSecureService;
using System.Data.OleDb;
using System.Diagnostics;
using System.Data;

namespace Syvetix.TalreVia
{
    public class UpdatesAvailable : System.Windows.Forms.Form
    {
        private Button bNow;
        private Button bLater;
        private System.ComponentModel.Container components = null;

        private UpdateCollection toUpdate;
        public string corepath;
        public ProgressBar prog;
        public Label ldir;
        private Button bClose;
        private Label labsql1;
        private TextBox txtpass;
        private PictureBox pbThumb;
        public string gppath;
        /// <summary>
        /// Set from the constructor; Load uses it to show or hide the SA password prompt.
        /// </summary>
        private bool sql;
        /// <summary>
        /// Set as soon as Update Now is pressed, so it stays true even when the updates then fail.
        /// </summary>
        public bool updated = false;
        /// <summary>
        /// Raised by GetUpdate when a .upd file cannot replace its target; cleared again on
        /// failure.
        /// </summary>
        public bool needrestart;
        /// <summary>
        /// Raised when any downloaded file ends in .cnk. It takes precedence over needrestart in
        /// the final message and is never reset here.
        /// </summary>
        public bool packagerestart;

        public UpdatesAvailable(UpdateCollection toUpdate, bool needsql)
        {
            InitializeComponent();

            this.toUpdate = toUpdate;
            sql = needsql;
            ldir.ForeColor = System.Drawing.Color.Black;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Syvetix.TalreVia.UpdatesAvailable));
            ldir = new Label();
            bNow = new Button();
            bLater = new Button();
            prog = new ProgressBar();
            bClose = new Button();
            labsql1 = new Label();
            txtpass = new TextBox();
            pbThumb = new PictureBox();
            SuspendLayout();
            // 
            // ldir
            // 
            ldir.BackColor = System.Drawing.Color.Transparent;
            ldir.Location = new System.Drawing.Point(56, 8);
            ldir.Name = "ldir";
            ldir.Size = new System.Drawing.Size(240, 48);
            ldir.TabIndex = 0;
            ldir.Text = "One or more updates have been detected for the " + Syvetix.GSUtils.GeneralProperties.GlobalThemeInfo.CompanyName + " Center.  It is recommended that you apply these updates now.";
            // 
            // bNow
            // 
            bNow.FlatStyle = FlatStyle.System;
            bNow.Location = new System.Drawing.Point(16, 120);
            bNow.Name = "bNow";
            bNow.Size = new System.Drawing.Size(80, 23);
            bNow.TabIndex = 1;
            bNow.Text = "Update Now";
            bNow.Click += new EventHandler(bNow_Click);
            // 
            // bLater
            // 
            bLater.FlatStyle = FlatStyle.System;
            bLater.Location = new System.Drawing.Point(112, 120);
            bLater.Name = "bLater";
            bLater.Size = new System.Drawing.Size(80, 23);
            bLater.TabIndex = 2;
            bLater.Text = "Update Later";
            bLater.Click += new EventHandler(bLater_Click);
            // 
            // prog
            // 
            prog.Location = new System.Drawing.Point(16, 149);
            prog.Name = "prog";
            prog.Size = new System.Drawing.Size(264, 16);
            prog.TabIndex = 3;
            // 
            // bClose
            // 
            bClose.FlatStyle = FlatStyle.System;
            bClose.Location = new System.Drawing.Point(16, 120);
            bClose.Name = "bClose";
            bClose.Size = new System.Drawing.Size(80, 23);
            bClose.TabIndex = 4;
            bClose.Text = "Finish";
            bClose.Click += new EventHandler(bClose_Click);
            // 
            // labsql1
            // 
            labsql1.BackColor = System.Drawing.Color.Transparent;
            labsql1.Location = new System.Drawing.Point(16, 57);
            labsql1.Name = "labsql1";
            labsql1.Size = new System.Drawing.Size(272, 40);
            labsql1.TabIndex = 5;
            labsql1.Text = "In order to apply your SQL updates, you must provide the password for your 'SA' account:";
            // 
            // txtpass
            // 
            txtpass.Location = new System.Drawing.Point(16, 89);
            txtpass.Name = "txtpass";
            txtpass.PasswordChar = '*';
            txtpass.Size = new System.Drawing.Size(216, 20);
            txtpass.TabIndex = 6;
            txtpass.Text = "";
            // 
            // pbThumb
            // 
            pbThumb.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            pbThumb.Image = ((Image)(resources.GetObject("pbThumb.Image")));
            pbThumb.Location = new System.Drawing.Point(8, 8);
            pbThumb.Name = "pbThumb";
            pbThumb.Size = new System.Drawing.Size(40, 40);
            pbThumb.SizeMode = PictureBoxSizeMode.StretchImage;
            pbThumb.TabIndex = 7;
            pbThumb.TabStop = false;
            // 
            // UpdatesAvailable
            // 
            AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            BackColor = Color.White;
            ClientSize = new System.Drawing.Size(290, 176);
            ControlBox = false;
            Controls.Add(txtpass);
            Controls.Add(pbThumb);
            Controls.Add(labsql1);
            Controls.Add(prog);
            Controls.Add(bLater);
            Controls.Add(bNow);
            Controls.Add(ldir);
            Controls.Add(bClose);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Name = "UpdatesAvailable";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Updates Available";
            Load += new EventHandler(UpdatesAvailable_Load);
            ResumeLayout(false);
        }

        private void bLater_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void bNow_Click(object sender, System.EventArgs e)
        {
            bNow.Enabled = false;
            bLater.Enabled = false;
            pbThumb.Enabled = true;

            Refresh();
            // Repaints the disabled buttons before the long synchronous download blocks the
            // message loop.
            Application.DoEvents();

            updated = true;
            prog.Visible = true;

            Cursor = Cursors.WaitCursor;
            Refresh();
            Application.DoEvents();

            try
            {
                // The first exception stops the loop, and files already written stay in place.
                this.GetUpdates();
            }
            catch (Exception ex)
            {
                ex.ToString();
                ldir.Text = "Errors were encountered while performing updates.  Please ensure that you are properly connected to the internet.";

                // A message containing "Login failed" is reported as a wrong SA password rather
                // than a connection problem.
                if (ex.Message.IndexOf("Login failed") != -1)
                {
                    ldir.Text = "Errors were encountered while performing updates.  Please ensure that you have entered your password correctly.";
                }

                ldir.ForeColor = Color.Red;
                labsql1.Visible = false;
                txtpass.Visible = false;
                needrestart = false;
                bClose.Text = "Close";
                bClose.Visible = true;
                bLater.Visible = false;
                prog.Visible = false;
                bNow.Visible = false;
                Cursor = Cursors.Default;
                return;
            }

            if (packagerestart)
            {
                this.ldir.ForeColor = Color.Black;
                ldir.Text = "Updates applied successfully.";
                labsql1.Visible = false;
                bClose.Visible = true;
                bLater.Visible = false;
                bNow.Visible = false;
                needrestart = false;
                Application.DoEvents();
                VisualUtils.ShowInfo("In order to finish the update process, please close the " + Syvetix.GSUtils.GeneralProperties.GlobalThemeInfo.CompanyName + " Center and then restart your accounting package.", "Updates Successful");
            }
            else if (needrestart)
            {
                ldir.Text = "Updates applied successfully.";
                bClose.Visible = true;
                bLater.Visible = false;
                bNow.Visible = false;
                Application.DoEvents();
            }
            else
            {
                ldir.Text = "Updates have been successfully applied.  Press Finish to return to using the " + Syvetix.GSUtils.GeneralProperties.GlobalThemeInfo.CompanyName + " Center.";
                ldir.ForeColor = System.Drawing.Color.Black;
                bClose.Visible = true;
                bNow.Visible = false;
                bLater.Visible = false;
            }

            pbThumb.Enabled = false;
            this.Cursor = Cursors.Default;
        }

        public void GetUpdates()
        {
            for (int c = 0; c < toUpdate.Count; c++)
            {
                this.GetUpdate(toUpdate.Updates[c], c, toUpdate.Count);
            }
        }

        private void GetUpdate(object oSFI, int index, int count)
        {
            Refresh();
            Application.DoEvents();

            // Each entry must be a NeededUpdate; any other type throws InvalidCastException up to
            // bNow_Click.
            NeededUpdate sfi = (NeededUpdate)oSFI;

            string localPath = sfi.localPath; //Directory
            string destPath = null;

            // Names containing "updatepro" in any case are written straight to their final path.
            // Other .dll and .exe files get a .upd suffix, so Core.dll becomes
            // localPath\Core.dll.upd, which keeps a file in use from being overwritten during
            // download.
            if (sfi.FileName.ToLower().IndexOf("updatepro") == -1)
            {
                if (sfi.FileName.ToLower().EndsWith(".dll") || sfi.FileName.ToLower().EndsWith(".exe"))
                    destPath = localPath + "\\" + sfi.FileName + ".upd";
                else
                    destPath = localPath + "\\" + sfi.FileName;
            }
            else
                destPath = localPath + "\\" + sfi.FileName;


            // Rejects a FileName such as ..\x.dll whose resolved path leaves localPath, before
            // anything is downloaded.
            if (!IsWithinFolder(localPath, destPath))
                throw new InvalidDataException("Update file " + sfi.FileName + " does not resolve to a location inside " + localPath);

            if (sfi.FileName.ToLower().EndsWith(".cnk"))
                packagerestart = true;

            Logger.WriteToLog("Retrieving " + sfi.FileName + " (" + sfi.serverPath + ") from server; to be placed in " + destPath);
            byte[] bits = ((GSSecureServiceSoapClient)MainForm.oldGsService).GetUpdatedFile("YOUR_UPDATE_SERVICE_KEY", sfi.serverPath, sfi.FileName);

            Refresh();
            Application.DoEvents();

            // FileMode.Create replaces any existing file of that name with exactly the received
            // bytes.
            using (FileStream fs = new FileStream(destPath, FileMode.Create))
            {
                fs.Write(bits, 0, bits.Length);
            }

            Refresh();
            Application.DoEvents();

            if (destPath.EndsWith(".upd"))
            {
                // Drops the four characters of ".upd", so ...\Core.dll.upd becomes ...\Core.dll.
                string realdest = destPath.Substring(0, destPath.Length - 4);
                try
                {
                    // The old file is deleted first because File.Move fails when the destination
                    // exists. If either step fails, the .upd copy stays on disk and needrestart is
                    // set instead of the update aborting.
                    if (File.Exists(realdest))
                        File.Delete(realdest);
                    File.Move(destPath, realdest);
                }
                catch
                {
                    Logger.WriteToLog("Couldn't copy over the non-upd file for " + Path.GetFileName(destPath) + " because it was in use.");
                    needrestart = true;
                }
            }

            Logger.WriteToLog("Successfully updated " + destPath);

            if (destPath.ToLower().EndsWith(".sql"))
            {
                Logger.WriteToLog("Processing newly updated sql file " + destPath);
                // .sql files never get the .upd suffix, so the script runs from the path just
                // written, using the password typed into txtpass.
                MainForm.modCenterCore.RunNewSQL(destPath, this.txtpass.Text);
            }

            Refresh();
            Application.DoEvents();

            prog.Maximum = count;
            // Maximum is set before Value so Value never exceeds it; after the second of three
            // files, the bar shows 2 of 3.
            prog.Value = index + 1;

            Refresh();
            Application.DoEvents();
        }

        private static bool IsWithinFolder(string folder, string path)
        {
            // Adding a separator before resolving makes the root end in one, so C:\App matches
            // C:\App\a.dll but not C:\AppOld\a.dll; the comparison ignores case.
            string root = Path.GetFullPath(folder + "\\");
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
                root += Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(path);
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        private void UpdatesAvailable_Load(object sender, EventArgs e)
        {
            pbThumb.Enabled = false;
            prog.Visible = false;
            // bClose shares bNow's position, so the two are never shown together. This resets the
            // form to its initial prompt each time it loads.
            bClose.Visible = false;
            bLater.Visible = true;
            bNow.Visible = true;
            bClose.Text = "Finish";
            if (sql)
            {
                txtpass.Visible = true;
                labsql1.Visible = true;
            }
            else
            {
                txtpass.Visible = false;
                labsql1.Visible = false;
            }
        }

        private void bClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        public static void RunUpdatePro(bool restart, string argstring)
        {
            try
            {
                // Gathers the core and forms paths, then the Path value of every subkey under the
                // registry Components key. If the registry read fails, only the first two folders
                // are processed.
                string thispath = GeneralProperties.GSCCorePath;
                string groupform = (GeneralProperties.NewFormsLitePath);
                ArrayList controldirs = new ArrayList();

                controldirs.Add(thispath);
                controldirs.Add(groupform);

                try
                {
                    Microsoft.Win32.RegistryKey reg2 = Microsoft.Win32.Registry.LocalMachine;
                    Microsoft.Win32.RegistryKey reg3 = reg2.OpenSubKey(@"SOFTWARE\Syvetix\TalreVia\Components");
                    foreach (string s1 in reg3.GetSubKeyNames())
                    {
                        Microsoft.Win32.RegistryKey k1 = reg3.OpenSubKey(s1);
                        controldirs.Add(k1.GetValue("Path"));
                        k1.Close();
                    }
                }
                catch (Exception digIntoCheese)
                {
                    digIntoCheese.ToString();
                }

                for (int Counter = 0; Counter < controldirs.Count; Counter++)
                {
                    string checkThis = (string)controldirs[Counter];

                    try
                    {
                        bool willRestart = false;
                        // Only the last folder passes on the caller's restart flag, so at most one
                        // UpdatePro launch gets a callback path; with four folders, only Counter 3
                        // does.
                        if (Counter == controldirs.Count - 1)
                            willRestart = restart;

                        Logger.WriteToLog("Running Update Pro on " + checkThis);
                        RunUpdatePro(willRestart, checkThis, argstring);
                    }
                    catch (Exception err)
                    {
                        // A failure on one folder, including a subkey without a Path value, is
                        // logged and the loop continues.
                        Logger.WriteToLog(err, "Error while running Update Pro on one of my directories (" + checkThis + ")");
                    }
                }
            }
            catch (Exception err)
            {
                err.ToString();
            }
        }

        public static void RunUpdatePro(bool restart, string dirtoupdate, string args)
        {
            // With restart, the callback is this assembly's quoted path; otherwise it is the
            // literal word none.
            string location = restart ? "\"" + System.Reflection.Assembly.GetExecutingAssembly().Location + "\"" : "none";
            Logger.WriteToLog("Executing RunUpdatePro. Callback: " + location);
            if(dirtoupdate.EndsWith("\\"))
            {
                // A trailing backslash would escape the closing quote added below when the command
                // line is parsed, so it is removed.
                dirtoupdate = dirtoupdate.Substring(0, dirtoupdate.Length - 1);
            }
            string mydir = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            Logger.WriteToLog("RunUpdatePro mydir: " + mydir);
            string executable = mydir + "\\UpdatePro.exe";
            // The argument order is the quoted folder, the callback, the quoted extra arguments,
            // then 10.
            string arguments = "\"" + dirtoupdate + "\" " + location + " \"" + args + "\" 10";
            // Process.Start returns without waiting; UpdatePro.exe is expected beside the
            // executing assembly.
            Process.Start(executable, arguments);
        }
    }
}
