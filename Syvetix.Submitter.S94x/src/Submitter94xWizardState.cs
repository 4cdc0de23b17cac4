/*
 * Wizard state for the 94-series submitter: the common submitter state plus one public BNC string
 * field, which GetNext never reads.
 */
#region Imports

using System.Security.Cryptography;
using Syvetix.WizardControl;
using System.Windows.Forms;
using System.Web.UI;

using Syvetix.GSUtils;

using Syvetix.Submitter.CommonPages;


using Syvetix.StandAloneFiler;

#endregion

namespace Syvetix.Submitter.S94x
{
	public class Submitter94xWizardState : CommonSubmitterWizardState
	{
		public string BNC;
	    public Submitter94xWizardState():base()
		{
		}
	}
}
