using System;
using System.Collections.Generic;

namespace Syvetix.EFP.DeadlineCalculator
{
    /// <summary>
    /// One liability of a type and jurisdiction (the tax of one check date) with the payment
    /// frequency, due date and reporting period that a payment worker works out for it, and the
    /// explanations shown to the user.
    /// </summary>
    [Serializable()]
    public class TaxWithheldTransaction
    {
        public int Order;
        public DateTime TransactionDate;
        public TypeJur TJ;
        public decimal Amount;
        public decimal TaxBase;
        /// <summary>The unpaid liability accumulated through this transaction.</summary>
        public decimal Balance;
        public string Frequency;
        public DateTime DueDate;
        public DateTime ReportingPeriodStartDate;
        public DateTime ReportingPeriodEndDate;
        /// <summary>The holidays that moved the due date.</summary>
        public IEnumerable<EPaymentHoliday> Holidays = new List<EPaymentHoliday>();
        public string ExplanationFrequency;
        public string ExplanationDueDate;
        public string ExplanationDueDate2;
        public string ExplanationDueDateToSyvetix;
        public string ExplainationSubjectOverride;
        public string Warning;
        public bool SpecialLiabilityIndicator;
        public string SpecialLiabilityInfo;

        public TaxWithheldTransaction()
        {
        }

        public TaxWithheldTransaction(TypeJur tj, DateTime transactionDate, decimal amount)
        {
            this.TJ = tj;
            this.TransactionDate = transactionDate;
            this.Amount = amount;
            this.Balance = amount;
        }

        public override string ToString()
        {
            return this.TJ + " " + this.Amount.ToString("c") + " on " + this.TransactionDate.ToShortDateString() + " due " + this.DueDate.ToShortDateString();
        }
    }
}
