/*
 * Adds eight fixed rows of federal return and payment deadlines to a table whose columns the
 * caller has already set up.
 */
namespace Syvetix.TalreVia
{
    using System.Data;

    public partial class DeadlineType
    {
        /// <summary>
        /// The federal deadlines every company has, for when the service can't be reached. The columns are those of
        /// LoadDeadlineTable: FileorPay, Title, Jurisdiction, TaxType, IsPrimary, RecurrenceType, Info1, Info2,
        /// RecurrenceDescription.
        /// </summary>
        private static void LoadFromHardCode(DataTable dtDeadlineList)
        {
            // Values go in by position, so each row must keep the column order the summary lists.
            // Rows.Add throws ArgumentException when given more values than the table has columns.
            // IsPrimary is passed as the strings "True" and "False".
            dtDeadlineList.Rows.Add("Return", "Federal Quarterly 941", "US", "941", "True", "Quarterly", "after", "last", "Due the last day of the month after each quarter.");
            // Info2 is null where a rule needs only one value. New Hire Reporting, with its
            // Special recurrence, leaves both Info fields null.
            dtDeadlineList.Rows.Add("Payment", "Federal Withholding", "US", "FIT", "True", "Monthly", "15", null, "Due the 15th of the month after the wages were paid (monthly depositors).");
            dtDeadlineList.Rows.Add("Payment", "Federal Withholding", "US", "FIT", "False", "Weekly", "1", "Wednesday", "Due the Wednesday or Friday after payday (semi-weekly depositors).");
            dtDeadlineList.Rows.Add("Return", "Federal Unemployment", "US", "FUTA", "True", "Annual", "January", "31", "The 940 is due January 31.");
            dtDeadlineList.Rows.Add("Payment", "Federal Unemployment", "US", "FUTA", "True", "Quarterly", "after", "last", "Due the last day of the month after each quarter when the tax owed is over $500.");
            dtDeadlineList.Rows.Add("Return", "Federal Year End W-2", "US", "W2", "True", "Annual", "January", "31", "W-2s are due to employees and the SSA by January 31.");
            dtDeadlineList.Rows.Add("Return", "Federal 1099", "US", "1099", "True", "Annual", "January", "31", "1099-NEC forms are due to recipients and the IRS by January 31.");
            dtDeadlineList.Rows.Add("Return", "New Hire Reporting", "US", "NH", "True", "Special", null, null, "New hires are reported within 20 days of their hire.");
        }
    }
}
