/*
 * Runs the built program end to end the way an outside package launches it, and checks its
 * windows, its log and how it exits. Start builds a throwaway folder with copies of the program,
 * its config pointed at the shared server fixture, optional pre-written user settings and a
 * renamed mono binary. It then launches the program with per-run environment folders. The returned
 * Run reads the log and, on Dispose, stops the process and removes the folder. Each test waits for
 * titled windows through X11Windows, closing them to move the program along, then asserts on the
 * log and the exit.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Xml.Linq;
using Xunit;

namespace Syvetix.Tests.Start
{
	/// <summary>
	/// TalreVia.exe as an accounting package starts it: a copy of the program (its config pointing at the stand-in server)
	/// run by a copy of mono named TalreVia, with its own user folder; its windows are watched on the X display.
	/// </summary>
	[Collection("StandInServer")]
	public class StartTests
	{
		/// <summary>
		/// Folder of the test assembly; the program, its config, its libraries and the export file
		/// are all taken from here.
		/// </summary>
		private static readonly string Release = Path.GetDirectoryName(typeof(StartTests).Assembly.Location);
		private readonly StandInServerFixture server;

		public StartTests(StandInServerFixture server)
		{
			this.server = server;
		}

		private class Run : IDisposable
		{
			public string Dir;
			public Process Process;

			public string Log
			{
				get
				{
					string log = Path.Combine(Dir, "GSCenter.log");
					// Opened with FileShare.ReadWrite so the log can be read while the running
					// program still holds it open for writing; each read returns the whole file so
					// far.
					using (var reader = new StreamReader(new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
						return reader.ReadToEnd();
				}
			}

			public void Dispose()
			{
				// The process is stopped and waited for before the folder is deleted, since the
				// running copy of mono lives inside that folder.
				if (!Process.HasExited) Process.Kill();
				Process.WaitForExit();
				Directory.Delete(Dir, true);
			}
		}

		private Run Start(string registrationKey, params string[] args)
		{
			// A fresh random folder per run keeps one run's settings, log and files apart from
			// another's.
			var run = new Run { Dir = Path.Combine(Path.GetTempPath(), "talrevia-" + Path.GetRandomFileName()) };
			// tmp must exist before start because TMPDIR points at it below.
			Directory.CreateDirectory(Path.Combine(run.Dir, "tmp"));
			foreach (string file in new[] { "TalreVia.exe", "modGenericIntegration.dll" })
				File.Copy(Path.Combine(Release, file), Path.Combine(run.Dir, file));
			// Only the config is rewritten: its loopback base address is replaced by the fixture's
			// BaseUrl, so the program talks to the server the fixture runs.
			string config = File.ReadAllText(Path.Combine(Release, "TalreVia.exe.config")).Replace("http://127.0.0.1:8731", server.BaseUrl);
			File.WriteAllText(Path.Combine(run.Dir, "TalreVia.exe.config"), config);
			// With a key, a settings file is written first; the setting name uses the third
			// argument upper-cased, e.g. CompanyRegistrationKey.1001 for a Package list, so
			// passing a key needs at least three arguments.
			if (registrationKey != null)
			{
				// This path sits under the data folder that XDG_DATA_HOME is set to below.
				string settings = Path.Combine(run.Dir, "data", "Syvetix Software", "TFC", "TFCUserSettings.xml");
				Directory.CreateDirectory(Path.GetDirectoryName(settings));
				new XElement("ApplicationSettings",
					new XElement("Setting", new XAttribute("Name", "CompanyRegistrationKey." + args[2].ToUpper()), registrationKey),
					new XElement("Setting", new XAttribute("Name", "RegKeysNormalized"), "True")).Save(settings);
			}
			// mono is copied in under the program's name and made executable with chmod; that copy
			// then runs the program assembly.
			string mono = Path.Combine(run.Dir, "TalreVia");
			File.Copy("/usr/bin/mono-sgen", mono);
			Process.Start("chmod", "+x \"" + mono + "\"").WaitForExit();
			string quoted = "";
			// Every argument is wrapped in double quotes, so one with spaces, such as the company
			// name, stays a single argument.
			foreach (string a in args) quoted += " \"" + a + "\"";
			var start = new ProcessStartInfo(mono, "TalreVia.exe" + quoted) { UseShellExecute = false, WorkingDirectory = run.Dir };
			// MONO_PATH lets assemblies that were not copied resolve from the build folder; the
			// XDG and TMPDIR variables keep the program's user data, config and temporary files
			// inside the run folder.
			start.EnvironmentVariables["MONO_PATH"] = Release;
			start.EnvironmentVariables["MONO_IOMAP"] = "all";
			start.EnvironmentVariables["XDG_DATA_HOME"] = Path.Combine(run.Dir, "data");
			start.EnvironmentVariables["XDG_CONFIG_HOME"] = Path.Combine(run.Dir, "config");
			start.EnvironmentVariables["TMPDIR"] = Path.Combine(run.Dir, "tmp");
			run.Process = Process.Start(start);
			return run;
		}

		private static string[] Package(string package, string updateOnly)
		{
			// Only the package name and the update-only flag vary; the third value doubles as the
			// registration-key suffix in Start.
			return new[] { package, updateOnly, "1001", "Acme Payroll", "32601", Path.Combine(Release, "EFP", "Export.xml") };
		}

		[Fact]
		public void APackageStartIsRefusedByTheRegistrationServiceAndOpensSettingsAndEndsWhenSettingsCloses()
		{
			// The key is written into settings, so the program tries to validate it with the
			// server, which refuses it.
			using (Run run = Start("ABCD-1234-EFGH", Package("gssa", "False")))
			{
				Assert.True(X11Windows.WaitFor("Unlock the Tax Filing Center", 60, close: true));
				// The log is checked only after the window has appeared, so these entries have
				// been written by then.
				Assert.Contains("Returned From Test GSService:GSService answered", run.Log);
				Assert.Contains("Invalid UserName or Password", run.Log);
				Assert.Contains("Loaded Core Component", run.Log);
				Assert.Contains("Loaded Filing Component", run.Log);
				Assert.True(X11Windows.WaitFor("Settings", 30, close: true));

				// Closing Settings is what ends the program; it must then exit on its own with
				// code 0.
				Assert.True(run.Process.WaitForExit(60000));
				Assert.Equal(0, run.Process.ExitCode);
			}
		}

		[Fact]
		public void AFailedLoadingWorkClosesTheSplash()
		{
			// The loading work throws at once, so ShowDialog must return Abort rather than wait to
			// be closed.
			using (var splash = new Syvetix.TalreVia.GSCSplash("Test Payroll", f => { throw new InvalidOperationException("no registration"); }))
			using (var guard = new System.Windows.Forms.Timer { Interval = 20000 })
			{
				// The guard closes a splash that stays open.
				guard.Tick += (s, e) => splash.Close();
				guard.Start();
				Assert.Equal(System.Windows.Forms.DialogResult.Abort, splash.ShowDialog());
			}
		}

		[Fact]
		public void AnUnknownPackageEndsWithCoreIsCorrupt()
		{
			// No key is passed, so no settings file is written, and the package name is unknown.
			using (Run run = Start(null, Package("nosuchpackage", "False")))
			{
				Assert.True(X11Windows.WaitFor("Core is Corrupt", 60, close: true));
				Assert.True(run.Process.WaitForExit(20000));
			}
		}

		[Fact]
		public void NoArgumentsAsksToLogInAndCancelEndsTheProgram()
		{
			// With no arguments the settings write is skipped, so args[2] is never read.
			using (Run run = Start(null))
			{
				Assert.True(X11Windows.WaitFor("Log In", 60, close: true));
				Assert.True(run.Process.WaitForExit(20000));
				// Closing the log-in window ends the program before any core module lookup.
				Assert.DoesNotContain("Looking for core module", run.Log);
			}
		}

		[Fact]
		public void UpdateOnlyEndsAfterTheUpdateCheckWithoutAWindow()
		{
			using (Run run = Start(null, Package("gssa", "True")))
			{
				// No window is closed here: the update-only run must end by itself within 60
				// seconds.
				Assert.True(run.Process.WaitForExit(60000));
				Assert.Contains("Checking to see if updater can be run.", run.Log);
				Assert.DoesNotContain("Validating registration", run.Log);
			}
		}
	}
}
