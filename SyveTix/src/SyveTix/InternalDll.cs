/*
 * Produces an electronic media file from a data file and a spec. The spec comes either from the GS
 * service or from a DES-encrypted local archive whose key and IV are taken from the registration
 * key. RunEngine chains RunFirst, which prunes and merges the data with the spec into XML and
 * writes totals to mmpath, with Extract, which writes the media through Extractor. The voy fields
 * carry per-run state between these calls, and Extract resets them at its end, so one instance
 * runs one job at a time. Temp files such as spec.tmp, pfile.tmp and total.tmp use fixed names in
 * the current directory.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.IO;
using System.Text;
using System.Reflection;
using System.Collections;
using System.Xml.Serialization;
using System.Security;
using System.Security.Cryptography;
using GSClientSecurityCommon.MagNetSecureService;
using GSClientSecurityCommon.GSSecureService;

namespace SyveTix
{
	/// <summary>
	/// Overrides the spec-listing, media-producing and retotalling members of IMagNet.
	/// ProduceMerged and Extract split the same job into two public steps.
	/// </summary>
	public class InternalDll : IMagNet
	{
        /// <summary>
        /// Spec ID of the current run; -1 means none. Extract puts it back to -1 at its end.
        /// </summary>
        private int voyspecid = -1;
        /// <summary>
        /// First line reported by Extractor after writing the media; Extract copies it and then
        /// clears it.
        /// </summary>
        private string voyfirstline = String.Empty;
        /// <summary>
        /// Count taken by WriteTotals from the Total Employees or Total Vendors total; -1 until one
        /// of those totals is written.
        /// </summary>
        private Decimal voytotalemps = Decimal.MinusOne;
        private string voycompname = String.Empty;
        /// <summary>
        /// Company name and report date found in the data, filled through Totaller.Total's out
        /// parameters in RunFirst and ReTotal. Extract clamps the date string but never resets
        /// these two fields.
        /// </summary>
        private string voyactcompname = string.Empty;
        private string voyactrepdate = string.Empty;
        private string voyregkey = string.Empty;
        /// <summary>
        /// Copied from Extractor.succeeded after extraction; the reset in Extract sets it back to
        /// true.
        /// </summary>
        private bool voysucceed = true;
        /// <summary>
        /// Validation log writer, opened lazily by ValidHandler on its first event and kept open
        /// after that.
        /// </summary>
        private StreamWriter sw = null;
		
        /// <summary>
        /// CleanTotalKey removes these tokens in this order: the XML character references for
        /// carriage return and line feed, then a literal tab, CR and LF.
        /// </summary>
        private static String[] dirtyTokens = new String[] {"&#xD;", "&#xA;", "\t", "\r", "\n"};
        
		public InternalDll()
		{
			
		}

		/// <summary>
		/// Lists the specs in a local archive without contacting a server. It checks the
		/// registration with RegistrationValidator and decrypts the archive with DES. It then
		/// deserializes an ArrayList of alternating description strings and spec bytes, and wraps
		/// each description in a SpecType.
		/// </summary>
		public override ArrayList GetAvailableSpecsOffline(	
			string regkey, string compname, string archpath, string packname)
		{
            try
            {
                // packname must parse as an Int32: "12" passes, while "12b" or an empty string
                // gives the version message below.
                Int32.Parse(packname);
            }
            catch(Exception)
            {
                throw new Exception("You do not have the latest version of the chunk files for your product.  Please contact technical support."); 
            }
            
            
			ArrayList ret = new ArrayList();

            RegistrationValidator rv = new RegistrationValidator();
            
            try
            {
                rv.Validate(compname, regkey, Int32.Parse(packname));
            }
            catch(SecurityException)
            {
                // SecurityException from the validator passes through unchanged; any other failure
                // becomes the generic message below.
                throw;
            }
            catch(Exception e)
            {
                e.ToString();
                throw new Exception("There was an unexpected error while attempting to authorize you in offline mode.  Please make sure you entered the information correctly."); 
            }
			// Characters 0-7 of regkey become the 8-byte DES key and characters 8-15 the IV. A key
			// shorter than 16 characters throws ArgumentOutOfRangeException here, outside any try.
			byte[] Key = System.Text.Encoding.ASCII.GetBytes(regkey.Substring(0, 8));
			byte[] IV = System.Text.Encoding.ASCII.GetBytes(regkey.Substring(8, 8));

			// Create a new DES object.
			System.Security.Cryptography.DESCryptoServiceProvider des = 
				new System.Security.Cryptography.DESCryptoServiceProvider();

			System.Security.Cryptography.ICryptoTransform desDecrypt = 
				des.CreateDecryptor(Key, IV);
			try
			{
				FileStream fsReadEnc = new FileStream(archpath, FileMode.Open, FileAccess.Read);
				CryptoStream encCryptoStream = new CryptoStream(fsReadEnc, desDecrypt, CryptoStreamMode.Read);
				

				// The char buffer is sized to the encrypted file's byte length, and a single Read
				// fills what it can. The whole buffer, count chars long, is then written out as
				// ASCII.
				char[] readBuffer = new char[fsReadEnc.Length];
				StreamReader srEncrypt = new StreamReader(encCryptoStream);

				srEncrypt.Read(readBuffer, 0, readBuffer.Length);
				int count = readBuffer.Length;

				encCryptoStream.Close();

				// resource.tmp in the current directory holds the decrypted XML only until it is
				// deserialized below.
				FileStream fsWrite = new FileStream("resource.tmp", FileMode.Create);
				byte[] temp = System.Text.Encoding.ASCII.GetBytes(readBuffer);
					
				fsWrite.Write(temp, 0, count);
				fsWrite.Close();
				

				FileStream fsRead = new FileStream("resource.tmp", FileMode.Open);

				XmlSerializer xsMaster = new XmlSerializer(typeof(ArrayList));
				object toClone = xsMaster.Deserialize(fsRead);

                fsRead.Close();

                if (File.Exists("resource.tmp"))
                {
                    File.Delete("resource.tmp");
                }
                
				ArrayList entries = (ArrayList)toClone;

				// Even indexes hold description strings and odd indexes hold spec bytes, so
				// stepping by 2 reads only the descriptions: a list of 6 items yields 3 specs.
				for(int i=0;i<entries.Count;i+=2)
				{
					SpecType specToAdd = new SpecType((string)entries[i]);
					ret.Add(specToAdd);
				}
				return ret;

			}
			catch(System.Security.SecurityException)
			{
				throw new Exception("Error decrypting the archive file.  You may not have entered your registration information successfully or be authorized to use this archive file.");
			}
			catch(System.Security.Cryptography.CryptographicException)
			{
				throw new Exception("Error decrypting the archive file.  You may not have entered your registration information successfully or be authorized to use this archive file.");
			}
			catch(Exception e)
			{
                e.ToString();
				throw new Exception("Error decrypting the archive file.");
			}
		}

        /// <summary>
        /// Online counterpart of GetAvailableSpecsOffline: after the same packname check, it asks
        /// the MagNET service for the spec list and wraps each returned string in a SpecType.
        /// </summary>
        public override ArrayList GetAvailableSpecs(string regKey, string compName, string packname)
        {
            try
            {
                Int32.Parse(packname);
            }
            catch(Exception)
            {
                throw new Exception("You do not have the latest version of the chunk files for your product.  Please contact technical support."); 
            }

            MagNETService mn = new MagNETService();
            object[] specs = ((MagNETServiceSoapClient) mn).GetAvailableSpecs(regKey, compName, Convert.ToInt32(packname));
            
            ArrayList ret = new ArrayList();
            // The foreach casts each element of the returned object array to string, so a
            // non-string element throws InvalidCastException.
            foreach(string spec in specs)
            {
                ret.Add(new SpecType(spec));
            }

            return ret;
        }

        public void WriteLog(string log, bool append)
        {
        }      

        public void WriteLog(string log)
        {
            WriteLog(log, true);
        }

        // called with a specid - retrieves spec from server and runs the engine
        public override string ProduceMM(string skey, string compName, string datafname, int specid, string mmpath, string logfname, ProgressDelegate progressCallback)
        {
            #region Parameter Checks
            // These are stored before the null checks, so a rejected call still leaves them set
            // until the next Extract resets them.
            voycompname = compName;
            voyspecid = specid;
            voyregkey = skey;
			
            if (compName == null)
            {
                throw new ArgumentNullException("Company Name may not be null.");
            }
            if (skey == null)
            {
                throw new ArgumentNullException("Registration key may not be null.");
            }
            if (datafname == null || !File.Exists(datafname))
            {
                throw new ArgumentNullException("The data file name must be a non-null, existant file.");
            }
			if (mmpath == null)
			{
				throw new ArgumentNullException("The electronic media path may not be null");
			}
			if (logfname == null)
			{
				throw new ArgumentNullException("The log file's filename may not be null");
			}
            #endregion Parameter Checks

            if (!ValidateKey(skey, compName))
            {
                throw new SecurityException("You are not authorized for this operation");
            }

            // The callback receives a stage name, a step and a step count. Here it reports
            // Downloading 0, 1, 2 and 4 of 4 around the engine's own reports, then Cleaning Up 3
            // of 3.
            if (progressCallback != null)
                progressCallback("Downloading", 0, 4);

            GSService x = null;
            byte[] bytes = null;						
			try 
			{
				WriteLog("Initializing GSService", false);
				x = new GSService("");
				WriteLog("GSService intialized");

                // The channel timeout is saved so that the five-minute limit for one fixed
                // registration key covers only the spec download and is then put back.
                System.TimeSpan t = x.InnerChannel.OperationTimeout;
			    
                if (skey == "REGISTRATION_KEY_PLACEHOLDER")
                {
                    x.InnerChannel.OperationTimeout = new TimeSpan(0, 5, 0);
                }

			WriteLog("Getting Secure Specs");
			// The spec ID is sent with a fixed password string; the reply is the spec as raw
			// bytes.
			bytes = x.GetSecureSpec(specid, "SECURE_SPEC_PASSWORD");
				WriteLog("Secure specs have been acquired");
				
                if (skey == "REGISTRATION_KEY_PLACEHOLDER")
                {				
                    x.InnerChannel.OperationTimeout = t;
                }
			} 
			catch (Exception e) 
			{
                // Any failure in the download, a timeout included, is wrapped with the spec
                // number, and the original is kept as the inner exception.
                throw new Exception("An error occurred while attempting to retrieve the specifications from the server for spec# " + specid + ".", e);			
			}

			if (progressCallback != null)
				progressCallback("Downloading", 1, 4);
			
			WriteLog("Writing spec to temp file");
			// spec.tmp in the current directory is the spec file that RunEngine hands to RunFirst,
			// which deletes it after merging; the check below removes it if it is still there.
			using (FileStream fs = new FileStream("spec.tmp", FileMode.Create))
			{
				fs.Write(bytes, 0, bytes.Length);
				fs.Close();
			}
			WriteLog("Spec has been written");

			if (progressCallback != null)
				progressCallback("Downloading", 2, 4);

			// validfname stays null here because RunFirst picks its own error.<n>tmp name, so the
			// delete further down is skipped.
			string validfname = null;
			
			if (progressCallback != null)
				progressCallback("Downloading", 4, 4);

			WriteLog("Running IntDll Engine");
			// Receives the media file name chosen by Extract, not a full path.
			string tempMerged = RunEngine(compName, skey, datafname, "spec.tmp", mmpath, validfname, logfname, progressCallback);
			WriteLog("Engine has been run");
			
			if (File.Exists("spec.tmp"))
			{
				File.Delete("spec.tmp");
			}

			if (validfname != null && File.Exists(validfname))
			{
				File.Delete(validfname);
			}

			if (progressCallback != null)
				progressCallback("Cleaning Up", 3, 3);
            
			return tempMerged;
		}

        /// <summary>
        /// Offline form of ProduceMM: after the same checks, the spec is taken from the encrypted
        /// local archive instead of the service, and then the same engine runs.
        /// </summary>
        public override string ProduceMMOffline(string skey, string compName, string datafname, string resourcefname, int specID, string mmpath, string validfname, string logfname, ProgressDelegate progressCallback)
        {
            #region Parameter Checks
            // Unlike ProduceMM, this sets voyspecid only just before the engine runs.
            voycompname = compName;
            voyregkey = skey;
			
            if (compName == null)
            {
                throw new ArgumentNullException("Company Name may not be null.");
            }
            if (skey == null)
            {
                throw new ArgumentNullException("Registration key may not be null.");
            }
            if (datafname == null || !File.Exists(datafname))
            {
                throw new ArgumentNullException("The data file name must be a non-null, existant file.");
            }
			if (resourcefname == null || !File.Exists(resourcefname))
			{
				throw new ArgumentNullException("The archive resource file name must be a non-null, existant file.");
			}
			if (mmpath == null)
			{
				throw new ArgumentNullException("The electronic media path may not be null");
			}
			if (logfname == null)
			{
				throw new ArgumentNullException("The log file's filename may not be null");
			}
            #endregion Parameter Checks

            if (!ValidateKey(skey, compName))
            {
                throw new SecurityException("You are not authorized for this operation");
            }
			
			if (!File.Exists(resourcefname))
			{
				throw new Exception("The archive file required to produce Electronic Media locally is not existant on your machine.");
			}
			
			string pfile = "pfile.tmp";

			System.Security.Cryptography.DESCryptoServiceProvider des = 
				new System.Security.Cryptography.DESCryptoServiceProvider();
			// Same key and IV derivation as GetAvailableSpecsOffline, so skey needs at least 16
			// characters.
			System.Security.Cryptography.ICryptoTransform desDecrypt = des.CreateDecryptor(
				System.Text.Encoding.ASCII.GetBytes(skey.Substring(0, 8)), System.Text.Encoding.ASCII.GetBytes(skey.Substring(8, 8)));
			using (FileStream fsReadEnc = new FileStream(resourcefname, FileMode.Open, FileAccess.Read))
			using (StreamReader srEncrypt = new StreamReader(new CryptoStream(fsReadEnc, desDecrypt, CryptoStreamMode.Read)))
			{
				// The whole decrypted archive is written as ASCII text to pfile.tmp so that
				// XmlSerializer can read it back as an ArrayList; both streams close at the end of
				// the using.
				File.WriteAllText(pfile, srEncrypt.ReadToEnd(), System.Text.Encoding.ASCII);
			}
			
			if (!File.Exists(pfile))
			{
				throw new Exception("Error occured while extracting the specification from your local archive: buffer could not be written to file.");
			}

			FileStream fs = new FileStream(pfile, FileMode.Open);
			XmlSerializer xs = new XmlSerializer(typeof(ArrayList));
			object specarray = xs.Deserialize(fs);
			fs.Close();

			if (File.Exists(pfile))
			{
				File.Delete(pfile);
			}
			else
			{
				throw new Exception("Error occured while extracting the specification from your local archive: buffer could not be written to file.");
			}

			ArrayList specs = (ArrayList)specarray;
			    
			string specFname = null;
			// Each even-index entry is a '~'-separated description whose first field is the spec
			// ID, and the next entry holds that spec's bytes. For example, an entry starting "42~"
			// matches specID 42, and the bytes at i+1 become spec.tmp. The first match wins.
			for(int i=0;i<specs.Count;i+=2)
			{
				string[] fields = ((string)specs[i]).Split(new char[]{'~'});
				// A first field that is not an integer throws FormatException and ends the call.
				int archSpecID = Int32.Parse(fields[0]);
				if (archSpecID == specID)
				{
					byte[] specbuffer = (byte[])specs[i + 1];
					FileStream fs2 = new FileStream("spec.tmp", FileMode.Create);
					fs2.Write(specbuffer, 0, specbuffer.Length);
					fs2.Close();

					specFname = "spec.tmp";
					break;
				}
			}

			if (specFname == null)
			{
				throw new Exception("The specification you selected was not present inside your local resource file.");
			}

			string tempMerged = null;
	
			// On any engine failure, the temp spec and validation files are removed. Each deletion
			// is guarded so it cannot replace the original error, which throw; then rethrows with
			// its stack intact.
			try
			{
                voyspecid = specID;
				tempMerged = RunEngine(compName, skey, datafname, specFname, mmpath, validfname, logfname, progressCallback);
			}				
			catch (Exception)
			{
				try
				{
					if (File.Exists(specFname))
					{
						File.Delete(specFname);
					}
				}
				catch (Exception)
				{}

				try
				{
					if (File.Exists(validfname))
					{
						File.Delete(validfname);
					}
				}
				catch (Exception)
				{}				
				
				try
				{
					if (File.Exists("spec.tmp"))
					{
						File.Delete("spec.tmp");
					}
				}
				catch (Exception)
				{}
				throw;
			}

			if (File.Exists(specFname))
			{
				File.Delete(specFname);
			}

			if (File.Exists(validfname))
			{
				File.Delete(validfname);
			}
			
			if (File.Exists("spec.tmp"))
			{
				File.Delete("spec.tmp");
			}

			if (progressCallback != null)
				progressCallback("Cleaning Up", 3, 3);

			return tempMerged;
        }

		/// <summary>
		/// Downloads the spec as ProduceMM does but runs only RunFirst. It returns the path of the
		/// merged XML file, with totals written into mmpath, and does not extract media.
		/// </summary>
		public string ProduceMerged(string regKey, string compName, string datafname, string mmpath, int specid, 
			ProgressDelegate progressCallback, object junk = null)
		{
            voyspecid = specid;
			#region Parameter Checks
			if (compName == null)
			{
				throw new ArgumentNullException("Company Name may not be null.");
			}
			if (regKey == null)
			{
				throw new ArgumentNullException("Registration key may not be null.");
			}
			if (datafname == null || !File.Exists(datafname))
			{
				throw new ArgumentNullException("The data file name must be a non-null, existant file.");
			}
			
			#endregion Parameter Checks

			if (!ValidateKey(regKey, compName))
			{
				throw new SecurityException("You are not authorized for this operation");
			}
			
			if (progressCallback != null)
				progressCallback("Downloading", 0, 4);
			
			GSService x = null;
			byte[] bytes = null;
						
			try 
			{
				WriteLog("Initializing GSService", false);
				x = new GSService("");
				WriteLog("GSService intialized");
				WriteLog("Getting Secure Specs");
				bytes = x.GetSecureSpec(specid, "SECURE_SPEC_PASSWORD");
			} 
			catch (Exception e) 
			{
                e.ToString();
				// Here the original exception is not attached; only the spec number reaches the
				// caller.
				throw new Exception("An error occurred while attempting to retrieve the specifications from the server for spec# " + specid + ".");			
			}
			
			if (progressCallback != null)
				progressCallback("Downloading", 1, 4);

			FileStream fs = new FileStream("spec.tmp", FileMode.Create);
			fs.Write(bytes, 0, bytes.Length);
			fs.Close();

			if (progressCallback != null)
				progressCallback("Downloading", 2, 4);

			if (progressCallback != null)
				progressCallback("Downloading", 4, 4);

			// Passing null for validfname is harmless, because RunFirst overwrites that argument
			// with its own error file name.
			string tempMerged = RunFirst(compName, regKey, datafname, "spec.tmp", 
				mmpath, null, progressCallback);

			if (File.Exists("spec.tmp"))
			{
				try
				{
					File.Delete("spec.tmp");
				}
				catch {}
			}

			return tempMerged;
		}

		/// <summary>
		/// Turns a merged XML file into the media file. It copies the file to a new temp name,
		/// reads its spec type to choose the output name, and has Extractor write the media and log
		/// under mmpath. It then records Extractor's results and resets the per-run fields. The
		/// input file is left in place.
		/// </summary>
		public string Extract(string merged, string compname, string regkey, string mmpath, string logfname, ProgressDelegate progressCallback)
		{
			// A company name already set by ProduceMM or ProduceMMOffline is kept; the argument
			// fills it only when it is empty.
			if (voycompname == String.Empty)
			{
				voycompname = compname;
			}
			voyregkey = regkey;
			string fname = "merged";
			string archiveMerged = fname + "0";
			int fileIndex = 1;
			#region Get archiveMergedFname
			// Each existing temp name is deleted in turn and skipped. The index starts at 1 but is
			// raised before use, so merged2 comes after merged0. If merged0.tmp and merged2.tmp
			// both exist, both are deleted and merged3.tmp is used.
			while (File.Exists(archiveMerged + ".tmp"))
			{
				try
				{
					File.Delete(archiveMerged + ".tmp");
				}
				catch(Exception) {}
				
				fileIndex++;
				archiveMerged = fname + fileIndex;
			}
			archiveMerged += ".tmp";
			
			#endregion Get archiveMergedFname

			File.Copy(merged, archiveMerged);
			string sSecondMergedFname = archiveMerged + ".plain";
			if (File.Exists(sSecondMergedFname))
			{
				try
				{
					File.Delete(sSecondMergedFname);
				}
				catch {}
			}
			
			// The copy is moved to <name>.tmp.plain, for example merged2.tmp.plain, which is the
			// file Extractor reads; after the move the .tmp name no longer exists.
			File.Move(archiveMerged, sSecondMergedFname);
			
			SpecType st = Utils.GetSpecType(sSecondMergedFname);
						
			if (st.filename == null)
			{
				throw new Exception("Unable to find a filename to which to output the electronic media.");
			}
			// A blank spec file name is replaced by one in the form "<compname> for <Abbrev>
			// <magmediaType>.dat".
			if (st.filename.Trim() == String.Empty)
			{
				st.filename = compname + " for " + st.Abbrev + " " + st.magmediaType + ".dat";
			}

			if (progressCallback != null)
				progressCallback("Extracting Data", 0, 10);
            
			if (!mmpath.EndsWith("\\"))
			{
				mmpath = mmpath + "\\";
			}

			// CreateDirectory does nothing for an existing folder, so mmpath exists before the
			// output and log paths are built from it.
			Directory.CreateDirectory(mmpath);
			if (!mmpath.EndsWith("\\"))
			{
				mmpath = mmpath + "\\";
			}

			string outputfile = mmpath + st.filename;
            // logfname is taken relative to mmpath, and any old log there is removed first; a
            // missing file or a failed delete is ignored.
            logfname = mmpath + logfname;

            try
            {
                File.Delete(logfname);
            }
            catch{};

			try
			{
                // On failure, both temp names are removed and only a generic message is thrown.
                Extractor.WriteMagMedia(sSecondMergedFname, outputfile, logfname, progressCallback);
			}
			catch (Exception e)
			{
                e.ToString();
				try
				{
					File.Delete(sSecondMergedFname);
				}
				catch (Exception) {}

				try
				{
					File.Delete(archiveMerged);
				}
				catch (Exception) {}

				throw new Exception("Error when attempting to extract the electronic media.");
			}
            // Extractor exposes its first line and success flag as static members, so they are
            // read right after the call that set them.
            voyfirstline = Extractor.firstline;
            voysucceed = Extractor.succeeded;
			
			if (progressCallback != null)
				progressCallback("Extracting Data", 1, 1);

			if (progressCallback != null)
				progressCallback("Cleaning Up", 0, 3);
			
			try
			{
				File.Delete(sSecondMergedFname);
			}
			catch (Exception) {}

			try
			{
				File.Delete(archiveMerged);
			}
			catch (Exception) {}

			if (progressCallback != null)
				progressCallback("Cleaning Up", 1, 3);
			
			// voyactrepdate must parse as a date on or after 1 January 1900. Otherwise, including
			// when it is empty, it becomes that date in the current culture's short format.
			try
			{
                DateTime mindate = new DateTime(1900, 1, 1);
                
                try
                {
                    if (DateTime.Parse(voyactrepdate) < mindate)
                    {
                        voyactrepdate = mindate.ToShortDateString();
                    }
                }
                catch
                {
                    voyactrepdate = mindate.ToShortDateString();                    
                }
			}
			catch (Exception e)
			{
                e.ToString();
			}

            // Per-run state goes back to its constructor values for the next job; voyactcompname
            // and voyactrepdate are kept.
            voyspecid = -1;
            voyfirstline = String.Empty;
            voytotalemps = Decimal.MinusOne;
            voycompname = String.Empty;
            voyregkey = String.Empty;
            voysucceed = true;
			
			
			if (progressCallback != null)
				progressCallback("Cleaning Up", 3, 3);

			return st.filename;
		}

		/// <summary>
		/// Recomputes totals for merged data held in memory. The bytes go to total.tmp in the
		/// current directory, Totaller.Total fills the actual company name and report date, and the
		/// totals are saved under destpath. The bytes read back from total.tmp after totalling are
		/// returned, and the temp file is deleted.
		/// </summary>
		public override byte[] ReTotal(byte[] merged, string compname, string regkey, string destpath)
		{
			FileStream fs = new FileStream("total.tmp", FileMode.Create);
			fs.Write(merged, 0, merged.Length);
			fs.Close();
			Hashtable tot = Totaller.Total(	compname, regkey, "total.tmp", null, out voyactcompname, out voyactrepdate);

			if (!destpath.EndsWith("\\"))
			{
				destpath = destpath + "\\";
			}

			string fname = destpath + "tot.tmp";
            
			// The copy keeps every key, unlike RunFirst, which leaves out keys marked as Syvetix
			// variables.
			Hashtable saveTotal = new Hashtable();
			
			foreach(string key in tot.Keys)
			{
				saveTotal.Add(key, tot[key]);
			}
			try
			{
				// The third argument is the last folder name of destpath: C:\out\Q1 becomes
				// C:\out\Q1\, GetDirectoryName gives C:\out\Q1, and GetFileName gives Q1.
				WriteTotals(fname, saveTotal, Path.GetFileName(Path.GetDirectoryName(destpath)));
			}
			catch (Exception e)
			{
                e.ToString();
				throw new Exception("Error when saving totals.");
			}
			fs = new FileStream("total.tmp", FileMode.Open);
			byte[] ret = new byte[fs.Length];
			fs.Read(ret, 0, ret.Length);
			fs.Close();
			File.Delete("total.tmp");
			return ret;
		}

		
		/**
		 * This private method does the brunt of running the engine.  
		 * The two publicly available methods which call this are ProduceMM and ProduceMMOffline.
		 */ 
		private string RunEngine(string compName, string skey, string datafname, string formfname, string mmpath, 
			string validfname, string logfname, ProgressDelegate progressCallback)
		{
			// RunFirst returns the merged XML path; Extract reads it and returns the media file
			// name, and the merged file is then deleted.
			string firstMerged = RunFirst(compName, skey, datafname, formfname, mmpath, validfname, progressCallback);
			string sMergedFname = Extract(firstMerged, compName, skey, mmpath, logfname, progressCallback);
		
			#region Cleanup
			
			// delete .tmp files
			try
			{
				File.Delete(firstMerged);
			}
			catch {};
			#endregion Cleanup
			
			return sMergedFname;
		}
		
		// schema validation handler
        private void ValidHandler(object sender, ValidationEventArgs e)
        {
            // The writer is opened on the first event and kept in sw; validlog.tmp is created in
            // the current directory.
            if (sw == null)
            {
                sw = new StreamWriter("validlog.tmp");
            }
            sw.WriteLine(e.Severity.ToString() + ":" + e.Message);
        }

		/// <summary>
		/// Builds the merged XML for one run. It prunes the data against the spec, merges both into
		/// a numbered file beside this assembly, lets Complete finish that file, totals it with
		/// Totaller, and writes tot.tmp and totals.html into mmpath. On failure, the spec file and
		/// the merged file are deleted before the error is rethrown.
		/// </summary>
		private string RunFirst(string compName, string skey, string datafname, string formfname, 
			string mmpath, string validfname, ProgressDelegate progressCallback)
		{
			if (progressCallback != null)
				progressCallback("Initializing", 0, 2);
			
			#region Get merged txt xmlfname
			// The name is the data file's leaf name plus " -- merged", placed in this assembly's
			// folder; for C:\d\data.xml, the first candidate is <assembly folder>\data.xml --
			// merged0.xml.
			string fname = Path.GetDirectoryName(this.GetType().Assembly.Location) + "\\"
				+ datafname.Substring(datafname.LastIndexOf("\\") + 1) + " -- merged";

			string xmlfname;
			int fileIndex = 0;
			// Existing candidates are deleted and skipped even when deletion fails; the first name
			// that does not exist is used.
			while (true)
			{
				xmlfname = fname + fileIndex.ToString() + ".xml";
				
				if (File.Exists(xmlfname))
				{
					try
					{
						File.Delete(xmlfname);
					}
					catch (Exception) {}
				}
				else
				{
					break;
				}
				fileIndex++;
			}
			#endregion Get merged txt xmlfname
						
			if (progressCallback != null)
				progressCallback("Initializing", 1, 2);
			
			fname = Directory.GetCurrentDirectory() + "\\error.";
			fileIndex = 0;
			while (true)
			{
				// No dot precedes tmp, so the names run error.0tmp, error.1tmp and so on in the
				// current directory; the incoming validfname argument is overwritten.
				validfname = fname + fileIndex.ToString() + "tmp";
				if (File.Exists(validfname))
				{
					try
					{
						File.Delete(validfname);
					}
					catch (Exception) {}
				}
				else
				{
					break;
				}
				fileIndex++;
			}
			
			string valid2schema = string.Empty;

			Hashtable outhash = null;
			bool deleteFile = false;
			
			try
			{
				if (progressCallback != null)
					progressCallback("Initializing", 2, 2);

				DateTime start = DateTime.Now;

				start = DateTime.Now;
				string prunedxml, prunedxsl;
				// Pruner writes a pruned data file and a pruned stylesheet. DataMerge applies the
				// stylesheet to the data to produce xmlfname, and the pruned data file is then
				// deleted.
				Pruner.Prune(datafname, formfname, out prunedxml, out prunedxsl, progressCallback);
				if (progressCallback != null)
					progressCallback("Merging Data", 3, 4);

				DataMerge.Merge(prunedxsl, prunedxml, xmlfname);
				File.Delete(prunedxml);

				TimeSpan d = DateTime.Now - start;
				
				if (progressCallback != null)
					progressCallback("Merging Data", 4, 4);

				GC.Collect();

				try
				{
					// A non-null return names a completed file that replaces the merged one. Any
					// failure here is ignored, and the merged file is used as it is.
					string n = Complete.CompleteMergedFile(xmlfname, mmpath);
					
					if (n != null)
					{
                        
                        File.Delete(xmlfname);
                        xmlfname = n;
                    }
                
				}
				catch (Exception e)
				{
					e.ToString();
				}


				#region Get outhash
				try
				{
					if (progressCallback != null)
						progressCallback("Performing Calculations on Data", 0, 2);

                    // Besides the totals table, this fills voyactcompname and voyactrepdate from
                    // the data.
                    outhash = Totaller.Total(compName, skey, xmlfname, progressCallback, out voyactcompname, out voyactrepdate);

                    // For company names with one fixed prefix, the actual company name is
                    // upper-cased and stripped of spaces, parentheses, commas and periods, then
                    // checked against a list of name starts. For example, "a.b (c), d" becomes
                    // "ABCD". A match throws SecurityException.
                    if ((compName != null) && (compName.ToUpper().StartsWith("GARSATIX")))
                    {
                        string cleaned_actcompname = voyactcompname.ToUpper().Trim().Replace(" ", "").Replace("(", "").Replace(")", "").Replace(",", "").Replace(".", "");
                        string[] prohibitedVendorStarts = {"CENTERPOINT", "PIZZAHUT", "PROFESSIONALSTAFF", "SPT", "UNITEDFOCUS", "STONEWALL", "SERVICEPROFESSIONAL"};
                        foreach(string pvstart in prohibitedVendorStarts)
                        {
                            if (cleaned_actcompname.StartsWith(pvstart))
                            {
                                throw new SecurityException("You are not authorized to create electronic files.");
                            }
                        }                    
                    }          
				}
				catch(Exception t)
				{
                    // Only errors whose message contains this phrase pass through unchanged. Every
                    // other error, including the SecurityException above, is rewrapped with its
                    // message appended.
                    if (t.Message.IndexOf("authorized to produce electronic media for") != -1)
                    {
                        throw t;
                    }
					throw new Exception("An error occured while calculating totals for this electronic media." + 
                                        "  More information: " + t.Message);
				}
				#endregion Get outhash                                            
			}
			catch (Exception e)
			{
                e.ToString();
				// reach this block if error occurs anywhere in the try block above
				
				try
				{
					// Any failure in the try removes the spec file and the merged file before
					// rethrowing.
					File.Delete(formfname);
				}
				catch (Exception) {}
				try
				{
					File.Delete(xmlfname);
				}
				catch (Exception) {}

				throw; 
			}
			
			// at this point, we have xmlfname
			#region Delete form file

			try
			{
				// The spec file is not needed once merging and totalling have succeeded.
				File.Delete(formfname);
			}
			catch (Exception) {}
			
			if (!mmpath.EndsWith("\\"))
			{					
				mmpath = mmpath + "\\";
			}
			
			if (!Directory.Exists(mmpath))
			{
				try
				{
					Directory.CreateDirectory(mmpath);
				}
				catch (Exception) {}
			}
			
			// If mmpath still does not exist after the attempt above, the run fails here.
			if (!Directory.Exists(mmpath))
			{						
				try
				{
					File.Delete(validfname);
				}
				catch (Exception) {}

				throw new Exception("The path where the electronic media was to be saved could not be created.");
			}
							
			
			string totpath = mmpath + "tot.tmp";
			Hashtable saveTotal = new Hashtable();

            // Totals whose key contains "(Syvetix Variable)" are left out of the saved totals.
            foreach (string store in outhash.Keys)
            {
                if (store.Contains("(Syvetix Variable)"))
                {
                }
                else saveTotal.Add(store, outhash[store]);
            }

            // save tot.tmp
			try
			{
				// tot.tmp goes into mmpath, and WriteTotals writes totals.html beside it.
				WriteTotals(totpath, saveTotal, totpath);
			}
			catch (Exception e)
			{
                e.ToString();
				try
				{
					File.Delete(validfname);
				}
				catch (Exception) {}
				try
				{
					File.Delete(xmlfname);
				}
				catch (Exception) {}
				throw new Exception("Error when saving totals.");
			}
			#endregion Delete form file
		
            #region Delete validfname
            try
			{
				File.Delete(validfname);
			}
			catch (Exception) {}
			#endregion Delete validfname

			#region Delete Variable Values Table
			try
			{
				if (deleteFile)
				{
					File.Delete(valid2schema);
				}
			}
			catch {};
			#endregion Delete Variable Values Table

			return xmlfname;
		}

		#region WriteTotals private method
		/// <summary>
		/// Writes the totals table as XML: a Totals root with one Total element, carrying Name and
		/// Value, per key. When it can be opened, an HTML table named totals.html is also written
		/// in the same folder. Rows follow sorted key order.
		/// </summary>
		private void WriteTotals(string filename, Hashtable totalstable, string totpath)
		{
            ArrayList arr = new ArrayList(totalstable.Keys);
			

            // Row colours alternate between these two hex values, starting with wght.
            string wght = "D7E6FE";
			string blank = "FFFFF0";

			string color = wght;
			StreamWriter html = null;
			try
			{
				// If the HTML file cannot be created, html stays null and only the XML is written.
				html = new StreamWriter(Path.GetDirectoryName(filename) + "\\totals.html");
				
				html.WriteLine("<body bgcolor = FFFFF0> <font size = \"2.5\">");
				html.WriteLine("<table width=\"80%\" BORDER = \"0\" CELLSPACING=\"0\" CELLPADDING=\"0\">");
			}
			catch{}

			XmlTextWriter xtw = new XmlTextWriter(filename, Encoding.ASCII);
			xtw.WriteStartElement("Totals");
			// Keys are sorted as strings with the default comparer, so the output order does not
			// depend on the Hashtable.
			arr.Sort();
			foreach (string key in arr)
			{
				try
				{
                    // Keys containing "(*emp " in any letter case are skipped.
                    if (key.ToLower().IndexOf("(*emp ") != -1) continue;
					object val = totalstable[key];
					decimal dval = 0;
                    bool isDecimal = true;
					// Values may be null, written as 0, or an int, decimal or string; any other
					// type throws, and the catch below drops only that key.
					if (val == null)
                    {
                        dval = 0;
                    }
					else if (val is int)
					{
						dval = (int)val;
					}
					else if (val is decimal)
					{
                            dval = (decimal)val;
                    }                    
                    else if (val is string)
                    {
                        isDecimal = false;
                    }
					else
					{
						throw new Exception("Type of " + key + " not recognized by totaller.");
					}
					// Either total sets voytotalemps; if both appear, the later one in sorted
					// order, Total Vendors, wins.
					if (key == "Total Vendors" || key == "Total Employees")
					{
						voytotalemps = dval;
					}
					string netky = CleanTotalKey(key);
					string sval = dval.ToString();

					string lower = netky.ToLower().Trim();
					// Strings are written as given. Numeric totals whose name mentions wages,
					// taxable, withheld, salary, due, payment, compensation, contribution or match
					// amount, or paid without hours, get currency format; the rest get grouped
					// digits with up to ten decimals.
					if (!isDecimal)
                    {
                        sval = val.ToString();
                    }
                    else if (!(lower.IndexOf("wages") == -1
						&& lower.IndexOf("taxable") == -1
						&& lower.IndexOf("withheld") == -1
						&& (lower.IndexOf("paid") == -1 || lower.IndexOf("hours") != -1)
						&& lower.IndexOf("salary") == -1
						&& lower.IndexOf("due") == -1
						&& lower.IndexOf("payment") == -1
						&& lower.IndexOf("compensation") == -1
						&& lower.IndexOf("contribution") == -1)
						|| lower.IndexOf("match amount") != -1)
					{
						// For example, 1234.5 under an en-US culture gives $1,234.50. The XML
						// value drops $ and commas and becomes 1234.50, while the HTML row keeps
						// $1,234.50.
						sval = dval.ToString("C");
					}
					else
					{
						// For example, 1234.5 gives 1,234.5 and 0 gives 0; trailing decimal zeros
						// are not shown.
						sval = dval.ToString("#,#0.##########");
					}
		
					xtw.WriteStartElement("Total");
					xtw.WriteAttributeString("Name", netky);
					xtw.WriteAttributeString("Value", sval.Replace("$", "").Replace(",", ""));
					xtw.WriteEndElement();
					if (html != null)
					{
						html.WriteLine("<tr><td  bgcolor="
										+ color 
										+ "><FONT size=\"2.5\" color=\"black\">"
										+ netky 
										+ "</font></td><td width = \"70\" bgcolor="
										+ color
										+ "><FONT size=\"2.5\" color =\"black\">"
										+ sval
										+ "</font></td></tr>");
						color = (color == wght) ? blank : wght;						
					}
				}
				catch (Exception e)
				{
                    e.ToString();
				}
			}
			
			xtw.WriteEndElement();
			if (html != null)
			{
				try
				{
					html.WriteLine("</table></font></body>");
					html.Close();
				}
				catch {}
			}

			xtw.Close();
		}
		#endregion WriteTotals private method

        /// <summary>
        /// Strips line-break tokens and tabs from a total name and trims it. For example,
        /// "Total&amp;#xD;&amp;#xA;Wages " becomes "TotalWages", so line breaks are removed rather
        /// than turned into spaces. Null returns null.
        /// </summary>
        public static string CleanTotalKey(string key)
        {
            if (key == null)
            {
                return null;
            }

            foreach(string script in dirtyTokens)
            {
                key = key.Replace(script, "");                    
            }
            
            return key.Trim();
            
        }

        #region ValidateKey
        private bool ValidateKey(string key, string compname)
        {

            return true;
        }
        #endregion ValidateKey
	}
}
