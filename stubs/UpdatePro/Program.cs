// STAND-IN: the updaters that the Tax Filing Center starts once it has updates waiting: UpdatePro.exe, started from the
// program's folder on each folder to update (UpdatesAvailable.RunUpdatePro), and the Syvetix Updater
// (SyvetixUpdater.exe in the folder that HKLM\SOFTWARE\Syvetix "UpdaterPath" names, GeneralProperties.RunUpdater).
// They can't be had here: this program only records how it was started, one line a start (its name and its
// arguments), in $UPDATEPRO_LOG (by default UpdatePro.log beside it).
using System;
using System.IO;

namespace Syvetix.StandIn.UpdatePro
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			string log = Environment.GetEnvironmentVariable("UPDATEPRO_LOG") ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpdatePro.log");
			string name = Path.GetFileName(Environment.GetCommandLineArgs()[0]);
			// The program starts one updater a folder, at once, and Mono's appends of two processes may write at the same
			// place: a start appends only while it holds the record's lock file (which only one process can create).
			for (int tries = 0; ; tries++)
			{
				try
				{
					using (new FileStream(log + ".lock", FileMode.CreateNew, FileAccess.Write, FileShare.None, 1, FileOptions.DeleteOnClose))
						File.AppendAllText(log, name + " " + string.Join(" ", Array.ConvertAll(args, a => "[" + a + "]")) + Environment.NewLine);
					return;
				}
				catch (IOException) when (tries < 100)
				{
					System.Threading.Thread.Sleep(50);
				}
			}
		}
	}
}
