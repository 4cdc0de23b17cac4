using System;
using System.Runtime.InteropServices;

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
