/*
 * Shows the first submission page, which reads the company, the return and its period from the
 * shared CommonSubmitterWizardState so the user can confirm them before Next. Page.AddRows stacks
 * its labels one per row.
 */
using System.Drawing;
using System.Windows.Forms;
using Syvetix.StandAloneFiler;
using Syvetix.WizardControl;

namespace Syvetix.Submitter.CommonPages
{
	/// <summary>The first page of a submission: the company and the return that are about to be sent, to be checked before going on.</summary>
	public class NCC : WizardPage
	{
		private readonly Label labCompany = new Label();
		private readonly Label labReturn = new Label();
		private readonly Label labPeriod = new Label();
		private readonly Label labNote = new Label();

		public NCC()
		{
			Page.AddRows(this, labCompany, labReturn, labPeriod, labNote);
			labNote.Text = "Check that this is the company and the return you mean to send, then choose Next.";
			Name = "NCC";
			StateName = "CommonSubmitterWizardState";
			WizTitle = "Submit Your Return";
			WizDescription = "Check the company and the return";
		}

		public override void WizSetupPage(NavigationDirection nd)
		{
			base.WizSetupPage(nd);
			FilingInfo fi = ((CommonSubmitterWizardState)State).FilingInfo;
			labCompany.Text = "Company: " + ((CommonSubmitterWizardState)State).RegistrationInfo.CompanyName;
			// Jurisdiction and SubType (TaxType when SubType is null) are joined by a space and
			// trimmed, so an empty jurisdiction with "W2" gives "Return: W2".
			labReturn.Text = "Return: " + (fi.JurisdictionAbbr + " " + (fi.SubType ?? fi.TaxType)).Trim();
			labPeriod.Text = string.Format("For the period ending {0:d}", fi.RepDate);
		}
	}

	/// <summary>The common pages' layout: one control a row.</summary>
	internal static class Page
	{
		public static void AddRows(Control page, params Control[] rows)
		{
			int top = 12;
			foreach (Control row in rows)
			{
				row.Location = new Point(16, top);
				row.Width = 460;
				if (row is Label)
					row.Height = 32;
				// Labels are forced to 32 pixels and each row starts 4 below the last, so four
				// labels get tops 12, 48, 84 and 120.
				top += row.Height + 4;
				page.Controls.Add(row);
			}
			// The page size is fixed whatever the row count, and rows at x 16 and 460 wide end at
			// 476, inside the 500 width.
			page.Size = new Size(500, 272);
		}
	}
}
