/*
 * Holds a named running total, a decimal amount that AddAmount increases, with a flag for currency
 * display that is true unless stated.
 */
namespace Syvetix.TalreVia.FormsWizardPages
{
    public class Ten99BoxTotal
    {
        private string name;
        private decimal amount;
        public bool DisplayAsCurrency { get; set; }

        public Ten99BoxTotal(string name, decimal amount, bool displayAsCurrency = true)
        {
            this.name = name;
            this.amount = amount;
            this.DisplayAsCurrency = displayAsCurrency;
        }

        public string Name
        {
            // A null name reads back as an empty string.
            get { return name != null ? name : ""; }
        }

        public decimal Amount
        {
            get { return amount; }
        }

        public void AddAmount(decimal amount)
        {
            // A negative argument lowers the total; decimal overflow throws OverflowException.
            this.amount += amount;
        }


    }
}
