using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Syvetix.TalreVia.Recurrence_Controls
{
	/// <summary>
	/// A recurrence shown as one row of the options panel of its type: the first recurrence of a type renders the
	/// panel, every recurrence of the type adds its row (a radio button and its values) to it. Reading back, the
	/// recurrence whose radio button is checked becomes the selected one.
	/// </summary>
	[Serializable]
	public abstract class RowRecurrence : Recurrence
	{
		[NonSerialized]
		private RadioButton radio;

		protected RowRecurrence(string exactname, string recurrenceType, DeadlineMaster owner) : base(exactname, recurrenceType, owner)
		{
		}

		public override Control RenderRecurrence()
		{
			Panel p = new Panel();
			p.Width = 420;
			p.Height = 0;
			return p;
		}

		public override void InitControl(Control c)
		{
			con = c;
			// The row's controls go straight on the panel, so that the rows' radio buttons choose one of them.
			int y = c.Height;
			radio = new RadioButton();
			radio.Location = new Point(0, y + 4);
			radio.Width = 20;
			radio.Checked = Selected;
			c.Controls.Add(radio);
			int x = 22;
			foreach (Control part in MakeRowParts())
			{
				part.Location = new Point(x, y + (part is Label ? 8 : 4));
				if (part is Label)
					((Label)part).AutoSize = true;
				c.Controls.Add(part);
				x += (part is Label ? part.PreferredSize.Width : part.Width) + 4;
			}
			c.Height += 28;
		}

		public override void GetChangesFromControl()
		{
			if (radio == null)
				return;
			Selected = radio.Checked;
			ReadRowParts();
			// The values are read back: the panel is let go, so the saved reminders hold no control.
			ClearCon();
		}

		/// <summary>The row's labels and inputs, left to right.</summary>
		protected abstract Control[] MakeRowParts();

		/// <summary>Takes the values back from the row's inputs.</summary>
		protected abstract void ReadRowParts();

		/// <summary>The due dates from the start date through a year from today.</summary>
		public override TaxDeadline[] GetDeadlineDates(DateTime startdate)
		{
			ArrayList list = new ArrayList();
			DateTime until = DateTime.Today.AddYears(1);
			if (startdate.AddYears(1) > until)
				until = startdate.AddYears(1);
			foreach (DateTime d in DatesFrom(startdate.Date, until))
				list.Add(new TaxDeadline(d, owner));
			return (TaxDeadline[])list.ToArray(typeof(TaxDeadline));
		}

		/// <summary>The due dates on or after start and before until, in order.</summary>
		protected abstract IEnumerable DatesFrom(DateTime start, DateTime until);

		protected static Label Text(string text)
		{
			Label l = new Label();
			l.Text = text;
			return l;
		}

		protected static NumericUpDown Number(int value, int min, int max)
		{
			NumericUpDown n = new NumericUpDown();
			n.Minimum = min;
			n.Maximum = max;
			n.Value = Math.Max(min, Math.Min(max, value));
			n.Width = 50;
			return n;
		}

		protected static ComboBox Choice(string value, params string[] items)
		{
			ComboBox c = new ComboBox();
			c.DropDownStyle = ComboBoxStyle.DropDownList;
			c.Items.AddRange(items);
			c.SelectedItem = value;
			if (c.SelectedIndex < 0)
				c.SelectedIndex = 0;
			c.Width = 90;
			return c;
		}

		protected static readonly string[] Months = { "January", "February", "March", "April", "May", "June", "July", "August", "September", "October", "November", "December" };
		protected static readonly string[] Days = Enum.GetNames(typeof(DayOfWeek));

		protected static int MonthNumber(string month)
		{
			int i = Array.FindIndex(Months, m => string.Equals(m, month, StringComparison.OrdinalIgnoreCase) || (month != null && month.Length >= 3 && m.StartsWith(month, StringComparison.OrdinalIgnoreCase)));
			if (i < 0)
				throw new ArgumentException("Unknown month: " + month);
			return i + 1;
		}

		/// <summary>The given day of the month; 0 (or past the month's end) is its last day.</summary>
		protected static DateTime DayOfMonth(int year, int month, int day)
		{
			int last = DateTime.DaysInMonth(year, month);
			return new DateTime(year, month, day <= 0 || day > last ? last : day);
		}
	}
}
