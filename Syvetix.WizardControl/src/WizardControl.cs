/*
 * Runs a wizard on an IWizardFactory: Init stores the factory and Reset shows its first page. Next
 * asks the current page whether it may leave, then gets the following page from the factory by the
 * current page's class name and pushes the old page onto a history stack that Back pops. ShowPage
 * attaches each page to this control, loads its saved state from the factory, lets it set itself
 * up and then docks it into the page panel. Quit, Finish and a null next page all raise
 * OnWizardQuit with the button that ended the wizard; the control does not close or hide itself.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Syvetix.GSUtils;
using Syvetix.WizardControl.WizardFactories;

namespace Syvetix.WizardControl
{
	/// <summary>
	/// Hosts a wizard: a top bar with the page's title and description, the page, and the Help,
	/// Back / Next / Finish and Quit buttons. Pages come from a factory; the control keeps the pages it
	/// went through so Back returns to them.
	/// </summary>
	public class WizardControl : UserControl
	{
		private readonly Panel panTop = new Panel();
		private readonly Label lblTitle = new Label();
		private readonly Label lblDescription = new Label();
		private readonly PictureBox picLogo = new PictureBox();
		private readonly Panel panPage = new Panel();
		private readonly Panel panButtons = new Panel();
		private readonly Button bBack = new Button();
		private readonly Button bNext = new Button();
		private readonly Button bFinish = new Button();
		private readonly Button bQuit = new Button();
		private readonly Button bHelp = new Button();

		/// <summary>
		/// Pages left by Next, most recent on top; a page is pushed only when the factory returns a
		/// different, non-null page, so a Next that stays on the same page adds no entry.
		/// </summary>
		private readonly Stack<WizardPage> history = new Stack<WizardPage>();
		private IWizardFactory factory;

		public event WizardQuitHandler OnWizardQuit;
		public event SubmissionSuccessfulHandler OnSubmissionSuccessful;

		public WizardControl()
		{
			panTop.Dock = DockStyle.Top;
			panTop.Height = 60;
			panTop.BackgroundImageLayout = ImageLayout.Tile;
			picLogo.Dock = DockStyle.Right;
			picLogo.Width = 60;
			picLogo.BackColor = Color.Transparent;
			picLogo.BackgroundImageLayout = ImageLayout.Center;
			lblTitle.Location = new Point(12, 8);
			lblTitle.Size = new Size(400, 22);
			lblTitle.BackColor = Color.Transparent;
			lblTitle.Font = new Font(Font.FontFamily, 12F, FontStyle.Bold);
			lblDescription.Location = new Point(24, 32);
			lblDescription.Size = new Size(400, 24);
			lblDescription.BackColor = Color.Transparent;
			lblTitle.Anchor = lblDescription.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			panTop.Controls.AddRange(new Control[] { lblTitle, lblDescription, picLogo });

			panButtons.Dock = DockStyle.Bottom;
			panButtons.Height = 40;
			// The offset is the distance from the panel's right edge to the button's left edge;
			// with 80-wide buttons, Quit at 88 leaves an 8 gap to the edge, Next/Finish at 176 sit
			// 8 left of Quit and Back at 264 sits 8 left of those. Next and Finish share a slot
			// because ShowButtons shows only one.
			AddButton(bQuit, "bQuit", "&Quit", 88, Quit_Click);
			AddButton(bFinish, "bFinish", "&Finish", 176, Finish_Click);
			AddButton(bNext, "bNext", "&Next >", 176, Next_Click);
			AddButton(bBack, "bBack", "< &Back", 264, Back_Click);
			AddButton(bHelp, "bHelp", "&Help", 0, Help_Click);
			bHelp.Location = new Point(8, 8);
			bHelp.Anchor = AnchorStyles.Top | AnchorStyles.Left;

			panPage.Dock = DockStyle.Fill;
			Controls.Add(panPage);
			Controls.Add(panButtons);
			Controls.Add(panTop);
			Name = "WizardControl";
			Size = new Size(500, 372);
			// Starts with Next visible and Finish hidden until a page asks for its own set.
			ShowButtons(WizardButtonSets.StandardButtons);
		}

		private void AddButton(Button button, string name, string text, int right, EventHandler click)
		{
			button.Name = name;
			button.Text = text;
			button.Size = new Size(80, 24);
			button.Location = new Point(panButtons.Width - right, 8);
			button.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			button.Click += click;
			panButtons.Controls.Add(button);
		}

		/// <summary>Where the help pages are: a page's help topic is opened as {HelpUrl}{topic}.html.</summary>
		public static string HelpUrl = "http://www.syvetix.example/TalreViaHelp/";

		/// <summary>The factory the wizard runs on.</summary>
		public IWizardFactory WizardFactory
		{
			get { return factory; }
		}

		/// <summary>The page on screen, or null.</summary>
		public WizardPage CurrentPage { get; private set; }

		/// <summary>True when there is a page to go back to.</summary>
		public bool CanGoBack
		{
			get { return history.Count > 0; }
		}

		/// <summary>Starts the wizard on the factory's first page.</summary>
		public void Init(IWizardFactory factory)
		{
			this.factory = factory;
			Reset();
		}

		/// <summary>Forgets the pages gone through and starts again at the first page.</summary>
		public void Reset()
		{
			history.Clear();
			// Without a factory this only clears the history and leaves the current page on
			// screen.
			if (factory != null)
				ShowPage(factory.GetFirst(), NavigationDirection.Forward);
		}

		public void LookLikeDynamics2013()
		{
			ApplyStyle(Styling.GetDynamics2013Style());
		}

		public void LookLikeCmicRed()
		{
			ApplyStyle(Styling.GetCmicRedStyle());
		}

		private void ApplyStyle(Style style)
		{
			panTop.BackgroundImage = style.TopBarBackgroundImage;
			picLogo.BackgroundImage = style.TopBarLogo;
			lblTitle.ForeColor = style.TopBarTitleColor;
			lblTitle.Font = style.TopBarTitleFont;
			lblDescription.ForeColor = style.TopBarDescColor;
			lblDescription.Font = style.TopBarDescFont;
			panButtons.BackColor = style.ButtonBarColor;
		}

		/// <summary>Tells the host that a page submitted a return.</summary>
		public void SubmissionSuccessful(string jurisdiction, string type, DateTime reportingBeginDate, DateTime reportingEndDate, string fileOrPay, bool resetEfileWizard)
		{
			if (OnSubmissionSuccessful != null)
				OnSubmissionSuccessful(this, jurisdiction, type, reportingBeginDate, reportingEndDate, fileOrPay, resetEfileWizard);
		}

		internal void SetButtonEnabled(WizardButton button, bool enabled)
		{
			// Every value other than Back, Next and Finish maps to Quit, so bHelp can't be enabled
			// or disabled this way.
			ButtonFor(button).Enabled = enabled;
		}

		internal void ShowTitle(WizardPage page)
		{
			lblTitle.Text = page.WizTitle;
			lblDescription.Text = page.WizDescription;
		}

		private Button ButtonFor(WizardButton button)
		{
			switch (button)
			{
				case WizardButton.Back: return bBack;
				case WizardButton.Next: return bNext;
				case WizardButton.Finish: return bFinish;
				default: return bQuit;
			}
		}

		/// <summary>A last page shows Finish where the other pages show Next.</summary>
		private void ShowButtons(WizardButtonSets set)
		{
			bool finish = set == WizardButtonSets.StandardButtonsWithFinish;
			bFinish.Visible = finish;
			bNext.Visible = !finish;
		}

		/// <summary>Shows a page; no page ends the wizard with the button that was pressed.</summary>
		private void ShowPage(WizardPage page, NavigationDirection nd)
		{
			// The factory had no page to give (for instance GetFirst returned null), which ends
			// the wizard as if Next finished it.
			if (page == null)
			{
				EndWizard(WizardButton.Next);
				return;
			}
			// The old page is taken off the panel and its link to this control cleared before the
			// new one is attached.
			if (CurrentPage != null && CurrentPage != page)
			{
				panPage.Controls.Remove(CurrentPage);
				CurrentPage.WizardControl = null;
			}
			CurrentPage = page;
			page.WizardControl = this;
			// Callers change the history before calling ShowPage (Next pushes, Back pops), so
			// Back's state reflects the page now shown.
			bBack.Enabled = CanGoBack;
			bNext.Enabled = bFinish.Enabled = bQuit.Enabled = true;
			// State is loaded and setup runs before the page is added to the panel, so a page
			// shown for the first time is set up off screen.
			page.WizLoadState(factory.GetState(page.StateName));
			page.WizSetupPage(nd);
			// A page may have ended or restarted the wizard while it was set up.
			if (CurrentPage != page)
				return;
			ShowButtons(page.DisplayButtons);
			ShowTitle(page);
			page.Dock = DockStyle.Fill;
			// A page shown again is already in the panel and is not added twice.
			if (!panPage.Controls.Contains(page))
				panPage.Controls.Add(page);
			page.Visible = true;
			page.WizPerformPageAction(nd);
		}

		private void EndWizard(WizardButton lastbutton)
		{
			if (OnWizardQuit != null)
				OnWizardQuit(this, lastbutton);
		}

		private void Next_Click(object sender, EventArgs e)
		{
			WizardPage page = CurrentPage;
			// WizLeavingPage may itself have moved or reset the wizard; then CurrentPage differs
			// and this click must not navigate again.
			if (page == null || !page.WizLeavingPage(NavigationDirection.Forward) || CurrentPage != page)
				return;
			// The successor is looked up by class name only, so two pages of the same class share
			// one successor.
			WizardPage next = factory.GetNext(page.GetType().Name);
			if (next != null && next != page)
				history.Push(page);
			ShowPage(next, NavigationDirection.Forward);
		}

		private void Back_Click(object sender, EventArgs e)
		{
			WizardPage page = CurrentPage;
			if (page == null || history.Count == 0)
				return;
			// Pages without NotifyOnBackwards are left without being asked.
			if (page.NotifyOnBackwards && (!page.WizLeavingPage(NavigationDirection.Backwards) || CurrentPage != page))
				return;
			ShowPage(history.Pop(), NavigationDirection.Backwards);
		}

		private void Finish_Click(object sender, EventArgs e)
		{
			WizardPage page = CurrentPage;
			// With no current page Finish still ends the wizard.
			if (page != null && !page.WizLeavingPage(NavigationDirection.Forward))
				return;
			EndWizard(WizardButton.Finish);
		}

		private void Help_Click(object sender, EventArgs e)
		{
			if (CurrentPage == null)
				return;
			string topic = CurrentPage.WizGetHelp();
			try
			{
				// Help opens in Internet Explorer by name; if that fails the error is only logged
				// and the user sees nothing.
				Process.Start("iexplore", HelpUrl + topic + ".html");
			}
			catch (Exception ex)
			{
				Logger.WriteToLog(ex, "Could not display help page: " + topic);
			}
		}

		private void Quit_Click(object sender, EventArgs e)
		{
			EndWizard(WizardButton.Quit);
		}
	}
}
