using Syvetix.WizardControl;

namespace Syvetix.Submitter.CommonPages
{
	/// <summary>
	/// Sends a built return. The filer's wizard hands on at its page "ViewFilingInfo" to the first submitter that
	/// supports the return; from there the submitter names each next page and holds the state its pages work on.
	/// </summary>
	public interface ISubmitter
	{
		bool IsSupported(EFileOption efo);

		WizardPage GetNext(string id);

		WizardState GetState();
	}

	/// <summary>What a submitter is asked about a return: its tax type ("94x", "W2", ...).</summary>
	public class EFileOption
	{
		public string TaxType;
	}

	/// <summary>
	/// The common pages alone, for a return that no other submitter supports: NCC, VerifyContactInfo, GenericSubmit
	/// (which sends the built file) and Status.
	/// </summary>
	public class CommonSubmitter : ISubmitter
	{
		private readonly CommonSubmitterWizardState state = new CommonSubmitterWizardState();

		public bool IsSupported(EFileOption efo)
		{
			return true;
		}

		public WizardPage GetNext(string id)
		{
			switch (id)
			{
				case "ViewFilingInfo":
					return state.FilingInfo.FromHistory && state.FilingInfo.EFileID != null ? (WizardPage)new Status() : new NCC();
				case "NCC":
					return new VerifyContactInfo();
				case "VerifyContactInfo":
					return new GenericSubmit();
				case "GenericSubmit":
					return new Status();
				default:
					return null;
			}
		}

		public WizardState GetState()
		{
			return state;
		}
	}
}
