/*
 * Reporting frequency codes, explicitly numbered from 1 through 6.
 */
namespace Syvetix.TalreVia
{
    public enum ReportingFrequencies
    {
        Weekly = 1,
        PerPayPeriod = 2,
        Quarterly = 3,
        Yearly = 4,
        Never = 5,
        F15DaysAfterLastHire = 6
    }
}
