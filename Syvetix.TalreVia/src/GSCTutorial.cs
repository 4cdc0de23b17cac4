/*
 * Introduction dialog that pages through fixed titles and texts describing the main window's
 * parts. ShowPage is the only place that changes pages: it keeps the index in range and sets the
 * Back and Next buttons to match. Next on the last page closes the form. Whenever the form closes,
 * by any button, the check box's state is stored in TFCSettings.SkipIntro.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Syvetix.GSUtils;
using Syvetix.TalreVia;

namespace Syvetix
{
	/// <summary>The introduction shown on the first starts: what each part of the main window does, page by page.</summary>
	public class GSCTutorial : Form
	{
		/// <summary>
		/// Each row is a title and a text, and a {0} in the text is replaced by the product name.
		/// The row count sets how many pages there are and which page is last.
		/// </summary>
		private static readonly string[,] Pages = {
			{ "Welcome", "The {0} keeps your payroll tax deadlines, builds and submits your e-files and keeps a history of what you filed.  Use the buttons on the left of the main window to move between its parts." },
			{ "Your Upcoming Deadlines", "The calendar lists the returns and payments that are due for your company.  Mark a deadline done when you have filed or paid it." },
			{ "Create E-File Returns", "The e-file wizard reads the data your accounting package exported, builds the return and submits it to the agency." },
			{ "View Filing History", "Every return you build is kept in the filing history, where you can view it again, print it or resubmit it." },
			{ "View Recent Tax Changes", "Recent tax changes lists the changes in tax law that may affect your filings." },
			{ "Create Year-End Forms", "The forms wizard uploads your year-end forms (W-2, 1099 and others) for printing and filing." }
		};

		private int page;
		private Label labTitle, labText;
		private Button bBack, bNext;
		private CheckBox ckSkip;

		public GSCTutorial()
		{
			labTitle = new Label();
			labTitle.Font = new Font(Font.FontFamily, 12F, FontStyle.Bold);
			labTitle.Location = new Point(12, 12);
			labTitle.Size = new Size(396, 24);
			labText = new Label();
			labText.Location = new Point(12, 44);
			labText.Size = new Size(396, 96);
			ckSkip = new CheckBox();
			ckSkip.Text = "Don't show this introduction again";
			ckSkip.Location = new Point(12, 150);
			ckSkip.Size = new Size(240, 20);
			// Starts from the stored setting, so closing without touching the box keeps the
			// setting as it was.
			ckSkip.Checked = TFCSettings.SkipIntro;
			bBack = new Button();
			bBack.Text = "< Back";
			bBack.Location = new Point(171, 180);
			bBack.Click += delegate { ShowPage(page - 1); };
			bNext = new Button();
			bNext.Text = "Next >";
			bNext.Location = new Point(252, 180);
			// On the last page this button reads Finish and closes the form instead of paging.
			bNext.Click += delegate { if (page + 1 < Pages.GetLength(0)) ShowPage(page + 1); else Close(); };
			Button bClose = new Button();
			bClose.Text = "Close";
			bClose.Location = new Point(333, 180);
			bClose.Click += delegate { Close(); };
			Controls.AddRange(new Control[] { labTitle, labText, ckSkip, bBack, bNext, bClose });
			CancelButton = bClose;
			ClientSize = new Size(420, 214);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			Name = "GSCTutorial";
			Text = "Introduction to the " + GeneralProperties.GlobalThemeInfo.ProductName;
			FormClosed += new FormClosedEventHandler(GSCTutorial_FormClosed);
			// ShowPage must run after the labels and buttons exist, since it sets their text and
			// state.
			ShowPage(0);
		}

		private void ShowPage(int index)
		{
			// Clamps the index into range: with six rows, -1 shows page 0 and 6 shows page 5.
			page = Math.Max(0, Math.Min(Pages.GetLength(0) - 1, index));
			labTitle.Text = Pages[page, 0];
			labText.Text = string.Format(Pages[page, 1], GeneralProperties.GlobalThemeInfo.ProductName);
			bBack.Enabled = page > 0;
			// Finish appears only on the last page, matching the test in bNext's click handler.
			bNext.Text = page + 1 < Pages.GetLength(0) ? "Next >" : "Finish";
		}

		/// <summary>
		/// Runs on every close. A failure to save the setting is logged, and the form still closes.
		/// </summary>
		private void GSCTutorial_FormClosed(object sender, FormClosedEventArgs e)
		{
			try
			{
				TFCSettings.SkipIntro = ckSkip.Checked;
			}
			catch (Exception ex)
			{
				Logger.WriteToLog("Unable to save the introduction setting.", ex);
			}
		}
	}
}
