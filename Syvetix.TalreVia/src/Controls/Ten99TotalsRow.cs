/*
 * A label pair for one Ten99BoxTotal: the title, and the amount shown either as a whole number or
 * as currency.
 */
using Syvetix.TalreVia.FormsWizardPages;
using System.Windows.Forms;

namespace Syvetix.TalreVia.Controls
{
    public partial class Ten99TotalsRow : UserControl
    {
        Ten99BoxTotal total;
        /// <summary>
        /// Leaves total unset, and Amount, IsIntTotal and both text properties need it.
        /// </summary>
        public Ten99TotalsRow()
        {
            InitializeComponent();
        }

        public Ten99TotalsRow(Ten99BoxTotal total, int width = 0)
        {
            InitializeComponent();

            this.total = total;

            lblTitle.Text = TitleText;
            lblAmount.Text = AmountText;

            // A width of 0 or less keeps the designer width of 197.
            if(width > 0)
            {
                Width = width;
            }
        }

        public decimal Amount { get { return total.Amount; } }
        public bool IsIntTotal { get { return !total.DisplayAsCurrency; } }

        public string AmountText
        {
            get
            {
                if(IsIntTotal)
                {
                    // Needs the amount's text to be a plain whole number so int.Parse accepts it;
                    // 12 shows as "12".
                    return string.Format("{0}", int.Parse(total.Amount.ToString()));
                }

                // Currency with two decimals in the current culture's format.
                return string.Format("{0:C2}", total.Amount);
            }
        }

        public string TitleText
        {
            get
            {
                // A currency total named "7" gives "Total Box 7:"; a non-currency total named
                // "Forms" gives "Total Forms:".
                return string.Format("Total {1}{0}:", total.Name, IsIntTotal ? "" : "Box ");
            }
        }
    }
}
