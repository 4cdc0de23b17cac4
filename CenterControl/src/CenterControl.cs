using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Collections;
using Syvetix.GSUtils;

namespace Syvetix.TalreVia
{
	public class CenterControl : System.Windows.Forms.Form
	{

		[STAThread]
		static void Main(string[] args) 
		{
			// Any failure ends the launcher silently through the empty catch at the bottom.
			try
			{
				if (args.Length == 0)
				{
					args = new string[] {"SHOW"};
				}
				// Default to SHOW when the exe is run without an argument.

				// A missing registry key is fine; the feature is simply not turned on.
				try
				{
					Microsoft.Win32.RegistryKey rkCurrUser = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\SYVETIX");
					// The value must be the string "True" exactly; a non-string value makes the
					// cast throw, which is logged below and processing continues.
					if (rkCurrUser != null && (string)rkCurrUser.GetValue("MultiServer") == "True")
					{
						Logger.WriteToLog("They have the multi-server setting turned on.  I'm not going to do my center control logic.");
						return;
					}
				}
				catch (Exception ex)
				{
					// Error reading registry, ignore.
					Logger.WriteToLog("Error while loading settings about being on a multi-server environment.", ex);
				}

				try
				{
					// GS doesn't run in a terminal service environment; if we don't find any
					// terminal services processes, we can continue
					Process[] termsrv = Process.GetProcessesByName("termserv");
					Process[] termsrv2 = Process.GetProcessesByName("termsrv");
					if (termsrv.Length > 0 || termsrv2.Length > 0)
					{
						Logger.WriteToLog(@"Terminal Service found; i'm not going to do my center control logic. termexes: " + termsrv.Length + 
							"; terms2: " + termsrv2.Length);
						return;
					}
				}
				catch (Exception)
				{
					// an error here will just mean we continue to the application
					// with the closing logic
				}

				// Both clients are collected into one list so a single command acts on every
				// running instance of either.
				ArrayList processes = new ArrayList();
				processes.AddRange(new ArrayList(
					Process.GetProcessesByName("TalreVia")));
				processes.AddRange(new ArrayList(
					Process.GetProcessesByName("PTOClient")));

				if (processes.Count == 0)
				{
					return;
				}

				foreach (Process process in processes)
				{
					// Only the first argument is used, matched exactly and case-sensitively, so
					// "show" or any unknown word leaves every window untouched.
					switch (args[0])
					{
						case "CLOSE":
							// Kill ends the process at once without giving it a chance to prompt
							// or save.
							process.Kill();
							break;
						case "SHOW":
							VisualUtils.ManipulateWindow(process.MainWindowHandle, VisualUtils.WindowStates.SW_SHOWNORMAL);
							break;
						case "MINIMIZE":
							VisualUtils.ManipulateWindow(process.MainWindowHandle, VisualUtils.WindowStates.SW_SHOWMINIMIZED);
							break;
						case "RESTORE":
							VisualUtils.ManipulateWindow(process.MainWindowHandle, VisualUtils.WindowStates.SW_RESTORE);
							break;
						default:
							break;
					}
				}
			}
			catch{}
		}

		public CenterControl()
		{
		}
	}
}
