using System;
using System.IO;
using System.Linq;
using Syvetix.GSUtils;

namespace Syvetix.StandAloneFiler
{
	/// <summary>
	/// Archives the builds of the history (the data folder's {date}\{company}\{filing} folders, and those under
	/// NewBuildProcess) that were last written more than StandAloneFiler.ArchiveCutOff days ago: each moves, with its
	/// place in the data folder, under the data folder's Archive folder. A cut-off of 0 or less archives nothing.
	/// </summary>
	public static class HistoryArchive
	{
		public const string FolderName = "Archive";

		public static void ArchiveOldBuilds(string dataDirectory)
		{
			if (StandAloneFiler.ArchiveCutOff <= 0 || !Directory.Exists(dataDirectory))
				return;
			DateTime cutOff = DateTime.Now.AddDays(-StandAloneFiler.ArchiveCutOff);
			foreach (string dateDir in Directory.GetDirectories(dataDirectory).Where(d => Path.GetFileName(d) != FolderName))
			{
				string[] dateDirs = Path.GetFileName(dateDir) == "NewBuildProcess" ? Directory.GetDirectories(dateDir) : new[] { dateDir };
				foreach (string build in dateDirs.SelectMany(Directory.GetDirectories).SelectMany(Directory.GetDirectories))
				{
					DateTime written = Directory.GetFiles(build, "*", SearchOption.AllDirectories).Select(File.GetLastWriteTime)
						.DefaultIfEmpty(Directory.GetLastWriteTime(build)).Max();
					if (written >= cutOff)
						continue;
					string target = Path.Combine(dataDirectory, FolderName, build.Substring(dataDirectory.TrimEnd(Path.DirectorySeparatorChar).Length + 1));
					try
					{
						Directory.CreateDirectory(Path.GetDirectoryName(target));
						Directory.Move(build, target);
						Logger.WriteToLog("Archived the build " + build + " to " + target);
					}
					catch (IOException ex)
					{
						Logger.WriteToLog(ex, "Archiving the build " + build);
					}
				}
			}
		}
	}
}
