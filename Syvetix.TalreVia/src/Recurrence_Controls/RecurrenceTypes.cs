/*
 * Defines the recurrence rules a deadline row can carry, each a RowRecurrence with its own rule
 * values and edit controls. MakeRowParts builds the row's controls from the stored values and
 * keeps them in fields. ReadRowParts copies the controls back, so it needs MakeRowParts to have
 * run first on the same object. The controls are NonSerialized, so a deserialized rule has none
 * until MakeRowParts runs again, while the rule values survive. DatesFrom lazily yields each due
 * date in ascending order, from start up to but not including until.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;

namespace Syvetix.TalreVia.Recurrence_Controls
{
	/// <summary>Once a year on a day of a month (a day past the month's end is its last day).</summary>
	[Serializable]
	public class AnnualDOY : RowRecurrence
	{
		/// <summary>
		/// Day of the month passed to DayOfMonth; the edit box limits it to 1 to 31, though the
		/// constructor takes any value.
		/// </summary>
		private int day;
		private string month;
		[NonSerialized] private NumericUpDown numDay;
		[NonSerialized] private ComboBox cbMonth;

		public AnnualDOY(int day, string month, DeadlineMaster owner) : base("On a day of the year", "Annual", owner)
		{
			this.day = day;
			// Keeps the Months entry at MonthNumber - 1 rather than the text given, so the stored
			// month is spelled as in the list the month box selects from.
			this.month = Months[MonthNumber(month) - 1];
		}

		protected override Control[] MakeRowParts()
		{
			return new Control[] { Text("Every year on"), cbMonth = Choice(month, Months), numDay = Number(day, 1, 31) };
		}

		protected override void ReadRowParts()
		{
			month = (string)cbMonth.SelectedItem;
			day = (int)numDay.Value;
		}

		protected override IEnumerable DatesFrom(DateTime start, DateTime until)
		{
			// One candidate per calendar year from start's year to until's year, each kept only
			// inside the range: with March 15, start 2023-06-01 and until 2025-01-01, 2023-03-15
			// is before start, 2024-03-15 is yielded, and 2025-03-15 is not below until.
			for (int y = start.Year; y <= until.Year; y++)
			{
				DateTime d = DayOfMonth(y, MonthNumber(month), day);
				if (d >= start && d < until)
					yield return d;
			}
		}
	}

	/// <summary>Once a year on the nth (First ... Fourth, or Last) day of the week of a month.</summary>
	[Serializable]
	public class AnnualND : RowRecurrence
	{
		/// <summary>
		/// A name's index is also the number of whole weeks past the month's first matching
		/// weekday; index 4, Last, is counted back from the month's end instead.
		/// </summary>
		private static readonly string[] Nths = { "First", "Second", "Third", "Fourth", "Last" };
		private string dow;
		private string month;
		private string nth;
		[NonSerialized] private ComboBox cbNth, cbDow, cbMonth;

		public AnnualND(string dow, string month, string nth, DeadlineMaster owner) : base("On a weekday of the year", "Annual", owner)
		{
			this.dow = dow;
			this.month = month;
			this.nth = nth;
		}

		protected override Control[] MakeRowParts()
		{
			return new Control[] { Text("Every year on the"), cbNth = Choice(nth, Nths), cbDow = Choice(dow, Days), Text("of"), cbMonth = Choice(month, Months) };
		}

		protected override void ReadRowParts()
		{
			nth = (string)cbNth.SelectedItem;
			dow = (string)cbDow.SelectedItem;
			month = (string)cbMonth.SelectedItem;
		}

		protected override IEnumerable DatesFrom(DateTime start, DateTime until)
		{
			// Parses the weekday ignoring case; because this is an iterator, a name that is not a
			// DayOfWeek throws only when enumeration begins.
			DayOfWeek wanted = (DayOfWeek)Enum.Parse(typeof(DayOfWeek), dow, true);
			// An nth not found in Nths, compared ignoring case, gives -1 and is treated like Last
			// below.
			int n = Array.FindIndex(Nths, s => string.Equals(s, nth, StringComparison.OrdinalIgnoreCase));
			for (int y = start.Year; y <= until.Year; y++)
			{
				int m = MonthNumber(month);
				DateTime d;
				if (n < 0 || n == 4)
				{
					// Day 0, which the monthly rows' labels call the month's last day, is given to
					// DayOfMonth; the loop then steps back to the last wanted weekday.
					d = DayOfMonth(y, m, 0);
					while (d.DayOfWeek != wanted)
						d = d.AddDays(-1);
				}
				else
				{
					d = new DateTime(y, m, 1);
					while (d.DayOfWeek != wanted)
						d = d.AddDays(1);
					// Adds n whole weeks to the first match, which is never later than the 7th, so
					// Fourth ends by the 28th and stays in the month; for the Third Monday of
					// January 2024, January 1 is a Monday and n = 2 gives January 15.
					d = d.AddDays(7 * n);
				}
				if (d >= start && d < until)
					yield return d;
			}
		}
	}

	/// <summary>Every month on a day of the month (0: its last day).</summary>
	[Serializable]
	public class MonthlyDayOfMonth : RowRecurrence
	{
		private int day;
		[NonSerialized] private NumericUpDown numDay;

		public MonthlyDayOfMonth(int day, DeadlineMaster owner) : base("On a day of the month", "Monthly", owner)
		{
			this.day = day;
		}

		protected override Control[] MakeRowParts()
		{
			// Day 0 is allowed here, unlike AnnualDOY's box, which starts at 1.
			return new Control[] { Text("Every month on day"), numDay = Number(day, 0, 31), Text("(0 is the last day)") };
		}

		protected override void ReadRowParts()
		{
			day = (int)numDay.Value;
		}

		protected override IEnumerable DatesFrom(DateTime start, DateTime until)
		{
			// Walks the first of each month from start's month while that first is before until;
			// with day 15 and start January 20, January 15 is dropped and February 15 is the first
			// date yielded.
			for (DateTime m = new DateTime(start.Year, start.Month, 1); m < until; m = m.AddMonths(1))
			{
				DateTime d = DayOfMonth(m.Year, m.Month, day);
				if (d >= start && d < until)
					yield return d;
			}
		}
	}

	/// <summary>Every quarter on a day (0: the last day) of the month after the quarter ends.</summary>
	[Serializable]
	public class QuarterlyDayOfMonthAfter : RowRecurrence
	{
		private int day;
		[NonSerialized] private NumericUpDown numDay;

		public QuarterlyDayOfMonthAfter(int day, DeadlineMaster owner) : base("On a day of the month after the quarter", "Quarterly", owner)
		{
			this.day = day;
		}

		protected override Control[] MakeRowParts()
		{
			return new Control[] { Text("On day"), numDay = Number(day, 0, 31), Text("of the month after each quarter (0 is the last day)") };
		}

		protected override void ReadRowParts()
		{
			day = (int)numDay.Value;
		}

		protected override IEnumerable DatesFrom(DateTime start, DateTime until)
		{
			// Starts one quarter before January 1 of start's year so the October quarter of the
			// year before yields its date in January; with start 2024-01-01 the first candidate
			// lies in January 2024, the next in April.
			for (DateTime q = new DateTime(start.Year, 1, 1).AddMonths(-3); q < until; q = q.AddMonths(3))
			{
				DateTime after = q.AddMonths(3);
				DateTime d = DayOfMonth(after.Year, after.Month, day);
				if (d >= start && d < until)
					yield return d;
			}
		}
	}

	/// <summary>Every quarter on a day (0: the last day) of the quarter's last month.</summary>
	[Serializable]
	public class QuarterlyDayOfQEnd : RowRecurrence
	{
		private int day;
		[NonSerialized] private NumericUpDown numDay;

		public QuarterlyDayOfQEnd(int day, DeadlineMaster owner) : base("On a day of the quarter's last month", "Quarterly", owner)
		{
			this.day = day;
		}

		protected override Control[] MakeRowParts()
		{
			return new Control[] { Text("On day"), numDay = Number(day, 0, 31), Text("of the last month of each quarter (0 is the last day)") };
		}

		protected override void ReadRowParts()
		{
			day = (int)numDay.Value;
		}

		protected override IEnumerable DatesFrom(DateTime start, DateTime until)
		{
			for (DateTime q = new DateTime(start.Year, 1, 1); q < until; q = q.AddMonths(3))
			{
				// Quarters start in January, April, July and October, so two months on gives
				// March, June, September and December.
				DateTime last = q.AddMonths(2);
				DateTime d = DayOfMonth(last.Year, last.Month, day);
				if (d >= start && d < until)
					yield return d;
			}
		}
	}

	/// <summary>Every given number of weeks on a day of the week, from the first such day on or after the start.</summary>
	[Serializable]
	public class WeeklyDayOfWeek : RowRecurrence
	{
		private int interval;
		private DayOfWeek dow;
		[NonSerialized] private NumericUpDown numWeeks;
		[NonSerialized] private ComboBox cbDow;

		public WeeklyDayOfWeek(string exactname, DeadlineMaster owner, int interval, DayOfWeek dow) : base(exactname, "Weekly", owner)
		{
			this.interval = interval;
			this.dow = dow;
		}

		protected override Control[] MakeRowParts()
		{
			return new Control[] { Text("Every"), numWeeks = Number(interval, 1, 52), Text("weeks on"), cbDow = Choice(dow.ToString(), Days) };
		}

		protected override void ReadRowParts()
		{
			interval = (int)numWeeks.Value;
			// Parses case-sensitively, unlike AnnualND, so the chosen entry of Days has to spell a
			// DayOfWeek name exactly.
			dow = (DayOfWeek)Enum.Parse(typeof(DayOfWeek), (string)cbDow.SelectedItem);
		}

		protected override IEnumerable DatesFrom(DateTime start, DateTime until)
		{
			// Steps a day at a time to the first wanted weekday on or after start, keeping start's
			// time of day; with start Wednesday 2024-01-03, Friday and 2 weeks, the dates are
			// January 5, January 19, February 2 and so on.
			DateTime d = start;
			while (d.DayOfWeek != dow)
				d = d.AddDays(1);
			// Math.Max keeps the step at least 7 days, so an interval of 0 or less still moves
			// toward until instead of looping forever.
			for (; d < until; d = d.AddDays(7 * Math.Max(1, interval)))
				yield return d;
		}
	}

	/// <summary>Every given number of weeks from the start date.</summary>
	[Serializable]
	public class WeeklyRecurrence : RowRecurrence
	{
		private int interval;
		[NonSerialized] private NumericUpDown numWeeks;

		public WeeklyRecurrence(string exactname, DeadlineMaster owner, int interval) : base(exactname, "Weekly", owner)
		{
			this.interval = interval;
		}

		protected override Control[] MakeRowParts()
		{
			return new Control[] { Text("Every"), numWeeks = Number(interval, 1, 52), Text("weeks from the start date") };
		}

		protected override void ReadRowParts()
		{
			interval = (int)numWeeks.Value;
		}

		protected override IEnumerable DatesFrom(DateTime start, DateTime until)
		{
			// The start date itself is the first date yielded, then one every interval weeks, with
			// the same Math.Max guard against an interval below 1.
			for (DateTime d = start; d < until; d = d.AddDays(7 * Math.Max(1, interval)))
				yield return d;
		}
	}

	/// <summary>
	/// A given number of days after each hire (new-hire reporting). The hires come from the package's core
	/// (its GetFirstHireAfter, one hire after another); a core that reports none gives no dates.
	/// </summary>
	[Serializable]
	public class SpecialAfterHireRecurrence : RowRecurrence
	{
		private int days;
		[NonSerialized] private NumericUpDown numDays;

		public SpecialAfterHireRecurrence(DeadlineMaster owner, int days) : base("Days after each hire", "Special", owner)
		{
			this.days = days;
		}

		protected override Control[] MakeRowParts()
		{
			return new Control[] { Numbered(), Text("days after each new hire") };
		}

		/// <summary>
		/// Keeps the new box in numDays, which ReadRowParts reads back.
		/// </summary>
		private Control Numbered()
		{
			return numDays = Number(days, 0, 365);
		}

		protected override void ReadRowParts()
		{
			days = (int)numDays.Value;
		}

		protected override IEnumerable DatesFrom(DateTime start, DateTime until)
		{
			object core = MainForm.modCenterCore;
			// Looks up, by reflection, a public GetFirstHireAfter taking one DateTime on the
			// core's runtime type; with no core or no such method the sequence is empty.
			MethodInfo firstHireAfter = core == null ? null : core.GetType().GetMethod("GetFirstHireAfter", new Type[] { typeof(DateTime) });
			if (firstHireAfter == null)
				yield break;
			// Asks for hires from days before start, so every hire whose due date lands on or
			// after start is reached; with 15 days and start 2023-03-01 the cutoff is 2023-02-14,
			// and a hire on 2023-02-20 is due 2023-03-07.
			DateTime cutoff = start.AddDays(-days);
			while (true)
			{
				// The result is cast to DateTime, so the method has to return one.
				DateTime hire = (DateTime)firstHireAfter.Invoke(core, new object[] { cutoff });
				// Stops when none is reported, when a hire is not after the cutoff, which would
				// repeat the same query forever, or when its due date reaches until; each hire is
				// later than the one before, so no later hire could still fall in range.
				if (hire == DateTime.MinValue || hire <= cutoff || hire.AddDays(days) >= until)
					yield break;
				if (hire.AddDays(days) >= start)
					yield return hire.AddDays(days);
				// The next call asks for the first hire after this one.
				cutoff = hire;
			}
		}
	}
}
