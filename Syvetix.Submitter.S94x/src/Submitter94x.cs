/*
 * Drives the 94-series submitter wizard: IsSupported accepts tax types beginning with "94",
 * GetNext picks the next page from the current page id, and GetState exposes the single state
 * object the pages share.
 */
#region Imports

using System;
using System.IO;
using Syvetix.StandAloneFiler;
using Syvetix.WizardControl;
using Syvetix.Submitter.CommonPages;
using Syvetix.GSUtils;
#endregion

namespace Syvetix.Submitter.S94x
{
	public class Submitter94x : ISubmitter
	{
		private readonly Submitter94xWizardState state = new Submitter94xWizardState();
		public bool IsSupported( EFileOption efo )
		{
			return efo.TaxType != null && efo.TaxType.StartsWith( "94" );
		}

		public WizardPage GetNext( string id )
		{
			switch ( id )
			{
				case "ViewFilingInfo":
					// Only a history entry that already has an e-file id skips ahead to Status.
					if ( state.FilingInfo.FromHistory && state.FilingInfo.EFileID != null )
					{
						return new Status();
					}
					return new NCC();
				case "NCC":
					return new VerifyContactInfo();
				case "VerifyContactInfo":
					// Uses Submit when the output file is missing and GenericSubmit when it
					// exists.
					return !File.Exists( state.FilingInfo.OutputFile ) ? (WizardPage) new Submit() : new GenericSubmit();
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
