/*
 * Checks two pieces the classic calendar depends on. A heading's folded state is kept in a
 * Hashtable shared by every heading with the same title, so a heading built again on a new render
 * comes back folded. A HashCollection holds several values under each type and hands them back
 * grouped by type, and the Algorithms helpers can filter those values into any output.
 */
using System.Collections;
using System.Linq;
using Syvetix.CollectionsEx;
using TaxCalendar;
using Xunit;

namespace Syvetix.Tests.Libraries2
{
	/// <summary>The rules the classic calendar rests on: folded headings kept by title, recurrences grouped by type.</summary>
	public class CalendarPartsTests
	{
		[Fact]
		public void AFoldedHeadingComesBackFoldedWithoutAskingToRenderAgain()
		{
			// The table is keyed by heading title, so two headings with the same title share one
			// folded state.
			var shared = new Hashtable();
			var first = new DeadlineHeader("Due this week", shared);
			int changes = 0;
			first.CollapsedChanged += (s, e) => changes++;
			Assert.False(first.Collapsed);

			first.Collapsed = true;
			Assert.Equal(1, changes);
			// Folding stores true under the title and raises CollapsedChanged once.
			Assert.Equal(true, shared["Due this week"]);

			// The calendar renders again: the new heading reads the table, and setting the same value raises nothing.
			var again = new DeadlineHeader("Due this week", shared);
			again.CollapsedChanged += (s, e) => changes++;
			Assert.True(again.Collapsed);
			// Setting the value the heading already holds raises no event, so the count stays at
			// one.
			again.Collapsed = (bool)shared["Due this week"];
			Assert.Equal(1, changes);
			// A title missing from the table reads as not folded.
			Assert.False(new DeadlineHeader("Due later", shared).Collapsed);
		}

		[Fact]
		public void RecurrencesAreGroupedByTypeInTheOrderAdded()
		{
			var recurrences = new HashCollection();
			recurrences.Add("Monthly", "15th");
			recurrences.Add("Quarterly", "last day");
			recurrences.Add("Monthly", "1st");

			Assert.True(recurrences.Contains("Monthly"));
			Assert.False(recurrences.Contains("Weekly"));
			Assert.Equal(new object[] { "15th", "1st" }, recurrences["Monthly"].Cast<object>());
			// A type that was never added gives an empty collection, not an exception.
			Assert.Empty(recurrences["Weekly"]);
			// Monthly's two values come before Quarterly's, even though "last day" was added
			// before "1st", so values are grouped by type, in the order each type was first added.
			Assert.Equal(new object[] { "15th", "1st", "last day" }, recurrences.GetAllValues().Cast<object>());

			var shown = new ArrayList();
			// Only "1st" ends in "st"; "15th" ends in "th". CopyIf passes each matching value to
			// the output iterator, which adds it to the list.
			Algorithms.CopyIf(recurrences.GetAllValues(), new FunctionOutputIterator(new UnaryFunction(o => shown.Add(o))), new UnaryPredicate(o => ((string)o).EndsWith("st")));
			Assert.Equal(new object[] { "1st" }, shown.Cast<object>());
		}
	}
}
