using System;
using System.IO;

namespace Syvetix.GSUtils
{
	/// <summary>
	/// The program's log: lines with a time stamp, appended to one log file per program.
	/// </summary>
	public static class Logger
	{
		private static readonly object sync = new object();
		public static StreamWriter sw;

		/// <summary>Opens (or goes on with) the log file at the given path.</summary>
		public static void StartLogging(string path)
		{
			lock (sync)
			{
				if (sw != null)
					sw.Dispose();
				string directory = Path.GetDirectoryName(Path.GetFullPath(path));
				Directory.CreateDirectory(directory);
				sw = new StreamWriter(path, true) { AutoFlush = true };
			}
		}

		public static void WriteToLog(string message)
		{
			lock (sync)
			{
				try
				{
					if (sw == null)
						StartLogging(DefaultLogPath());
					sw.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "  " + message);
				}
				catch (IOException)
				{
					// A log that can't be written must not stop the program.
				}
			}
		}

		public static void WriteToLog(string message, Exception ex)
		{
			WriteToLog(ex == null ? message : message + Environment.NewLine + ex);
		}

		public static void WriteToLog(Exception ex, string message)
		{
			WriteToLog(message, ex);
		}

		private static string DefaultLogPath()
		{
			string name = Path.GetFileNameWithoutExtension(AppDomain.CurrentDomain.FriendlyName);
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
				"Syvetix", "Logs", name + ".log");
		}
	}
}
