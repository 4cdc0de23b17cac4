/*
 * Finds top-level windows on the X display by exact title through direct libX11 calls, and can ask
 * one to close the way a window manager close box does. WaitFor opens its own display connection
 * and polls TopLevel every 200 ms until a deadline. On a match it can send a WM_PROTOCOLS client
 * message carrying WM_DELETE_WINDOW, and the connection is closed on every exit path.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;

namespace Syvetix.Tests.Start
{
	/// <summary>The top-level windows on the X display (by title), and closing one as its close box does.</summary>
	public static class X11Windows
	{
		[DllImport("libX11.so.6")] static extern IntPtr XOpenDisplay(string name);
		[DllImport("libX11.so.6")] static extern int XCloseDisplay(IntPtr display);
		[DllImport("libX11.so.6")] static extern IntPtr XDefaultRootWindow(IntPtr display);
		[DllImport("libX11.so.6")] static extern int XQueryTree(IntPtr display, IntPtr window, out IntPtr root, out IntPtr parent, out IntPtr children, out int count);
		[DllImport("libX11.so.6")] static extern int XFetchName(IntPtr display, IntPtr window, out IntPtr name);
		[DllImport("libX11.so.6")] static extern int XFree(IntPtr data);
		[DllImport("libX11.so.6")] static extern IntPtr XInternAtom(IntPtr display, string name, bool onlyIfExists);
		[DllImport("libX11.so.6")] static extern int XSendEvent(IntPtr display, IntPtr window, bool propagate, IntPtr mask, ref ClientMessage e);
		[DllImport("libX11.so.6")] static extern int XFlush(IntPtr display);

		/// <summary>
		/// Laid out sequentially to mirror X's client message event; l0 to l4 are its five long
		/// data slots, and pad makes the struct at least as large as a whole X event for
		/// XSendEvent.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		struct ClientMessage
		{
			public int type;
			public IntPtr serial;
			public int send_event;
			public IntPtr display;
			public IntPtr window;
			public IntPtr message_type;
			public int format;
			public IntPtr l0, l1, l2, l3, l4;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
			public IntPtr[] pad;
		}

		private static List<KeyValuePair<IntPtr, string>> TopLevel(IntPtr display)
		{
			var windows = new List<KeyValuePair<IntPtr, string>>();
			IntPtr root, parent, children;
			int count;
			// Only direct children of the root are listed; each handle is read from the returned
			// array at i times the pointer size, e.g. offset 16 for the third child on 64-bit.
			XQueryTree(display, XDefaultRootWindow(display), out root, out parent, out children, out count);
			for (int i = 0; i < count; i++)
			{
				IntPtr window = Marshal.ReadIntPtr(children, i * IntPtr.Size), name;
				// Windows without a name are skipped; each fetched name is copied into a managed
				// string, then freed.
				if (XFetchName(display, window, out name) != 0 && name != IntPtr.Zero)
				{
					windows.Add(new KeyValuePair<IntPtr, string>(window, Marshal.PtrToStringAnsi(name)));
					XFree(name);
				}
			}
			if (children != IntPtr.Zero) XFree(children);
			return windows;
		}

		/// <summary>Waits for a window with the title; closes it (WM_DELETE_WINDOW) when asked. False when none came.</summary>
		public static bool WaitFor(string title, int seconds, bool close = false)
		{
			IntPtr display = XOpenDisplay(null);
			if (display == IntPtr.Zero)
				throw new InvalidOperationException("no X display");
			try
			{
				// The deadline is fixed once, and the 200 ms sleep runs between scans, so 60
				// seconds allows about 300 scans.
				for (DateTime end = DateTime.Now.AddSeconds(seconds); DateTime.Now < end; Thread.Sleep(200))
				{
					foreach (var w in TopLevel(display))
					{
						if (w.Value != title)
							continue;
						if (close)
						{
							var e = new ClientMessage { type = 33, send_event = 1, display = display, window = w.Key, format = 32, pad = new IntPtr[16] };
							e.message_type = XInternAtom(display, "WM_PROTOCOLS", false);
							e.l0 = XInternAtom(display, "WM_DELETE_WINDOW", false);
							XSendEvent(display, w.Key, false, IntPtr.Zero, ref e);
							// XFlush sends the queued event now rather than leaving it buffered.
							XFlush(display);
						}
						// Returns on the first window with the title, so at most one window is
						// closed.
						return true;
					}
				}
				return false;
			}
			finally
			{
				XCloseDisplay(display);
			}
		}
	}
}
