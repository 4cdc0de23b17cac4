/*
 * Adapts one exported XML file to the filing wizard interface for a fixed set of package ids. Init
 * stores the package id, company id, company name, zip code and XML path, and every later member
 * reads these. SetRegistration must supply the registration info before the wizard factory or
 * correction paths are used. Package-specific answers (update key, supported forms, display name)
 * come from parallel switches over the lower-cased id. On first access to WizardFactory, the XML
 * is scanned for a reporting date and 1095-C content, the user may be offered a 1095-C correction
 * or replacement, and the stand-alone filer is built from the resulting file.
 */
using System;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using Syvetix.Ten95CCorrectionIntegration;
using Syvetix.Ten95CAcknowledger;

using Syvetix.GSUtils;
using Syvetix.TalreVia;
using Syvetix.StandAloneFiler;
using Syvetix.Registration;

namespace Syvetix.GenericIntegration {
public class GenericIntegration : IFilingWizard6
{
	/// <summary>
	/// These are set only by Init from its argument array and read by the properties below; each
	/// stays null until Init runs.
	/// </summary>
	private string companyname;
	private string companyid;
	private string xmlpath;
	private string zipcode;
        private string id;
        private RegistrationInfo ri;
        /// <summary>
        /// Null until the first read of WizardFactory runs InitStandAloneFiler.
        /// </summary>
        private StandAloneFiler.StandAloneFiler standAloneFiler;

	public GenericIntegration()
	{
	}

        #region IEFiling6 Members
        /// <summary>
        /// Expects exactly six arguments. Index 0 is the package id, which is checked with
        /// SupportsPackage before anything is stored. Indexes 2 to 5 are the company id, company
        /// name, zip code and XML path. A failed check leaves every field unchanged.
        /// </summary>
        public void Init(string[] args)
        {
            if (args.Length != 6)
                throw new Exception("Core was not initialized with appropriate paramaters");

            if (!this.SupportsPackage(args[0]))
                throw new GSUtils.UserFriendlyException("The Tax Filing Center attempted to initialize an invalid core engine.");

            this.id = args[0];
            this.companyid = args[2];
            this.companyname = args[3];
            this.zipcode = args[4];
            this.xmlpath = args[5];
        }

        public string DisplayName
        {
            get
            {
                return companyname;
            }
        }

        public void SetRegistration(object ri)
        {
            this.ri = (RegistrationInfo)ri;
        }

        public string UpdateKey
        {
            get
            {
                // ID is null until Init runs, so this must be read after Init. Matching ignores
                // case, e.g. "CMiC" becomes "cmic" and returns "CMIC". An unknown id returns null.
                string p = ID.ToLower();
                switch (p)
                {
                    case "exact":       return "ExactCenter";
                    case "gpold":		return "GPOldCenter";
                    case "const":       return "Construction";
                    case "loki":        return "LOKI";
                    case "gssa":        return "GSSA";
                    case "beta":        return "BETA";
                    case "hraspx":      return "HRASPX";
                    case "cmic":        return "CMIC";
                    case "avionte":     return "AVIONTE";
                    case "lttax":       return "LTTax";
                    case "compeat":     return "Compeat";
                    case "adapt":       return "ADAPT";
                    case "maxwell":     return "Maxwell Systems";
                    case "serenic":     return "SERENIC";
                }
                return null;
            }
        }

        public string ID
        {
            get
            {
                return this.id;
            }
        }

        public bool SupportsPackage(string ID)
        {
            // The same fourteen ids appear in UpdateKey, SupportedForms and PackageDisplayName. An
            // id added here must be added to each of those switches, or it gets a null update key,
            // the fallback form list and an exception for its display name.
            if (ID.ToLower() == "exact" || ID.ToLower() == "gpold" || ID.ToLower() == "const" || ID.ToLower() == "loki" || ID.ToLower() == "gssa" ||
                ID.ToLower() == "beta" || ID.ToLower() == "hraspx" || ID.ToLower() == "cmic" || ID.ToLower() == "avionte" || ID.ToLower() == "lttax" || ID.ToLower() == "compeat" ||
                ID.ToLower() == "adapt" || ID.ToLower() == "maxwell" || ID.ToLower() == "serenic")
                return true;
            return false;
        }

        public object GetNextPageOfPortion(int year, string portion, string currentpage)
        {
            // This only checks that the export exists; when it does, the method returns null.
            if (this.xmlpath == null || !File.Exists(this.xmlpath))
                throw new Exception(string.Format("Before you can create forms, you must first export the required data. {0}", (this.xmlpath == null ? "The path to the xml is null." : "The path to the xml does not exist. Path: " + this.xmlpath)));

            return null;
        }

        public void ShowWizard()
        {
            if (this.xmlpath == null || !File.Exists(this.xmlpath))
                throw new UserFriendlyException("Before you can file your data, you must first export that data.");

            try
            {
                // The wait cursor stays up while the filer rebuilds from the XML, and the finally
                // block restores the default cursor both on success and when an error is rethrown.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                StandAloneFiler.StandAloneFiler.ReBuildFromXML(this.xmlpath, this.ri);
            }
			catch (Exception e)
			{
                // Exception text containing ", position" is treated as malformed XML, since XML
                // parse errors report a line and position. Both branches log the original
                // exception and replace it with a user-facing message.
                if (e.ToString().IndexOf(", position") != -1)
				{
					Logger.WriteToLog(e, "Poor XML File Passed from Package");
                    throw new UserFriendlyException("The financial information passed into the Tax Filing Center was corrupted.");
				}
                else
                {
					Logger.WriteToLog(e, "overall efile error");
					throw new UserFriendlyException("A critical error occurred while attempting to E-File your tax information. Please re-export your data and try again.");
                }
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
        }

        public System.IO.Stream GetFinalXML()
        {
            // Copies the whole file into memory and closes it, so the returned stream does not
            // hold the file open. After a 1095-C correction is chosen in InitStandAloneFiler,
            // xmlpath points at the generated correction file, so that file is returned instead of
            // the export.
            FileStream fs = new FileStream(this.xmlpath, FileMode.Open);
            byte[] data = new byte[fs.Length];
            fs.Read(data, 0, data.Length);
            fs.Close();
            return new System.IO.MemoryStream(data);
        }
        #endregion

        #region IEFiling Members (depreciated, but will jump in just in case)
        public object GetWizardState()
		{
			return null;
        }
        #endregion

        #region IEFiling2 Members
        public string CompanyName
		{
			get
			{
				return this.companyname;
			}
        }

        public string CompanyID
        {
			get
			{
				return this.companyid;
			}
		}

        public int ZipCode
        {
			get
			{
				try
				{
					// Null, empty, non-numeric or out-of-range text yields 0. A leading zero is
					// lost, e.g. "02134" gives 2134, and a ZIP+4 such as "12345-6789" gives 0.
					return int.Parse(this.zipcode);
				}
				catch
				{
					return 0;
				}
			}
        }

        public string [] SupportedForms
        {
			get
			{
				// Twelve ids share one list. "exact" has no 1099, and "loki" has RL1 in place of
				// 1099. An unknown id is logged and granted only W2, 1099, T4 and T4A, whereas
				// PackageDisplayName throws for it.
				string p = id.ToLower();
				switch (p)
				{
					case "exact": return new string[] {"W2GU", "W2PR", "1095C", "W2", "T4", "T4A"};
					case "gpold": return new string[] { "W2GU", "W2PR", "1095C", "W2", "1099", "T4", "T4A" };
					case "const": return new string[] { "W2GU", "W2PR", "1095C", "W2", "1099", "T4", "T4A" };
					case "loki": return new string[] { "W2GU", "W2PR", "1095C", "RL1", "W2", "T4", "T4A" };
                    
                    case "gssa": return new string[] { "W2GU", "W2PR", "1095C", "W2", "1099", "T4", "T4A" };
					case "beta": return new string[] { "W2GU", "W2PR", "1095C", "W2", "1099", "T4", "T4A" };

					case "hraspx": return new string[] { "W2GU", "W2PR", "1095C", "W2", "1099", "T4", "T4A" };
					case "cmic": return new string[] { "W2GU", "W2PR", "1095C", "W2", "1099", "T4", "T4A" };
					case "avionte": return new string[] { "W2GU", "W2PR", "1095C", "W2", "1099", "T4", "T4A" };
					case "lttax": return new string[] { "W2GU", "W2PR", "1095C", "W2", "1099", "T4", "T4A" };
					case "compeat": return new string[] { "W2GU", "W2PR", "1095C", "W2", "1099", "T4", "T4A" };
					case "adapt": return new string[] { "W2GU", "W2PR", "1095C", "W2", "1099", "T4", "T4A" };
					case "maxwell": return new string[] { "W2GU", "W2PR", "1095C", "W2", "1099", "T4", "T4A" };
					case "serenic": return new string[] { "W2GU", "W2PR", "1095C", "W2", "1099", "T4", "T4A" };
				}

				GSUtils.Logger.WriteToLog("An unexpected package id was encountered while figuring out what forms to use.  User will be authorized for W2s and 1099s.  Id was " + id);
				return new string[] {"W2","1099","T4","T4A"};
			}
        }

        public string PackageDisplayName
        {
			get
			{
				string p = id.ToLower();
				switch (p)
				{
					case "exact": return "Exact Software";
					case "gpold": return "Syvetix Control Panel";
					case "const": return "Construction Partner Accounting";
					case "gssa": return "Syvetix Standalone Center";
					case "beta": return "Syvetix Beta Testing Center";
					case "hraspx": return "HRaspx";
					case "loki": return "Dynamics AX Filing Center";
					case "cmic": return "CMiC Filing Center";
					case "avionte": return "Avionte Filing Center";
					case "lttax": return "LTTax Filing Center";
					case "compeat": return "Compeat Filing Center";
					case "adapt": return "AdaptSuite";
					case "maxwell": return "Maxwell Systems Filing Center";
					case "serenic": return "Serenic Payroll Center";
				}

				GSUtils.Logger.WriteToLog("An unexpected package id was encountered: " + id);
				throw new GSUtils.UserFriendlyException("Unable to locate Package Name.  Invalid Package ID encountered.");
			}
        }
        #endregion

        #region IEFiling2 Unimplimented Members
		
        public void RunNewSQL(string fname, string sapassword)
        {
            // not using this anymore
        }
        #endregion

        #region IEFiling3 Members
        public string ExtraInformation
        {
            get
            {
                // Yields two key:value lines separated by CRLF; a null field prints as empty text
                // after its colon.
                return string.Format("companyid:{0}\r\nxmlpath:{1}", companyid, xmlpath);
            }
        }

        public System.DateTime GetFirstHireAfter(System.DateTime cutoff)
        {
            return DateTime.MinValue;
        }
        #endregion

        #region IEfiling4 Members
        public bool RegistrationIsForPackage(int packageid, string vendor, string packagename, string packageversion)
        {
            // Accepts a fixed set of numeric package ids; vendor, package name and version do not
            // change the result.
            int p = packageid;
            if (p == 53 || p == 4 || p == 5 || p == 7 || p == 9 || p == 10 ||
                p == 11 || p == 26 || p == 30 || p == 31 || p == 55 || p == 1 ||
                p == 40 || p == 211 || p == 216 || p == 63 || p == 64 || p == 65 || p == 217 ||
                p == 300 || p == 72 || p == 73 || p == 400 ||
                p == 405 || p == 404 || p == 21) 

				return true;
			return false;
        }

        public void GetUploadFiles(string year, out ArrayList files, out ArrayList filenames, ProgressBar pb)
        {
            // Both outputs start null and stay null when the path is null or the file does not
            // exist. Otherwise each list holds one entry at the same position: the compressed
            // bytes and the file name. If compression throws, the error is only logged, files is
            // left as an empty list and filenames stays null.
            files = null;
            filenames = null;
            try
            {
                if (this.xmlpath != null && File.Exists(xmlpath))
                {
                    files = new ArrayList();
                    files.Add(GSUtils.Crypto.CompressFileToBytes(this.xmlpath));
                    filenames = new ArrayList();
                    filenames.Add(System.IO.Path.GetFileName(this.xmlpath));
                }
            }
            catch (Exception e)
            {
                Logger.WriteToLog("Could not upload the XML file from generic integration.", e);
            }
        }

        public void GetDatabaseInformationForUpdates(out string server, out string database)
        {
            server = null;
            database = null;
        }

        public bool IsAbleToCombineCompanies
        {
            get { return false; }
        }

        public void InitOldReturnWithNewInfo(string submissionType, string jurisdiction, string type, DateTime reportingBeginDate, DateTime reportingEndDate)
        {
            // not implemented
        }

        public void ResetWizard()
        {
            // not implemented
        }
        #endregion
        private void InitStandAloneFiler()
        {
            // Runs once, from WizardFactory. It needs xmlpath from Init and ri from
            // SetRegistration, because ri feeds the correction dialog, the corrections directory
            // and the filer.
            standAloneFiler = new StandAloneFiler.StandAloneFiler();
            DateTime repDate = DateTime.MinValue;
            bool atLeastOne1095CEmp = false;
            try
            {
                int count = 0;
                using (System.Xml.XmlTextReader reader = new XmlTextReader(this.xmlpath))
                {
                    // With no resolver, the reader does not fetch external DTDs or entities that
                    // the file refers to.
                    reader.XmlResolver = null;
                    while (reader.Read())
                    {
                        // The scan is a quick probe. It stops after 501 nodes, or as soon as both
                        // a reporting date and a 1094-C/1095-C element have been seen. Nodes past
                        // that point are not examined, so ReportingDate must appear early in the
                        // file to be found.
                        if (count > 500 || (atLeastOne1095CEmp && repDate != DateTime.MinValue))
                            break;

                        // TryParse writes its out argument even on failure, so a missing or
                        // unparseable Value attribute leaves repDate at MinValue.
                        if (reader.Name == "ReportingDate")
                            DateTime.TryParse(reader.GetAttribute("Value"), out repDate);

                        if (reader.Name == "Company1094CInfo" || reader.Name == "Employee1095C")
                            atLeastOne1095CEmp = true;

                        ++count;
                    }
                }
            }
            catch (Exception ex)
            {
                // Read errors are only logged. repDate and the 1095-C flag keep whatever was found
                // before the failure, and the filer is still built.
                Logger.WriteToLog("The Generic Integration failed attempting to find the ReportingDate in the xml file.", ex);
            }

            // This is the day after the reporting date, one year back. A reporting date of
            // 12/31/2015 gives 1/1/2015. If no date was found, the hire date stays MinValue,
            // because year 0 is out of range.
            DateTime firstHireDate = repDate == DateTime.MinValue ? DateTime.MinValue : repDate.AddDays(1).AddYears(-1);
            
            // Passed to the filer as true when the user chose either a correction or a replacement
            // in the dialog.
            bool filingReplacement = false;
            if (atLeastOne1095CEmp)
            {
                Ten95CCorrectionOption cop = new Ten95CCorrectionOption(ri, repDate, companyid);
                // The dialog appears only when correctable files exist for this reporting date.
                // Only an OK result with a correction or replacement choice enters this block; any
                // other answer files an original.
                if (cop.HasCorrectableFilesForRepDate && cop.ShowDialog() == DialogResult.OK && cop.IsFilingCorrectionOrReplacement)
                {
                    filingReplacement = cop.IsFilingCorrectionOrReplacement;
                    // Any earlier Ten95Correction.xml is deleted so the export below writes a
                    // fresh file. If none existed, the per-company directory is created, which
                    // does nothing when it already exists.
                    string dirPath = System.IO.Path.Combine(this.Ten95CCorrectionsAppDataDirectory, "Ten95Correction.xml");
                    if (File.Exists(dirPath))
                        File.Delete(dirPath);
                    else
                        Directory.CreateDirectory(this.Ten95CCorrectionsAppDataDirectory);

                    if (cop.IsFilingCorrection)
                    {
                        using (Ten95CCorrectionIntegration.Ten95CCorrectionIntegration correction = new Ten95CCorrectionIntegration.Ten95CCorrectionIntegration())
                        {
                            MagDataSet mds = new MagDataSet();
                            // The correction engine receives the original submission bytes decoded
                            // as UTF-8, the IRS receipt id and the reporting year; a reporting
                            // date of 12/31/2015 gives "2015".
                            string[] args = new string[] { System.Text.Encoding.UTF8.GetString(cop.FileBytesToCorrect), cop.IRSReceiptID, repDate.Year.ToString() };
                            correction.Init(args);
                            correction.Extract(null, null, null).XMLExport(dirPath);
                            // From here on the class works on the generated correction file
                            // instead of the export. GetFinalXML, GetUploadFiles, ShowWizard and
                            // the filer below all read this new path.
                            this.xmlpath = dirPath;
                            // The shared acknowledger instance is told this is a correction, with
                            // the original submission id, the original file bytes and the
                            // acknowledgement bytes. The replacement branch passes false and no
                            // bytes.
                            Ten95CAcknowledger.Ten95CAcknowledger.Instance.Init(true, cop.OrigEFPSubID.ToString(), cop.FileBytesToCorrect, cop.AckFileBytes, repDate.Year);
                        }
                    }
                    else if (cop.IsFilingReplacement)
                    {
                        // just show a message box...
                        MessageBox.Show(
                            "The IRS requires that you file a special 'Replacement' file in the case that a submission has been rejected.  Please proceed forward through the base 1095-C screens and build a new original file." +
                            "  The Tax Filing Center will make sure to mark your subsequent submission as a 'Replacement' File.", "File 1095-C Original as a 'Replacement'", MessageBoxButtons.OK);
                        Ten95CAcknowledger.Ten95CAcknowledger.Instance.Init(false, cop.OrigEFPSubID, null, null, repDate.Year);
                    }
                }
            }
            // Gets xmlpath after any correction redirect, plus the derived first hire date and the
            // reporting date, both MinValue when no date was found.
            standAloneFiler.InitFromEFile(this.xmlpath, null, firstHireDate, repDate, companyname, this.ri, filingReplacement);
        }

        private string Ten95CCorrectionsAppDataDirectory
		{
			get
			{
                // Corrections are kept under the user's correction files path, per parent company
                // id and company id, so ri must already be set.
                return System.IO.Path.Combine(GeneralProperties.TFCUserApplicationTen95CorrectionXmlFilesPath, this.ri.ParentCompanyID.ToString(), this.companyid);
			}
        }


        #region IEFiling5 Members

        public object WizardFactory
        {
            get 
	{ if (standAloneFiler == null)InitStandAloneFiler();
			return standAloneFiler.StandAloneFilerFactory; }
        }

        public bool SupportsPayrollViewer
        {
            get { return false; }
        }

        public object PayrollViewer
        {
            get { return null; }
        }
        #endregion

        #region IEFiling6 Members


        public void InitNewReturn(int atlasID, string submissionType, string jurisdiction, string type, string returnName, string agencyName, DateTime dueDate, DateTime reportingBeginDate, DateTime reportingEndDate, object[] otherInfo)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
