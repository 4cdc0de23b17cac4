using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

using GSClientSecurityCommon.DMFSecureService;
using Syvetix.GSUtils;

namespace Syvetix.TalreVia
{
	/// <summary>
	/// What the year-end forms wizard gathers: the registration, the form type and year chosen, the formset on the
	/// forms service to create, replace or append to, the import started, and the local FormsLite workspace.
	/// </summary>
	[Serializable]
	public class FormsWizardState : Syvetix.WizardControl.WizardState
	{
		public Syvetix.Registration.RegistrationInfo ri;
		public string year;
		public string formtypeid;
		public string taxtype;
		public string subtype;
		public string DMFWSKey = "<SERVICE_KEY>";
		public string FinalXMLFilename;
		public string formsLiteOption;
		public int formsetID;
		public int formsetToReplace;
		public int formsetToAppend;
		public int importID;
		public int childCompanyID;
		public bool isCensus;
		public bool isDynamics;
		public bool isDynamicsGPorSL;
		public bool showCombineCompaniesOption = true;
		public bool DoPaystubTrial;
		public CompanyInformation[] formsCompanyIDs;
		public ArrayList supportedForms = new ArrayList(new string[] { "W2", "1099" });
		public List<int> contactsWithDMFAccess = new List<int>();
		[NonSerialized]
		public DMFService DMFService = new DMFService();

		public FormsWizardState(Syvetix.Registration.RegistrationInfo ri)
		{
			this.ri = ri;
		}

		/// <summary>The accounting package's name as the forms pages tell it to the user.</summary>
		public string AccountingPackageName
		{
			get
			{
				if (ri == null || ri.AccountingPackage == null)
					return "your accounting package";
				string name = ri.AccountingPackage.Name ?? "";
				if (name.Contains("Great"))
					return "Dynamics GP";
				if (name.Contains("Sol"))
					return "Dynamics SL";
				if (ri.AccountingPackage.ID == 73 || ri.AccountingPackage.ID == 50)
					return "eEmpAct";
				return name.Trim().Length > 0 ? name : "your accounting package";
			}
		}

		/// <summary>The FormsLite workspace (.gsf) of the company for the year and form type chosen.</summary>
		public string GetFormsPath()
		{
			return GetFormsPath(ri == null ? null : ri.TheirID);
		}

		/// <summary>The FormsLite workspace (.gsf) of the given company (its id or name) for the year and form type chosen.</summary>
		public string GetFormsPath(string companyKey)
		{
			string dataDirectory = GeneralProperties.GSCDataDirectory ?? GeneralProperties.TFCUserApplicationDirectory;
			return Path.Combine(dataDirectory, "Forms", year ?? "", FileUtils.GetFileSafeName(formtypeid ?? ""), FileUtils.GetFileSafeName(companyKey ?? "") + ".gsf");
		}

		/// <summary>Keeps the choices made (formsets, import) beside the company's forms workspace.</summary>
		public void SaveState()
		{
			string path = Path.ChangeExtension(GetFormsPath(), ".state.xml");
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			Dictionary<string, string> settings = new Dictionary<string, string>();
			settings["year"] = year;
			settings["formtypeid"] = formtypeid;
			settings["taxtype"] = taxtype;
			settings["subtype"] = subtype;
			settings["formsetID"] = formsetID.ToString();
			settings["formsetToReplace"] = formsetToReplace.ToString();
			settings["formsetToAppend"] = formsetToAppend.ToString();
			settings["importID"] = importID.ToString();
			settings["childCompanyID"] = childCompanyID.ToString();
			GeneralProperties.SaveApplicationSettings(settings, path);
		}
	}
}
