using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Syvetix.StandAloneFiler;
using Syvetix.StandAloneFiler.HistoryClasses;
using Syvetix.WizardControl;
using Syvetix.WizardControl.WizardFactories;

namespace Syvetix.Submitter.CommonPages
{
	/// <summary>
	/// The submitter's part of the filer's wizard, from the filer's page "ViewFilingInfo" on (the filer's factory makes it
	/// there). The first submitter of the libraries Syvetix.Submitter.*.dll beside this one that supports the return, or
	/// else the common pages alone, names the pages; its state gets the built return (with the id it was sent under, for
	/// a build reopened from its history folder), the registration and the build's history folder. A submission that
	/// goes through is told to the wizard, whose host marks it on the calendar.
	/// </summary>
	public class SubmitterHandOn : IWizardFactory
	{
		public ISubmitter Submitter { get; private set; }

		public SubmitterHandOn(StandAloneFilerWizardState filer, WizardControl.WizardControl wizard)
		{
			FilingInfo fi = filer.FilingInfo;
			fi.RegistrationInfo = filer.RegistrationInfo;
			// A build reopened from its history folder was sent as the last submission recorded there, if any.
			if (fi.FromHistory && fi.EFileID == null && filer.HistoryPath != null)
			{
				SubmissionInfo last = EFPSubmissionCollection.DeserializeEFPSubmissionCollection(filer.HistoryPath).LastSubmission;
				fi.EFileID = last == null ? null : last.SubmissionID;
			}
			Submitter = Submitters().First(s => s.IsSupported(new EFileOption { TaxType = fi.TaxType }));
			var state = (CommonSubmitterWizardState)Submitter.GetState();
			state.FilingInfo = fi;
			state.RegistrationInfo = filer.RegistrationInfo;
			state.FilePath = filer.HistoryPath;
			var jurType = new JurType(fi.JurisdictionAbbr, fi.TaxType, fi.SubType);
			state.SubmissionComplete += submitted =>
			{
				if (submitted && wizard != null)
					wizard.SubmissionSuccessful(jurType.AtlasJurisdiction, jurType.AtlasType, filer.ReportingBeginDate, fi.RepDate, "File", false);
			};
		}

		/// <summary>The submitters beside this library, the common pages last.</summary>
		public static IEnumerable<ISubmitter> Submitters()
		{
			string folder = Path.GetDirectoryName(typeof(ISubmitter).Assembly.Location);
			foreach (string file in Directory.GetFiles(folder, "Syvetix.Submitter.*.dll").OrderBy(f => f))
				foreach (Type t in Assembly.Load(AssemblyName.GetAssemblyName(file)).GetTypes())
					if (typeof(ISubmitter).IsAssignableFrom(t) && t.IsClass && !t.IsAbstract && t != typeof(CommonSubmitter))
						yield return (ISubmitter)Activator.CreateInstance(t);
			yield return new CommonSubmitter();
		}

		public WizardPage GetFirst()
		{
			return Submitter.GetNext("ViewFilingInfo");
		}

		public WizardPage GetNext(string id)
		{
			return Submitter.GetNext(id);
		}

		public WizardState GetState(string stateName)
		{
			return Submitter.GetState();
		}
	}
}
