using System;
using System.Collections.Generic;
using System.Linq;

namespace Syvetix.WizardControl.WizardFactories
{
	/// <summary>Hands the wizard control its pages, one after the other, and the states they work on.</summary>
	public interface IWizardFactory
	{
		/// <summary>The first page of the wizard.</summary>
		WizardPage GetFirst();

		/// <summary>The page that follows the page with the given id (its class name); null ends the wizard.</summary>
		WizardPage GetNext(string id);

		/// <summary>The state that a page with the given StateName works on.</summary>
		WizardState GetState(string stateName);
	}

	/// <summary>
	/// A factory for wizards whose pages work on several states. Pages are made once by id (the
	/// page's class name, looked up in the factory's assembly) and kept, so a page keeps what the
	/// user entered when the wizard comes back to it. A page gets the state whose class (or base
	/// class) is named by its StateName, or the default state.
	/// </summary>
	public abstract class MultiStateBaseFactory : IWizardFactory
	{
		private readonly WizardState defaultState;
		private readonly WizardState[] states;
		private readonly Dictionary<string, WizardPage> pages = new Dictionary<string, WizardPage>();

		protected MultiStateBaseFactory(WizardState defaultState, WizardState[] states)
		{
			this.defaultState = defaultState;
			this.states = states ?? new WizardState[0];
		}

		public abstract WizardPage GetFirst();

		public abstract WizardPage GetNext(string id);

		public virtual WizardState GetState(string stateName)
		{
			if (!string.IsNullOrEmpty(stateName))
			{
				WizardState named = states.FirstOrDefault(s => s != null && s.IsNamed(stateName));
				if (named != null)
					return named;
			}
			return defaultState;
		}

		/// <summary>The page of the given id, made on first use.</summary>
		protected WizardPage GetCachedPage(string id)
		{
			WizardPage page;
			if (pages.TryGetValue(id, out page) && !page.IsDisposed)
				return page;
			Type pageType = GetType().Assembly.GetTypes()
				.FirstOrDefault(t => t.Name == id && typeof(WizardPage).IsAssignableFrom(t) && !t.IsAbstract);
			if (pageType == null)
				throw new ArgumentException("There is no wizard page named " + id + ".", "id");
			page = (WizardPage)Activator.CreateInstance(pageType);
			pages[id] = page;
			return page;
		}
	}
}
