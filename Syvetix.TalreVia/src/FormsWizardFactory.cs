/*
 * Drives a multi-page forms wizard: each call to GetNext takes the ID of the page being left and
 * returns the next page, or null when there is no further page. The pages before the tax portion
 * choose a company, check the DMF service for an existing formset and look for a local forms file.
 * They then hand off to the filer, whose engine serves pages until it returns null. After that,
 * the filer's final XML is saved to a file and the flow moves on to the upload or
 * contact-verification pages. Choices made along the way are kept in the shared FormsWizardState,
 * plus two private fields: the company ID first picked and the found forms file path.
 */
using Syvetix.GSUtils;
using GSClientSecurityCommon.DMFSecureService;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace Syvetix.TalreVia
{
    public class FormsWizardFactory : WizardControl.WizardFactories.MultiStateBaseFactory
    {
        /// <summary>
        /// Each read creates a new DMFService instance, so no client state carries over between
        /// calls.
        /// </summary>
        private DMFService DMFService
        {
            get
            {
                return new DMFService();
            }
        }

        /// <summary>
        /// Tax filer the wizard defers to once the forms pages are done; its interface level (3, 4
        /// or 7) decides which extra calls GetNext makes.
        /// </summary>
        public IFilingWizard filer;
        public StandAloneFiler.StandAloneFiler standfiler;
        public FormsWizardState realstate;
        public StandAloneFiler.StandAloneFilerWizardState safstate;

        /// <summary>
        /// Company ID captured when PickCompanyID is left; later compared with the current ID to
        /// detect a company change before a formset is replaced.
        /// </summary>
        private string initialCompanyID;
        /// <summary>
        /// Local forms file found while leaving PickCompanyID; FLOption's View choice opens it in
        /// the forms viewer.
        /// </summary>
        private string gsfPath;

        /// <summary>
        /// The filer state goes to the base as its own state, and the forms and stand-alone states
        /// are passed as the extra states; the stand-alone state is cast, so a state of another
        /// type throws InvalidCastException.
        /// </summary>
        public FormsWizardFactory(FormsWizardState formsWizardState, WizardControl.WizardState filerstate, WizardControl.WizardState standfilerstate) : base(filerstate, new WizardControl.WizardState[] { formsWizardState, standfilerstate })
        {
            realstate = formsWizardState;
            safstate = (StandAloneFiler.StandAloneFilerWizardState)standfilerstate;
        }

        public override WizardControl.WizardPage GetFirst()
        {
            return GetCachedPage("PickTypeYear");
        }

        /// <summary>
        /// Returns true only for a 2008 or 2009 W2 whose parent company the DMF service reports as
        /// compatible; reads the shared realstate fields, and any service exception is logged and
        /// treated as not eligible.
        /// </summary>
        private bool ShouldThisPersonGetAPPROption(FormsWizardState realState)
        {
            if (realstate.year != "2009" && realstate.year != "2008")
            {
                return false;
            }

            if (realstate.formtypeid != "W2")
            {
                return false;
            }

            try
            {
                return DMFService.IsThisPersonCompatibleWithPPRConnector(realstate.DMFWSKey, realstate.ri.ParentCompanyID);
            } catch (Exception ex)
            {
                Logger.WriteToLog("Error while trying to determine if this client is eligible for the PPR Connector.", ex);
            }
            return false;
        }

        /// <summary>
        /// Get the next page of the forms wizard, calling the tax handler's GetNextPageOfPortion method when the ID no longer matches with realstate.
        /// </summary>
        /// <param name="id">
        /// ID of the next page.
        /// </param>
        /// <returns>
        /// The next page of the wizard.
        /// </returns>
        public override WizardControl.WizardPage GetNext(string id)
        {
            // id names the page being left. Most cases return a cached page directly; several set
            // id to "TypeYear" and jump to default, which hands control to the filer's page
            // engine.
            switch (id)
            {
                case "PendingImport":
                    return null;

                case "PickTypeYear":
                    // Without a chosen form type there is nothing to look up, so the wizard gets
                    // no next page.
                    if (realstate.formtypeid == null)
                    {
                        return null;
                    }
                    var filer4 = filer as IFilingWizard4;
                    Logger.WriteToLog("this.filer is " + filer.ToString());
                    Logger.WriteToLog("Is this a v4 filer? " + (filer4 == null ? "NO!" : "YES"));
                    // The company picker is shown only when a v4 filer offers more than one
                    // company ID; with zero or one ID, control falls straight into the
                    // PickCompanyID logic.
                    if (filer4 != null && filer4.TheirCompanyIDsForForms != null && filer4.TheirCompanyIDsForForms.Length > 1)
                    {
                        Logger.WriteToLog("As a v4 filer, i know more things:");
                        Logger.WriteToLog("they have  " + filer4.TheirCompanyIDsForForms.Length + " companyIDs for forms");
                        foreach (var compforform in filer4.TheirCompanyIDsForForms)
                        {
                            Logger.WriteToLog("one of the compsforforms is " + compforform.TheirID);
                        }
                        realstate.formsCompanyIDs = filer4.TheirCompanyIDsForForms;
                        return GetCachedPage("PickCompanyID");
                    }
                    else
                    {
                        goto case "PickCompanyID";
                    }

                case "DMFNewReplaceOption":
                   
                    return GetCachedPage("UploadXML");

                case "PickCompanyID":

                    // Recorded here so the default case can tell whether the user switched
                    // companies during the filer's pages.
                    initialCompanyID = realstate.ri.TheirID;
                    var filer4_2 = filer as IFilingWizard4;
                    if (filer4_2 != null)
                    {
                        filer4_2.SetCompanyIDForForms(realstate.ri.TheirID);
                    }

                    // determine whether we've got a formsetID
                    try
                    {
                        // A failed lookup, including a non-numeric year that Int32.Parse rejects,
                        // lands in the catch below: an existing local forms file still allows the
                        // FLOption page, and otherwise an error is shown and the wizard stops.
                        realstate.formsetID = DMFService.GetExistentFormset(realstate.DMFWSKey, Int32.Parse(realstate.year), realstate.formtypeid, realstate.ri.TheirID, realstate.ri.ParentCompanyID);
                    }
                    catch (Exception ex)
                    {
                        Logger.WriteToLog(ex, "Error checking for existent formset.");

                        if (File.Exists(realstate.GetFormsPath()))
                        {
                            gsfPath = realstate.GetFormsPath();
                            return GetCachedPage("FLOption");
                        }
                        else
                        {
                            VisualUtils.ShowError("SyvetixOnline.example was unable to determine whether these forms have already been loaded.  Please contact support " + GeneralProperties.GlobalThemeInfo.SupportContact + ".", "Error Checking for Forms");
                            return null;
                        }
                    }

                    realstate.GetFormsPath(realstate.ri.TheirID);

                    // The effective ID is the text between the first "(" and the first ")" of
                    // TheirID, e.g. "Store (0042)" gives first 5, last 10, Substring(6, 4) =
                    // "0042"; without such a pair it stays "0001".
                    var effTheirID = "0001";
                    var first = realstate.ri.TheirID.IndexOf("(");
                    var last = realstate.ri.TheirID.IndexOf(")");
                    if (first != -1 && last != -1 && last > first)
                    {
                        effTheirID = realstate.ri.TheirID.Substring(first + 1, last - first - 1);
                    }
                    // Candidates are tried in this order, and the first file found wins and
                    // becomes gsfPath. If none exists, gsfPath stays null, and the File.Exists
                    // check below is then false.
                    gsfPath = null;
                    var possiblePaths = new List<string> {
                        gsfPath,
                        realstate.GetFormsPath(effTheirID),
                        realstate.GetFormsPath(realstate.ri.TheirCompanyName)
                    };

                    foreach (var thePath in possiblePaths)
                    {
                        Logger.WriteToLog("Looking in " + thePath + " for forms.");
                        if (File.Exists(thePath))
                        {
                            gsfPath = thePath;
                            Logger.WriteToLog("found forms at " + thePath);
                            break;
                        }
                    }

                    // A formset known to the DMF service takes precedence over any local forms
                    // file.
                    if (realstate.formsetID > 0)
                    {
                        Logger.WriteToLog("Formset from state: "+realstate.formsetID);
                        WizardControl.WizardPage whatDoYouWant = GetCachedPage("DMFOption");
                        return whatDoYouWant;
                    }
                    else if (File.Exists(gsfPath))
                    {
                        Logger.WriteToLog("File found: " + gsfPath);
                        return GetCachedPage("FLOption");
                    }
                    Logger.WriteToLog("Current taxtype: " + realstate.taxtype);
                    // A fee of zero, or a multi-company selection, skips the StartNew page by
                    // running its logic directly. Otherwise the page is shown so the user can
                    // choose.
                    var price = MainForm.oldGsService.GetDMFTaxFormUploadOrConsentFeeCost("<service-key>", realstate.ri.AccountingPackage.ID, int.Parse(realstate.year));
                    if (price == 0 || (realstate.formsCompanyIDs != null && realstate.formsCompanyIDs.Length > 1)) //The Software fee on these tax packages is free OR inside the company selection portion of the wizard. 
                    {
                        goto case "StartNew";
                    }
                    else
                    {
                        Logger.WriteToLog("Software fee is not zero, companyIDs not null and length > 0,Load StartNew formset page ");
                        return GetCachedPage("StartNew");
                    }

                case "DMFOption":
                    if (realstate.formsetToReplace == 0)
                    {
                        Logger.WriteToLog("FormsetToReplace is 0");
                        object[] _GatherInfoMappingPage = MainForm.oldGsService.GetCompanyApplicationInfos("<service-key>", realstate.ri.ParentCompanyID);
                        if (_GatherInfoMappingPage.Length == 0){
                            return null;
                        }
                        else
                        {
                            return null;
                        }

                      
                    }
                    else
                    {
                        // When a formset is chosen for replacement, the filer's engine is entered
                        // at the "TypeYear" portion.
                        id = "TypeYear";
                        Logger.WriteToLog("Going to default");
                        goto default;
                    }

                case "UploadXML":
                    return GetCachedPage("VerifyContacts");

                case "VerifyContacts":
                    return GetCachedPage("PendingImport");

                case "FLOption":
                    if (realstate.formsLiteOption == "View")
                    {
                        // "View" opens the found local file in the forms viewer with reason WORK
                        // and ends the wizard.
                        RunForms(gsfPath, "WORK");
                        return null;
                    }
                    else if (realstate.formsLiteOption == "Load")
                    {
                        id = "TypeYear";
                        // Clearing both markers makes the engine build a fresh formset rather than
                        // replace or append to one.
                        realstate.formsetToAppend = realstate.formsetToReplace = 0;
                        goto default;
                    }
                    return null;

                case "StartNew":
                    // A formset chosen for appending leads to the merge page first, which then
                    // enters the engine at "TypeYear".
                    if (realstate.formsetToAppend != 0)
                    {
                        return GetCachedPage("MergeFormsets");
                    }
                    else
                    {
                        realstate.formsetToAppend = realstate.formsetToReplace = 0;
                        id = "TypeYear";
                        goto default;
                    }

                case "MergeFormsets":
                    id = "TypeYear";
                    goto default;

                case "PPROption":
                    // A "ppr" form type ends the wizard here; any other type continues into the
                    // filer's pages.
                    if (realstate.formtypeid == "ppr")
                    {
                        return null;
                    }
                    else
                    {
                        id = "TypeYear";
                        goto default;
                    }


                default:

                    // Stays null unless the engine supplies a page; a null result means the
                    // filer's portion is complete and the final XML step runs.
                    WizardControl.WizardPage nextPageFromControlEngine = null;
                    Logger.WriteToLog("Beginning default case");

                    #region Wizard control call
                    try
                    {
                        string taxtypeToUse = realstate.taxtype;
                        if (realstate.isCensus)
                        {
                            // Census filings use a suffixed tax type, e.g. "W2" becomes
                            // "W2Census"; the unsuffixed tax type is still passed separately to v3
                            // filers.
                            taxtypeToUse = realstate.taxtype + "Census";
                        }

                        if (filer is IFilingWizard3)
                        {
                            // The option array tells a v3 filer that the call comes from the forms
                            // wizard and carries the replace and append formset IDs (0 when
                            // unused).
                            object[] optionObjs = new object[] { "IsFormsWizard", realstate.formsetToReplace, realstate.formsetToAppend };
                            nextPageFromControlEngine = (WizardControl.WizardPage)((IFilingWizard3)filer).GetNextPageOfPortionWithDetail(Int32.Parse(realstate.year), taxtypeToUse, id, realstate.taxtype, realstate.subtype, optionObjs);

                            if (filer is IFilingWizard7)
                            {
                                // A v7 filer supplies an import ID after each page request; the
                                // later replace and Dynamics checks depend on whether it is
                                // nonzero.
                                realstate.importID = ((IFilingWizard7)filer).ImportID();
                                Logger.WriteToLog(string.Format("Got importID: {0} in Forms.cs GetNext", realstate.importID));
                            }

                        }
                        else
                        {
                           
                            nextPageFromControlEngine = (WizardControl.WizardPage)filer.GetNextPageOfPortion(Int32.Parse(realstate.year), taxtypeToUse, id);
                            Logger.WriteToLog("Next page is null: " + (nextPageFromControlEngine == null));
                        }

                        if (nextPageFromControlEngine != null)
                        {
                            return nextPageFromControlEngine;
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.WriteToLog(ex, "Error from getnextpageof portion.");
                        // A UserFriendlyException's message is shown as is; any other error gets a
                        // generic message. Both end the wizard.
                        if (ex is GSUtils.UserFriendlyException)
                        {
                            DialogResult dr = MessageBox.Show(ex.Message, "Forms Creation Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        } else
                        {
                            DialogResult dr = MessageBox.Show("An error occured while attempting to create your forms.", "Forms Creation Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        return null;
                    }
                    #endregion

                    Logger.WriteToLog("Getting Final XML");
                    // Reached only after the engine has no more pages; a null stream means there
                    // is nothing to upload, so the wizard ends after telling the user.
                    Stream finalXMLFile = filer.GetFinalXML();
                    if (finalXMLFile == null)
                    {
                        Logger.WriteToLog("I am the YFW. Filer didn't give me an XML when I asked it to give me th FinalXML. I don't know what to do. I'm going to show the user a message letting them know that we couldn't find anything to upload");
                        DialogResult noFileFound = MessageBox.Show("The Tax Filing Center was unable to find any data to upload. Please contact " + GeneralProperties.GlobalThemeInfo.SupportName + " for more information. 1.800.555.0100",
                                                                   "No Data Found",
                                                                   MessageBoxButtons.OK,
                                                                   MessageBoxIcon.Information);
                        return null;
                    }


                    // A FileStream already has a file on disk, so its name is reused; any other
                    // stream is copied into a new temp file so FinalXMLFilename always names a
                    // file.
                    FileStream fs = finalXMLFile as FileStream;


                    Logger.WriteToLog("We have the XML FileStream");
                    if (fs != null)
                    {
                        realstate.FinalXMLFilename = fs.Name;
                    }
                    else
                    {
                        realstate.FinalXMLFilename = Path.GetTempFileName();
                        byte[] buff = new byte[finalXMLFile.Length];
                        finalXMLFile.Read(buff, 0, buff.Length);
                        File.WriteAllBytes(realstate.FinalXMLFilename, buff);
                    }
                    Logger.WriteToLog("XML file has been extracted from the filer (" + filer.ID + ") and saved in " + realstate.FinalXMLFilename);

                    // A changed company while replacing an existing formset, with no import ID,
                    // sends the user to DMFNewReplaceOption, which leads on to UploadXML.
                    if (initialCompanyID is object && realstate.ri.TheirID != initialCompanyID && realstate.formsetToReplace > 0 && realstate.importID == 0)
                    {
                        Logger.WriteToLog($"RegInfogInfo.TheirID: {realstate.ri.TheirID.ToString()}, initialCompanyID: {initialCompanyID.ToString()}");
                        return GetCachedPage("DMFNewReplaceOption");
                    }

                    // Both flags are OR-ed with their earlier values, so once set they stay set;
                    // the display-name match is case-insensitive on "dynamics sl" or "dynamics
                    // gp".
                    realstate.isDynamicsGPorSL = realstate.isDynamicsGPorSL || filer.DisplayName.ToLower().Contains("dynamics sl") || filer.DisplayName.ToLower().Contains("dynamics gp");
                    realstate.isDynamics = realstate.isDynamics || realstate.isDynamicsGPorSL;

                    if (realstate.taxtype == "W2" && realstate.isDynamicsGPorSL)
                    { // Because we might have a better ID mapping, allow the user to edit that potentially updated mapping
                        // Without an import ID the wizard restarts at PickTypeYear; with one it
                        // goes on to verify contacts.
                        if (realstate.importID == 0)
                            return this.GetFirst();
                        return GetCachedPage("VerifyContacts");
                    }
                    else
                    {
                        return GetCachedPage("UploadXML");
                    }
            } //end of switch
        }

        /// <summary>
        /// Launches the forms viewer on gsffile with reason as a second argument, e.g.
        /// "\"C:\f.gsf\" WORK". A missing viewer, a missing forms file or a start failure each
        /// shows a message instead of throwing.
        /// </summary>
        private void RunForms(string gsffile, string reason)
        {
            try
            {
                string frmlocation = GeneralProperties.NewFormsLitePathAndFile;
                // When AtParks is set and the fixed local viewer path exists, it replaces the
                // configured location.
                if (GeneralProperties.AtParks && File.Exists("D:\\Forms\\CosmosWithCenter\\bin\\Debug\\FormsLite.exe"))
                {
                    frmlocation = "D:\\Forms\\CosmosWithCenter\\bin\\Debug\\FormsLite.exe";
                }

                bool isOnNetwork = false;
                if (frmlocation.StartsWith("\\\\"))
                {
                    isOnNetwork = true;
                }
                // Doubled backslashes are collapsed, which also cuts a UNC prefix to one
                // backslash, so one is put back for network paths: \\srv\share\\a.exe becomes
                // \srv\share\a.exe, then \\srv\share\a.exe.
                frmlocation = frmlocation.Replace("\\\\", "\\");
                if (isOnNetwork)
                {
                    frmlocation = "\\" + frmlocation;
                }

                // The same normalisation is applied to the forms file path, with the network flag
                // reset first.
                isOnNetwork = false;
                if (gsffile.StartsWith("\\\\"))
                {
                    isOnNetwork = true;
                }
                gsffile = gsffile.Replace("\\\\", "\\");
                if (isOnNetwork)
                {
                    gsffile = "\\" + gsffile;
                }

                if (!File.Exists(frmlocation))
                {
                    Logger.WriteToLog("Tried to run Syvetix Forms but couldn't find " + frmlocation);
                    VisualUtils.ShowError(GeneralProperties.GlobalThemeInfo.CompanyName + " is unable to launch the forms viewer to display your formset.  Please ensure that you have properly installed the " + GeneralProperties.GlobalThemeInfo.CompanyName + " Center.", "Can Not Launch Forms Viewer");
                }
                else if (!File.Exists(gsffile))
                {
                    Logger.WriteToLog("couldn't find forms file @ " + gsffile);
                    VisualUtils.ShowError("Your formset was not successfully loaded for view.", "No Formset Found");
                }
                else
                {

                    // The forms file path is quoted so that paths with spaces reach the viewer as
                    // one argument.
                    string cmd = "\"" + gsffile + "\" " + reason;
                    Logger.WriteToLog("starting " + frmlocation + " with " + cmd);
                    Process.Start(frmlocation, cmd);

                }
            }
            catch (Exception ex)
            {
                Logger.WriteToLog(ex, "Error while starting the FormsLite Process.");
                MessageBox.Show("Unable to locate or start FormsLite.  Please ensure that the " + GeneralProperties.GlobalThemeInfo.CompanyName + " Center has been correctly installed along with the Forms Viewer.", "Unable to Load Forms Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
