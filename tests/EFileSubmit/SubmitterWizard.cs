using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Syvetix.EFP;
using Syvetix.StandAloneFiler;
using Syvetix.Submitter.CommonPages;
using Syvetix.Tests.Behind;
using Syvetix.Tests.EFPCreate;

namespace Syvetix.Tests.EFileSubmit
{
	/// <summary>
	/// The submitter's pages in a wizard of their own, as the filer's wizard hands them on at "ViewFilingInfo": a filer's
	/// state holding a 941 built by the engine from the test export in a history folder of the test's own. The wizard runs
	/// on a UI thread of its own; the test presses its buttons and answers its message boxes.
	/// </summary>
	public sealed class SubmitterWizard : IDisposable
	{
		private readonly Thread ui;
		private Form form;
		public Syvetix.WizardControl.WizardControl Wizard { get; private set; }
		public SubmitterHandOn HandOn { get; private set; }
		public StandAloneFilerWizardState Filer { get; private set; }
		public readonly List<string> Successful = new List<string>();

		/// <summary>A 941 built from the test export into a new history folder; keepFile false removes the built file.</summary>
		public static StandAloneFilerWizardState Built941(bool keepFile = true)
		{
			string history = Path.Combine(Path.GetTempPath(), "submit-" + Path.GetRandomFileName());
			Directory.CreateDirectory(history);
			string file = Path.Combine(history, "941.xml");
			byte[] friendly;
			if (keepFile)
				File.WriteAllBytes(file, new EFileCreatorText().CreateEFile(EFileCreatorTests.Spec("Fed941_2021.xml"), EFileCreatorTests.Export(), out friendly, false));
			return new StandAloneFilerWizardState
			{
				RegistrationInfo = BehindTheCheck.Registration(), HistoryPath = history, HasBuildResult = true,
				ReportingBeginDate = new DateTime(2024, 1, 1), ReportingEndDate = new DateTime(2024, 3, 31),
				FilingInfo = new FilingInfo { TaxType = "94x", SubType = "941", JurisdictionAbbr = "US", RepDate = new DateTime(2024, 3, 31), OutputFile = file }
			};
		}

		public SubmitterWizard(StandAloneFilerWizardState filer)
		{
			Filer = filer;
			var shown = new ManualResetEvent(false);
			ui = new Thread(() =>
			{
				form = new Form { Size = new System.Drawing.Size(520, 420) };
				Wizard = new Syvetix.WizardControl.WizardControl { Dock = DockStyle.Fill };
				form.Controls.Add(Wizard);
				Wizard.OnSubmissionSuccessful += (s, jur, type, begin, end, fileOrPay, reset) => Successful.Add(jur + "/" + type + "/" + end.ToString("yyyy-MM-dd") + "/" + fileOrPay);
				form.Shown += delegate
				{
					HandOn = new SubmitterHandOn(filer, Wizard);
					Wizard.Init(HandOn);
					shown.Set();
				};
				Application.Run(form);
			});
			ui.SetApartmentState(ApartmentState.STA);
			ui.Start();
			if (!shown.WaitOne(TimeSpan.FromMinutes(1)))
				throw new InvalidOperationException("the wizard did not show");
		}

		public CommonSubmitterWizardState State
		{
			get { return (CommonSubmitterWizardState)HandOn.Submitter.GetState(); }
		}

		public T On<T>(Func<T> code)
		{
			return (T)form.Invoke(code);
		}

		public string Page
		{
			get { return On(() => Wizard.CurrentPage == null ? null : Wizard.CurrentPage.GetType().Name); }
		}

		/// <summary>Presses a button of the wizard (bNext, bFinish, bBack) without waiting for what it starts.</summary>
		public void Press(string button)
		{
			form.BeginInvoke(new Action(() => ((Button)Wizard.Controls.Find(button, true).Single()).PerformClick()));
		}

		public void Type(string textBox, string text)
		{
			On(() => Wizard.CurrentPage.Controls.Find(textBox, true).Single().Text = text);
		}

		/// <summary>Answers the message box of that title with the button ("Yes", "No", "OK"); false when none came.</summary>
		public bool Answer(string title, string button, int seconds = 60)
		{
			return Answer(form, title, button, seconds);
		}

		/// <summary>Answers a message box that the UI thread of the control shows.</summary>
		public static bool Answer(Control ui, string title, string button, int seconds = 60)
		{
			for (DateTime end = DateTime.Now.AddSeconds(seconds); DateTime.Now < end; Thread.Sleep(200))
			{
				bool answered = (bool)ui.Invoke(new Func<bool>(() =>
				{
					Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == title && f != ui);
					Button b = box == null ? null : box.Controls.OfType<Button>().FirstOrDefault(x => x.Text.Replace("&", "") == button);
					if (b != null)
						b.PerformClick();
					return b != null;
				}));
				if (answered)
					return true;
			}
			return false;
		}

		public bool WaitFor(Func<bool> condition, int seconds)
		{
			for (DateTime end = DateTime.Now.AddSeconds(seconds); DateTime.Now < end; Thread.Sleep(200))
				if (On(condition))
					return true;
			return false;
		}

		public void Dispose()
		{
			try { form.Invoke(new Action(() => form.Close())); }
			catch (ObjectDisposedException) { }
			catch (InvalidOperationException) { }
			ui.Join(TimeSpan.FromSeconds(30));
			try { Directory.Delete(Filer.HistoryPath, true); }
			catch (IOException) { }
		}
	}
}
