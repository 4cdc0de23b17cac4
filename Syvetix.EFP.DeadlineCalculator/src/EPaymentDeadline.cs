/*
 * Represents one electronic tax payment deadline built from a list of withheld-tax transactions,
 * and renders it as text and HTML for display. Jurisdiction, type, amount and the first and last
 * payment are all read from the transaction list, which its getter keeps sorted by transaction
 * date, so the first element is the earliest. Agency, friendly payment name and voucher name are
 * looked up lazily in Atlas tables on first read, keyed by the first transaction's type and
 * jurisdiction. Due dates are stored in UTC and converted to a chosen time zone for display, and
 * CompareTo orders deadlines by due day, then by reporting period end.
 */
using Atlas;
using Atlas.EFPEDeliveryCommon;
using Syvetix.GSUtils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace Syvetix.EFP.DeadlineCalculator
{
    /// <summary>
    /// Most members read the first transaction, so a deadline needs at least one transaction before
    /// they are used.
    /// </summary>
    [Serializable()]
    public class EPaymentDeadline : IEFPDeadline, IComparable<EPaymentDeadline>
    {
        private string companyName;
        private string friendlyPaymentName;
        private string agencyName;
        /// <summary>
        /// Loads the Atlas fields on first read; if the loaded name is null, the next read looks it
        /// up again.
        /// </summary>
        public string FriendlyPaymentName
        {
            get
            {
                if (friendlyPaymentName == null){
                    this.FillAtlasStuff();
                }
                return friendlyPaymentName;
            }
        }

        /// <summary>
        /// Collects holidays from all transactions in Order, then TransactionDate, order, skipping
        /// any already present by Equals. The list is a field that persists between calls, so
        /// calling again adds only new holidays and returns the same list instance.
        /// </summary>
        public List<EPaymentHoliday> GetHolidays()
        {
            foreach (TaxWithheldTransaction withheldTransaction in this.underlyingTransactions.OrderBy(t => t.Order).ThenBy(t => t.TransactionDate))
            {
                foreach (EPaymentHoliday holiday in withheldTransaction.Holidays)
                {
                    if (!holidays.Contains(holiday))
                        holidays.Add(holiday);
                }
            }
            return holidays;
        }

        private List<EPaymentHoliday> holidays = new List<EPaymentHoliday>();
        public string AgencyName
        {
            get
            {
                if (agencyName == null){
                    this.FillAtlasStuff();
                }
                return agencyName;
            }
        }

        public string FriendlyName
        {
            get
            {
                return FriendlyPaymentName;
            }
        }

        /// <summary>
        /// For example, type Withholding with amounts 100 and 25.50 gives Withholding Liability of
        /// 125.50 in the current culture's currency format, followed by the voucher name in
        /// parentheses when it is non-empty.
        /// </summary>
        public string AmountAndFriendlyName
        {
            get
            {
                return this.Type + " Liability of " + this.AmountDue.ToString("c") + ((this.VoucherName != null && this.VoucherName != "" ) ? " ("+this.VoucherName+")":"");
            }
        }

        /// <summary>
        /// Finds the single Atlas payment row for the first transaction's jurisdiction and type.
        /// SingleOrDefault throws if more than one row matches, and no match raises the exception
        /// below, so any getter that triggers this can throw. The voucher name comes from the first
        /// frequency entry whose frequency equals the first transaction's frequency; with no match
        /// it keeps its previous value.
        /// </summary>
        private void FillAtlasStuff()
        {
            EPayment pmnt = AtlasUtils.AtlasEPaymentInformations.Where(row => row.Jurisdiction == this.FirstUnderlyingPayment.TJ.Jurisdiction && row.Type == this.FirstUnderlyingPayment.TJ.Type).SingleOrDefault();
            if (pmnt == null)
            {
                throw new Exception("Could not find a payment row in Atlas for " + this.FirstUnderlyingPayment.TJ.Jurisdiction + " and type " + this.FirstUnderlyingPayment.TJ.Type + ".");
            }
            else
            {
                friendlyPaymentName = pmnt.FriendlyPaymentName;
                agencyName = pmnt.Agency;
                // A missing frequency table is an error, but a table without this type and
                // jurisdiction is not; the voucher name is simply left as it was.
                if (AtlasUtils.EPay_PaymentFrequencies == null)
                {
                    throw new Exception("Could not find payment frequencies for " + this.FirstUnderlyingPayment.TJ.Jurisdiction + " and type " + this.FirstUnderlyingPayment.TJ.Type + ".");
                }
                if (AtlasUtils.EPay_PaymentFrequencies.ContainsKey(this.FirstUnderlyingPayment.TJ))
                {
                    foreach (EPaymentFrequency pFreq in AtlasUtils.EPay_PaymentFrequencies[this.FirstUnderlyingPayment.TJ])
                    {
                        if (pFreq.Frequency == this.FirstUnderlyingPayment.Frequency)
                        {
                            this.VoucherName = pFreq.VoucherName;
                            break;
                        }
                    }
                }
            }
        }

        private string voucherName;
        /// <summary>
        /// Reading triggers the Atlas lookup while the agency name is still unloaded; a value set
        /// before that first read is overwritten if the lookup finds a matching frequency.
        /// </summary>
        public string VoucherName
        {
            get
            {
                if (agencyName == null){
                    FillAtlasStuff();
                }
                return voucherName;
            }
            set
            {
                this.voucherName = value;
            }
        }

        public string FriendlyLinkType { get; set; }
        /// <summary>
        /// Falls back to Pay Tax while FriendlyLinkType is null; setting this property writes
        /// FriendlyLinkType.
        /// </summary>
        public string LinkNameForDisplay
        {
            get
            {
                if (this.FriendlyLinkType != null)
                    return this.FriendlyLinkType;
                else
                    return "Pay Tax";
            }
            set
            {
                this.FriendlyLinkType = value;
            }
        }
        private int wsID;
        public int WSid
        {
            get
            {
                return wsID;
            }
            set
            {
                wsID = value;
            }
        }

        public string CompanyName
        {
            get
            {
                return companyName;
            }
            set
            {
                companyName = value;
            }
        }

        /// <summary>
        /// Looks up the jurisdiction row on every read, using the first transaction's jurisdiction.
        /// </summary>
        public string JurisdictionAbbreviation
        {
            get
            {
                return Main.GetJurisdictionRowForJurisdictionID(this.TJ.Jurisdiction).Abbreviation;
            }
        }

        public string JurisdictionName
        {
            get
            {
                return Main.GetJurisdictionRowForJurisdictionID(this.TJ.Jurisdiction).Name;
            }
        }

        public string AmountString
        {
            get
            {
                return this.AmountDue.ToString("c");
            }
        }

        public string TypeString
        {
            get
            {
                return TJ.Type.ToString();
            }
        }

        public string BriefDescription
        {
            get
            {
                string longDescription = Main.GetJurisdictionRowForJurisdictionID(this.TJ.Jurisdiction).Name;
                string shortDescription = Main.GetJurisdictionRowForJurisdictionID(this.TJ.Jurisdiction).Abbreviation;
                // Joins the jurisdiction name, the amount and friendly name text, then must be
                // paid by and the display due date.
                return this.JurisdictionName + " " + AmountAndFriendlyName + " must be paid by " + this.DueDateString + ".";
            }
        }

        public string DueDateString
        {
            get
            {
                // desiredTimeZone is set only by the constructors that take a time zone; without
                // one the date is shown in UTC.
                TimeZoneInfo zone = desiredTimeZone ?? TimeZoneInfo.Utc;
                DateTime converted = TimeZoneInfo.ConvertTimeFromUtc(this.DueDateUTC, zone);
                // Payroll from the GSC source shows the date only; other sources add the time and
                // the zone abbreviation, which HTMLFriendlyTitle reads back from the last three
                // characters.
                if (this.PayrollSource == PayrollViewer.PayrollSources.GSCDataSource)
                {
                    return converted.ToShortDateString();
                }
                else
                {
                    return converted.ToShortDateString() + " " + converted.ToShortTimeString() + " " + Main.GetTimeZoneAbreviation(zone);
                }
            }
        }

        /// <summary>
        /// A new TypeJur is built from the first transaction on every read.
        /// </summary>
        public TypeJur TJ
        {
            get
            {
                return new TypeJur(this.Type, this.Jurisdiction);
            }
        }

        public string FullJurTypeString
        {
            get
            {
                return Jurisdiction.ToString() + " " + Type.ToString();
            }
        }

        /// <summary>
        /// Selects the due date format in DueDateString and so what HTMLFriendlyTitle sees.
        /// </summary>
        public PayrollViewer.PayrollSources PayrollSource;

        public string HTMLFriendlyTitle
        {
            get
            {
                string timeZone = String.Empty;

                // Keys on the last three characters of the display date, so a string ending in PST
                // becomes one ending in Pacific Time. An unmatched suffix, including a date-only
                // string, goes to the default, which only changes text containing EST.
                switch (this.DueDateString.Substring(this.DueDateString.Length - 3))
                {
                    case "EST":
                        timeZone = this.DueDateString.Replace("EST", "Eastern Time");
                        break;
                    case "PST":
                        timeZone = this.DueDateString.Replace("PST", "Pacific Time");
                        break;
                    case "MST":
                        timeZone = this.DueDateString.Replace("MST", "Mountain Time");
                        break;
                    case "CST":
                        timeZone = this.DueDateString.Replace("CST", "Central Time");
                        break;
                    case "HST":
                        timeZone = this.DueDateString.Replace("HST", "Hawaiian Time");
                        break;
                    case "AST":
                        timeZone = this.DueDateString.Replace("AST", "Alaskan Time");
                        break;
                    default:
                        timeZone = this.DueDateString.Replace("EST", "Eastern Time");
                        break;
                }

                // US-MS withholding whose first transaction is flagged as a special liability is
                // worded as an estimated payment due by the display date; every other deadline
                // names the latest transaction's date.
                if (this.Type == "Withholding" && this.Jurisdiction == "US-MS" && this.FirstUnderlyingPayment.SpecialLiabilityIndicator)
                    return "You owe " + this.AmountDue.ToString("c") + " by " + timeZone.Replace("201","1") + " as an Estimated Payment";
                else
                    return "You owe " + this.AmountDue.ToString("c") + " for payroll run through " + this.LastUnderlyingPayment.TransactionDate.ToShortDateString().Replace("201", "1") + ".";
            }
        }

        public string HTMLTableExplanation
        {
            get
            {
                // Writes one block per transaction, in Order then TransactionDate order: a spacer
                // row, the subject sentence and usually a detail list.
                StringBuilder sb = new StringBuilder();
                sb.Append("<table >");
                foreach (TaxWithheldTransaction withheldTransaction in this.underlyingTransactions.OrderBy(t => t.Order).ThenBy(t => t.TransactionDate))
                {
                    sb.Append("<tr><td colspan=3>&nbsp;</td></tr>");
                    string whatTheLiabilityIs = " was withheld from ";
                    // The check is case-insensitive; types not containing withholding are
                    // described as accrued instead of withheld.
                    if (!(this.Type.ToLower().Contains("withholding")))
                        whatTheLiabilityIs = " was accrued from ";
                    whatTheLiabilityIs += "taxable wages of " + withheldTransaction.TaxBase.ToString("c") + " on ";
                    string explanationSubject = withheldTransaction.Amount.ToString("c") + whatTheLiabilityIs + withheldTransaction.TransactionDate.ToShortDateString() + " and is due on " + withheldTransaction.DueDate.ToShortDateString();
                    // A non-empty override replaces the whole generated subject sentence.
                    if (!string.IsNullOrEmpty(withheldTransaction.ExplainationSubjectOverride))
                        explanationSubject = withheldTransaction.ExplainationSubjectOverride;
                    sb.Append("<tr><td width=0px></td><td colspan=2>" + explanationSubject + ".</td></tr>");
                    // The detail block is skipped only when all of these hold: jurisdiction US-MS,
                    // type Withholding, not flagged special, SpecialLiabilityInfo non-empty and a
                    // negative amount. For example, a -50 US-MS Withholding transaction with
                    // special info set shows only its subject line.
                    if (withheldTransaction.TJ.Jurisdiction != "US-MS" || withheldTransaction.TJ.Type != "Withholding" || withheldTransaction.SpecialLiabilityIndicator || string.IsNullOrEmpty(withheldTransaction.SpecialLiabilityInfo) || withheldTransaction.Amount >= 0 )
                    {
                        sb.Append("<tr><td width=0px></td><td colspan=2>{0}</td></tr>");
                        sb.Append("<tr><td colspan=3>&nbsp;</td>");
                        if (withheldTransaction.Warning != null)
                            sb.Append("<tr><td width=0px></td><td><font color=Red>" + withheldTransaction.Warning + "</font></td></tr>");
                        sb.Append("<tr><td width=20px></td><td colspan=2>");
                        sb.Append("<ul>");
                        sb.Append("<li>" + withheldTransaction.ExplanationFrequency + "</li>");
                        sb.Append("<li>" + withheldTransaction.ExplanationDueDate + "</li>");
                        // The optional lines appear only when non-empty.
                        if (!string.IsNullOrEmpty(withheldTransaction.ExplanationDueDate2))
                            sb.Append("<li>" + withheldTransaction.ExplanationDueDate2 + "</li>");
                        if (!string.IsNullOrEmpty(withheldTransaction.ExplanationDueDateToSyvetix))
                            sb.Append("<li>" + withheldTransaction.ExplanationDueDateToSyvetix + "</li>");
                        sb.Append("</ul>");
                        sb.Append("</td></tr>");
                    }
                }
                sb.Append("</table>");
                return sb.ToString();
            }
        }

        /// <summary>
        /// Lists transactions in stored order, which the getter keeps by transaction date, each
        /// with its warning, frequency and due date explanations. Unlike the table form, it applies
        /// neither the subject override nor the US-MS condition.
        /// </summary>
        public string HTMLListExplanation
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("<ul><br>");
                foreach (TaxWithheldTransaction withheldTransaction in this.underlyingTransactions)
                {
                    sb.Append("<li>" + withheldTransaction.Amount.ToString("c") + " was accrued from pay on " + withheldTransaction.TransactionDate.ToShortDateString() + " and is due on " + withheldTransaction.DueDate.ToShortDateString() + ".");
                    sb.Append("<table>");
                    if (withheldTransaction.Warning != null)
                        sb.Append("<tr><td width=20px></td><td><font color=Red><i>" + withheldTransaction.Warning + "</i></font></td></tr>");
                    sb.Append("<tr><td width=20px></td><td><i>" + withheldTransaction.ExplanationFrequency + "</i></td></tr>");
                    sb.Append("<tr><td width=20px></td><td><i>" + withheldTransaction.ExplanationDueDate + "</i></td></tr>");
                    sb.Append("</table>");
                }
                sb.Append("</li><br>");
                sb.Append("</ul>");
                return sb.ToString();
            }
        }

        private DateTime dueDateUTC;
        public DateTime DueDateUTC
        {
            get
            {
                return dueDateUTC;
            }
            set
            {
                dueDateUTC = value;
            }
        }

        /// <summary>
        /// Sums the amounts of all transactions, so an empty list gives 0 and negative amounts
        /// reduce the total, for example 100 + 25.50 - 10 = 115.50.
        /// </summary>
        public decimal AmountDue
        {
            get
            {
                decimal amountDue = 0;
                foreach (var val in this.underlyingTransactions)
                {
                    amountDue += val.Amount;
                }
                return amountDue;
            }
        }

        /// <summary>
        /// Only the first transaction is read, so a deadline with no transactions throws here.
        /// </summary>
        public string Jurisdiction
        {
            get
            {
                return this.FirstUnderlyingPayment.TJ.Jurisdiction;
            }
        }

        public string Type
        {
            get
            {
                return this.FirstUnderlyingPayment.TJ.Type;
            }
        }

        private List<TaxWithheldTransaction> _underlyingTransactions;
        /// <summary>
        /// A list assigned through the setter is kept by reference. Sorting uses OrderBy, which is
        /// stable, so transactions with equal dates keep their existing relative order.
        /// </summary>
        public List<TaxWithheldTransaction> underlyingTransactions
        {
            get
            {
                if (_underlyingTransactions != null)
                {
                    // The stored list is reordered in place when out of order, so a list taken
                    // earlier remains the one the deadline holds.
                    List<TaxWithheldTransaction> sorted = _underlyingTransactions.OrderBy(t => t.TransactionDate).ToList();
                    // The list is rewritten only when its order differs, so an already sorted list
                    // is left untouched.
                    if (!sorted.SequenceEqual(_underlyingTransactions))
                    {
                        _underlyingTransactions.Clear();
                        _underlyingTransactions.AddRange(sorted);
                    }
                }
                return _underlyingTransactions;
            }
            set
            {
                _underlyingTransactions = value;
            }
        }

        private TimeZoneInfo desiredTimeZone;

        /// <summary>
        /// Starts with an empty transaction list, so FirstUnderlyingPayment and
        /// LastUnderlyingPayment return null rather than throwing until transactions are added.
        /// </summary>
        public EPaymentDeadline()
        {
            underlyingTransactions = new List<TaxWithheldTransaction>();
        }

        public EPaymentDeadline(TimeZoneInfo desiredTimeZone) : this()
        {
            this.desiredTimeZone = desiredTimeZone;
        }

        public TaxWithheldTransaction FirstUnderlyingPayment
        {
            get
            {
                if (underlyingTransactions.Count == 0)
                    return null;
                else
                    return underlyingTransactions[0];
            }
        }

        public TaxWithheldTransaction LastUnderlyingPayment
        {
            get
            {
                if (underlyingTransactions.Count == 0)
                    return null;
                else
                    return underlyingTransactions[underlyingTransactions.Count - 1];
            }
        }

        /// <summary>
        /// The due date is stored as given and treated as UTC by DueDateString, so callers pass a
        /// UTC value.
        /// </summary>
        public EPaymentDeadline(DateTime DueDate, TimeZoneInfo desiredTimeZone) : this()
        {
            this.DueDateUTC = DueDate;
            this.desiredTimeZone = desiredTimeZone;
        }

        /// <summary>
        /// True as soon as any transaction carries a non-null warning.
        /// </summary>
        public bool HasWarnings
        {
            get
            {
                foreach (TaxWithheldTransaction twt in underlyingTransactions)
                {
                    if (twt.Warning != null)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Compares due dates by calendar day only, then breaks ties by the day of the first
        /// transaction's reporting period end. Of two deadlines due the same day, the one whose
        /// earliest transaction's period ends first sorts first. Needs a non-null other and at
        /// least one transaction on each side, or it throws.
        /// </summary>
        public int CompareTo(EPaymentDeadline other)
        {
            if (other.DueDateUTC.Date > this.DueDateUTC.Date)
                return -1;
            if (other.DueDateUTC.Date < this.DueDateUTC.Date)
                return 1;
            if (other.FirstUnderlyingPayment.ReportingPeriodEndDate.Date > this.FirstUnderlyingPayment.ReportingPeriodEndDate.Date)
                return -1;
            if (other.FirstUnderlyingPayment.ReportingPeriodEndDate.Date < this.FirstUnderlyingPayment.ReportingPeriodEndDate.Date)
                return 1;
            return 0;
        }
    }
}
