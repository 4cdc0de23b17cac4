/*
 * Starts a real process named TalreVia, then runs the program's entry point in-process with one
 * command word and watches whether that process ends. StartTalreVia copies sleep into its own temp
 * folder under that name, because the process name comes from the file name.
 */
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Syvetix.Tests
{
	/// <summary>CenterControl acts on running processes named TalreVia: a copy of sleep under that name stands in for one.</summary>
	public class CenterControlTests
	{
		private static Process StartTalreVia()
		{
			string dir = Path.Combine(Path.GetTempPath(), "centercontrol-" + Path.GetRandomFileName());
			Directory.CreateDirectory(dir);
			string exe = Path.Combine(dir, "TalreVia");
			File.Copy("/bin/sleep", exe);
			Process.Start("chmod", "+x " + exe).WaitForExit();
			return Process.Start(new ProcessStartInfo(exe, "60") { UseShellExecute = false });
		}

		private static void RunCenterControl(string command)
		{
			// The outer object[] is Invoke's argument list, so the string[] inside it becomes the
			// entry method's args.
			typeof(Syvetix.TalreVia.CenterControl).Assembly.EntryPoint.Invoke(null, new object[] { new[] { command } });
		}

		[Fact]
		public void CloseEndsTheRunningProgramAndAnUnknownWordLeavesIt()
		{
			Process talreVia = StartTalreVia();
			try
			{
				RunCenterControl("close");
				// Lowercase "close" must leave the process running for a full second, and only
				// "CLOSE" ends it, so the command match is case-sensitive.
				Assert.False(talreVia.WaitForExit(1000));

				RunCenterControl("CLOSE");
				Assert.True(talreVia.WaitForExit(5000));
			}
			finally
			{
				// Sleep was started for 60 seconds, so a failed assert would otherwise leave it
				// running.
				if (!talreVia.HasExited) talreVia.Kill();
			}
		}
	}
}
