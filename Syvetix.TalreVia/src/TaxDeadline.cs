/*
 * Holds one dated tax task, either copied from a DeadlineMaster or set field by field, and defines
 * its identity and order. Two deadlines are equal when their names and calendar days match, and
 * they sort by full due date and time. Quarter derives the calendar quarter from reportingdate.
 */
using System;

namespace Syvetix.TalreVia
{
	[Serializable()]
    public class TaxDeadline : IComparable
	{
        /// <summary>
        /// The due date of this task
        /// </summary>
        public DateTime deadline;

        /// <summary>
        /// The title of the task
        /// </summary>
        public string name;

        /// <summary>
        /// What this task actually does
        /// </summary>
        public string execution;

        /// <summary>
        /// The description of the task
        /// </summary>
        public string desc;

        /// <summary>
        /// The type of filing for this task
        /// </summary>
        public string filepaytype;

        /// <summary>
        /// The type of taxes for this deadline
        /// </summary>
        public string taxtype;

        /// <summary>
        /// The date that you're responsible for reporting on
        /// </summary>
        public DateTime reportingdate;

        /// <summary>
        /// The date this task was completed
        /// </summary>
        public DateTime completeddate;

        /// <summary>
        /// The originating deadline object.
        /// </summary>
        public DeadlineMaster owner;

        /// <summary>
        /// The jurisdiction of this tax deadline
        /// </summary>
        public string jurisdiction;

        /// <summary>
        /// Returns the hash code of the object for comparison purposes
        /// </summary>
        /// <returns>Hash code</returns>
		public override int GetHashCode() 
		{
			// Uses the same inputs as Equals, the name and the short date text, so deadlines equal
			// there also hash equal; a null name contributes 0.
			return (name == null ? 0 : name.GetHashCode()) ^ deadline.ToShortDateString().GetHashCode();
		}

        /// <summary>
        /// Determines if the current tax deadline is equal to the one passed to it
        /// </summary>
        /// <param name="obj">The deadline to compare to</param>
        /// <returns>Whether or not they're equal</returns>
		override public bool Equals(object obj)
		{
			TaxDeadline o1=(TaxDeadline)obj;
			// Time of day and every other field are ignored: two tasks with the same name at 9:00
			// and 17:00 on one day are equal. The date text follows the current culture's short
			// date format.
			return name.Equals(o1.name) && deadline.ToShortDateString().Equals(o1.deadline.ToShortDateString()); 
		}

        /// <summary>
        /// Compares tax deadlines by their due date for sorting
        /// </summary>
        /// <param name="obj">The tax deadline that we're sorting against</param>
        /// <returns>The comparison result of the two due dates</returns>
		public int CompareTo(object obj)
		{
			TaxDeadline c=(TaxDeadline)obj;
			// Unlike Equals, this compares the full DateTime, so two equal deadlines at different
			// hours still order by hour.
			return deadline.CompareTo(c.deadline);
		}

		/// <summary>
		/// Initializes a new instance of the TaxDeadline class.
		/// </summary>
		public TaxDeadline()
		{
		
		}

        /// <summary>
        /// Inits a new tax deadline object with the following parameters.
        /// </summary>
        /// <param name="deadline">What day the task should be complete by</param>
        /// <param name="name">The title of the deadline</param>
        /// <param name="desc">The description of the deadline</param>
        /// <param name="filepaytype">What part of the feature this relates to</param>
        /// <param name="taxtype">The type of taxes for this deadline.</param>
        /// <param name="owner">The deadline master for this deadline</param>
		public TaxDeadline(DateTime deadline, string name, string desc, string filepaytype, string taxtype,String jurisdiction,DeadlineMaster owner)
		{
			this.deadline=deadline;
			this.desc=desc;
			this.name=name;
			this.taxtype=taxtype;
			this.filepaytype=filepaytype;
			// Until a caller sets reportingdate, MinValue makes Quarter return 1.
			this.reportingdate=DateTime.MinValue;
			this.jurisdiction=jurisdiction;
            // The owner reference is kept alongside the copied fields. The two-argument
            // constructor reads owner's members, so there owner must not be null.
            this.owner = owner;
		}

        /// <summary>
        /// Inits a new tax deadline from the owning deadline object
        /// </summary>
        public TaxDeadline(DateTime deadline, DeadlineMaster owner)
            : this(deadline, owner.Title, owner.desc, owner.FilePayType, owner.TaxType, owner.jur, owner)
        {

        }

        /// <summary>
        /// Gets the quarter that the task is due in.
        /// </summary>
        public int Quarter
        {
            get
            {
                // Maps months 1-12 to quarters 1-4 by integer division: May gives (4/3)+1 = 2, and
                // December gives (11/3)+1 = 4.
                return (((this.reportingdate.Month-1) / 3) + 1);
            }
        }
    }
}
