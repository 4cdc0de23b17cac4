/*
 * Abstract base for one way a deadline can recur: subclasses supply an editing Control, read edits
 * back from it, and turn a start date into TaxDeadline dates. The base only holds the owning
 * DeadlineMaster, the display name, the type string and the selected flag.
 */
using System;
using System.Windows.Forms;

using Syvetix.GSUtils;

namespace Syvetix.TalreVia
{
	[Serializable]
	public abstract class Recurrence
	{
		/// <summary>
		/// Holds the subclass's control state; ClearCon nulls it.
		/// </summary>
		protected object con;
		protected DeadlineMaster owner;

		private bool selected;

		public bool Selected
		{
			get	{return selected;}
			set	{selected = value;}
		}

		private string exactname;
		public string ExactName
		{
			get	{return exactname;}
			set	{exactname = value;}
		}

		private string recurrencetype;
		public string RecurrenceType
		{
			get	{return recurrencetype;}
			set	{recurrencetype = value;}
		}

		public abstract void GetChangesFromControl(); 
		public abstract Control RenderRecurrence(); 
		public abstract void InitControl(Control c);
		public abstract TaxDeadline[] GetDeadlineDates(DateTime startdate);

		public void ClearCon()
		{
			con = null;
		}

		/// <summary>
		/// The exact name is what lists and combo boxes show for a recurrence.
		/// </summary>
		public override string ToString()
		{
			return ExactName;
		}

		public Recurrence(string exactname, string recurrenceType, DeadlineMaster owner)
		{
			this.ExactName = exactname;
			this.recurrencetype = recurrenceType;
			this.owner = owner;
		}
		public Recurrence(){}	
	}
}
