using System.Windows.Forms;

namespace Syvetix.WizardControl
{
	/// <summary>
	/// One page of a wizard. The host calls WizLoadState and WizSetupPage when it shows the page,
	/// WizPerformPageAction once the page is on screen, and WizLeavingPage before it leaves it
	/// (going back only when NotifyOnBackwards is set).
	/// </summary>
	public class WizardPage : UserControl
	{
		private string wizTitle = "";
		private string wizDescription = "";

		public WizardPage()
		{
			DisplayButtons = WizardButtonSets.StandardButtons;
		}

		/// <summary>The state this page works on, handed in by the host from its factory.</summary>
		public WizardState State { get; set; }

		/// <summary>The class name of the state this page needs.</summary>
		public string StateName { get; set; }

		/// <summary>True when the page wants WizLeavingPage called on Back as well.</summary>
		public bool NotifyOnBackwards { get; set; }

		public WizardButtonSets DisplayButtons { get; set; }

		/// <summary>The wizard control that shows this page; null while it is not shown.</summary>
		public WizardControl WizardControl { get; set; }

		public string WizTitle
		{
			get { return wizTitle; }
			set
			{
				wizTitle = value;
				if (WizardControl != null && WizardControl.CurrentPage == this)
					WizardControl.ShowTitle(this);
			}
		}

		public string WizDescription
		{
			get { return wizDescription; }
			set
			{
				wizDescription = value;
				if (WizardControl != null && WizardControl.CurrentPage == this)
					WizardControl.ShowTitle(this);
			}
		}

		/// <summary>Binds the page to its state.</summary>
		public virtual void WizLoadState(WizardState state)
		{
			State = state;
		}

		/// <summary>Prepares the page each time it is shown, from either direction.</summary>
		public virtual void WizSetupPage(NavigationDirection nd)
		{
			WizardControl?.SetButtonEnabled(WizardButton.Back, WizardControl.CanGoBack);
		}

		/// <summary>The page's work, done once the page is on screen.</summary>
		public virtual void WizPerformPageAction(NavigationDirection nd)
		{
			Refresh();
		}

		/// <summary>Asked before the page is left; false keeps the wizard on this page.</summary>
		public virtual bool WizLeavingPage(NavigationDirection nd)
		{
			return true;
		}

		/// <summary>The help topic of the page.</summary>
		public virtual string WizGetHelp()
		{
			return GetType().Name;
		}

		public void WizButtonsEnableNext() { WizardControl?.SetButtonEnabled(WizardButton.Next, true); }
		public void WizButtonsDisableNext() { WizardControl?.SetButtonEnabled(WizardButton.Next, false); }
		public void WizButtonsEnablePrev() { WizardControl?.SetButtonEnabled(WizardButton.Back, true); }
		public void WizButtonsDisablePrev() { WizardControl?.SetButtonEnabled(WizardButton.Back, false); }
		public void WizButtonsEnableFinish() { WizardControl?.SetButtonEnabled(WizardButton.Finish, true); }
		public void WizButtonsDisableFinish() { WizardControl?.SetButtonEnabled(WizardButton.Finish, false); }
	}
}
