using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Syvetix.Registration;
using Syvetix.TalreVia;

namespace Syvetix.Tests.Behind
{
	/// <summary>
	/// MainForm as a registered customer has it. The registration service refuses every key, so the tests of the jobs
	/// behind the check build MainForm in this process from package arguments (bin/Release is the program's folder: the
	/// tests run from there), against the stand-in server, with a fresh user folder where no key is saved, and give it
	/// the test's own RegistrationInfo before it is shown. MainForm_Load and DoLoadingWork then run as for a registered
	/// customer, on a UI thread of its own; the test runs a shortcut's click handler and looks at the screen on that thread.
	/// </summary>
	public sealed class BehindTheCheck : IDisposable
	{
		public static readonly string Release = Path.GetDirectoryName(typeof(BehindTheCheck).Assembly.Location);
		private readonly Thread ui;
		private readonly bool keepUserDirectory;

		public MainForm Form { get; private set; }

		/// <summary>The user's folder of this run (XDG_DATA_HOME): settings, history and the companies' data.</summary>
		public string UserDirectory { get; }

		/// <summary>A registration as the service would confirm it for the test export's company (1001, Acme Payroll).</summary>
		public static RegistrationInfo Registration(bool allowEPay = false)
		{
			return new RegistrationInfo
			{
				ParentCompanyID = 1001, TheirID = "1001", TheirCompanyName = "Acme Payroll", CompanyName = "Acme Payroll",
				RegistrationKey = "TEST-ONLY", AllowEPay = allowEPay, GSPackage = "gssa", DealerName = "",
				PurchaseDate = DateTime.Today.AddYears(-1), LastRenewalDate = DateTime.Today, serverdate = DateTime.Now,
				AccountingPackage = new AccountingPackageInfo { ID = 1, Name = "gssa", Vendor = "Syvetix", Version = "1" }
			};
		}

		/// <summary>The arguments an accounting package starts the program with, on the test export.</summary>
		public static string[] Package(string package = "gssa", string zip = "32601")
		{
			return new[] { package, "False", "1001", "Acme Payroll", zip, Path.Combine(Release, "EFP", "Export.xml") };
		}

		public BehindTheCheck(StandInServerFixture server, RegistrationInfo registration, params string[] args)
			: this(null, server, registration, args)
		{
		}

		/// <summary>A start in the given user folder (the test makes and deletes it, so that a later start finds what an earlier one saved), or in a fresh one when null.</summary>
		public BehindTheCheck(string userDirectory, StandInServerFixture server, RegistrationInfo registration, params string[] args)
		{
			if (Path.GetDirectoryName(Application.ExecutablePath) != Release)
				throw new InvalidOperationException("run the tests from bin/Release (tests/run does): MainForm loads its modules beside the program");
			keepUserDirectory = userDirectory != null;
			UserDirectory = userDirectory ?? Path.Combine(Path.GetTempPath(), "behind-" + Path.GetRandomFileName());
			Directory.CreateDirectory(UserDirectory);
			foreach (string cache in new[] { "_userSettingsContainer", "_commonSettingsContainer" }) // as in a new process: the settings are read from the user folder
				typeof(TFCSettings).GetField(cache, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", UserDirectory);
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", UserDirectory);
			Syvetix.GSUtils.Logger.StartLogging(Path.Combine(UserDirectory, "Syvetix", "Logs", "xunit.console.log")); // as in a new process: this start's own log
			UseServer(server);
			Exception failed = null;
			var shown = new ManualResetEvent(false);
			ui = new Thread(() =>
			{
				try
				{
					// Mono's WindowsFormsSynchronizationContext posts to the thread that made the process's first control; the
					// program has one UI thread, the tests one per MainForm: here it posts to this one (a GP start's splash
					// learns there that its loading work is done).
					WindowsFormsSynchronizationContext.AutoInstall = false;
					SynchronizationContext.SetSynchronizationContext(new ThisThread());
					MainForm.modCenterCore = null; // as in a new process: LoadComponents keeps the package's modules it already has
					MainForm.modFilingWizard = null;
					Form = new MainForm(args == null || args.Length == 0 ? Package() : args);
					typeof(MainForm).GetField("regInfo", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Form, registration);
					typeof(MainForm).GetField("mf", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, Form); // as Main does
					Form.Shown += delegate { shown.Set(); };
					Application.Run(Form);
				}
				catch (Exception ex) { failed = ex; }
				shown.Set();
			});
			ui.SetApartmentState(ApartmentState.STA);
			ui.IsBackground = true; // a start whose window a test left open doesn't keep the test run from ending
			ui.Start();
			if (!shown.WaitOne(TimeSpan.FromMinutes(1)) || failed != null)
				throw new InvalidOperationException("MainForm did not show", failed);
		}

		/// <summary>Points the program's service clients at the stand-in server (also for tests of screens without MainForm).</summary>
		public static void UseServer(StandInServerFixture server)
		{
			GSClientSecurityCommon.ServiceAddresses.BaseUrl = server.BaseUrl;
			GSC.Messenger.Manager.GSAPIMessenger.BaseUrl = server.BaseUrl + "/GSAPI/";
			typeof(MainForm).GetField("_gsService", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null); // as in a new process: the GS service's client is made for this server
		}

		/// <summary>Runs a handler of MainForm (such as "shortDeadlines_Click") on its UI thread, as a click does.</summary>
		public void Click(string handler)
		{
			MethodInfo method = typeof(MainForm).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
			On(() => method.Invoke(Form, new object[] { null, EventArgs.Empty }));
		}

		/// <summary>Runs code on the UI thread and returns its result.</summary>
		public T On<T>(Func<T> code)
		{
			return (T)Form.Invoke(code);
		}

		public void On(Action code)
		{
			Form.Invoke(code);
		}

		/// <summary>The control of type T that MainForm's right panel shows (the screen a shortcut opened), or null.</summary>
		public T Screen<T>() where T : Control
		{
			return On(() => Form.Controls.Find("panRight", true).Single().Controls.OfType<T>().FirstOrDefault());
		}

		/// <summary>Waits until the condition holds (checked on the UI thread), for at most the given seconds.</summary>
		public bool WaitFor(Func<bool> condition, int seconds)
		{
			DateTime end = DateTime.Now.AddSeconds(seconds);
			while (DateTime.Now < end)
			{
				if (On(condition))
					return true;
				Thread.Sleep(200);
			}
			return false;
		}

		private sealed class ThisThread : SynchronizationContext
		{
			private readonly Control marshal = new Control();

			public ThisThread() { marshal.CreateControl(); }
			public override void Post(SendOrPostCallback d, object state) { marshal.BeginInvoke(d, state); }
			public override void Send(SendOrPostCallback d, object state) { marshal.Invoke(d, state); }
			public override SynchronizationContext CreateCopy() { return this; }
		}

		public void Dispose()
		{
			try
			{
				// As the program's end does: every window of this start (the intro, a dialog left open) goes with it,
				// so that no window outlives the thread whose messages it needs.
				if (Form != null && Form.IsHandleCreated)
					On(() =>
					{
						foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f != Form && !f.InvokeRequired).ToList())
							open.Dispose();
						Form.Close();
					});
			}
			catch (ObjectDisposedException) { }
			// A main window closed in a dialog's message loop (a dialog closed just before may still run its loop) leaves
			// Mono's main loop waiting: the thread had the dialog's context then, and the quit it posts later goes to the
			// closed window. Nothing else reaches that loop, so its thread is ended.
			if (!ui.Join(TimeSpan.FromSeconds(5)))
				ui.Abort();
			try { if (!keepUserDirectory) Directory.Delete(UserDirectory, true); }
			catch (IOException) { }
		}
	}
}
