using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using Syvetix.EFP;
using Syvetix.Registration;
using Syvetix.WizardControl;
using Syvetix.WizardControl.WizardFactories;

namespace Syvetix.StandAloneFiler
{
	/// <summary>
	/// The stand-alone filer as the main program and the package plug-ins hold it: it takes the export file (or a
	/// new return's details) and the registration into its wizard state, and reads back what a build left in its
	/// history folder. The wizard's pages are built on its state by StandAloneFilerFactory.
	/// </summary>
	public class StandAloneFiler
	{
		/// <summary>Builds older than this many days are archived from the history (TFCSettings.ArchiveCutOff).</summary>
		public static double ArchiveCutOff;

		private readonly StandAloneFilerWizardState state = new StandAloneFilerWizardState();
		private StandAloneFilerFactory factory;

		public WizardState GetState()
		{
			return state;
		}

		/// <summary>Files from the package's export: the reports chosen (null: all the export holds) for the period given.</summary>
		public void InitFromEFile(string xmlPath, SelectedReports reports, DateTime reportingBeginDate, DateTime reportingEndDate, string companyName, RegistrationInfo ri, bool filingReplacement = false)
		{
			state.XmlPath = xmlPath;
			state.SelectedReports = reports;
			state.ReportingBeginDate = reportingBeginDate;
			state.ReportingEndDate = reportingEndDate;
			state.CompanyName = companyName;
			state.RegistrationInfo = ri;
			state.IsReplacement = filingReplacement;
			state.IsNewBuild = false;
		}

		/// <summary>Builds one return chosen on the calendar (its Atlas e-filing id and agency) from the export.</summary>
		public void InitForNewBuild(string xmlPath, int atlasID, string submissionType, string jurisdiction, string type, string returnName, string agencyName, DateTime dueDate, DateTime reportingBeginDate, DateTime reportingEndDate, string companyName, RegistrationInfo ri)
		{
			InitFromEFile(xmlPath, null, reportingBeginDate, reportingEndDate, companyName, ri);
			state.IsNewBuild = true;
			state.AtlasID = atlasID;
			state.SubmissionType = submissionType;
			state.Jurisdiction = jurisdiction;
			state.Type = type;
			state.ReturnName = returnName;
			state.AgencyName = agencyName;
			state.DueDate = dueDate;
		}

		/// <summary>The factory of the filer's wizard, on this filer's state.</summary>
		public IWizardFactory StandAloneFilerFactory
		{
			get
			{
				if (factory == null)
					factory = new StandAloneFilerFactory(state);
				return factory;
			}
		}

		/// <summary>The filing a build recorded in its history folder (fi.dat), or null when there is none.</summary>
		public static FilingInfo GetSerializedFilingInfo(string historyFolder)
		{
			string path = Path.Combine(historyFolder, "fi.dat");
			if (!File.Exists(path))
				return null;
			using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				return (FilingInfo)new BinaryFormatter().Deserialize(fs);
			}
		}

		/// <summary>Opens the submission wizard on a build that has its build result (a history folder).</summary>
		public static void DisplaySubmissionWizardWithBuildResult(RegistrationInfo ri, string historyPath)
		{
			ShowWizardFor(historyPath, ri, true);
		}

		/// <summary>Opens the submission wizard on a build from its history folder.</summary>
		public static void DisplaySubmissionWizardFrom(string historyPath, RegistrationInfo ri)
		{
			ShowWizardFor(historyPath, ri, false);
		}

		/// <summary>Opens the filer's wizard straight on an export file.</summary>
		public static void ReBuildFromXML(string xmlPath, RegistrationInfo ri)
		{
			StandAloneFiler filer = new StandAloneFiler();
			filer.InitFromEFile(xmlPath, null, DateTime.MinValue, DateTime.MinValue, null, ri);
			Syvetix.StandAloneFiler.StandAloneFilerFactory.ShowWizard(filer.factory = new StandAloneFilerFactory(filer.state));
		}

		private static void ShowWizardFor(string historyPath, RegistrationInfo ri, bool withBuildResult)
		{
			if (!Directory.Exists(historyPath))
				throw new DirectoryNotFoundException("The history folder " + historyPath + " does not exist.");
			StandAloneFilerWizardState state = new StandAloneFilerWizardState();
			state.RegistrationInfo = ri;
			state.HistoryPath = historyPath;
			state.HasBuildResult = withBuildResult;
			state.FilingInfo = GetSerializedFilingInfo(historyPath);
			Syvetix.StandAloneFiler.StandAloneFilerFactory.ShowWizard(new StandAloneFilerFactory(state));
		}
	}

	/// <summary>What the stand-alone filer's wizard works on.</summary>
	[Serializable]
	public class StandAloneFilerWizardState : WizardState
	{
		public string XmlPath;
		public SelectedReports SelectedReports;
		public DateTime ReportingBeginDate;
		public DateTime ReportingEndDate;
		public string CompanyName;
		public RegistrationInfo RegistrationInfo;
		public bool IsReplacement;
		public bool IsNewBuild;
		public int AtlasID;
		public string SubmissionType;
		public string Jurisdiction;
		public string Type;
		public string ReturnName;
		public string AgencyName;
		public DateTime DueDate;
		public string HistoryPath;
		public bool HasBuildResult;
		public FilingInfo FilingInfo;
		/// <summary>The return chosen to build, and what its build found and totalled.</summary>
		public EFileReturn Return;
		[NonSerialized]
		public List<EFPError> Errors;
		[NonSerialized]
		public List<EFPTotal> Totals;
	}

	/// <summary>
	/// The factory of the stand-alone filer's wizard: ChooseFiling (the returns the export holds), BuildEFile (the
	/// engine builds the chosen return) and ViewFilingInfo (the built file, its totals and errors). A calendar's new
	/// build starts at BuildEFile, a build opened from its history folder at ViewFilingInfo. Next on ViewFilingInfo hands
	/// the return on to its submitter (Syvetix.Submitter.CommonPages), whose pages and state follow.
	/// </summary>
	public class StandAloneFilerFactory : MultiStateBaseFactory
	{
		private IWizardFactory submitter;

		public StandAloneFilerFactory(StandAloneFilerWizardState state) : base(state, new WizardState[] { state })
		{
		}

		public override WizardPage GetFirst()
		{
			StandAloneFilerWizardState state = (StandAloneFilerWizardState)GetState(null);
			if (state.HistoryPath != null && state.XmlPath == null)
				return GetCachedPage("ViewFilingInfo");
			return GetCachedPage(state.IsNewBuild ? "BuildEFile" : "ChooseFiling");
		}

		public override WizardPage GetNext(string id)
		{
			switch (id)
			{
				case "ChooseFiling":
					return GetCachedPage("BuildEFile");
				case "BuildEFile":
					return GetCachedPage("ViewFilingInfo");
				case "ViewFilingInfo":
					// The submitters' library takes the built return on: it names the submitter's pages and state from here.
					submitter = (IWizardFactory)Activator.CreateInstance(Type.GetType("Syvetix.Submitter.CommonPages.SubmitterHandOn, Syvetix.Submitter.CommonPages", true), GetState(null), GetCachedPage(id).WizardControl);
					return submitter.GetFirst();
				default:
					return submitter == null ? null : submitter.GetNext(id);
			}
		}

		public override WizardState GetState(string stateName)
		{
			return submitter != null && !string.IsNullOrEmpty(stateName) && stateName != "StandAloneFilerWizardState" ? submitter.GetState(stateName) : base.GetState(stateName);
		}

		internal static void ShowWizard(StandAloneFilerFactory factory)
		{
			using (System.Windows.Forms.Form form = new System.Windows.Forms.Form())
			{
				Syvetix.WizardControl.WizardControl wizard = new Syvetix.WizardControl.WizardControl();
				wizard.Dock = System.Windows.Forms.DockStyle.Fill;
				form.Controls.Add(wizard);
				wizard.OnWizardQuit += delegate { form.Close(); };
				wizard.Init(factory);
				form.ShowDialog();
			}
		}
	}

	/// <summary>The reports the calendar asks the filer to mark, and the period they are reported for.</summary>
	[Serializable]
	public class SelectedReports
	{
		public bool _940;
		public bool _941;
		public bool _1099;
		public bool FederalW2;
		public bool StateW2;
		public bool LocalW2;
		public bool SUTA;
		public bool MonthlySUTA;
		public bool MonthlyLocal;
		public bool NewHireMultiState;
		public bool ReportingAnnual;
		public bool ReportingQuarterly;
		public bool ReportingMonthly;
	}

	/// <summary>A filer that reads the package's database and can hand out its connection string.</summary>
	public interface IFilingWizard5
	{
		string GetSqlConnectionString();
	}

	/// <summary>The filing a build was made for (AtlasEFiling.xml in its history folder).</summary>
	[Serializable]
	public class AtlasEFiling
	{
		public int AtlasEFilingID;
		public string Jurisdiction;
		public string Type;
		public string DefaultFrequency;
		public DateTime ReportingPeriodEndDate;
		public SubmissionType SubmissionType;
	}

	/// <summary>
	/// The filing a build was made for (fi.dat in its history folder), as the filer hands it on to a submitter: the built
	/// e-file, and once it is sent the service's id of the submission and who to contact about it.
	/// </summary>
	[Serializable]
	public class FilingInfo
	{
		public string TaxType;
		public string SubType;
		public string JurisdictionAbbr;
		public DateTime RepDate;
		/// <summary>The built e-file, and whether the build was opened from its history folder.</summary>
		public string OutputFile;
		public bool FromHistory;
		public string EFileID;
		public ContactInfo ContactInfo = new ContactInfo();
		public RegistrationInfo RegistrationInfo;
	}

	/// <summary>Who to contact about a submission.</summary>
	[Serializable]
	public class ContactInfo
	{
		public string Name;
		public string Email;
		public string Phone;
	}
}

namespace Syvetix.StandAloneFiler.HistoryClasses
{
	public static class HistoryUtils
	{
		public enum SubmissionMode
		{
			AUTOMATIC,
			MANUAL,
			Auto = AUTOMATIC,
			Manual = MANUAL
		}
	}

	/// <summary>One submission of a build: its id, who sent it, when and how.</summary>
	[Serializable]
	public class SubmissionInfo
	{
		public string SubmissionID;
		public string UserName;
		public DateTime SubmissionDate;
		public HistoryUtils.SubmissionMode SubmissionMode;
	}

	/// <summary>The submissions of a build, kept in its history folder (EFPSubmissionCollection.xml, the name History reads).</summary>
	[Serializable]
	public class EFPSubmissionCollection
	{
		public const string FileName = "EFPSubmissionCollection.xml";

		public List<SubmissionInfo> Submissions = new List<SubmissionInfo>();

		public SubmissionInfo LastSubmission
		{
			get { return Submissions.OrderBy(s => s.SubmissionDate).LastOrDefault(); }
		}

		public IEnumerable<SubmissionInfo> AllSubmissionsForThisBuild
		{
			get { return Submissions; }
		}

		/// <summary>The submissions kept in the history folder; none when the build was never submitted.</summary>
		public static EFPSubmissionCollection DeserializeEFPSubmissionCollection(string historyPath)
		{
			string path = Path.Combine(historyPath, FileName);
			if (!File.Exists(path))
				return new EFPSubmissionCollection();
			using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				return (EFPSubmissionCollection)new XmlSerializer(typeof(EFPSubmissionCollection)).Deserialize(fs);
			}
		}
	}
}
