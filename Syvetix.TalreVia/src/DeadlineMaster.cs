/*
 * Bundles a DeadlineType with a description, jurisdiction, start date and the Recurrence objects
 * built for it, one of which is marked selected and supplies the TaxDeadline dates. The
 * constructor asks RecurrenceCollection.GetBlankRecurrences for recurrences per stored
 * description, falling back to Annual, Quarterly and Weekly sets when none result. The Title,
 * TaxType and related properties read and write straight through to the wrapped DeadlineType.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using Syvetix.CollectionsEx;
using Syvetix.IntelligentCalendarLogger;
using Syvetix.GSUtils;

using GSClientSecurityCommon.GSSecureService;

namespace Syvetix.TalreVia
{
	
	[Serializable]
	public class DeadlineMaster
	{
		public Recurrence[] rs;
		public string desc;
		public string jur;
		public DateTime startDate;

		private bool enabled;
		public bool Enabled
		{
			get	{return enabled;}
			set	{enabled = value;}
		}

		private DeadlineType dtype;
		public Recurrence selectedRecurrence;

		public string RecurrenceDescription
		{
			get	{return dtype.recurrenceEnglish;}
			set	{dtype.recurrenceEnglish = value;}
		}

		public string FilePayType
		{
			get	{return dtype.filepaytype;}
			set	{dtype.filepaytype = value;}
		}
		public string Title
		{
			get	{return dtype.title;}
			set	{dtype.title = value;}
		}
		public string TaxType
		{
			get
			{
				return dtype.taxtype;
			}
		}

		public TaxDeadline[] GetDeadlineDates()
		{	
			// An empty array, not null, is returned when disabled or with nothing selected, so
			// callers can loop over the result without a check.
			if(selectedRecurrence == null || !enabled)
				return new TaxDeadline[0];

			DateTime aquisitionDate = FigureOutStartDate();
			
			return selectedRecurrence.GetDeadlineDates(startDate);
		}
		private DateTime FigureOutStartDate()
		{
			return startDate;
		}

		public DeadlineMaster(){}

		public DeadlineMaster(DeadlineType dtype, string desc, string jur, DateTime startDate)
		{
			this.desc = desc;
			this.jur = jur;
			this.startDate = startDate;
			this.dtype = dtype;

			enabled = true;

			// With no description given, one is built from the type; a filepaytype starting with
			// "Pay" gives "A reminder to pay your ...", anything else gives "file".
			if(this.desc == null)
			{
				string payOrFile = "file";
				if(dtype.filepaytype.StartsWith("Pay"))
					payOrFile = "pay";
				this.desc = "A reminder to " +payOrFile+ " your " + this.Title + " for " + jur + " agencies.";
			}
			
			// Create the collection out of the stored types
			ArrayList arec = new ArrayList();
			foreach(RecurrenceDescription rd in dtype.recurrenceDescriptions)
				arec.AddRange(RecurrenceCollection.GetBlankRecurrences(rd.RecurrenceType.Trim(), dtype, rd, this));

			// If that fails, create the legacy ones
			if(arec.Count == 0)
			{
				// The fallback adds Annual first, so an Annual recurrence becomes the default
				// selection below.
				arec.AddRange(RecurrenceCollection.GetBlankRecurrences("Annual", dtype, null, this));
				arec.AddRange(RecurrenceCollection.GetBlankRecurrences("Quarterly", dtype, null, this));
				arec.AddRange(RecurrenceCollection.GetBlankRecurrences("Weekly", dtype, null, this));

				dtype.recurrenceEnglish = "The " +GeneralProperties.GlobalThemeInfo.CompanyName+ " Center was unable to determine any specific recurrence logic for this deadline.";
			}
			
			// The first recurrence is the default selection; indexing an empty ArrayList throws,
			// so at least one recurrence must have been produced.
			selectedRecurrence = (Recurrence)arec[0];
			selectedRecurrence.Selected = true;

			// The typed copy in rs holds the same objects, so the Selected flag set above shows
			// there too.
			rs = (Recurrence[])arec.ToArray(typeof(Recurrence));

		}	
		
		public override string ToString()
		{
			return this.Title + " for " + jur + " (" + TaxType + ")";
		}
	}
}
