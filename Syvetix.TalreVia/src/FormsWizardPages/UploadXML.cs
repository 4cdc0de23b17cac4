/*
 * Shows totals for the forms in the final XML file before they are uploaded, then uploads that
 * file, either when the user clicks Upload or on its own for W2 when the isDynamicsGPorSL flag is
 * set. WizSetupPage reads the XML once, forward only, and shows either a W2 summary line or
 * per-box totals plus a vendor or form count in the totals holder. LoadForms and bUpload_Click
 * both start ThreadedUpload on a worker thread. That thread compresses and uploads the file,
 * starts the import and writes childCompanyID and importID into the shared wizard state. The UI
 * thread polls the worker with Sleep and DoEvents until it ends, then reads threadError. LoadForms
 * can also launch an external connector program and keep the page locked for seven minutes.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Syvetix.WizardControl;
using Syvetix.GSUtils;
using Syvetix.TalreVia.Controls;
using System.ServiceModel;
using System.Linq;
using GSClientSecurityCommon.DMFSecureService;
using GSClientSecurityCommon.GSSecureService;
using System.Xml;
using System.Data.SqlClient;
using System.Diagnostics;

namespace Syvetix.TalreVia.FormsWizardPages {
	/// <summary>
	/// Summary description for UploadXML.
	/// </summary>
	public class UploadXML : WizardPage {
		/// <summary>
		/// Set in WizSetupPage and read by LoadForms; when true, LoadForms starts the connector
		/// program and keeps the page waiting until seven whole minutes have passed since the
		/// upload began.
		/// </summary>
		private Boolean doingPaystubTrial = false;
		/// <summary>
		/// Written only by ThreadedUpload and cleared just before each worker starts; the UI thread
		/// reads it only after worker.IsAlive turns false.
		/// </summary>
		private Exception threadError;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button bUpload;
		private System.Windows.Forms.Panel panUploading;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ImageList ilUploading;
		private System.Windows.Forms.PictureBox imgUploading;
		private System.Windows.Forms.Label labUploaded;
		private System.Windows.Forms.Label labTotals;
		private System.Windows.Forms.Label labVerifyTotalsHeader;
		private System.Windows.Forms.PictureBox pbThinking;
		private Syvetix.TalreVia.Controls.Ten99TotalsHolder ten99TotalsHolder;
		private System.Windows.Forms.Label lblNoData;

		public UploadXML() {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Does all its work on forward entry only; going back onto the page leaves the labels,
		/// totals and buttons as they were.
		/// </summary>
		public override void WizSetupPage(NavigationDirection nd) {
			FormsWizardState fws = (FormsWizardState) this.State;
			
			if (nd == NavigationDirection.Forward) {
				this.panUploading.Visible = false;
				this.imgUploading.Image = null;
				this.labUploaded.Visible = false;

				// For W2 with isDynamicsGPorSL the button is hidden and disabled, because that
				// path calls LoadForms itself at the end of this method.
				bUpload.Visible = !(fws.formtypeid == "W2" && fws.isDynamicsGPorSL);
				bUpload.Enabled = bUpload.Visible;

				this.labTotals.Text = "";
				lblNoData.Visible = false;

				// Next stays disabled until an upload succeeds, except for form types that get no
				// totals pass, which enable it in the final else branch.
				this.WizButtonsDisableNext();
				this.NotifyOnBackwards = true;

				// All four conditions must hold; with any one false, LoadForms skips the connector
				// and the extra wait.
				doingPaystubTrial = fws.isDynamics && fws.formtypeid == "W2" && fws.isDynamicsGPorSL && fws.DoPaystubTrial;
				Logger.WriteToLog(String.Format("Vendor: {0}, APID, {2}\r\n Should we wait for 2 minutes? {1}", fws.ri.AccountingPackage.Vendor, doingPaystubTrial, fws.ri.AccountingPackage.ID));

				if (fws.formtypeid == "W2") {
					this.WizDescription = "We are now ready to upload your " + fws.year + " payroll information to formsportal.example";
					this.WizTitle = "Upload " + fws.year + " Payroll";
				} else {
					this.WizDescription = "Upload Forms Information";
					this.WizTitle = "Year-End Forms";
				}

				this.label1.Text = "Click 'Upload Forms' to securely upload your forms to formsportal.example.  You will be able to use this website to administer your forms.";

				this.labVerifyTotalsHeader.Visible = false;

				// Lets the text and visibility changes above paint before the blocking XML scan
				// below.
				Application.DoEvents();

				// Paired with the ResumeLayout after the try block, or in the else branch; errors
				// in the scan are caught, so layout is always resumed.
				this.SuspendLayout();
				int vendCount = 0;
				decimal wageTotal = 0;
				decimal fedWithholdingTotal = 0;
				int formCount1095C = 0;
				ten99TotalsHolder.Visible = false;
				string currentVendor = "";
				List<string> currentVendors = new List<string>();
				// Totals are built only for these form families; any other form type skips the
				// scan and enables Next at once.
				if (fws.formtypeid == "W2"
					|| fws.formtypeid.Contains("1099")
					|| fws.formtypeid.Contains("1098")
					|| fws.formtypeid.Contains("1042")
					|| fws.formtypeid.Contains("1095")
					|| fws.formtypeid == "W2G"
					) {
					try {
						Dictionary<string, Ten99BoxTotal> ten99Totals = new Dictionary<string, Ten99BoxTotal>();
						// FileShare.ReadWrite lets the file open even while another handle still
						// has it open for writing.
						using (FileStream ms = new FileStream(fws.FinalXMLFilename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)) {
							string currentFormType = string.Empty;
							string selected1099Type = fws.formtypeid;
							if (fws.formtypeid.Contains("1099")) {
								// Reduces a 1099 id to one letter, e.g. "1099-MISC" becomes
								// "-MISC", then "MISC", then "M"; other form types keep the full
								// id, e.g. "1098".
								selected1099Type = fws.formtypeid.Replace("1099", "").Replace("-", "").Substring(0, 1);
							}
							using (XmlTextReader xtr = new XmlTextReader(ms)) {
								bool badFormDetected = false;
								List<string> goodBoxes = new List<string>();
								// goodBoxes collects this year's box codes for the selected form
								// that are either not summable or not Decimal/Int32; those boxes
								// are left out of the totals later.
								List<AtlasFormBoxRow> atlasBoxes = ((GSSecureServiceSoapClient)MainForm.oldGsService).GetAtlasFormBoxes("<SERVICE_KEY>").ToList();
								foreach (AtlasFormBoxRow box in atlasBoxes) {
									if (box.Year.ToString() == fws.year) {
										// A catalogue row matches either by the same single letter
										// after stripping "1099" and "-", or by the full id with
										// hyphens removed, compared without regard to case.
										if (selected1099Type == box.Type.Replace("1099", "").Replace("-", "").Substring(0, 1) || fws.formtypeid.ToUpper() == box.Type.Replace("-", "").ToUpper()) {    //split in case we are dealing with a 1099-xx here
											if (!box.Summable || (box.DataType != "System.Decimal" && box.DataType != "System.Int32")) {
												if (!string.IsNullOrEmpty(box.BoxCode.ToUpper())) {
													goodBoxes.Add(box.BoxCode.ToUpper());
												}
											}
										}
									}
								}
								// One forward pass over every element; per-record state is
								// badFormDetected, which resets at each Employee or Vendor, and
								// currentVendor, which is set at each Vendor.
								while (xtr.Read()) {
									if ((xtr.NodeType == XmlNodeType.Element)) {
										decimal theDecimalTemp = 0.00M;
										if (xtr.Name == "Employee" || xtr.Name == "Vendor") {
											badFormDetected = false;
											if (xtr.Name == "Vendor") {
												currentVendor = xtr.GetAttribute("VendorID");
											}
										}
										// Every Employee1095C start element counts as one 1095-C
										// form.
										if (xtr.Name == "Employee1095C" && xtr.NodeType != XmlNodeType.EndElement) {
											formCount1095C++;
										}
										// Only a FederalWages value above zero counts an employee
										// and adds to wages; otherwise the record is marked bad,
										// so a later FederalTaxWithheld in it is not added.
										// Example: wages 0 and withheld 50 leave both totals
										// unchanged.
										if (xtr.Name == "FederalWages") {
											MathUtils.TryDecimal(xtr.GetAttribute("Value"), out theDecimalTemp);
											if (theDecimalTemp > 0M) {
												vendCount++;
												wageTotal += theDecimalTemp;
											} else {
												badFormDetected = true;
											}
										} else if (xtr.Name == "FederalTaxWithheld") {
											MathUtils.TryDecimal(xtr.GetAttribute("Value"), out theDecimalTemp);
											if (!badFormDetected) {
												fedWithholdingTotal += theDecimalTemp;
											}
										}
										if (xtr.Name == "Form1099") {
											if (xtr.NodeType == XmlNodeType.EndElement) {
												currentFormType = string.Empty;
											} else {
												// Type values that start with a letter, other than
												// "W2G", are cut to that letter, e.g. "MISC" becomes
												// "M", so they compare with selected1099Type; a Type
												// starting with a digit is kept whole.
												currentFormType = xtr.GetAttribute("Type");
												//cater for 1099 values; example passed in is 1099-C
												if (!char.IsNumber(currentFormType.Substring(0, 1).ToCharArray()[0])
													&& currentFormType != "W2G"
													&& currentFormType.Length > 0
													) {
													currentFormType = currentFormType.Substring(0, 1);
												}
											}
										}
										// currentFormType carries over to every later element
										// until the next Form1099 element, so the boxes of all
										// records of the selected type are totalled.
										if (currentFormType.ToUpper() == selected1099Type.ToUpper()) {
											// Handles two layouts: elements named Box<code> that
											// hold their own Value, and Box1099 elements that hold
											// Number and Value attributes.
											if (xtr.Name.Length > 3 && xtr.Name.Substring(0, 3).ToUpper() == "BOX" && xtr.Name != "Box1099") {
												if (goodBoxes.Contains(xtr.Name.ToUpper())) {
													// continue moves on to the next Read, leaving
													// non-summable or non-numeric boxes out.
													continue;
												}
												MathUtils.TryDecimal(xtr.GetAttribute("Value"), out theDecimalTemp);
												if (theDecimalTemp > 0M) {
													// The element name, upper-cased and without "BOX",
													// is matched to the catalogue TFCBoxCode for this
													// year and type letter; the total is keyed as "Box"
													// plus that row's BoxCode. SingleOrDefault throws
													// when several rows match, which ends the whole scan
													// through the outer catch.
													string goodBoxCode = "Box" + (atlasBoxes.Where(box => box.TFCBoxCode == xtr.Name.ToUpper().Replace("BOX", "")
																&& box.Year == int.Parse(fws.year)
																&& box.Type.ToUpper().Replace("1099", "").Replace("-", "").StartsWith(selected1099Type)).SingleOrDefault().BoxCode);
													AddATen99TotalToDictionary(ten99Totals, goodBoxCode, theDecimalTemp);
													// Each distinct VendorID with at least one positive
													// totalled box counts once toward the Vendors row.
													if (!currentVendors.Contains(currentVendor)) {
														currentVendors.Add(currentVendor);
													} //keep track of the number of vendors for this form type
												}
											} else if (xtr.Name == "Box1099" && xtr.AttributeCount >= 2) {
												// Example: Number "09" becomes "9", while a lone "0"
												// stays "0"; goodBoxes is then checked for both
												// "BOX9" and "9".
												string numberAttributeValue = xtr.GetAttribute("Number").ToUpper();//this one can be 09 or 9, so we need to try both versions
												if (numberAttributeValue.StartsWith("0") && numberAttributeValue.Length > 1) { 
													numberAttributeValue = numberAttributeValue.Substring(1);
												}
												if (!goodBoxes.Contains("BOX" + numberAttributeValue) && !goodBoxes.Contains(numberAttributeValue)) {
													MathUtils.TryDecimal(xtr.GetAttribute("Value"), out theDecimalTemp);
													if (theDecimalTemp > 0M) {
														List<string> boxCodeList =
															atlasBoxes.Where(box => box.BoxCode.ToUpper() == numberAttributeValue.ToUpper()
																	&& box.Year == int.Parse(fws.year)
																	&& box.Type.ToUpper().Replace("1099", "").Replace("-", "").StartsWith(selected1099Type)
																	).Select(c => c.BoxCode).ToList();
														// A value is totalled only when exactly one
														// catalogue row matches; with zero or several
														// matches it is dropped. The total is keyed by
														// BoxCode alone, with no "Box" prefix.
														if (boxCodeList.Count() == 1) {
															string theBoxNumber = boxCodeList.First();
															AddATen99TotalToDictionary(ten99Totals, theBoxNumber, theDecimalTemp);
															if (!currentVendors.Contains(currentVendor)) {
																currentVendors.Add(currentVendor);
															} //keep track of the number of vendors for this form type
														}
													}
												}
											}
										}
									}
								}
								xtr.Close();
							}
						}
						if (fws.formtypeid == "W2") {
							// vendCount here is the number of employees with positive
							// FederalWages; N0 and c format with the current culture.
							labTotals.Text = string.Format("{0} employees with \r\n{1} in Wages, tips, other compensation and \r\n{2} in Federal income tax withheld", vendCount.ToString("N0"), wageTotal.ToString("c"), fedWithholdingTotal.ToString("c"));
						} else if (fws.formtypeid.Contains("1099")
							|| fws.formtypeid.Contains("1098")
							|| fws.formtypeid.Contains("1042")
							|| fws.formtypeid.Contains("W2G")) {
							ten99TotalsHolder.ClearTotalRows();
							if (ten99Totals.Values.Count > 0) {
								ten99TotalsHolder.Visible = true;
								foreach (Ten99BoxTotal ten99 in ten99Totals.Values) {
									Ten99TotalsRow tRow = new Ten99TotalsRow(ten99, 0);
									ten99TotalsHolder.AddTotalRow(tRow);
								}
								// add in a count of vendors here
								ten99TotalsHolder.AddTotalRow(new Ten99TotalsRow(new Ten99BoxTotal("Vendors", currentVendors.Count, false), this.ten99TotalsHolder.Width - 50));
							} else {//no data was found
								// No positive box was found, so the warning is shown and Upload is
								// disabled; Next is already disabled, so the user can only go
								// back.
								lblNoData.Visible = true;
								bUpload.Enabled = false;
							}
						} else if (fws.formtypeid.Contains("1095")) {
							ten99TotalsHolder.ClearTotalRows();
							if (formCount1095C > 0) {
								ten99TotalsHolder.Visible = true;
								ten99TotalsHolder.AddTotalRow(new Ten99TotalsRow(new Ten99BoxTotal("Forms", formCount1095C, false), this.ten99TotalsHolder.Width - 50));
							} else {//no data was found
								lblNoData.Visible = true;
								bUpload.Enabled = false;
							}
						}
					} catch (Exception ex) {
						// Scan failures are only logged; whatever labels were set stay visible,
						// and the Upload button keeps the state set at the top.
						Logger.WriteToLog("Error while trying to get a quick set of totals for the forms about to be uploaded.", ex); 
					}
					this.ResumeLayout();
					// The automatic path runs the whole upload inside this setup call, so the page
					// does not return until LoadForms ends.
					if (fws.isDynamics && fws.formtypeid == "W2" && fws.isDynamicsGPorSL) {
						LoadForms();
					}
				} else {
					labVerifyTotalsHeader.Visible = false;
					this.ResumeLayout();
					WizButtonsEnableNext();
				}
			}
		}
		/// <summary>
		/// Adds amount to the entry named name, first creating one that starts at 0 when name is
		/// new; a null or empty name is ignored, so a catalogue row with no BoxCode adds nothing.
		/// </summary>
		private void AddATen99TotalToDictionary(Dictionary<string, Ten99BoxTotal> ten99Totals, string name, decimal amount) {
			if (string.IsNullOrEmpty(name)) {
				return;
			}
			if (!ten99Totals.ContainsKey(name)) {
				ten99Totals.Add(name, new Ten99BoxTotal(name, 0M, true));
			}
			ten99Totals[name].AddAmount(amount);
		}
		public override bool WizLeavingPage(NavigationDirection nd) {
			FormsWizardState fws = (FormsWizardState) this.State;
			// Going back from the automatic W2 path resets the whole wizard and blocks the normal
			// move to the previous page.
			if (nd == NavigationDirection.Backwards && fws.formtypeid == "W2" && fws.isDynamics && fws.isDynamicsGPorSL) {
				WizardControl.Reset();
				return false;
			} else {
				return base.WizLeavingPage(nd);
			}
		}
		public override string WizGetHelp() {
			string result = "FormsUpload";
			return result;
		}
		/// <summary>
		/// Upload used by the automatic W2 path: it may launch the connector, runs ThreadedUpload,
		/// then may hold the page until seven minutes have passed. It sets the same icons and
		/// buttons as bUpload_Click, and any failure re-enables Upload for a retry.
		/// </summary>
		private void LoadForms() {
			try {
				this.Cursor = Cursors.WaitCursor;
				this.imgUploading.Image = this.ilUploading.Images[0];
				this.panUploading.Visible = true;
				this.labUploaded.Visible = false;
				this.WizButtonsDisableNext();
				this.bUpload.Enabled = false;
				threadError = null;
				string gscConnApp = "GSCConnector.exe";
				FormsWizardState fws = (FormsWizardState) this.State;
				string ppid = fws.ri.ParentCompanyID.ToString();
				string pcid = fws.ri.TheirID.ToString();
				string connstring = MainForm.ConnectionString;
				if (connstring == null) {
					Logger.WriteToLog("Invalid connection string.");
				} else {
					Logger.WriteToLog("Connection string might be valid ( " + connstring.Length + ").");
				}
				// Falls back to the filer's connection string when the main one is null or shorter
				// than five characters after trimming.
				if (connstring == null || connstring.Trim().Length < 5) {
					FormsWizardFactory wizFactory = (FormsWizardFactory)WizardControl.WizardFactory;
					Logger.WriteToLog("Problem with connection string. Pulling from filing wizard...");
					// Only an IFilingWizard5 filer can supply a connection string; if it is not
					// one, connstring stays null and the connector section is skipped.
					if (wizFactory.filer is StandAloneFiler.IFilingWizard5) {
						StandAloneFiler.IFilingWizard5 wizFiler = wizFactory.filer as StandAloneFiler.IFilingWizard5;
						connstring = wizFiler.GetSqlConnectionString();
						Logger.WriteToLog("REMOVE:Pulled connection string from interface.");
					} else {
						Logger.WriteToLog("Unable to ask filer for connection string.");
					}
				}
				if (connstring != null) {
					SqlConnectionStringBuilder sql = new SqlConnectionStringBuilder(connstring);
					// ConnectTimeout is raised to 600 seconds before the test open and before the
					// values are split into connector arguments.
					sql.ConnectTimeout = 600;
					connstring = sql.ConnectionString;
					// The test open only logs a failure and nothing else depends on it; the
					// connection is closed at the end of the using block.
					using (SqlConnection sqlConn = new SqlConnection(connstring)) {
						try {
							sqlConn.Open();
						} catch (Exception ex) {
							Logger.WriteToLog("Error while trying to open a connection for the GSCConnector using MainForm.ConnectionString.", ex);
						}
					}
					string args = "/ParentCompanyID=" + ppid + " /TheirCompanyID=" + pcid + " /Server="+ sql.DataSource + " /ServerName=" + sql.InitialCatalog + " /UserName=" + sql.UserID + " /Password=" + sql.Password + " /Year=" + fws.year.ToString();
					string thisDir = Application.StartupPath;
					string gscConnTarget = thisDir + @"\" + gscConnApp;

					// The password is masked before the arguments are logged.
					Logger.WriteToLog("GSCConn args: " + args.Replace(" /Password=" + sql.Password, " /Password=****"));
					if (!doingPaystubTrial) {
						Logger.WriteToLog("Skipping the actual execution of the paystub trial because it is not active at this time.");
					} else {
						if (connstring != null) {
							// The connector starts only if it sits next to the application and
							// taxtype is W2; it is never awaited, and only its process id is
							// logged.
							if (File.Exists(gscConnTarget) && fws.taxtype == "W2") {
								ProcessStartInfo info = new ProcessStartInfo(gscConnTarget, args);
								info.RedirectStandardOutput = true;
								info.UseShellExecute = false;
								info.CreateNoWindow = true;
								Process p = new Process();
								p.StartInfo = info;
								p.Start();
								Logger.WriteToLog("PSW2 Started at " + String.Format("{0:MM/dd/yyyy hh:mm.ss}", DateTime.Now) + " [" + p.Id + "].");
							} else {
								Logger.WriteToLog("Unable to find loader app: " + gscConnTarget);
							}
						}
					}
				}
				Thread worker = new Thread(ThreadedUpload);
				worker.Start();

				imgUploading.Image = pbThinking.Image;
				// Used both for the countdown text and for the second wait loop after the upload.
				int blockingMins = 7; //keep the user locked out of the app for 7 minutes
				DateTime startTime = DateTime.Now;
				string[] sss = labTotals.Text.Split(' ');
				Logger.WriteToLog("Checking for process completed...");
				// Sleeps 20 ms, repaints the icon and pumps messages so the UI stays responsive
				// while the worker runs. Example: after 2 minutes 30 seconds ts.Minutes is 2, so
				// the label reads "5 minutes".
				while(worker.IsAlive) {
					Thread.Sleep(20);
					this.imgUploading.Refresh();
					Application.DoEvents();
					TimeSpan ts = new TimeSpan((DateTime.Now.Ticks - startTime.Ticks));
					int minsLeft = blockingMins - ts.Minutes;
					if (fws.taxtype == "W2" && doingPaystubTrial) {
						labUploaded.Visible = true;
						labUploaded.Text = "Estimated time left: " + minsLeft.ToString() + " minute" + (minsLeft > 1 ? "s" : "");
					} else {
						labUploaded.Visible = false;
					}
				}
				// check if error
				if (threadError != null) {
					// Wraps the worker's exception so the catch below logs it and shows the error
					// dialog.
					throw new Exception("Got exception from thread", threadError);
				}
				// Keeps waiting after the upload until seven whole minutes have passed since
				// startTime; e.g. an upload that ends after 3 minutes waits about 4 more. At 1 the
				// label reads "1 minute".
				if (fws.taxtype == "W2" && doingPaystubTrial) {
					bool doneWaiting = false;
					Logger.WriteToLog("Waiting for PS to go..." + String.Format("{0:mm.ss}", startTime));
					while (!doneWaiting) {
						TimeSpan ts = new TimeSpan((DateTime.Now.Ticks - startTime.Ticks));
						int minsLeft = blockingMins - ts.Minutes;
						if (minsLeft <= 0) {
							doneWaiting = true;
						}
						labUploaded.Visible = true;
						labUploaded.Text = "Estimated time left: " + minsLeft.ToString() + " minute" + (minsLeft > 1 ? "s" : "");
						Application.DoEvents();
						Thread.Sleep(30);
						this.imgUploading.Refresh();
					}
				}
				Logger.WriteToLog("Done waiting: " + String.Format("{0:mm.ss}", DateTime.Now));
				// Image 1 is the success icon; image 2, used in the catch, is the error icon.
				this.imgUploading.Image = this.ilUploading.Images[1];
				this.label2.Text = "Forms uploaded.";
				this.labUploaded.Text = "Click 'Next' to continue.";
				this.WizButtonsEnableNext();
				this.labUploaded.Visible = true;
			} catch (Exception ex) {
				Logger.WriteToLog(ex, "Unexpected error processing/uploading forms for formsdownload.example");
				this.imgUploading.Image = this.ilUploading.Images[2];
				VisualUtils.ShowError("An unexpected error occurred while processing/uploading your forms for formsportal.example.  Please contact " + GSUtils.GeneralProperties.GlobalThemeInfo.SupportName + " for assistance.", "Error Processing Forms");
				// Upload is re-enabled so the user can retry, while Next stays disabled.
				this.bUpload.Enabled = true;
			} finally {
				Application.DoEvents();
				this.Cursor = Cursors.Default;
			}
		}
		/// <summary>
		/// Manual upload with the same worker, polling and error handling as LoadForms, but with no
		/// connector launch and no timed wait.
		/// </summary>
		private void bUpload_Click(object sender, System.EventArgs e) {
			try {
				this.Cursor = Cursors.WaitCursor;
				this.imgUploading.Image = this.ilUploading.Images[0];
				this.panUploading.Visible = true;
				this.labUploaded.Visible = false;
				this.WizButtonsDisableNext();
				this.bUpload.Enabled = false;
				threadError = null;

				string gscConnApp = "GSCConnector.exe";
				FormsWizardState fws = (FormsWizardState) this.State;
				string ppid = fws.ri.ParentCompanyID.ToString();
				string pcid = fws.ri.TheirID.ToString();
				string connstring = MainForm.ConnectionString;
				if (connstring != null) {
					int len = connstring.Length;
				}
				string args = "/ParentCompanyID=" + ppid + " /TheirCompanyID=" + pcid + " /Connection=" + connstring + " /Year=" + fws.year.ToString();
				string thisDir = Application.StartupPath;
				string gscConnTarget = thisDir + @"\" + gscConnApp;

				Logger.WriteToLog("Checking for PSW2 application.");
				// The worker writes to the shared wizard state, so the UI thread does not touch
				// those fields until the loop below sees IsAlive turn false.
				Thread worker = new Thread(ThreadedUpload);
				worker.Start();

				this.imgUploading.Image = this.pbThinking.Image;
				// wait for a thread to finish
				while (worker.IsAlive) {
					Thread.Sleep(20);
					this.imgUploading.Refresh();
					Application.DoEvents();
				}
				// check if error
				if (threadError != null) {
					throw new Exception("Got exception from thread", threadError);
				}
				this.imgUploading.Image = this.ilUploading.Images[1];
				this.WizButtonsEnableNext();
				this.label2.Text = "Forms Uploaded";
				this.labUploaded.Visible = true;
			} catch (Exception ex) {
				Logger.WriteToLog(ex, "Unexpected error processing/uploading forms for formsdownload.example");
				this.imgUploading.Image = this.ilUploading.Images[2];
				VisualUtils.ShowError("An unexpected error occurred while processing/uploading your forms for formsportal.example.  Please contact " + GSUtils.GeneralProperties.GlobalThemeInfo.SupportName + " for assistance.", "Error Processing Forms");
				this.bUpload.Enabled = true;
			} finally {
				Application.DoEvents();
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Runs on the worker thread: gets the child company id, compresses and encrypts the XML,
		/// uploads the bytes and then starts the import. Each step needs the one before it.
		/// Exceptions are stored in threadError rather than thrown, because an unhandled exception
		/// on a thread would end the process.
		/// </summary>
		private void ThreadedUpload() {
			try {
				FormsWizardState fws = (FormsWizardState) this.State;
				Logger.WriteToLog(String.Format("In thread to upload the form data.  ParentCompany:{0}, TheirID:{1}, TheirCompanyName:{2}", fws.ri.ParentCompanyID, fws.ri.TheirID, fws.ri.TheirCompanyName));
				fws.childCompanyID = ((DMFServiceSoapClient)fws.DMFService).GetChildCompanyId(fws.DMFWSKey, fws.ri.ParentCompanyID, fws.ri.TheirID, fws.ri.TheirCompanyName, null);

				Logger.WriteToLog("I will be using Child Company ID: " + fws.childCompanyID);
				// The compressed file has a fixed name in the same folder as the final XML.
				string zippedXML = Path.GetDirectoryName(fws.FinalXMLFilename) + @"\compressedforms.bin";
				Crypto.Compress(fws.FinalXMLFilename, zippedXML, fws.DMFWSKey);
				Logger.WriteToLog("Successfully compressed/encrypted the XML from " + fws.FinalXMLFilename + " to " + zippedXML);
				Logger.WriteToLog("Increasing WS TO to 10");
				((DMFServiceSoapClient)fws.DMFService).InnerChannel.OperationTimeout = new TimeSpan(0, 10, 0);
				// The string returned by the upload is passed on to StartFormsImport to tell it
				// which uploaded data to import.
				string fq = ((DMFServiceSoapClient)fws.DMFService).UploadFormsData(fws.DMFWSKey, File.ReadAllBytes(zippedXML));
				Logger.WriteToLog("Successfully uploaded the encrypted/compressed data file to DMF servers.");
				fws.importID = ((DMFServiceSoapClient)fws.DMFService).StartFormsImport(
					fws.DMFWSKey,
					fws.ri.ParentCompanyID,
					fws.childCompanyID,
					int.Parse(fws.year),
					fws.formtypeid,
					fws.formsetToReplace,
					fws.formsetToAppend,
					fq,
					"XML",
					fws.isCensus
				);
				// importID now sits in the wizard state for later pages to read.
				Logger.WriteToLog("Got an import ID of " + fws.importID + " for my import.");
			} catch( Exception ex ) {
				threadError = ex;
			}
		}

		#region Windows Form Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// components holds the designer-created ImageList, so disposing it frees those images.
			if( disposing ) {
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UploadXML));
			this.label1 = new System.Windows.Forms.Label();
			this.panUploading = new System.Windows.Forms.Panel();
			this.imgUploading = new System.Windows.Forms.PictureBox();
			this.label2 = new System.Windows.Forms.Label();
			this.ilUploading = new System.Windows.Forms.ImageList(this.components);
			this.labUploaded = new System.Windows.Forms.Label();
			this.bUpload = new System.Windows.Forms.Button();
			this.labTotals = new System.Windows.Forms.Label();
			this.labVerifyTotalsHeader = new System.Windows.Forms.Label();
			this.pbThinking = new System.Windows.Forms.PictureBox();
			this.ten99TotalsHolder = new Syvetix.TalreVia.Controls.Ten99TotalsHolder();
			this.lblNoData = new System.Windows.Forms.Label();
			this.panUploading.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.imgUploading)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbThinking)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(483, 47);
			this.label1.TabIndex = 0;
			this.label1.Text = "When you press the button below, your forms will be securely uploaded to a websit" +
    "e called formsportal.example.  You will be able to use this website to adminis" +
    "ter your forms.";
			// 
			// panUploading
			// 
			this.panUploading.Controls.Add(this.imgUploading);
			this.panUploading.Controls.Add(this.label2);
			this.panUploading.Location = new System.Drawing.Point(130, 234);
			this.panUploading.Name = "panUploading";
			this.panUploading.Size = new System.Drawing.Size(146, 20);
			this.panUploading.TabIndex = 3;
			// 
			// imgUploading
			// 
			this.imgUploading.Location = new System.Drawing.Point(3, 0);
			this.imgUploading.Name = "imgUploading";
			this.imgUploading.Size = new System.Drawing.Size(20, 20);
			this.imgUploading.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.imgUploading.TabIndex = 3;
			this.imgUploading.TabStop = false;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(29, 4);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(99, 23);
			this.label2.TabIndex = 1;
			this.label2.Text = "Uploading Forms";
			// 
			// ilUploading
			// 
			this.ilUploading.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilUploading.ImageStream")));
			this.ilUploading.TransparentColor = System.Drawing.Color.Transparent;
			this.ilUploading.Images.SetKeyName(0, "thinking.gif");
			this.ilUploading.Images.SetKeyName(1, "check.gif");
			this.ilUploading.Images.SetKeyName(2, "yield exclamation.gif");
			// 
			// labUploaded
			// 
			this.labUploaded.AutoSize = true;
			this.labUploaded.Location = new System.Drawing.Point(17, 268);
			this.labUploaded.Name = "labUploaded";
			this.labUploaded.Size = new System.Drawing.Size(118, 13);
			this.labUploaded.TabIndex = 4;
			this.labUploaded.Text = "Click \'Next\' to continue.";
			this.labUploaded.Visible = false;
			// 
			// bUpload
			// 
			this.bUpload.BackColor = System.Drawing.SystemColors.Control;
			this.bUpload.FlatAppearance.BorderColor = System.Drawing.Color.DarkBlue;
			this.bUpload.FlatAppearance.BorderSize = 2;
			this.bUpload.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
			this.bUpload.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.bUpload.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bUpload.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.bUpload.Location = new System.Drawing.Point(17, 231);
			this.bUpload.Name = "bUpload";
			this.bUpload.Size = new System.Drawing.Size(96, 23);
			this.bUpload.TabIndex = 1;
			this.bUpload.Text = "Upload Forms";
			this.bUpload.UseVisualStyleBackColor = false;
			this.bUpload.Click += new System.EventHandler(this.bUpload_Click);
			// 
			// labTotals
			// 
			this.labTotals.Location = new System.Drawing.Point(39, 94);
			this.labTotals.Name = "labTotals";
			this.labTotals.Size = new System.Drawing.Size(414, 60);
			this.labTotals.TabIndex = 5;
			// 
			// labVerifyTotalsHeader
			// 
			this.labVerifyTotalsHeader.Location = new System.Drawing.Point(17, 63);
			this.labVerifyTotalsHeader.Name = "labVerifyTotalsHeader";
			this.labVerifyTotalsHeader.Size = new System.Drawing.Size(480, 23);
			this.labVerifyTotalsHeader.TabIndex = 6;
			this.labVerifyTotalsHeader.Text = "Take a moment to verify these totals before uploading your forms to formsdownl" +
    "oad.example:";
			// 
			// pbThinking
			// 
			this.pbThinking.Image = global::Syvetix.TalreVia.Properties.Resources.thinking;
			this.pbThinking.Location = new System.Drawing.Point(353, 268);
			this.pbThinking.Name = "pbThinking";
			this.pbThinking.Size = new System.Drawing.Size(19, 19);
			this.pbThinking.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pbThinking.TabIndex = 7;
			this.pbThinking.TabStop = false;
			this.pbThinking.Visible = false;
			// 
			// ten99TotalsHolder
			// 
			this.ten99TotalsHolder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ten99TotalsHolder.Location = new System.Drawing.Point(20, 89);
			this.ten99TotalsHolder.Name = "ten99TotalsHolder";
			this.ten99TotalsHolder.Size = new System.Drawing.Size(461, 112);
			this.ten99TotalsHolder.TabIndex = 8;
			this.ten99TotalsHolder.Visible = false;
			// 
			// lblNoData
			// 
			this.lblNoData.ForeColor = System.Drawing.Color.Red;
			this.lblNoData.Location = new System.Drawing.Point(17, 88);
			this.lblNoData.Name = "lblNoData";
			this.lblNoData.Size = new System.Drawing.Size(367, 31);
			this.lblNoData.TabIndex = 9;
			this.lblNoData.Text = "There was no valid data found for the selected year and form type. Please export " +
    "the data from your accounting package and try again.";
			this.lblNoData.Visible = false;
			// 
			// UploadXML
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lblNoData);
			this.Controls.Add(this.ten99TotalsHolder);
			this.Controls.Add(this.pbThinking);
			this.Controls.Add(this.labVerifyTotalsHeader);
			this.Controls.Add(this.labTotals);
			this.Controls.Add(this.labUploaded);
			this.Controls.Add(this.panUploading);
			this.Controls.Add(this.bUpload);
			this.Controls.Add(this.label1);
			this.Name = "UploadXML";
			this.StateName = "FormsWizardState";
			this.WizDescription = "Upload Forms Information";
			this.WizTitle = "Year-End Forms";
			this.panUploading.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.imgUploading)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbThinking)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
