using System;

namespace Syvetix.EFP.DeadlineCalculator
{
    /// <summary>
    /// The electronic payment that an agency takes for a type and jurisdiction.
    /// </summary>
    [Serializable()]
    public class EPayment
    {
        public int AtlasEPaymentID;
        public string Type;
        public string Jurisdiction;
        public string FriendlyPaymentName;
        public string Agency;
        /// <summary>The payment goes with the return only in the third month of a quarter.</summary>
        public bool OnlyMarriedOnThirdMonth;
        /// <summary>The payment goes with the return only under this payment frequency (null: any).</summary>
        public string OnlyMarriedWhenPaymentFrequencyIs;
    }

    /// <summary>
    /// A payment frequency that an agency allows for a type and jurisdiction, with the voucher it
    /// uses.
    /// </summary>
    [Serializable()]
    public class EPaymentFrequency
    {
        public string Type;
        public string Jurisdiction;
        public string Frequency;
        public string VoucherName;
    }

    /// <summary>
    /// An electronic return. Type and Jurisdiction are the return's own (such as "Withholding
    /// Annual"); PaymentType is the tax whose payments it reports, and PaymentFrequency the payment
    /// frequency it goes with (null or empty: any).
    /// </summary>
    [Serializable()]
    public class EFiling
    {
        public int AtlasEFilingID;
        public string Type;
        public string Jurisdiction;
        public string PaymentType;
        public string PaymentFrequency;
        public string FriendlyName;
        public string FormName;
    }

    /// <summary>
    /// A day on which the banks are closed, that moves a due date.
    /// </summary>
    [Serializable()]
    public class EPaymentHoliday
    {
        public DateTime Date;
        public string Name;

        public EPaymentHoliday()
        {
        }

        public EPaymentHoliday(DateTime date, string name)
        {
            this.Date = date.Date;
            this.Name = name;
        }

        public override bool Equals(object obj)
        {
            EPaymentHoliday other = obj as EPaymentHoliday;
            return other != null && other.Date == this.Date && other.Name == this.Name;
        }

        public override int GetHashCode()
        {
            return this.Date.GetHashCode() ^ (this.Name ?? "").GetHashCode();
        }

        public override string ToString()
        {
            return this.Name + " (" + this.Date.ToShortDateString() + ")";
        }
    }

    /// <summary>
    /// A jurisdiction: "US-IL" is Illinois, IL.
    /// </summary>
    [Serializable()]
    public class JurisdictionRow
    {
        public string Jurisdiction;
        public string Name;
        public string Abbreviation;
    }

    /// <summary>
    /// A type and jurisdiction that a payroll source supports, with what the agency takes:
    /// "File", "FilePay" or "FilePayReturn" (the payment goes with the return).
    /// </summary>
    [Serializable()]
    public class TypeJurAndMore
    {
        public string Type;
        public string Jurisdiction;
        public string Classification;
    }

    /// <summary>
    /// The liability of one check date.
    /// </summary>
    [Serializable()]
    public class BasicLiability
    {
        public DateTime CheckDate;
        public decimal LiabilityAmount;
        public decimal TaxBase;
    }

    /// <summary>
    /// The liability of a type and jurisdiction over a span of dates.
    /// </summary>
    [Serializable()]
    public class LiabilityTotal
    {
        public decimal Amount;
        public decimal TaxBase;

        public static explicit operator decimal(LiabilityTotal total)
        {
            return total == null ? 0m : total.Amount;
        }
    }
}
