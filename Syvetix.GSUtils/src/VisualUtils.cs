using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Syvetix.GSUtils
{
	/// <summary>
	/// Window helpers shared by the programs.
	/// </summary>
	public static class VisualUtils
	{
		/// <summary>The show states of the Windows ShowWindow call.</summary>
		public enum WindowStates
		{
			SW_HIDE = 0,
			SW_SHOWNORMAL = 1,
			SW_SHOWMINIMIZED = 2,
			SW_SHOWMAXIMIZED = 3,
			SW_SHOWNOACTIVATE = 4,
			SW_SHOW = 5,
			SW_MINIMIZE = 6,
			SW_SHOWMINNOACTIVE = 7,
			SW_SHOWNA = 8,
			SW_RESTORE = 9,
			SW_SHOWDEFAULT = 10
		}

		private static FileStream instanceLock;

		/// <summary>Shows an error to the user (and logs it).</summary>
		public static void ShowError(string message, string caption)
		{
			Logger.WriteToLog(caption + ": " + message);
			MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		public static void ShowInfo(string message, string caption)
		{
			MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// True when this program already runs for this user (it holds the lock of its instance file in the user's
		/// temporary folder); that one is brought back when showExisting. Several may run when allowMultiple.
		/// </summary>
		public static bool EnsureSingleInstance(bool showExisting, bool allowMultiple)
		{
			if (allowMultiple || instanceLock != null)
				return false;
			string name = Path.GetFileNameWithoutExtension(AppDomain.CurrentDomain.FriendlyName);
			var file = new FileStream(Path.Combine(Path.GetTempPath(), name + ".instance"), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
			try
			{
				file.Lock(0, 1);
				instanceLock = file;
				return false;
			}
			catch (IOException)
			{
				file.Dispose();
			}
			Logger.WriteToLog("Another " + name + " is running for this user.");
			if (showExisting)
			{
				Process current = Process.GetCurrentProcess();
				foreach (Process other in Process.GetProcessesByName(current.ProcessName))
					if (other.Id != current.Id && other.MainWindowHandle != IntPtr.Zero)
						ManipulateWindow(other.MainWindowHandle, WindowStates.SW_RESTORE);
			}
			return true;
		}

		[DllImport("user32.dll")]
		private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

		/// <summary>Shows, minimizes or restores the window with the given handle; false when there is no window.</summary>
		public static bool ManipulateWindow(IntPtr windowHandle, WindowStates state)
		{
			if (windowHandle == IntPtr.Zero)
				return false;
			try
			{
				return ShowWindow(windowHandle, (int)state);
			}
			catch (DllNotFoundException ex)
			{
				Logger.WriteToLog("The window manager can't be reached.", ex);
				return false;
			}
		}
	}
}
