/*
 * IComparer for a ListView that orders items by the text of SortColumn. It tries dates, then
 * decimals, then case-insensitive text, and flips the result for descending order.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace Syvetix.TalreVia
{
    /// <summary>Sorts a list view's items by the text of one column, up or down, numbers and dates by value.</summary>
    public class ListViewColumnSorter : IComparer
    {
        public int SortColumn { get; set; }
        public SortOrder Order { get; set; }

        public ListViewColumnSorter()
        {
            SortColumn = 0;
            Order = SortOrder.None;
        }

        /// <summary>
        /// Both texts must parse as the same kind to compare by value. "10" and "9" compare as
        /// numbers, with 10 after 9, but "10" and "abc" fall back to text.
        /// </summary>
        public int Compare(object x, object y)
        {
            // With no order set, every pair counts as equal.
            if (Order == SortOrder.None)
                return 0;
            string a = Text((ListViewItem)x), b = Text((ListViewItem)y);
            int result;
            DateTime da, db;
            decimal na, nb;
            if (DateTime.TryParse(a, out da) && DateTime.TryParse(b, out db))
                result = da.CompareTo(db);
            else if (decimal.TryParse(a, out na) && decimal.TryParse(b, out nb))
                result = na.CompareTo(nb);
            else
                result = string.Compare(a, b, StringComparison.CurrentCultureIgnoreCase);
            return Order == SortOrder.Descending ? -result : result;
        }

        private string Text(ListViewItem item)
        {
            // An item with fewer than SortColumn+1 subitems sorts as empty text.
            return SortColumn < item.SubItems.Count ? item.SubItems[SortColumn].Text : "";
        }
    }
}
