/*
 * Builds the preset recurrence choices offered for a deadline, chosen by the name of the
 * recurrence type. Each type helper first tries the stored RecurrenceDescription, parsing its
 * Info1 and Info2 strings into recurrence arguments. It falls back to fixed defaults when the
 * description is null or the parsing throws. RecurrenceDescription is that stored form, built from
 * plain values or from a DataRow whose null columns become null fields.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.Data;
using Syvetix.TalreVia.Recurrence_Controls;
using GSC.Messaging.Objects.GSCObjects;


namespace Syvetix.TalreVia
{
	public class RecurrenceCollection
	{
		public static Recurrence[] GetBlankRecurrences(string recurrenceType,DeadlineType dt, RecurrenceDescription defdescription, DeadlineMaster owner)
		{
			// Matching is case-sensitive. Three spellings mean annual, and any unknown type yields
			// an empty array. Special ignores dt and defdescription.
			switch(recurrenceType)
			{
				case "Weekly":
					return GetDefaultWeeklyTypes(dt, defdescription, owner);
				case "Quarterly":
					return GetDefaultQuarterlyTypes(dt, defdescription, owner);
				case "Yearly":
				case "Annual":
				case "Annually":
					return GetDefaultAnnualTypes(dt, defdescription, owner);
				case "Monthly":
					return GetDefaultMonthlyTypes(dt, defdescription, owner);
				case "Special":
					return new Recurrence[] {new Recurrence_Controls.SpecialAfterHireRecurrence(owner, 10)};
				default :
					return new Recurrence[0];
			}
		}
		
		private static Recurrence[] GetDefaultMonthlyTypes(DeadlineType dt, RecurrenceDescription defaultRecurrence, DeadlineMaster owner)
		{
			try
			{
				if (defaultRecurrence != null)
				{
					// Info1 holds the day of the month, such as "15". A non-numeric value throws,
					// and the catch falls through to day 0.
					return new Recurrence[] {new Recurrence_Controls.MonthlyDayOfMonth(int.Parse(defaultRecurrence.Info1), owner)};
				}
			}
			catch(Exception ex)
			{
				ex.ToString();
			}
			
			return new Recurrence[] {new Recurrence_Controls.MonthlyDayOfMonth(0, owner)};
		}

		private static Recurrence[] GetDefaultWeeklyTypes(DeadlineType dt, RecurrenceDescription defaultRecurrence, DeadlineMaster owner)
		{
			try
			{
				if (defaultRecurrence != null)
				{
					// Info1 is the week interval and Info2 a day name such as "Friday". Enum.Parse
					// here is case-sensitive and also accepts a numeric string like "5". The
					// second option always uses an interval of 2.
					int interval = int.Parse(defaultRecurrence.Info1);
					DayOfWeek dow = (DayOfWeek) Enum.Parse(typeof(DayOfWeek), defaultRecurrence.Info2);
					return new Recurrence[] {new Recurrence_Controls.WeeklyDayOfWeek("Every x weeks on a DOW", owner, interval, dow),
												new Recurrence_Controls.WeeklyRecurrence("Every x weeks", owner, 2)};
				}
			}
			catch(Exception ex)
			{
				ex.ToString();
			}
			return new Recurrence[] {new Recurrence_Controls.WeeklyDayOfWeek("Every x weeks on a DOW", owner, 2, DayOfWeek.Friday),
										new Recurrence_Controls.WeeklyRecurrence("Every x weeks", owner, 2)};
		}

		private static Recurrence[] GetDefaultAnnualTypes(DeadlineType dt, RecurrenceDescription defaultRecurrence, DeadlineMaster owner)
		{
			try
			{
				if (defaultRecurrence != null)
				{
					// Info2 is the day and Info1 the month name, such as "28" and "February". The
					// second option is always the last Friday of January.
					int day = int.Parse(defaultRecurrence.Info2);
					return new Recurrence[] {new Recurrence_Controls.AnnualDOY(day, defaultRecurrence.Info1, owner),
												new Recurrence_Controls.AnnualND("Friday", "January", "Last", owner)};
				}
			}
			catch(Exception ex)
			{
				ex.ToString();
			}
			

			// The fallback is chosen by deadline title first, then by tax type. dt must be
			// non-null because this runs outside the try. The 401(k) branch and the final else
			// give the same dates.
			if (dt.title == "Federal Unemployment")
			{
				return new Recurrence[] { new Recurrence_Controls.AnnualDOY(2, "February", owner),
											new Recurrence_Controls.AnnualND("Friday", "January", "Last", owner)};
			}
            else if (dt.title == "State Withholding" || dt.title == "Local Withholding")
			{
				return new Recurrence[] { new Recurrence_Controls.AnnualDOY(28, "February", owner),
											new Recurrence_Controls.AnnualND("Friday", "January", "Last", owner)};
			}
			else if (dt.taxtype == "SSV")
			{
				return new Recurrence[] { new Recurrence_Controls.AnnualDOY(31, "August", owner),
											new Recurrence_Controls.AnnualND("Friday", "January", "Last", owner)};
			}
			else if (dt.title == "Federal Year End W-2")
			{
				return new Recurrence[] { new Recurrence_Controls.AnnualDOY(31, "March", owner),
											new Recurrence_Controls.AnnualND("Friday", "January", "Last", owner)};
			}
			else if (dt.title == "401(k)")
			{
				return new Recurrence[] { new Recurrence_Controls.AnnualDOY(31, "January", owner),
											new Recurrence_Controls.AnnualND("Friday", "January", "Last", owner)};
			}
			else
			{
				return new Recurrence[] { new Recurrence_Controls.AnnualDOY(31, "January", owner),
											new Recurrence_Controls.AnnualND("Friday", "January", "Last", owner)};
			}

		}

		private static Recurrence[] GetDefaultQuarterlyTypes(DeadlineType dt, RecurrenceDescription defaultRecurrence, DeadlineMaster owner)
		{
			try
			{
				if (defaultRecurrence != null)
				{
					int num = -1;
					// "last" in Info2, in any case, becomes 0; any other value must parse as an
					// integer. A null Info1 or Info2 throws, and the defaults are used.
					if (defaultRecurrence.Info2.ToLower() == "last")
					{
						num = 0;
					}
					else
					{
						num = int.Parse(defaultRecurrence.Info2);
					}

					// For Info1 "After" and Info2 "15", the result is (15, 0). Without "after",
					// only an Info2 of "last" is kept, and num is then 0, so that branch matches
					// the defaults. Any other combination clears the description and falls through
					// to the defaults.
					if (defaultRecurrence.Info1.ToLower() == "after")
					{
						return new Recurrence[] {new Recurrence_Controls.QuarterlyDayOfMonthAfter(num, owner),
													new Recurrence_Controls.QuarterlyDayOfQEnd(0, owner)};
					}
					else if (defaultRecurrence.Info2.ToLower() == "last")
					{
						return new Recurrence[] {new Recurrence_Controls.QuarterlyDayOfMonthAfter(0, owner),
													new Recurrence_Controls.QuarterlyDayOfQEnd(num, owner)};
					}
					else
					{
						defaultRecurrence = null;
					}
				}				
			}
			catch(Exception ex)
			{
				ex.ToString();
			}

			return new Recurrence[] {new Recurrence_Controls.QuarterlyDayOfMonthAfter(0, owner),
										new Recurrence_Controls.QuarterlyDayOfQEnd(0, owner)};
		}


	}

	[Serializable]
    public class RecurrenceDescription
	{
		public bool IsPrimary;
		public string RecurrenceType;
		public string Info1;
		public string Info2;

		public RecurrenceDescription(bool IsPrimary, string RecurrenceType, string Info1, string Info2)
		{
			this.Info2 = Info2;
			this.Info1 = Info1;
			this.RecurrenceType = RecurrenceType;
			this.IsPrimary = IsPrimary;
		}

		public RecurrenceDescription(DataRow dr)
		{
			// IsPrimary is false only for DBNull or the exact string "False"; "True", "false" or
			// any other string gives true. The cast requires the column to hold a string.
			this.IsPrimary = (dr["IsPrimary"] == DBNull.Value || "False" == (string)dr["IsPrimary"]) ? false : true;
			this.RecurrenceType = GetSafeString(dr["RecurrenceType"]);
			this.Info1 = GetSafeString(dr["Info1"]);
			this.Info2 = GetSafeString(dr["Info2"]);
		}

		private string GetSafeString(Object o)
		{
			// DBNull becomes null, so missing columns stay null. Any non-string value makes the
			// cast throw.
			if (o == DBNull.Value)
			{
				return null;
			}
			else
			{
				return (string)o;
			}
		}
	}
	
}
