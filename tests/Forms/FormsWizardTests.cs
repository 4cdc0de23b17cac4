using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GSClientSecurityCommon.DMFSecureService;
using Syvetix.Tests.Behind;
using Syvetix.TalreVia;
using Syvetix.TalreVia.FormsWizardPages;
using Syvetix.WizardControl;
using Xunit;

namespace Syvetix.Tests.Forms
{
	/// <summary>"Create Year-End Forms" from MainForm's shortcut, page by page, against the stand-in forms service.</summary>
	[Collection("StandInServer")]
	public class FormsWizardTests
	{
		private readonly StandInServerFixture server;

		public FormsWizardTests(StandInServerFixture server)
		{
			this.server = server;
		}

		internal static T Find<T>(Control parent, string name) where T : Control
		{
			return (T)parent.Controls.Find(name, true).Single();
		}

		[Fact]
		public void W2FormsOfTheExportAreUploadedToANewFormsetAndTheImportFinishes()
		{
			string browserLog = Path.Combine(Path.GetTempPath(), "iexplore-" + Path.GetRandomFileName());
			Environment.SetEnvironmentVariable("IEXPLORE_LOG", browserLog);
			using (var b = new BehindTheCheck(server, BehindTheCheck.Registration(), BehindTheCheck.Package()))
			{
				b.Click("shortForms_Click");
				var wizard = b.On(() => b.Screen<Syvetix.TalreVia.Forms>().Controls.OfType<WizardControl.WizardControl>().Single());
				Button next = b.On(() => Find<Button>(wizard, "bNext"));
				Func<WizardPage> page = () => b.On(() => wizard.CurrentPage);

				// The form type and year: W-2 for the year just ended.
				Assert.IsType<PickTypeYear>(page());
				string year = (DateTime.Today.Year - 1).ToString();
				b.On(() =>
				{
					ComboBox types = Find<ComboBox>(wizard, "cbFormType");
					types.SelectedItem = types.Items.Cast<object>().Single(t => t.ToString() == "W-2");
					Assert.Equal(year, Find<ComboBox>(wizard, "cbYear").SelectedItem);
					next.PerformClick();
				});

				// No formset yet and a fee for the package: a new formset, its fee shown.
				Assert.IsType<StartNew>(page());
				Assert.Contains("$1.50 fee", b.On(() => Find<Label>(wizard, "labCharges").Text));
				Assert.True(b.On(() => Find<RadioButton>(wizard, "radNewFormset").Checked));
				b.On(() => next.PerformClick());

				// The upload of the export, with its W-2 totals.
				Assert.IsType<UploadXML>(page());
				Assert.Equal("3 employees with \r\n$45,000.00 in Wages, tips, other compensation and \r\n$5,400.00 in Federal income tax withheld",
					b.On(() => Find<Label>(wizard, "labTotals").Text));
				Assert.False(b.On(() => next.Enabled));
				b.On(() => Find<Button>(wizard, "bUpload").PerformClick());
				Assert.True(b.On(() => next.Enabled));
				var state = (FormsWizardState)b.On(() => page().State);
				Assert.NotEqual(0, state.importID);
				b.On(() => next.PerformClick());

				// The contacts as they are: Dana Cole administers the forms.
				Assert.IsType<VerifyContacts>(page());
				Assert.True(b.On(() => Find<DataGridView>(wizard, "dataGridView1").Rows.Cast<DataGridViewRow>()
					.Any(r => (string)r.Cells[1].Value == "Dana Cole" && (bool)r.Cells[3].Value)));
				b.On(() => next.PerformClick());

				// The import is running at first; once the service has it finished and five minutes have gone by, the
				// admin link leads to the new formset.
				Assert.IsType<PendingImport>(page());
				Assert.True(b.On(() => Find<Panel>(wizard, "panNotReady").Visible));
				b.On(() =>
				{
					var pending = (PendingImport)wizard.CurrentPage;
					var stopwatch = (Stopwatch)typeof(PendingImport).GetField("stopwatch", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pending);
					FieldInfo elapsed = typeof(Stopwatch).GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
						.First(f => f.FieldType == typeof(long) && f.Name.ToLowerInvariant().Contains("elapsed"));
					elapsed.SetValue(stopwatch, (long)elapsed.GetValue(stopwatch) + 301 * Stopwatch.Frequency);
					typeof(PendingImport).GetMethod("ShowAppropImportPanel", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(pending, new object[] { null, EventArgs.Empty });
				});
				Assert.True(b.On(() => Find<Panel>(wizard, "panReady").Visible));
				Assert.NotEqual(0, state.formsetID);
				b.On(() => typeof(PendingImport).GetMethod("linkADminSignin_LinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
					.Invoke(wizard.CurrentPage, new object[] { null, null }));
				Assert.True(b.WaitFor(() => File.Exists(browserLog) && File.ReadAllText(browserLog).Contains("adminsignin.aspx?Formset=" + state.formsetID), 10));
				// Quit takes the page off the wizard (as Forms' EndWizard does): the page's timer stops polling.
				var timer = b.On(() => (System.Windows.Forms.Timer)typeof(PendingImport).GetField("t", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(wizard.CurrentPage));
				b.On(() => { timer.Start(); wizard.Reset(); });
				Assert.False(b.On(() => timer.Enabled));

				// The service read the compressed upload: the company's new formset holds the export's three employees; the
				// contacts are as they were.
				var dmf = new DMFService();
				WSFormsetInformation formset = dmf.GetFormsetsThatCanAcceptMerge(state.DMFWSKey, int.Parse(year), "W2", 1001).Single();
				Assert.Equal(state.formsetID, formset.FormsetID);
				Assert.Equal("Acme Payroll " + year + " W2 (3 forms)", formset.FormsetName);
				Assert.Equal(new[] { "Dana Cole True", "Sam Ortiz False" }, dmf.GetAllContacts(state.DMFWSKey, 1001).Select(c => c.Name + " " + c.DMFAccess));
			}
			File.Delete(browserLog);
		}
	}
}
