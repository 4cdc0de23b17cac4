using System;

namespace Syvetix.WizardControl
{
	/// <summary>The way the wizard moves when a page is entered or left.</summary>
	public enum NavigationDirection
	{
		Forward,
		Backwards,
		BACKWARD = Backwards
	}

	/// <summary>The buttons of the wizard's button bar.</summary>
	public enum WizardButton
	{
		Back,
		Next,
		Finish,
		Quit
	}

	/// <summary>Which buttons a page shows: Back, Next and Quit, or Back, Finish and Quit on a last page.</summary>
	public enum WizardButtonSets
	{
		StandardButtons,
		StandardButtonsWithFinish
	}

	/// <summary>Raised when the wizard ends: by Quit, by Finish, or by Next when the factory has no further page.</summary>
	public delegate void WizardQuitHandler(object sender, WizardButton lastbutton);

	/// <summary>Raised when a page reports that a return was submitted.</summary>
	public delegate void SubmissionSuccessfulHandler(object sender, string jurisdiction, string type, DateTime reportingBeginDate, DateTime reportingEndDate, string FileOrPay, bool resetEfileWizard);

	/// <summary>
	/// The data a wizard gathers across its pages. Each wizard derives its own state; a page finds
	/// its state by the class name given in its StateName.
	/// </summary>
	[Serializable]
	public class WizardState
	{
		/// <summary>True when this state is of the named class or derives from it.</summary>
		public bool IsNamed(string stateName)
		{
			for (Type t = GetType(); t != null; t = t.BaseType)
			{
				if (t.Name == stateName)
					return true;
			}
			return false;
		}
	}
}
