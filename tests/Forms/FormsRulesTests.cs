using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Syvetix.GSUtils;
using Syvetix.Registration;
using Syvetix.TalreVia;
using Syvetix.TalreVia.Controls;
using Syvetix.TalreVia.FormsWizardPages;
using Syvetix.Tests.Behind;
using Syvetix.Tests.Start;
using Syvetix.WizardControl;
using Xunit;

namespace Syvetix.Tests.Forms
{
	/// <summary>A package's filer that keeps several companies (its forms file is a small XML of its own).</summary>
	public class CompaniesFiler : IFilingWizard4
	{
		public CompanyInformation[] Companies;
		public string CompanyForForms;

		public string ID { get { return "test"; } }
		public string DisplayName { get { return "Test Payroll"; } }
		public string UpdateKey { get { return "TEST"; } }
		public void Init(string[] args) { }
		public bool SupportsPackage(string id) { return id == ID; }
		public void SetRegistration(object ri) { }
		public object GetWizardState() { return null; }
		public object GetNextPageOfPortion(int year, string portion, string currentpage) { return null; }
		public Stream GetFinalXML() { return new MemoryStream(Encoding.UTF8.GetBytes("<Export><Employee /></Export>")); }
		public CompanyInformation[] TheirCompanyIDsForForms { get { return Companies; } }
		public void SetCompanyIDForForms(string theirID) { CompanyForForms = theirID; }
	}

	/// <summary>The rules the forms wizard's pages go by: where the factory leads, the 1099 box totals, what the contacts page refuses.</summary>
	[Collection("StandInServer")]
	public class FormsRulesTests
	{
		public FormsRulesTests(StandInServerFixture server)
		{
			BehindTheCheck.UseServer(server);
		}

		private static FormsWizardState State(int parentCompanyID, string theirID, string year, string formtypeid)
		{
			var ri = new RegistrationInfo
			{
				ParentCompanyID = parentCompanyID, TheirID = theirID, TheirCompanyName = "Bayou Books",
				AccountingPackage = new AccountingPackageInfo { ID = 1, Name = "gssa", Vendor = "Syvetix", Version = "1" }
			};
			return new FormsWizardState(ri) { year = year, formtypeid = formtypeid, taxtype = formtypeid.Split('-')[0] };
		}

		[Fact]
		public void TheFactoryAsksForTheCompanyOnlyAmongSeveralAndOffersToReplaceAFormsetThatIsThere()
		{
			var books = new CompanyInformation { TheirID = "2002", TheirName = "Bayou Books", TheirTaxID = "72-1111111" };
			var cafe = new CompanyInformation { TheirID = "2009", TheirName = "Bayou Cafe", TheirTaxID = "72-2222222" };

			// Several companies: the company is asked for.
			var several = new CompaniesFiler { Companies = new[] { books, cafe } };
			FormsWizardState state = State(1002, "2002", "2025", "W2");
			var factory = new FormsWizardFactory(state, null, null) { filer = several };
			Assert.IsType<PickCompanyID>(factory.GetNext("PickTypeYear"));
			Assert.Same(several.Companies, state.formsCompanyIDs);

			// The company chosen has the year's W-2 formset on the service: work on it online or replace it.
			Assert.IsType<DMFOption>(factory.GetNext("PickCompanyID"));
			Assert.Equal("2002", several.CompanyForForms);
			Assert.Equal(7001, state.formsetID);

			// Another of the several with no formset: no fee page inside the company choice, the filer's forms go to the upload.
			state.ri.TheirID = "2009";
			Assert.IsType<UploadXML>(factory.GetNext("PickCompanyID"));
			Assert.Equal(0, state.formsetID);
			Assert.Equal("<Export><Employee /></Export>", File.ReadAllText(state.FinalXMLFilename));

			// One company with no formset: the new formset and its fee.
			FormsWizardState one = State(1002, "2009", "2025", "W2");
			var oneFactory = new FormsWizardFactory(one, null, null) { filer = new CompaniesFiler { Companies = new[] { cafe } } };
			Assert.IsType<StartNew>(oneFactory.GetNext("PickTypeYear"));
			Assert.Null(one.formsCompanyIDs);

			// No formset, but the company's FormsLite workspace on this computer: viewing it starts FormsLite on it.
			GeneralProperties.GSCDataDirectory = Path.Combine(Path.GetTempPath(), "forms-" + Path.GetRandomFileName());
			FormsWizardState local = State(1002, "2009", "2024", "W2");
			string workspace = local.GetFormsPath("Bayou Books"), formsLiteLog = Path.Combine(GeneralProperties.GSCDataDirectory, "FormsLite.log");
			Directory.CreateDirectory(Path.GetDirectoryName(workspace));
			File.WriteAllText(workspace, "");
			Environment.SetEnvironmentVariable("FORMSLITE_LOG", formsLiteLog);
			var localFactory = new FormsWizardFactory(local, null, null) { filer = new CompaniesFiler { Companies = new[] { cafe } } };
			Assert.IsType<FLOption>(localFactory.GetNext("PickTypeYear"));
			local.formsLiteOption = "View";
			Assert.Null(localFactory.GetNext("FLOption"));
			for (int i = 0; i < 100 && !(File.Exists(formsLiteLog) && File.ReadAllText(formsLiteLog).EndsWith(Environment.NewLine)); i++)
				Thread.Sleep(100);
			Assert.Equal(workspace + " WORK", File.ReadAllText(formsLiteLog).Trim());
			Directory.Delete(GeneralProperties.GSCDataDirectory, true);
		}

		[Fact]
		public void TheControlPanelPackageIsOfferedTheFormsOfTheOtherPackages()
		{
			var core = new Syvetix.GenericIntegration.GenericIntegration();
			core.Init(new[] { "gpold", "False", "1001", "Acme Payroll", "32601", "Export.xml" });

			Assert.Equal(new[] { "W2GU", "W2PR", "1095C", "W2", "1099", "T4", "T4A" }, core.SupportedForms);
		}

		[Fact]
		public void The1099TotalsAddTheChosenFormsSummableBoxesAndCountItsVendors()
		{
			FormsWizardState state = State(1001, "1001", "2025", "1099-MISC");
			state.FinalXMLFilename = Path.Combine(Path.GetDirectoryName(typeof(FormsRulesTests).Assembly.Location), "Forms", "Forms1099.xml");
			using (var form = new Form())
			{
				var page = new UploadXML { State = state, Dock = DockStyle.Fill };
				form.Controls.Add(page);
				form.Show();
				page.WizSetupPage(NavigationDirection.Forward);

				var holder = FormsWizardTests.Find<Ten99TotalsHolder>(page, "ten99TotalsHolder");
				Assert.True(holder.Visible);
				Assert.Equal(new[] { "Total Vendors: 2", "Total Box 1: $25,200.00", "Total Box 2: $1,500.00", "Total Box 3: $650.00" },
					holder.Controls.Find("flowTotals", true).Single().Controls.OfType<Ten99TotalsRow>().Select(r => r.TitleText + " " + r.AmountText));
				Assert.True(FormsWizardTests.Find<Button>(page, "bUpload").Enabled);

				// The same rows hold no 1099-NEC forms: nothing to upload.
				state.formtypeid = "1099-NEC";
				page.WizSetupPage(NavigationDirection.Forward);
				Assert.True(FormsWizardTests.Find<Label>(page, "lblNoData").Visible);
				Assert.False(FormsWizardTests.Find<Button>(page, "bUpload").Enabled);
			}
		}

		/// <summary>Leaves the page forward and closes the message box of that title that it shows; whether it left.</summary>
		private static bool LeaveThroughMessage(WizardPage page, string title)
		{
			bool shown = false;
			var closer = new Thread(() => shown = X11Windows.WaitFor(title, 30, close: true));
			closer.Start();
			bool left = page.WizLeavingPage(NavigationDirection.Forward);
			closer.Join();
			Assert.True(shown, title);
			return left;
		}

		[Fact]
		public void TheContactsPageRefusesToGoOnWithoutAnAuthorizedContactOrAnImport()
		{
			FormsWizardState state = State(1003, "3003", "2025", "W2");
			using (var form = new Form())
			{
				var page = new VerifyContacts { State = state, Dock = DockStyle.Fill };
				form.Controls.Add(page);
				form.Show();
				page.WizSetupPage(NavigationDirection.Forward);
				page.WizPerformPageAction(NavigationDirection.Forward);
				var grid = FormsWizardTests.Find<DataGridView>(page, "dataGridView1");
				Assert.Equal("Lee Park", grid[1, 0].Value);

				Assert.False(LeaveThroughMessage(page, "No Authorized Contact Found"));

				// Authorized, but the forms were not imported: the administrators can't be saved.
				grid[3, 0].Value = true;
				Assert.False(LeaveThroughMessage(page, "Permissions Not Set"));
			}
		}
	}
}
