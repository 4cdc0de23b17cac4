using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using Syvetix.EFP.EFPCommon;
using Syvetix.GSUtils;
using Syvetix.StandAloneFiler;
using Syvetix.TalreVia;
using Syvetix.TalreVia.MainPanelControls;
using Syvetix.Tests.Behind;
using Syvetix.Tests.EFPCreate;
using Syvetix.WizardControl;
using XPListview;
using Xunit;
using Wizard = Syvetix.WizardControl.WizardControl;

namespace Syvetix.Tests.EFileBuild
{
	/// <summary>"Create E-File Returns": the stand-alone filer's wizard builds the returns of the package's export and records each build in the history.</summary>
	[Collection("StandInServer")]
	public class EFileBuildTests
	{
		private readonly StandInServerFixture server;

		public EFileBuildTests(StandInServerFixture server)
		{
			this.server = server;
			EFPWebService.Url = server.BaseUrl + "/EFPWebService.svc";
		}

		/// <summary>MainForm on an export (the test export with the year-end additions, one value changed), with a data folder of its own.</summary>
		private BehindTheCheck Start(out string export, string element = null, string id = null, string attribute = null, string value = null)
		{
			export = EFileCreatorTests.ExportFile(element, id, attribute, value);
			GeneralProperties.GSCDataDirectory = null;
			string[] args = BehindTheCheck.Package();
			args[5] = export;
			return new BehindTheCheck(server, BehindTheCheck.Registration(), args);
		}

		private static Wizard WizardOf(BehindTheCheck b)
		{
			return b.On(() => b.Screen<EFile>().Controls.OfType<Wizard>().Single());
		}

		private static void Press(BehindTheCheck b, Wizard wizard, string button)
		{
			b.On(() => ((Button)wizard.Controls.Find(button, true).Single()).PerformClick());
		}

		private static string Text(BehindTheCheck b, Wizard wizard, string control)
		{
			return b.On(() => wizard.CurrentPage.Controls.Find(control, true).Single().Text);
		}

		/// <summary>Chooses the return of the given subtype on ChooseFiling and goes on to the build.</summary>
		private static void Choose(BehindTheCheck b, Wizard wizard, string subType)
		{
			b.On(() =>
			{
				var list = (ListBox)wizard.CurrentPage.Controls.Find("lstReturns", true).Single();
				list.SelectedItem = list.Items.Cast<EFileReturn>().Single(r => r.SubType == subType);
			});
			Press(b, wizard, "bNext");
			Assert.IsType<BuildEFile>(wizard.CurrentPage);
		}

		private static StandAloneFilerWizardState State(Wizard wizard)
		{
			return (StandAloneFilerWizardState)wizard.CurrentPage.State;
		}

		[Fact]
		public void TheShortcutsWizardBuildsThe941AndTheW2OfTheExportAndTheHistoryListsThem()
		{
			string export;
			using (BehindTheCheck b = Start(out export))
			{
				b.Click("shortEFile_Click");
				Wizard wizard = WizardOf(b);
				Assert.IsType<ChooseFiling>(wizard.CurrentPage);

				Choose(b, wizard, "941");
				Assert.Contains("Total 941 Wages: 45000.00", Text(b, wizard, "txtResults"));
				Press(b, wizard, "bNext");
				Assert.IsType<ViewFilingInfo>(wizard.CurrentPage);
				FilingInfo nine41 = State(wizard).FilingInfo;
				string nine41Folder = State(wizard).HistoryPath;
				Assert.Contains("File: 941.xml", Text(b, wizard, "lblInfo"));
				XNamespace efile = "http://www.irs.gov/efile";
				XElement irs941 = XDocument.Load(nine41.OutputFile).Descendants(efile + "IRS941").Single();
				Assert.Equal("45000.00", irs941.Element(efile + "WagesAmt").Value);
				Assert.Equal("12285.00", irs941.Element(efile + "TotalTaxBeforeAdjustmentAmt").Value);
				Press(b, wizard, "bFinish");
				Assert.True(b.WaitFor(() => b.Screen<EFile>() == null, 10));

				b.Click("shortEFile_Click");
				wizard = WizardOf(b);
				Choose(b, wizard, "W2");
				Press(b, wizard, "bNext");
				FilingInfo w2 = State(wizard).FilingInfo;
				string[] lines = File.ReadAllText(w2.OutputFile).Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
				Assert.Equal(new[] { "RA", "RE", "RW", "RW", "RO", "RW", "RT", "RF" }, lines.Select(l => l.Substring(0, 2)));
				Assert.Equal("000000004500000", lines[6].Substring(9, 15));
				Assert.Contains("Federal Wages: 45000.00", Text(b, wizard, "txtResults"));
				Press(b, wizard, "bFinish");

				// Each build has its folder, as the history reads it.
				Assert.Equal(new DateTime(2024, 3, 31), nine41.RepDate);
				Assert.Equal("941", StandAloneFiler.StandAloneFiler.GetSerializedFilingInfo(nine41Folder).SubType);
				Assert.Equal("Withholding", History.DeserializeAtlasEfilingFromHistory(Path.Combine(nine41Folder, "AtlasEFiling.xml")).Type);
				Assert.Equal("US-US 94x--941", Path.GetFileName(nine41Folder));
				Assert.Equal("US-US W2--W2", Path.GetFileName(Path.GetDirectoryName(w2.OutputFile)));

				b.Click("shortHistory_Click");
				Assert.True(b.WaitFor(() => b.Screen<History>() != null, 20));
				string[] listed = b.On(() => b.Screen<History>().Controls.Find("view", true).OfType<XPListView>().Single().Items.Cast<ListViewItem>()
					.Select(i => i.SubItems[1].Text + " " + i.SubItems[3].Text + " " + i.SubItems[5].Text).OrderBy(t => t).ToArray());
				Assert.Equal(new[] { "941 94x US 03/31/2024", "W2 W2 US 03/31/2024" }, listed);
			}
			File.Delete(export);
		}
	}
}
