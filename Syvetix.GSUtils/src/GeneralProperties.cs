using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Win32;

namespace Syvetix.GSUtils
{
	/// <summary>
	/// Where the program and its data are, the settings files, and the theme's names.
	/// </summary>
	public static class GeneralProperties
	{
		/// <summary>The names that the messages show for the company, the product and its support.</summary>
		public static class GlobalThemeInfo
		{
			public static string CompanyName { get { return "Syvetix Software"; } }
			public static string ProductName { get { return "Tax Filing Center"; } }
			public static string SupportName { get { return "Syvetix Support"; } }
			public static string SupportContact { get { return "through the Support page of the Syvetix web site"; } }
		}

		/// <summary>The folder of the program and its modules.</summary>
		public static string GSCCorePath
		{
			get { return AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar); }
		}

		/// <summary>The folder of the filing history and the companies' data; set by the program from its settings.</summary>
		public static string GSCDataDirectory { get; set; }

		/// <summary>True when the registration is for a package other than the maker's own accounting integrations.</summary>
		public static bool IsThirdParty { get; set; }

		/// <summary>The user's own folder of the program (local application data, company, TFC).</summary>
		public static string TFCUserApplicationDirectory
		{
			get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), GlobalThemeInfo.CompanyName, "TFC"); }
		}

		/// <summary>
		/// The folder that all users of the machine share (common application data, company, TFC). Linux has no such
		/// folder that users may write (Mono names /usr/share): there it is a "Common" folder in the user's own folder.
		/// </summary>
		private static string TFCCommonApplicationDirectory
		{
			get
			{
				if (Environment.OSVersion.Platform == PlatformID.Unix || Environment.OSVersion.Platform == PlatformID.MacOSX)
					return Path.Combine(TFCUserApplicationDirectory, "Common");
				return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), GlobalThemeInfo.CompanyName, "TFC");
			}
		}

		public static string TFCUserSettingsXML
		{
			get { return Path.Combine(TFCUserApplicationDirectory, "TFCUserSettings.xml"); }
		}

		public static string TFCCommonSettingsXML
		{
			get { return Path.Combine(TFCCommonApplicationDirectory, "TFCCommonSettings.xml"); }
		}

		/// <summary>Where the 1095-C correction files are kept, per parent company and company.</summary>
		public static string TFCUserApplicationTen95CorrectionXmlFilesPath
		{
			get { return Path.Combine(TFCUserApplicationDirectory, "Ten95CCorrectionXmlFiles"); }
		}

		/// <summary>True on the maker's own machines (HKLM\SOFTWARE\Syvetix "AtParks" is "True").</summary>
		public static bool AtParks
		{
			get { return string.Equals(SyvetixRegistryValue("AtParks"), bool.TrueString, StringComparison.OrdinalIgnoreCase); }
		}

		/// <summary>The folder of the Syvetix Updater (HKLM\SOFTWARE\Syvetix "UpdaterPath"), or null when it isn't installed.</summary>
		public static string SyvetixUpdaterPath
		{
			get { return SyvetixRegistryValue("UpdaterPath"); }
		}

		public static string SyvetixUpdaterPathAndFile
		{
			get { return SyvetixUpdaterPath == null ? null : Path.Combine(SyvetixUpdaterPath, "SyvetixUpdater.exe"); }
		}

		/// <summary>The folder of FormsLite, the year-end forms viewer, beside the program.</summary>
		public static string NewFormsLitePath
		{
			get { return Path.Combine(GSCCorePath, "FormsLite"); }
		}

		public static string NewFormsLitePathAndFile
		{
			get { return Path.Combine(NewFormsLitePath, "FormsLite.exe"); }
		}

		/// <summary>Starts the Syvetix Updater for a product: its silent mode, the database it updates, then the update keys and options.</summary>
		public static void RunUpdater(string productName, SilentModes silentMode, string databaseName, string databaseType, string[] args)
		{
			var arguments = new List<string> { productName, "Silent:" + silentMode, "Database:" + databaseName, "DatabaseType:" + databaseType };
			arguments.AddRange(args ?? new string[0]);
			string line = string.Join(" ", arguments.Select(a => "\"" + (a ?? "").Replace("\"", "\\\"") + "\""));
			Logger.WriteToLog("Starting the updater: " + SyvetixUpdaterPathAndFile + " " + line);
			var start = new ProcessStartInfo(SyvetixUpdaterPathAndFile, line) { UseShellExecute = false, WorkingDirectory = SyvetixUpdaterPath };
			if (silentMode == SilentModes.Hidden)
			{
				start.CreateNoWindow = true;
				start.WindowStyle = ProcessWindowStyle.Hidden;
			}
			Process.Start(start);
		}

		/// <summary>The settings in a settings file (name to value); none when the file doesn't exist.</summary>
		public static Dictionary<string, string> GetApplicationSettings(string settingsFile)
		{
			var settings = new Dictionary<string, string>();
			if (!File.Exists(settingsFile))
				return settings;
			XDocument doc = XDocument.Load(settingsFile);
			foreach (XElement setting in doc.Root.Elements("Setting"))
			{
				XAttribute name = setting.Attribute("Name");
				if (name != null)
					settings[name.Value] = setting.Value;
			}
			return settings;
		}

		/// <summary>Writes all the settings to the settings file (its folder is made when missing), replacing it whole.</summary>
		public static void SaveApplicationSettings(Dictionary<string, string> settings, string settingsFile)
		{
			var doc = new XDocument(new XElement("ApplicationSettings",
				settings.OrderBy(s => s.Key, StringComparer.Ordinal).Select(s => new XElement("Setting", new XAttribute("Name", s.Key), s.Value ?? ""))));
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(settingsFile)));
			string temporary = settingsFile + ".tmp";
			doc.Save(temporary);
			if (File.Exists(settingsFile))
				File.Delete(settingsFile);
			File.Move(temporary, settingsFile);
		}

		/// <summary>Records an installed component (its folder, update key, name and version) in the components file.</summary>
		public static void SaveComponentsInfoXml(string componentsFile, string path, string updateKey, string name, string version)
		{
			XDocument doc = File.Exists(componentsFile) ? XDocument.Load(componentsFile) : new XDocument(new XElement("Components"));
			doc.Root.Elements("Component").Where(c => (string)c.Attribute("UpdateKey") == updateKey).Remove();
			doc.Root.Add(new XElement("Component", new XAttribute("Path", path ?? ""), new XAttribute("UpdateKey", updateKey ?? ""),
				new XAttribute("Name", name ?? ""), new XAttribute("Version", version ?? "")));
			doc.Save(componentsFile);
		}

		private static string SyvetixRegistryValue(string name)
		{
			try
			{
				using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Syvetix"))
				{
					object value = key == null ? null : key.GetValue(name);
					return value == null ? null : value.ToString();
				}
			}
			catch (Exception ex)
			{
				Logger.WriteToLog("Can't read the Syvetix registry value " + name, ex);
				return null;
			}
		}
	}
}

