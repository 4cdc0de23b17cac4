using System;
using Syvetix.Registration;
using Syvetix.StandAloneFiler;
using Syvetix.WizardControl;

namespace Syvetix.Submitter.CommonPages
{
	/// <summary>
	/// What a submitter's pages work on: the return handed on by the filer (FilingInfo; the built e-file is its
	/// OutputFile), the registration, and FilePath, the build's history folder, where the submission is recorded.
	/// OnSubmissionComplete tells the host that the submission ended.
	/// </summary>
	[Serializable]
	public class CommonSubmitterWizardState : WizardState
	{
		public FilingInfo FilingInfo = new FilingInfo();
		public RegistrationInfo RegistrationInfo;
		public string FilePath;

		/// <summary>Raised by OnSubmissionComplete with whether a submission went through.</summary>
		[field: NonSerialized]
		public event Action<bool> SubmissionComplete;

		public void OnSubmissionComplete(bool submitted)
		{
			SubmissionComplete?.Invoke(submitted);
		}
	}
}
