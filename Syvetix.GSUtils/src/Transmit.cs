using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using GSClientSecurityCommon.GSSecureService;

namespace Syvetix.GSUtils
{
	/// <summary>The classic update check: which of the program's files the update server holds newer.</summary>
	public static class Transmit
	{
		/// <summary>The products to check: each a local folder and the update key under which the server keeps its files.</summary>
		public class FileInfoRequestCollection
		{
			internal readonly List<KeyValuePair<string, string>> Requests = new List<KeyValuePair<string, string>>();

			public void AddFileRequest(string localPath, string updateKey)
			{
				Requests.Add(new KeyValuePair<string, string>(localPath, updateKey));
			}
		}

		/// <summary>When each kind of update was last checked (a settings file in the user's folder of the program).</summary>
		public static class UpdateHistoryCollection
		{
			private static string HistoryFile
			{
				get { return Path.Combine(GeneralProperties.TFCUserApplicationDirectory, "UpdateHistory.xml"); }
			}

			/// <summary>True (and the check is recorded now) unless the named check ran within the last hours.</summary>
			public static bool ShouldICheck(string checkName, int hours)
			{
				Dictionary<string, string> history = GeneralProperties.GetApplicationSettings(HistoryFile);
				string last;
				DateTime lastCheck;
				if (history.TryGetValue(checkName, out last) &&
					DateTime.TryParse(last, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out lastCheck) &&
					lastCheck.AddHours(hours) > DateTime.UtcNow)
					return false;
				history[checkName] = DateTime.UtcNow.ToString("o", CultureInfo.InvariantCulture);
				GeneralProperties.SaveApplicationSettings(history, HistoryFile);
				return true;
			}
		}

		/// <summary>Asks the GS service for the files of each product and lists those it holds newer than the local copies.</summary>
		public static UpdateCollection GetNeededUpdates2(FileInfoRequestCollection requests, string companyID)
		{
			var needed = new UpdateCollection();
			var service = new GSService("");
			foreach (KeyValuePair<string, string> request in requests.Requests)
			{
				SerFileInfo[] files = service.GetFileInfos(companyID, request.Value);
				if (files == null)
					continue;
				foreach (SerFileInfo file in files)
				{
					string local = Path.Combine(request.Key, file.filename);
					bool transparent;
					if (ServerLater(file, local, out transparent))
						needed.Add(new NeededUpdate { FileName = file.filename, localPath = request.Key, serverPath = request.Value, Transparent = transparent });
				}
			}
			return needed;
		}

		/// <summary>
		/// True when the server's file is newer: a missing local file; for other than programs (.dll/.exe), a server
		/// time (moved to the local clock, less ten minutes) after the local file's; else a higher version, which is
		/// not transparent when its major or minor part differs.
		/// </summary>
		internal static bool ServerLater(SerFileInfo server, string localFile, out bool transparent)
		{
			transparent = true;
			if (!File.Exists(localFile))
				return true;
			string extension = Path.GetExtension(server.filename).ToLowerInvariant();
			if (extension != ".dll" && extension != ".exe")
			{
				TimeSpan serverToLocal = DateTime.Now - server.nowtime;
				return server.modified.Add(serverToLocal).AddMinutes(-10) > File.GetLastWriteTime(localFile);
			}
			FileVersionInfo local = FileVersionInfo.GetVersionInfo(localFile);
			if (server.filemaj != local.FileMajorPart)
			{
				transparent = false;
				return server.filemaj > local.FileMajorPart;
			}
			if (server.filemin != local.FileMinorPart)
			{
				transparent = false;
				return server.filemin > local.FileMinorPart;
			}
			return server.filebuild > local.FileBuildPart;
		}
	}
}
