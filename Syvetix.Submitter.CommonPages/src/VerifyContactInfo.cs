/*
 * Lets the user check the contact details in FilingInfo.ContactInfo, which the send passes to the
 * service. The boxes are refilled from the state each time the page is shown. They are written
 * back, trimmed, only when leaving forward with both a name and an e-mail given.
 */
using System.Windows.Forms;
using Syvetix.GSUtils;
using Syvetix.StandAloneFiler;
using Syvetix.WizardControl;

namespace Syvetix.Submitter.CommonPages
{
	/// <summary>The person the service contacts about the submission: a name and an e-mail address the company has on record, and a phone.</summary>
	public class VerifyContactInfo : WizardPage
	{
		private readonly TextBox tbName = new TextBox { Name = "tbName" };
		private readonly TextBox tbEmail = new TextBox { Name = "tbEmail" };
		private readonly TextBox tbPhone = new TextBox { Name = "tbPhone" };

		public VerifyContactInfo()
		{
			Page.AddRows(this, new Label { Text = "Contact name:" }, tbName, new Label { Text = "Contact e-mail (one your company has on record):" }, tbEmail,
				new Label { Text = "Contact phone:" }, tbPhone);
			Name = "VerifyContactInfo";
			StateName = "CommonSubmitterWizardState";
			WizTitle = "Verify Contact Information";
			WizDescription = "Who to contact about this submission";
		}

		public override void WizSetupPage(NavigationDirection nd)
		{
			base.WizSetupPage(nd);
			ContactInfo contact = ((CommonSubmitterWizardState)State).FilingInfo.ContactInfo;
			// Null values show as empty boxes.
			tbName.Text = contact.Name ?? "";
			tbEmail.Text = contact.Email ?? "";
			tbPhone.Text = contact.Phone ?? "";
		}

		public override bool WizLeavingPage(NavigationDirection nd)
		{
			// Going back skips the check and discards any edits.
			if (nd != NavigationDirection.Forward)
				return true;
			// The phone may be blank. A name or an e-mail made only of spaces counts as missing.
			if (tbName.Text.Trim().Length == 0 || tbEmail.Text.Trim().Length == 0)
			{
				VisualUtils.ShowError("Enter the name and the e-mail address of the person to contact about this submission.", "Contact Information");
				return false;
			}
			ContactInfo contact = ((CommonSubmitterWizardState)State).FilingInfo.ContactInfo;
			contact.Name = tbName.Text.Trim();
			contact.Email = tbEmail.Text.Trim();
			contact.Phone = tbPhone.Text.Trim();
			return true;
		}
	}
}
