using System;
using System.Collections.Generic;
using System.Linq;
using Syvetix.EFP.DeadlineCalculator.PayrollViewer;
using Syvetix.GSUtils;

namespace Syvetix.EFP.DeadlineCalculator
{
    /// <summary>
    /// The calculator's entry points: the tracking records of a company, the agencies' data for a
    /// tax, and the recalculation of every tracked payment and return deadline.
    /// </summary>
    public static class Main
    {
        internal static readonly DateTime BeginningOfTime = new DateTime(1900, 1, 1);
        internal static readonly DateTime EndOfTime = new DateTime(2999, 12, 31);

        #region Agencies' data

        /// <summary>The jurisdiction's row; one made from the id ("US-IL": IL) when the data has none.</summary>
        public static JurisdictionRow GetJurisdictionRowForJurisdictionID(string jur)
        {
            JurisdictionRow row = AtlasUtils.Jurisdictions.FirstOrDefault(j => j.Jurisdiction == jur);
            if (row != null)
                return row;
            return new JurisdictionRow() { Jurisdiction = jur, Name = jur, Abbreviation = (jur ?? "").Split('-').Last() };
        }

        /// <summary>"EST" for Eastern Standard Time (the daylight name while daylight time is in force).</summary>
        public static string GetTimeZoneAbreviation(TimeZoneInfo timeZone)
        {
            string name = timeZone.IsDaylightSavingTime(DateTime.UtcNow) ? timeZone.DaylightName : timeZone.StandardName;
            if (!name.Contains(" "))
                return name;
            return new string(name.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(w => char.ToUpper(w[0])).ToArray());
        }

        /// <summary>
        /// The return of the type and jurisdiction that goes with the payment frequency: the one made
        /// for that frequency, else one for any frequency; null when there is none.
        /// </summary>
        public static EFiling GetSpecificAtlasFilingInformationFor(TypeJur tj, string frequency)
        {
            List<EFiling> filings = AtlasUtils.AtlasEFilingInformations.Where(f => f.Type == tj.Type && f.Jurisdiction == tj.Jurisdiction).ToList();
            return filings.FirstOrDefault(f => !string.IsNullOrEmpty(frequency) && f.PaymentFrequency == NormalizeFrequency(frequency))
                ?? filings.FirstOrDefault(f => string.IsNullOrEmpty(f.PaymentFrequency))
                ?? (string.IsNullOrEmpty(frequency) ? filings.FirstOrDefault() : null);
        }

        public static EPayment GetAtlasPaymentInformationFor(TypeJur tj)
        {
            return AtlasUtils.GetAtlasPaymentInformationFor(tj.Jurisdiction, tj.Type);
        }

        public static List<string> GetAllowedPaymentFrequenciesFor(string type, string jur)
        {
            List<EPaymentFrequency> frequencies;
            if (AtlasUtils.EPay_PaymentFrequencies == null || !AtlasUtils.EPay_PaymentFrequencies.TryGetValue(new TypeJur(type, jur), out frequencies))
                return new List<string>();
            return frequencies.Select(f => f.Frequency).Distinct().ToList();
        }

        /// <summary>The screens show "Annual" as "Annually".</summary>
        private static string NormalizeFrequency(string frequency)
        {
            return frequency == "Annually" ? "Annual" : frequency;
        }

        /// <summary>The payment type and jurisdiction that a return reports ("Withholding Annual" reports "Withholding").</summary>
        private static TypeJur GetPaymentTypeJurForFiling(TypeJur filingTJ)
        {
            EFiling filing = AtlasUtils.AtlasEFilingInformations.FirstOrDefault(f => f.Type == filingTJ.Type && f.Jurisdiction == filingTJ.Jurisdiction && !string.IsNullOrEmpty(f.PaymentType));
            return filing == null ? filingTJ : new TypeJur(filing.PaymentType, filing.Jurisdiction);
        }

        #endregion

        #region Tracking records

        /// <summary>The payment frequency chosen for the tax (or for the tax a return reports); null when none is.</summary>
        public static string GetCurrentPaymentFrequencyForTypeJur(TypeJur tj, IDeadlineTrackerInfo deadlineTrackerInfo)
        {
            PaymentTrackingInfo pti = GetPaymentTrackingInfo(tj, deadlineTrackerInfo) ?? GetPaymentTrackingInfo(GetPaymentTypeJurForFiling(tj), deadlineTrackerInfo);
            if (pti == null || string.IsNullOrEmpty(pti.CurrentPaymentFrequency))
                return null;
            return NormalizeFrequency(pti.CurrentPaymentFrequency);
        }

        /// <summary>
        /// The payment tracking record of the tax; with forceCreation a disabled one is added when
        /// the agency takes a payment for it and none exists yet.
        /// </summary>
        public static PaymentTrackingInfo GetPaymentTrackingInfo(TypeJur tj, IDeadlineTrackerInfo deadlineTrackerInfo, bool forceCreation = false)
        {
            PaymentTrackingInfo pti = deadlineTrackerInfo.PaymentTrackingInfos.FirstOrDefault(p => p.Type == tj.Type && p.Jurisdiction == tj.Jurisdiction);
            if (pti == null && forceCreation && GetAtlasPaymentInformationFor(tj) != null)
            {
                pti = new PaymentTrackingInfo() { Type = tj.Type, Jurisdiction = tj.Jurisdiction, TrackingStatus = "Disabled", IsDirty = true };
                deadlineTrackerInfo.PaymentTrackingInfos.Add(pti);
            }
            return pti;
        }

        /// <summary>
        /// The filing tracking records of the returns that report the type in the jurisdiction (its
        /// own return first); with forceCreation a disabled one is added for each such return that has
        /// none yet.
        /// </summary>
        public static List<FilingTrackingInfo> GetFilingTrackingInfos(string type, string jur, TypeJur tj, IDeadlineTrackerInfo deadlineTrackerInfo, bool forceCreation = false)
        {
            List<string> filingTypes = AtlasUtils.AtlasEFilingInformations
                .Where(f => f.Jurisdiction == jur && (string.IsNullOrEmpty(f.PaymentType) ? f.Type : f.PaymentType) == type)
                .Select(f => f.Type).Distinct().OrderBy(t => t == type ? 0 : 1).ThenBy(t => t).ToList();
            if (!filingTypes.Contains(type) && deadlineTrackerInfo.FilingTrackingInfos.Any(f => f.Type == type && f.Jurisdiction == jur))
                filingTypes.Insert(0, type);

            List<FilingTrackingInfo> infos = new List<FilingTrackingInfo>();
            foreach (string filingType in filingTypes)
            {
                FilingTrackingInfo fti = deadlineTrackerInfo.FilingTrackingInfos.FirstOrDefault(f => f.Type == filingType && f.Jurisdiction == jur);
                if (fti == null && forceCreation)
                {
                    fti = new FilingTrackingInfo() { Type = filingType, Jurisdiction = jur, TrackingStatus = "Disabled", IsDirty = true };
                    deadlineTrackerInfo.FilingTrackingInfos.Add(fti);
                }
                if (fti != null)
                    infos.Add(fti);
            }
            return infos;
        }

        /// <summary>
        /// Every tax of the company's payroll (and every tax it tracks) with whether it is tracked:
        /// "Tracking", "Not Tracking" or "Not Supported" (no worker knows it). Until US withholding is
        /// tracked, the other taxes' command is "No US".
        /// </summary>
        public static TJTrackingStatusResults GetTJTrackingStatuses(IPayrollViewer payrollViewer, IDeadlineTrackerInfo deadlineTrackerInfo)
        {
            List<TypeJur> tjs = AtlasUtils.GetSupportedTypeJursForPayrollViewerSource(PayrollSources.GP)
                .Select(t => new TypeJur(t.Type, t.Jurisdiction))
                .Where(tj => payrollViewer.GetFirstDateCompanyAccruedLiability(tj) != DateTime.MinValue)
                .Concat(deadlineTrackerInfo.PaymentTrackingInfos.Select(p => new TypeJur(p.Type, p.Jurisdiction)))
                .Concat(deadlineTrackerInfo.FilingTrackingInfos.Select(f => GetPaymentTypeJurForFiling(new TypeJur(f.Type, f.Jurisdiction))))
                .Distinct().ToList();

            TypeJur federal = new TypeJur("Withholding", "US");
            bool federalTracked = IsTracked(federal, deadlineTrackerInfo);
            List<TJTrackingStatus> statuses = new List<TJTrackingStatus>();
            foreach (TypeJur tj in tjs)
            {
                TJTrackingStatus status = new TJTrackingStatus(tj.Type, tj.Jurisdiction);
                PaymentTrackingInfo pti = GetPaymentTrackingInfo(tj, deadlineTrackerInfo);
                List<FilingTrackingInfo> ftis = GetFilingTrackingInfos(tj.Type, tj.Jurisdiction, tj, deadlineTrackerInfo);
                bool supported = PaymentWorker.GetPaymentWorker(tj, payrollViewer) != null || FilingWorker.GetFilingWorker(tj, payrollViewer) != null;
                if (!supported)
                    status.TrackingStatus = "Not Supported";
                else
                    status.TrackingStatus = IsTracked(tj, deadlineTrackerInfo) ? "Tracking" : "Not Tracking";
                if (pti != null)
                {
                    status.NextPaymentDueUTC = pti.NextDueDateUTC;
                    status.PaidThrough = pti.LiabilityPaidThrough;
                    status.CurrentPaymentFrequency = pti.CurrentPaymentFrequency;
                }
                List<FilingTrackingInfo> activeFilings = ftis.Where(f => f.TrackingStatus == "Active").ToList();
                status.NextFileDueUTC = activeFilings.Where(f => f.NextDueDateUTC != null).Select(f => f.NextDueDateUTC).OrderBy(d => d).FirstOrDefault();
                status.FiledThrough = ftis.Count == 0 ? null : ftis[0].ReportedPeriodsThrough;
                if (supported && !federalTracked && tj != federal)
                    status.CommandString = "No US";
                statuses.Add(status);
            }
            return new TJTrackingStatusResults() { EverythingActiveInThisWorkspace = statuses };
        }

        private static bool IsTracked(TypeJur tj, IDeadlineTrackerInfo deadlineTrackerInfo)
        {
            PaymentTrackingInfo pti = GetPaymentTrackingInfo(tj, deadlineTrackerInfo);
            return (pti != null && pti.TrackingStatus == "Active")
                || GetFilingTrackingInfos(tj.Type, tj.Jurisdiction, tj, deadlineTrackerInfo).Any(f => f.TrackingStatus == "Active");
        }

        #endregion

        #region Recalculation

        /// <summary>
        /// Works out again the next payment and return due for every active tracking record that is
        /// dirty (every active one with recalculateAll), then saves the records. Due dates are the
        /// start of the due day in the given time zone, kept in UTC.
        /// </summary>
        public static void RecalcAllDeadlines(IPayrollViewer payrollViewer, IDeadlineTrackerInfo deadlineTrackerInfo, TimeZoneInfo timeZone, bool recalculateAll)
        {
            bool changed = false;
            foreach (PaymentTrackingInfo pti in deadlineTrackerInfo.PaymentTrackingInfos.Where(p => p.TrackingStatus == "Active" && (recalculateAll || p.IsDirty)).ToList())
            {
                RecalcPayment(pti, payrollViewer, deadlineTrackerInfo, timeZone);
                pti.IsDirty = false;
                changed = true;
            }
            foreach (FilingTrackingInfo fti in deadlineTrackerInfo.FilingTrackingInfos.Where(f => f.TrackingStatus == "Active" && (recalculateAll || f.IsDirty)).ToList())
            {
                RecalcFiling(fti, payrollViewer, deadlineTrackerInfo, timeZone);
                fti.IsDirty = false;
                changed = true;
            }
            if (changed)
                deadlineTrackerInfo.SaveAll();
        }

        private static DateTime? ToUtc(DateTime dueDate, TimeZoneInfo timeZone)
        {
            return TimeZoneInfo.ConvertTimeToUtc(DateTime.SpecifyKind(dueDate.Date, DateTimeKind.Unspecified), timeZone ?? TimeZoneInfo.Utc);
        }

        /// <summary>
        /// Every liability not yet paid gets its frequency and due date; the earliest due date, with
        /// the sum of the liabilities due on it, is the next payment due.
        /// </summary>
        private static void RecalcPayment(PaymentTrackingInfo pti, IPayrollViewer payrollViewer, IDeadlineTrackerInfo deadlineTrackerInfo, TimeZoneInfo timeZone)
        {
            TypeJur tj = new TypeJur(pti.Type, pti.Jurisdiction);
            pti.NextDueDateUTC = null;
            pti.NextDueAmount = null;
            pti.NextDueRecordedDateUTC = DateTime.UtcNow;
            PaymentWorker worker = PaymentWorker.GetPaymentWorker(tj, payrollViewer);
            if (worker == null)
                return;
            worker.deadlineTrackerInfo = deadlineTrackerInfo;

            DateTime from = pti.LiabilityPaidThrough == null ? BeginningOfTime : pti.LiabilityPaidThrough.Value.Date.AddDays(1);
            string chosenFrequency = string.IsNullOrEmpty(pti.CurrentPaymentFrequency) ? null : NormalizeFrequency(pti.CurrentPaymentFrequency);
            List<TaxWithheldTransaction> transactions = new List<TaxWithheldTransaction>();
            decimal balance = 0;
            foreach (BasicLiability liability in payrollViewer.GetPaymentLiabilitiesGroupedByDate(tj, from, EndOfTime).Where(l => l.LiabilityAmount != 0).OrderBy(l => l.CheckDate))
            {
                balance += liability.LiabilityAmount;
                TaxWithheldTransaction transaction = new TaxWithheldTransaction(tj, liability.CheckDate.Date, liability.LiabilityAmount) { Order = transactions.Count, TaxBase = liability.TaxBase, Balance = balance };
                try
                {
                    CalculateTransaction(worker, transaction, chosenFrequency);
                    if (transaction.DueDate != default(DateTime))
                        transactions.Add(transaction);
                }
                catch (Exception ex)
                {
                    Logger.WriteToLog("Could not work out when the " + tj + " liability of " + transaction.TransactionDate.ToShortDateString() + " is due.", ex);
                }
            }
            if (transactions.Count == 0)
            {
                pti.NextDueAmount = 0;
                return;
            }
            DateTime nextDue = transactions.Min(t => t.DueDate.Date);
            List<TaxWithheldTransaction> due = transactions.Where(t => t.DueDate.Date == nextDue).ToList();
            pti.NextDueDateUTC = ToUtc(nextDue, timeZone);
            pti.NextDueAmount = due.Sum(t => t.Amount);
            pti.NextDueReportingPeriodStart = due.Min(t => t.ReportingPeriodStartDate);
            pti.NextDueReportingPeriodEnd = due.Max(t => t.ReportingPeriodEndDate);
        }

        /// <summary>
        /// The worker decides the frequency from the payroll; a frequency that the company chose
        /// (that the agency assigned it) is followed instead, with a warning when the two differ.
        /// </summary>
        private static void CalculateTransaction(PaymentWorker worker, TaxWithheldTransaction transaction, string chosenFrequency)
        {
            worker.DetermineFrequencyForLiability(transaction);
            string calculatedFrequency = transaction.Frequency;
            if (chosenFrequency != null && chosenFrequency != calculatedFrequency)
            {
                transaction.Frequency = chosenFrequency;
                try
                {
                    worker.CalculateDueDate(transaction);
                    transaction.Warning = "The payroll suggests a " + calculatedFrequency + " payment frequency, but this tax is set up as " + chosenFrequency + ".";
                    return;
                }
                catch (Exception)
                {
                    transaction.Frequency = calculatedFrequency;
                    transaction.Warning = "The payment frequency " + chosenFrequency + " is not one this agency's rules know; the due date follows the " + calculatedFrequency + " schedule.";
                }
            }
            worker.CalculateDueDate(transaction);
        }

        /// <summary>The next return after the period last reported, from the filing worker of the return.</summary>
        private static void RecalcFiling(FilingTrackingInfo fti, IPayrollViewer payrollViewer, IDeadlineTrackerInfo deadlineTrackerInfo, TimeZoneInfo timeZone)
        {
            TypeJur tj = new TypeJur(fti.Type, fti.Jurisdiction);
            fti.NextDueDateUTC = null;
            fti.NextDueReportingPeriodName = null;
            fti.NextDueReportingPeriodStart = null;
            fti.NextDueReportingPeriodEnd = null;
            fti.NextDueRecordedDateUTC = DateTime.UtcNow;
            FilingWorker worker = FilingWorker.GetFilingWorker(tj, payrollViewer);
            if (worker == null)
                return;
            List<BasicLiability> liabilities = payrollViewer.GetPaymentLiabilitiesGroupedByDate(GetPaymentTypeJurForFiling(tj), BeginningOfTime, EndOfTime);
            DateTime lastCheckDate = liabilities.Count == 0 ? DateTime.MinValue : liabilities.Max(l => l.CheckDate);
            FilingWorkerCalculations fwc;
            try
            {
                fwc = worker.CalculateNextFiling(tj, GetCurrentPaymentFrequencyForTypeJur(tj, deadlineTrackerInfo), fti.ReportedPeriodsThrough ?? DateTime.MinValue, lastCheckDate);
            }
            catch (Exception ex)
            {
                Logger.WriteToLog("Could not work out the next " + tj + " return.", ex);
                return;
            }
            if (fwc == null)
                return;
            fti.CalculatedFilingFrequency = fwc.FilingFrequency;
            fti.NextDueDateUTC = ToUtc(fwc.FilingDueDateUTC, timeZone);
            fti.NextDueReportingPeriodName = fwc.ReportingPeriodName;
            fti.NextDueReportingPeriodStart = fwc.ReportingPeriodStart;
            fti.NextDueReportingPeriodEnd = fwc.ReportingPeriodEnd;
        }

        #endregion
    }
}
