/*
 * A scrolling flow panel of Ten99TotalsRow controls, ordered by descending Amount, with
 * non-currency totals moved ahead of the others.
 */
using System.Windows.Forms;

namespace Syvetix.TalreVia.Controls
{
    public partial class Ten99TotalsHolder : UserControl
    {
        public Ten99TotalsHolder()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Appends the row, then moves it to the first index whose row has a smaller Amount, or to
        /// the first row position if it is a non-currency total. For example, adding 300 to 500,
        /// 200 ends at index 1, giving 500, 300, 200. Ties stay after equal rows, and a row
        /// compared with itself stays last.
        /// </summary>
        public void AddTotalRow(Ten99TotalsRow totalsRow)
        {
            flowTotals.Controls.Add(totalsRow);

            for(int i = 0; i < flowTotals.Controls.Count; i++)
            {
                Ten99TotalsRow t = flowTotals.Controls[i] as Ten99TotalsRow;

                if(t != null)
                {
                    if(totalsRow.Amount > t.Amount || totalsRow.IsIntTotal)
                    {
                        flowTotals.Controls.SetChildIndex(totalsRow, i);
                        break;
                    }
                }
            }
        }

        public void ClearTotalRows()
        {
            flowTotals.Controls.Clear();
        }
    }
}
