/*
 * Runs a three-page wizard built by FlowFactory inside a real WinForms form and drives it with
 * button clicks. The test pages write their calls into FlowState.Log, and FirstPage reads
 * FlowState.ReadyToLeaveFirst, so the test can check the order of setup, action and leaving calls
 * and whether a page may be left. The factory caches its pages, so navigating back and forth
 * reuses the same page instances.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Syvetix.WizardControl;
using Syvetix.WizardControl.WizardFactories;
using Xunit;

namespace Syvetix.Tests.Libraries2
{
	public class FlowState : WizardState
	{
		/// <summary>
		/// While this is false, FirstPage refuses to be left, and Next keeps the wizard where it
		/// is.
		/// </summary>
		public bool ReadyToLeaveFirst;
		/// <summary>
		/// Records each page callback with its direction, in the order the wizard calls them.
		/// </summary>
		public List<string> Log = new List<string>();
	}

	public class FirstPage : WizardPage
	{
		/// <summary>
		/// The StateName ties the page to the FlowState given to the factory. LastPage sets none
		/// and gets the default state instead, as the test checks.
		/// </summary>
		public FirstPage() { StateName = "FlowState"; }
		public override void WizSetupPage(NavigationDirection nd) { ((FlowState)State).Log.Add("setup First " + nd); }
		public override bool WizLeavingPage(NavigationDirection nd) { return ((FlowState)State).ReadyToLeaveFirst; }
	}

	/// <summary>Keeps Next off until its work is done, as the upload page does.</summary>
	public class UploadPage : WizardPage
	{
		/// <summary>
		/// With NotifyOnBackwards set, WizLeavingPage is also called when Back leaves this page,
		/// which the log shows as "leaving Upload Backwards".
		/// </summary>
		public UploadPage() { StateName = "FlowState"; NotifyOnBackwards = true; }
		/// <summary>
		/// Next stays disabled after setup until something calls WizButtonsEnableNext.
		/// </summary>
		public override void WizSetupPage(NavigationDirection nd) { WizButtonsDisableNext(); ((FlowState)State).Log.Add("setup Upload " + nd); }
		public override void WizPerformPageAction(NavigationDirection nd) { ((FlowState)State).Log.Add("action Upload"); }
		public override bool WizLeavingPage(NavigationDirection nd) { ((FlowState)State).Log.Add("leaving Upload " + nd); return true; }
	}

	public class LastPage : WizardPage
	{
		/// <summary>
		/// Only the last page switches to the button set with Finish, which hides Next.
		/// </summary>
		public override void WizSetupPage(NavigationDirection nd) { DisplayButtons = WizardButtonSets.StandardButtonsWithFinish; }
	}

	public class FlowFactory : MultiStateBaseFactory
	{
		/// <summary>
		/// The first argument is the state for pages without a matching StateName, and the array
		/// holds the named states.
		/// </summary>
		public FlowFactory(WizardState defaultState, FlowState state) : base(defaultState, new WizardState[] { state }) { }
		/// <summary>
		/// GetCachedPage returns the same instance for the same name each time, which the
		/// Assert.Same checks rely on.
		/// </summary>
		public override WizardPage GetFirst() { return GetCachedPage("FirstPage"); }
		public override WizardPage GetNext(string id)
		{
			switch (id)
			{
				case "FirstPage": return GetCachedPage("UploadPage");
				case "UploadPage": return GetCachedPage("LastPage");
				// Any other page, including the last one, has no successor, so null is returned.
				default: return null;
			}
		}
	}

	/// <summary>The wizard control runs a factory's pages: Next / Back / Finish, page states and buttons per page.</summary>
	public class WizardControlTests
	{
		private static Button ButtonOf(Control wizard, string name)
		{
			// Find searches the nested controls. Single throws if the button is missing or appears
			// twice.
			return (Button)wizard.Controls.Find(name, true).Single();
		}

		[Fact]
		public void PagesFollowTheFactoryAndTheButtonsFollowThePages()
		{
			var state = new FlowState();
			var otherState = new WizardState();
			var factory = new FlowFactory(otherState, state);
			var wizard = new WizardControl.WizardControl();
			var ends = new List<WizardButton>();
			wizard.OnWizardQuit += (s, b) => ends.Add(b);
			using (var form = new Form())
			{
				form.Controls.Add(wizard);
				// WinForms reports Visible as false for controls whose parent form is not shown,
				// so the form is shown before any Visible checks.
				form.Show();
				wizard.Init(factory);
				Button back = ButtonOf(wizard, "bBack"), next = ButtonOf(wizard, "bNext"), finish = ButtonOf(wizard, "bFinish");

				WizardPage first = wizard.CurrentPage;
				Assert.IsType<FirstPage>(first);
				Assert.Same(state, first.State);
				Assert.False(back.Enabled);
				Assert.True(next.Visible && next.Enabled);
				Assert.False(finish.Visible);

				// ReadyToLeaveFirst is still false, so the first page refuses to be left and stays
				// current.
				next.PerformClick();
				Assert.Same(first, wizard.CurrentPage);

				state.ReadyToLeaveFirst = true;
				next.PerformClick();
				Assert.IsType<UploadPage>(wizard.CurrentPage);
				Assert.True(back.Enabled);
				Assert.False(next.Enabled);

				back.PerformClick();
				Assert.Same(first, wizard.CurrentPage);
				// Leaving FirstPage writes nothing, and UploadPage's action runs right after its
				// forward setup. Going back calls UploadPage's leaving with Backwards and then
				// sets FirstPage up again with Backwards.
				Assert.Equal(new[] { "setup First Forward", "setup Upload Forward", "action Upload", "leaving Upload Backwards", "setup First Backwards" }, state.Log);

				next.PerformClick();
				WizardPage upload = wizard.CurrentPage;
				Assert.Same(upload, factory.GetNext("FirstPage"));
				// Upload's setup disabled Next again when it was shown the second time, so Next is
				// enabled here by hand.
				upload.WizButtonsEnableNext();
				next.PerformClick();
				Assert.IsType<LastPage>(wizard.CurrentPage);
				Assert.Same(otherState, wizard.CurrentPage.State);
				Assert.True(finish.Visible && finish.Enabled);
				Assert.False(next.Visible);
				// OnWizardQuit has not been raised yet, because only Finish ends the wizard.
				Assert.Empty(ends);

				finish.PerformClick();
				Assert.Equal(WizardButton.Finish, Assert.Single(ends));

				// Reset goes back to the cached first page, so Back is disabled again.
				wizard.Reset();
				Assert.Same(first, wizard.CurrentPage);
				Assert.False(back.Enabled);
			}
		}
	}
}
