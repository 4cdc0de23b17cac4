using Syvetix.GSUtils;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Syvetix.TalreVia
{
    /// <summary>
    /// Saves settings for TFC. This class replaces the settings the Syvetix Control Center Addin has been using and moves them into files which are not stored in AppData. 
    /// </summary>
    public class TFCSettings
    {
        /// <summary>
        /// Both caches are loaded on first access through _UserSettings and _CommonSettings and
        /// then kept for the life of the process. Every write goes through those getters and saves
        /// the whole dictionary again.
        /// </summary>
        private static Dictionary<string, string> _userSettingsContainer;
        private static Dictionary<string, string> _commonSettingsContainer;

        /// <summary>
        /// Each access checks the "RegKeysNormalized" marker, so the upper-casing pass runs once
        /// per settings file, not once per process. It saves only when it changed something.
        /// </summary>
        private static Dictionary<string, string> _UserSettings
        {
            get
            {
                if (_userSettingsContainer == null)
                {
                    _userSettingsContainer = GeneralProperties.GetApplicationSettings(GeneralProperties.TFCUserSettingsXML);
                }

                bool hasModifiedUserSettings = false;

                // Normalize all reg keys so that any case differences are ignored.
                // This needs to be done because reg keys were saved to the user settings file with mixed cases before we started forcing all
                // keys into user settings and common settings individually put into upper case.
                if (!_userSettingsContainer.ContainsKey("RegKeysNormalized"))
                {
                    // ToList copies the matching keys first because the loop removes and adds
                    // entries, which would break enumeration of the live Keys collection. Keys
                    // whose company parts differ only by case collapse into one, and whichever is
                    // handled last wins.
                    var regKeys = _userSettingsContainer.Keys.Where(k => k.StartsWith("CompanyRegistrationKey.")).ToList();
                    // Normalize each key by making sure the company ID section is uppercase.
                    foreach (var oldKey in regKeys)
                    {
                        var value = _userSettingsContainer[oldKey];
                        // Only the part after the prefix is upper-cased, and the prefix keeps its
                        // casing so it matches _companyRegistrationKey. Example:
                        // "CompanyRegistrationKey.abc1" becomes "CompanyRegistrationKey.ABC1".
                        var newKey = oldKey.Substring("CompanyRegistrationKey.".Length).ToUpper();
                        _userSettingsContainer.Remove(oldKey);
                        _userSettingsContainer["CompanyRegistrationKey." + newKey] = value;
                    }
                    _userSettingsContainer["RegKeysNormalized"] = bool.TrueString;
                    hasModifiedUserSettings = true;
                }

                if (hasModifiedUserSettings)
                {
                    GeneralProperties.SaveApplicationSettings(_userSettingsContainer, GeneralProperties.TFCUserSettingsXML);
                }

                return _userSettingsContainer;
            }
        }

        /// <summary>
        /// Fills in missing defaults and normalises reg keys the same way as _UserSettings. It
        /// saves at most once per access, and only when something was added or changed.
        /// </summary>
        private static Dictionary<string, string> _CommonSettings
        {
            get
            {
                // Load the common settings if they are not loaded.
                if (_commonSettingsContainer == null)
                {
                    _commonSettingsContainer = GeneralProperties.GetApplicationSettings(GeneralProperties.TFCCommonSettingsXML);
                }

                // Save the machine's current settings to the common settings.
                bool hasModifiedCommonSettings = false;

                // Initialize this setting to 10 days and then save it if it isn't already set.
                if (!_commonSettingsContainer.ContainsKey("ArchiveCutOff"))
                {
                    _commonSettingsContainer["ArchiveCutOff"] = "10";
                    hasModifiedCommonSettings = true;
                }

                // Stored as the day before first load in the current culture's short date format.
                // Run on day D, the stored value is D minus 1.
                if (!_commonSettingsContainer.ContainsKey("InstallDate"))
                {
                    _commonSettingsContainer["InstallDate"] = DateTime.Now.AddDays(-1).ToShortDateString();
                    hasModifiedCommonSettings = true;
                }

                // Normalize all reg keys so that any case differences are ignored.
                // This needs to be done because reg keys were saved to the user settings file with mixed cases before we started forcing all
                // keys into user settings and common settings individually put into upper case.
                if (!_commonSettingsContainer.ContainsKey("RegKeysNormalized"))
                {
                    var regKeys = _commonSettingsContainer.Keys.Where(k => k.StartsWith("CompanyRegistrationKey.")).ToList();
                    // Normalize each key by making sure the company ID section is uppercase.
                    foreach (var oldKey in regKeys)
                    {
                        var value = _commonSettingsContainer[oldKey];
                        var newKey = oldKey.Substring("CompanyRegistrationKey.".Length).ToUpper();
                        _commonSettingsContainer.Remove(oldKey);
                        _commonSettingsContainer["CompanyRegistrationKey." + newKey] = value;
                    }
                    _commonSettingsContainer["RegKeysNormalized"] = bool.TrueString;
                    hasModifiedCommonSettings = true;
                }

                // Initialize this setting to 60 days and then save it if it isn't already set.
                if (!_commonSettingsContainer.ContainsKey("GOTFCPromptIgnoreDate"))
                {
                    // Backdated from first load, so on day D the stored date is D minus 60.
                    _commonSettingsContainer["GOTFCPromptIgnoreDate"] = DateTime.Now.AddDays(-60).ToShortDateString();
                    hasModifiedCommonSettings = true;
                }

                if (hasModifiedCommonSettings)
                {
                    GeneralProperties.SaveApplicationSettings(_commonSettingsContainer, GeneralProperties.TFCCommonSettingsXML);
                }

                return _commonSettingsContainer;
            }
        }

        /// <summary>
        /// Never overwrites an existing value, so whatever is already in the file keeps priority
        /// over the value passed in.
        /// </summary>
        private static void SaveSettingIfNotExists(string name, string value, bool isUserSetting = true)
        {
            if (isUserSetting)
            {
                if (!_UserSettings.ContainsKey(name))
                {
                    SetUserSetting(name, value);
                }
            }
            else
            {
                if (!_CommonSettings.ContainsKey(name))
                {
                    SetCommonSetting(name, value);
                }
            }
        }

        /// <summary>
        /// Null when no core or company is loaded. GetSettingAsString then returns empty, and the
        /// set and remove helpers skip the write, so company-specific reads and writes silently do
        /// nothing. Upper-casing matches the normalised keys in both files.
        /// </summary>
        private static string _companyRegistrationKey
        {
            get
            {
                if (MainForm.modCenterCore == null)
                {
                    return null;
                }
                if (string.IsNullOrEmpty(MainForm.modCenterCore.CompanyID))
                {
                    return null;
                }
                return "CompanyRegistrationKey." + MainForm.modCenterCore.CompanyID.ToUpper();
            }
        }

        /// <summary>
        /// Same null rule and upper-casing as _companyRegistrationKey, under a separate prefix.
        /// </summary>
        private static string _companySettingCertSerialKey
        {
            get
            {
                if (MainForm.modCenterCore == null)
                {
                    return null;
                }
                if (string.IsNullOrEmpty(MainForm.modCenterCore.CompanyID))
                {
                    return null;
                }
                return "CompanySelectedCert." + MainForm.modCenterCore.CompanyID.ToUpper();
            }
        }

        public static GSClientSecurityCommon.CompanyInstalledCert LastUsedCompanyCert
        {
            get
            {
                var companyCerts = GSClientSecurityCommon.CertManager.GetInstalledUserCerts();
                var lastUsedCertSerialForCompany = GetSettingAsString(_companySettingCertSerialKey);

                if (string.IsNullOrEmpty(lastUsedCertSerialForCompany))
                {
                    return null;
                }
                // SingleOrDefault throws InvalidOperationException if more than one installed cert
                // has the stored serial. No match gives null.
                var initialLastUsedCert = companyCerts.Where(c => c.TheCert.SerialNumber == lastUsedCertSerialForCompany).SingleOrDefault();
                if (initialLastUsedCert != null)
                {
                    return initialLastUsedCert;
                }

                return null;
            }

            // value must not be null because its serial is read directly. With no company open
            // only the generic "CompanySelectedCert" key is written, because the company key write
            // is skipped.
            set
            {
                // Store in both the file for the company and the generic user settings file to offer a backup upgrade / downgrade
                SetUserSetting("CompanySelectedCert", value.TheCert.SerialNumber);

                SetUserSetting(_companySettingCertSerialKey, value.TheCert.SerialNumber);
            }
        }

        public static string RegistrationKey
        {
            // The getter writes as well as reads. Each fallback that finds a key copies it into
            // the newer locations, so later calls stop at an earlier check. The lookup order is:
            // company key in the user file, then company key in the common file, then (only when
            // not multi-server) the generic "RegistrationKey" in the user file, the generic key in
            // the common file, and last the old registry entry.
            get
            {
                string regKey = null;

                // This bit of code was put in for a client. The ForceCompReg.dat file doesn't exist in TFC so this code doesn't run for our purposes.
                bool canUseOldRegKeyStorageDueToMissingForceFile = !System.IO.File.Exists(System.Windows.Forms.Application.StartupPath + @"\ForceCompReg.dat");

                // Check to see if it is in the user settings for the company
                regKey = GetSettingAsString(_companyRegistrationKey);

                if (!string.IsNullOrEmpty(regKey))
                {
                    // Seeds the generic user key only if it is missing, so an existing generic key
                    // is left unchanged.
                    SaveSettingIfNotExists("RegistrationKey", regKey);

                    // Only move the key over to the machine if it is not a multi-server environment
                    if (!MultiServer)
                    {
                        SaveSettingIfNotExists(_companyRegistrationKey, regKey, false);
                    }

                    return regKey;
                }


                // Check to see if it is in the common settings it was stored in before company specific user settings were used.
                regKey = GetSettingAsString(_companyRegistrationKey, false);

                // Found only in the machine-wide file, so copy it into the user file and the first
                // check succeeds next time.
                if (!string.IsNullOrEmpty(regKey))
                {
                    // If this is a multi-server environment then we remove the common setting (you shouldn't have made this change until all machines are upgraded to the new version though :(
                    if (MultiServer)
                    {
                        RemoveCommonSetting(_companyRegistrationKey);
                    }

                    SetUserSetting(_companyRegistrationKey, regKey);

                    SaveSettingIfNotExists("RegistrationKey", regKey);
                    return regKey;
                }

                // If this is a multi-server environment we don't want to do anything else. We must have an org specific setting at this point so all the reg keys should be cool.
                if (MultiServer)
                {
                    // In multi-server mode the generic keys and the registry are never consulted.
                    return null;
                }

                // When ForceCompReg.dat exists next to the executable, regKey stays empty here and
                // in the later fallbacks, so only company-specific keys can be returned.
                if (canUseOldRegKeyStorageDueToMissingForceFile)
                {
                    // If there isn't one, grab the user one from the old system
                    // Check the new place to see if it's there (If the user was using the normal file version of this)
                    regKey = GetSettingAsString("RegistrationKey");
                }


                if (!string.IsNullOrEmpty(regKey))
                {
                    // Move the key over to the machine since this is not a multi-server environment
                    SetUserSetting(_companyRegistrationKey, regKey);
                    SetCommonSetting(_companyRegistrationKey, regKey);

                    return regKey;
                }
                else
                {
                    // Check common
                    if (canUseOldRegKeyStorageDueToMissingForceFile)
                    {
                        regKey = GetSettingAsString("RegistrationKey", false);
                    }
                    if (!string.IsNullOrEmpty(regKey))
                    {

                        // Move the key to the machine since this is not a multi-server environment
                        SetUserSetting("RegistrationKey", regKey);
                        SetUserSetting(_companyRegistrationKey, regKey);
                        SetCommonSetting(_companyRegistrationKey, regKey);

                        return regKey;
                    }

                    // Last resort. Check the registry

                    // This code was put in for a client. The ForceCompReg.dat file doesn't exist in TFC so this code doesn't run for our purposes.
                    if (canUseOldRegKeyStorageDueToMissingForceFile)
                    {
                        // this is old mag.net data, try reading it in and putting it into the new tfc files
                        try
                        {
                            // Opened read-only under HKLM. A missing key gives null, which leaves
                            // regKey as it was.
                            RegistryKey rk = Registry.LocalMachine.OpenSubKey(@"Software\Syvetix\Mag.NET\Regkeys");
                            // Only the first subkey name returned is used, and any others are
                            // ignored.
                            if (rk != null && rk.GetSubKeyNames().Length > 0)
                            {
                                // Peel apart the key for the first subkey (there is only one entry in the registry right now because mag.net didn't really do companies I don't think)
                                rk = rk.OpenSubKey(rk.GetSubKeyNames()[0]);

                                // The cast throws InvalidCastException if "RegKey" is not a string
                                // value. That and any other registry failure are only logged, and
                                // the code below still runs.
                                regKey = (string)rk.GetValue("RegKey");
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.WriteToLog("Error while trying to get the old mag.net regkey to use in the TFC.", ex);
                        }

                        SetUserSetting(_companyRegistrationKey, regKey);
                        // Only set the reg key for the machine if this isn't a multi-server environment
                        SetCommonSetting(_companyRegistrationKey, regKey);

                        // Set the local machine key so it doesn't keep the reg key it used to have on the machine.
                        SetUserSetting("RegistrationKey", regKey);
                    }

                    // An empty key is reported as null, so callers get a single "not found" value.
                    if (string.IsNullOrEmpty(regKey))
                    {
                        return null;
                    }
                    else
                    {
                        // Return the new machine_company specific reg key
                        return regKey;
                    }
                }
            }
            // Writes the generic user key, then the company user key, then either removes or sets
            // the machine-wide company key depending on MultiServer. On first use MultiServer may
            // read the registry.
            set
            {
                // Store the machine_company specific one first
                SetUserSetting("RegistrationKey", value);

                SetUserSetting(_companyRegistrationKey, value);

                // Only put the machine's specific reg key in the common settings if this isn't a multi-server environment
                if (MultiServer)
                {
                    RemoveCommonSetting(_companyRegistrationKey);
                }
                else
                {
                    SetCommonSetting(_companyRegistrationKey, value);
                }
            }
        }

        public static string DataDirectory
        {
            // Once GeneralProperties.GSCDataDirectory holds a value it is returned unchanged. The
            // defaults below are computed and saved to "DataDir" only while it is empty.
            get
            {
                // Start with the DataDirectory in the GeneralProperties class since the Utilities use it to figure out where to put the ATFC under the actual AppData folder.
                var dataDirectoryLocation = GeneralProperties.GSCDataDirectory;

                // If the DataDirectory in the GeneralProperties class is empty then it hasn't been set yet. So set its value according to the TFC rules
                if (string.IsNullOrEmpty(dataDirectoryLocation))
                {
                    // Tax or GO Users.
                    if (MainForm.modCenterCore != null && !IsThirdParty)
                    {
                        //Get the data directory and return it.
                        dataDirectoryLocation = GeneralProperties.TFCUserApplicationDirectory + @"\Data";
                        SetUserSetting("DataDir", dataDirectoryLocation);
                    }

                    // Reached when no core is loaded or IsThirdParty is true.
                    // Environment.CurrentDirectory depends on how the process was started, so this
                    // path can differ between launches.
                    if (string.IsNullOrEmpty(dataDirectoryLocation))
                    {
                        dataDirectoryLocation = System.IO.Path.Combine(Environment.CurrentDirectory, "Data");
                        SetUserSetting("DataDir", dataDirectoryLocation);
                    }
                }

                // Set the value in the GeneralProperties class for use by the Utilities and the places that do attempt to use it to get the actual setting
                GeneralProperties.GSCDataDirectory = dataDirectoryLocation;

                return dataDirectoryLocation;
            }
            // Only updates the shared value, and "DataDir" in the user file is not rewritten.
            set
            {
                // Just send it through to the GeneralProperties.GSCDataDirectory
                GeneralProperties.GSCDataDirectory = value;
            }
        }
        /// <summary>
        /// When TFC is launched it shows you an intro screen. This tells us if the people want to have the intro screen skipped.
        /// </summary>
        public static bool SkipIntro
        {
            get
            {
                // Runs on every read. A user value wins and any machine-wide copy is deleted.
                // Otherwise the machine-wide value moves into the user file. A missing or
                // unparsable value reads as false.
                MoveSettingFromCommonToUserSettings("SkipIntro");
                return GetSettingAsBool("SkipIntro", true);
            }
            set
            {
                SetUserSetting("SkipIntro", value.ToString());
            }
        }

        /// <summary>
        /// Moves the setting from common settings (apllies to all OS users on the machine) to the user's setting (so they can do their own thing).
        /// </summary>
        /// <param name="name"></param>
        private static void MoveSettingFromCommonToUserSettings(string name)
        {
            // If both files hold the name, the user value is kept and the common value is
            // discarded.
            if (!_UserSettings.ContainsKey(name))
            {
                if (_CommonSettings.ContainsKey(name))
                {
                    var number = _CommonSettings[name];
                    SetUserSetting(name, number);
                    RemoveCommonSetting(name);
                }
            }
            else
            {
                RemoveCommonSetting(name);
            }
        }

        /// <summary>
        /// Copies the setting from common settings (apllies to all OS users on the machine) to the user's setting (so they can do their own thing).
        /// </summary>
        /// <param name="name"></param>
        private static void CopySettingFromCommonToUserSettings(string name)
        {
            // Unlike MoveSettingFromCommonToUserSettings, the common value stays in place.
            if (!_UserSettings.ContainsKey(name))
            {
                if (_CommonSettings.ContainsKey(name))
                {
                    var number = _CommonSettings[name];
                    SetUserSetting(name, number);
                }
            }
        }

        /// <summary>
        /// Get a setting from USER settings file (the file in the Machine Name\Windows OS User Name\App Data\Local\Company Name\TFC folder).
        /// </summary>
        /// <param name="settingName">The name of the setting to retreive.</param>
        /// <returns>An empty string if not found or an empty string. Otherwise, the setting in string format.</returns>
        private static string GetSettingAsString(string settingName, bool isUserSetting = true)
        {
            // A null or empty name reads as empty, which is how lookups with no open company
            // report "not set".
            if (string.IsNullOrEmpty(settingName))
            {
                return string.Empty;
            }

            if (isUserSetting)
            {
                if (_UserSettings.ContainsKey(settingName))
                {
                    return _UserSettings[settingName];
                }
            }
            else
            {
                if (_CommonSettings.ContainsKey(settingName))
                {
                    return _CommonSettings[settingName];
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Get a setting from USER settings file (the file in the Machine Name\Windows OS User Name\App Data\Local\Company Name\TFC folder).
        /// </summary>
        /// <param name="settingName">The name of the setting to retreive.</param>
        /// <returns></returns>
        private static DateTime GetSettingAsDateTime(string settingName, bool isUserSetting = true)
        {
            var setting = GetSettingAsString(settingName, isUserSetting);

            DateTime theSetting;
            // Parses with the current culture. If the culture changed since the value was written
            // with ToShortDateString, the parse can fail, and DateTime.MinValue is returned.
            if (DateTime.TryParse(setting, out theSetting))
            {
                return theSetting;
            }
            else
            {
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Get a setting from USER settings file (the file in the Machine Name\Windows OS User Name\App Data\Local\Company Name\TFC folder).
        /// </summary>
        /// <param name="settingName">The name of the setting to retreive.</param>
        /// <returns></returns>
        private static double GetSettingAsDouble(string settingName, bool isUserSetting = true)
        {
            var setting = GetSettingAsString(settingName, isUserSetting);

            double theSetting;
            // Missing or unparsable text returns 0. Parsing uses the current culture, the same as
            // double.ToString in the ArchiveCutOff setter.
            if (double.TryParse(setting, out theSetting))
            {
                return theSetting;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Get a setting from USER settings file (the file in the Machine Name\Windows OS User Name\App Data\Local\Company Name\TFC folder).
        /// </summary>
        /// <param name="settingName">The name of the setting to retreive.</param>
        /// <returns></returns>
        private static bool GetSettingAsBool(string settingName, bool isUserSetting = true)
        {
            var setting = GetSettingAsString(settingName, isUserSetting);

            bool theSetting;
            // bool.TryParse accepts "True" and "False" in any case. Anything else, including
            // empty, gives false.
            if (bool.TryParse(setting, out theSetting))
            {
                return theSetting;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Set a USER setting in the USER settings file (the file in the Machine Name\Windows OS User Name\App Data\Local\Company Name\TFC folder). This also saves it in the same function call.
        /// </summary>
        /// <param name="name">The name of the setting to save.</param>
        /// <param name="value">The value to save in the setting.</param>
        private static void SetUserSetting(string name, string value)
        {
            if (string.IsNullOrEmpty(name))
            {
                return;
            }
            // Goes through _UserSettings, so the file is loaded and normalised before the write.
            // The whole dictionary is saved on every call.
            _UserSettings[name] = value;
            GeneralProperties.SaveApplicationSettings(_UserSettings, GeneralProperties.TFCUserSettingsXML);
        }

        /// <summary>
        /// Set a COMMON setting in the COMMON settings file (the file in the AllUserProfile\App Data\Local\Company Name\TFC folder). This also saves it in the same function call.
        /// </summary>
        /// <param name="name">The name of the setting to save.</param>
        /// <param name="value">The value to save in the setting.</param>
        private static void SetCommonSetting(string name, string value)
        {
            if (string.IsNullOrEmpty(name))
            {
                return;
            }
            _CommonSettings[name] = value;
            GeneralProperties.SaveApplicationSettings(_CommonSettings, GeneralProperties.TFCCommonSettingsXML);
        }

        /// <summary>
        /// Remove a COMMON setting in the COMMON settings file (the file in the AllUserProfile\App Data\Local\Company Name\TFC folder). This also saves it in the same function call.
        /// </summary>
        /// <param name="name">The name of the setting to remove.</param>
        private static void RemoveCommonSetting(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return;
            }
            // Saves only if the name was actually present.
            if (_CommonSettings.Remove(name))
            {
                GeneralProperties.SaveApplicationSettings(_CommonSettings, GeneralProperties.TFCCommonSettingsXML);
            }
        }

        public static bool HasCommonSettings
        {
            get
            {
                // Checks only that the file exists. It does not load the settings.
                return System.IO.File.Exists(GeneralProperties.TFCCommonSettingsXML);
            }
        }

        /// <summary>
        /// The server that the Listener program normally is on. This setting should only be updated by the customer or setup or configuration editor.
        /// </summary>
        public static string ListenerServerName
        {
            get
            {
                return GetSettingAsString("ListenerServerName", false);
            }
            set
            {
                SetCommonSetting("ListenerServerName", value);
            }
        }

        /// <summary>
        /// DO NOT USE THIS! This setting doesn't work. It's just a stand in until we remove all the code that uses it.
        /// </summary>
        public static bool IsThirdParty
        {
            get
            {
                return GetSettingAsBool("IsThirdParty", false);
            }
            set
            {
                SetCommonSetting("IsThirdParty", value.ToString());
            }
        }

        /// <summary>
        /// Used to tell users not to update their TFC because we have found a dangerous bug and don't want them to get this version.
        /// </summary>
        public static bool BlockTFCUpdates
        {
            get
            {
                return GetSettingAsBool("BlockTFCUpdates", false);
            }
            set
            {
                SetCommonSetting("BlockTFCUpdates", value.ToString());
            }
        }

        /// <summary>
        /// This indicates if the user has agreed to serve as a QA tester for Syvetix. Hence the term QAUser. This is stored in the user settings to preven the user from going to someone else's profile
        /// and claiming they are their account to gain access to internal Syvetix analytics.
        /// </summary>
        public static bool QAUser
        {
            get
            {
                return GetSettingAsBool("QAUser", true);
            }
            set
            {
                // Store this only in the user settings so you can't load it from a machine's common settings.
                SetUserSetting("QAUser", value.ToString());
            }
        }

        /// <summary>
        /// Starting in TFC 2.0, we now indicate that you are on a multi-server environment by setting this value to true via a stupid registry tweak. This also indicates that the ListenerServerName will be set explicitly instead of letting TFC automatically figure out where the ListenerServer is going to be.
        /// </summary>
        public static bool MultiServer
        {
            get
            {
                // Once "MultiServer" is in the common file, the registry is not read again.
                // Changing the registry afterwards has no effect until this entry is set or
                // removed.
                if (_CommonSettings.ContainsKey("MultiServer"))
                {
                    // If the setting exists on the machine already use it instead of polling the registry every time.
                    return GetSettingAsBool("MultiServer", false);
                }
                else
                {
                    bool setting = false;
                    try
                    {
                        var rk = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\SYVETIX");
                        if (rk != null)
                        {
                            // Only the exact string "True" counts. A missing value or any other
                            // text gives false. A non-string value throws InvalidCastException,
                            // which is caught and logged, and false is then stored.
                            setting = ((string)rk.GetValue("MultiServer")) == "True";
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.WriteToLog("Error while saving settings about being on a multi-server environment.", ex);
                    }
                    // Save the setting so it doesn't try to poll the registry all the time. You didn't expect the computer to only be put on a multi-server environment between the
                    // time you set the registry key until the computer is restarted did you? :o)
                    SetCommonSetting("MultiServer", setting.ToString());
                    return setting;
                }
            }
            set
            {
                SetCommonSetting("MultiServer", value.ToString());
            }
        }

        public static DateTime InstallDate
        {
            get
            {
                return GetSettingAsDateTime("InstallDate", false);
            }
            set
            {
                // ToShortDateString drops the time of day, so the value reads back as midnight.
                SetCommonSetting("InstallDate", value.ToShortDateString());
            }
        }

        public static DateTime GOTFCPromptIgnoreDate
        {
            get
            {
                return GetSettingAsDateTime("GOTFCPromptIgnoreDate", false);
            }
            set
            {
                SetCommonSetting("GOTFCPromptIgnoreDate", value.ToShortDateString());
            }
        }

        public static double ArchiveCutOff
        {
            get
            {
                return GetSettingAsDouble("ArchiveCutOff", false);
            }
            set
            {
                SetCommonSetting("ArchiveCutOff", value.ToString());
            }
        }
    }
}
