/*
 * Wraps one company's filing and payment tracking rows from EFPWebService, copying them into local
 * classes for editing and writing them back. The constructor stores the two company identifiers
 * and then reads both lists, so every instance makes its two fetch calls when it is built. Each
 * list is fetched once and cached. The getters hand out the cached list itself, so changes callers
 * make to its items or membership are what SaveAll later sends. SaveAll maps each cached list back
 * to the service type field by field and calls the matching save method for the same company pair.
 */
using Syvetix.EFP.EFPCommon;
using Syvetix.GSUtils;
using System;
using System.Collections.Generic;
using System.Linq;
using EFPWebServiceSpace = Syvetix.EFP.EFPCommon.EFPWebServiceSpace;

namespace Syvetix.EFP.DeadlineCalculator
{
    /// <summary>
    /// Local copy of one filing tracking row from the web service, with the same field names. The
    /// mappings in CloudDeadlineTrackerInfo copy each field one to one in both directions, so a new
    /// field added here must also be added to both mappings to survive a load and save.
    /// </summary>
    public class FilingTrackingInfo
    {
        public int FilingTrackingID;
        public string TrackingStatus;
        public bool IsDirty;
        public string Type;
        public string Jurisdiction;
        public DateTime? ReportedPeriodsThrough;
        public string CalculatedFilingFrequency;
        public DateTime? NextDueDateUTC;
        public string NextDueReportingPeriodName;
        public DateTime? NextDueReportingPeriodStart;
        public DateTime? NextDueReportingPeriodEnd;
        public DateTime? NextDueRecordedDateUTC;
        public DateTime? EmailReminderLastSentUTC;
        public DateTime? EmailReminderLastSentWithDueDateUTCOf;
        public string LastEnabledByEmail;
        public DateTime? LastEnabledDate;

    }

    /// <summary>
    /// Local copy of one payment tracking row, filled from and written back to the web service type
    /// by the mappings in CloudDeadlineTrackerInfo; only the fields named in those mappings travel
    /// across.
    /// </summary>
    public class PaymentTrackingInfo
    {
        public int PaymentTrackingID;
        public string TrackingStatus;
        public bool IsDirty;
        public string Type;
        public string Jurisdiction;
        public DateTime? LiabilityPaidThrough;
        public string CurrentPaymentFrequency;
        public DateTime? NextDueDateUTC;
        public DateTime NextDueReportingPeriodStart;
        public DateTime NextDueReportingPeriodEnd;
        public decimal? NextDueAmount;
        public DateTime? NextDueRecordedDateUTC;
        public int? LiabilityLastPaidWithAccountinfoID;
        public DateTime? EmailReminderLastSentUTC;
        public DateTime? EmailReminderLastSentWithDueDateUTCOf;
        public string LastEnabledByEmail;
        public DateTime? LastEnabledDate;
    }

    public class CloudDeadlineTrackerInfo : IDeadlineTrackerInfo
    {
        /// <summary>
        /// Both identifiers are passed unchanged to every fetch and save call, so one instance
        /// reads and writes a single company's rows.
        /// </summary>
        private int parentCompanyID;
        private string theirCompanyID;

        /// <summary>
        /// Construction performs the fetches, so building an instance needs a working web service
        /// client.
        /// </summary>
        public CloudDeadlineTrackerInfo(int parentCompanyID, string theirCompanyID)
        {
            this.parentCompanyID = parentCompanyID;
            this.theirCompanyID = theirCompanyID;
            ForceLoadTrackingInfos();
        }

        /// <summary>
        /// Reading each property is what triggers its fetch; these checks only log, and an empty
        /// result leaves an empty list cached rather than retrying later.
        /// </summary>
        private void ForceLoadTrackingInfos()
        {
            if (FilingTrackingInfos == null || FilingTrackingInfos.Count == 0)
                Logger.WriteToLog("No Filing Tracking Infos for " + theirCompanyID);
            if (PaymentTrackingInfos == null || PaymentTrackingInfos.Count == 0)
                Logger.WriteToLog("No Payment Tracking Infos for " + theirCompanyID);
        }

        /// <summary>
        /// Stays null until FilingTrackingInfos is first read; SaveAll treats null as nothing
        /// loaded.
        /// </summary>
        private List<FilingTrackingInfo> _trackingInfos;
        public List<FilingTrackingInfo> FilingTrackingInfos
        {
            get
            {
                if (_trackingInfos == null)
                {
                    // Fetched once per instance; after this the cached list is returned even if
                    // the server data changes.
                    EFPWebServiceSpace.FilingTrackingInfo[] trackingInfos = EFPWebService.Client.GetFilingTrackingInfosForCompany(parentCompanyID, theirCompanyID, null, null);
                    // A null array from the service becomes an empty list, so callers can iterate
                    // without a null check and SaveAll sends an empty array.
                    if (trackingInfos == null)
                    {
                        _trackingInfos = new List<FilingTrackingInfo>();
                    }
                    else
                        _trackingInfos = trackingInfos.Select(s => new FilingTrackingInfo()
                        {
                            FilingTrackingID = s.FilingTrackingID,
                            TrackingStatus = s.TrackingStatus,
                            IsDirty = s.IsDirty,
                            Type = s.Type,
                            Jurisdiction = s.Jurisdiction,
                            ReportedPeriodsThrough = s.ReportedPeriodsThrough,
                            CalculatedFilingFrequency = s.CalculatedFilingFrequency,
                            NextDueDateUTC = s.NextDueDateUTC,
                            NextDueReportingPeriodName = s.NextDueReportingPeriodName,
                            NextDueReportingPeriodStart = s.NextDueReportingPeriodStart,
                            NextDueReportingPeriodEnd = s.NextDueReportingPeriodEnd,
                            NextDueRecordedDateUTC = s.NextDueRecordedDateUTC,
                            EmailReminderLastSentUTC = s.EmailReminderLastSentUTC,
                            EmailReminderLastSentWithDueDateUTCOf = s.EmailReminderLastSentWithDueDateUTCOf,
                            LastEnabledByEmail = s.LastEnabledByEmail,
                            LastEnabledDate = s.LastEnabledDate
                        }).ToList();
                }
                // The cached list itself is returned, not a copy, so edits made through it are
                // kept for SaveAll.
                return _trackingInfos;
            }
        }

        /// <summary>
        /// Stays null until PaymentTrackingInfos is first read, like the filing cache.
        /// </summary>
        private List<PaymentTrackingInfo> _paymentInfos;
        public List<PaymentTrackingInfo> PaymentTrackingInfos
        {
            get
            {
                if (_paymentInfos == null)
                {
                    // Same pattern as the filing fetch: one call per instance, cached afterwards.
                    EFPWebServiceSpace.PaymentTrackingInfo[] trackingInfos = EFPWebService.Client.GetPaymentTrackingInfosForCompany(parentCompanyID, theirCompanyID, null, null);
                    // A null reply becomes an empty list rather than staying null.
                    if (trackingInfos == null)
                    {
                        _paymentInfos = new List<PaymentTrackingInfo>();
                    }
                    else
                        _paymentInfos = trackingInfos.Select(s => new PaymentTrackingInfo()
                        {
                            PaymentTrackingID = s.PaymentTrackingID,
                            TrackingStatus = s.TrackingStatus,
                            IsDirty = s.IsDirty,
                            Type = s.Type,
                            Jurisdiction = s.Jurisdiction,
                            LiabilityPaidThrough = s.LiabilityPaidThrough,
                            CurrentPaymentFrequency = s.CurrentPaymentFrequency,
                            NextDueDateUTC = s.NextDueDateUTC,
                            NextDueAmount = s.NextDueAmount,
                            NextDueRecordedDateUTC = s.NextDueRecordedDateUTC,
                            LiabilityLastPaidWithAccountinfoID = s.LiabilityLastPaidWithAccountinfoID,
                            EmailReminderLastSentUTC = s.EmailReminderLastSentUTC,
                            EmailReminderLastSentWithDueDateUTCOf = s.EmailReminderLastSentWithDueDateUTCOf,
                            LastEnabledByEmail = s.LastEnabledByEmail,
                            LastEnabledDate = s.LastEnabledDate
                        }).ToList();
                }
                return _paymentInfos;
            }
        }

        /// <summary>
        /// Sends both cached lists back in full, every row whatever its IsDirty value, which is
        /// copied through for the service to read. A list whose cache is still null is skipped,
        /// though the constructor has already loaded both.
        /// </summary>
        public void SaveAll()
        {
            if (_trackingInfos != null)
            {
                // Converts each local row into a new service object field by field, mirroring the
                // load mapping.
                EFPWebServiceSpace.FilingTrackingInfo[] trackingInfos = _trackingInfos.Select(s => new EFPWebServiceSpace.FilingTrackingInfo()
                    {
                        FilingTrackingID = s.FilingTrackingID,
                        TrackingStatus = s.TrackingStatus,
                        IsDirty = s.IsDirty,
                        Type = s.Type,
                        Jurisdiction = s.Jurisdiction,
                        ReportedPeriodsThrough = s.ReportedPeriodsThrough,
                        CalculatedFilingFrequency = s.CalculatedFilingFrequency,
                        NextDueDateUTC = s.NextDueDateUTC,
                        NextDueReportingPeriodName = s.NextDueReportingPeriodName,
                        NextDueReportingPeriodStart = s.NextDueReportingPeriodStart,
                        NextDueReportingPeriodEnd = s.NextDueReportingPeriodEnd,
                        NextDueRecordedDateUTC = s.NextDueRecordedDateUTC,
                        EmailReminderLastSentUTC = s.EmailReminderLastSentUTC,
                        EmailReminderLastSentWithDueDateUTCOf = s.EmailReminderLastSentWithDueDateUTCOf,
                        LastEnabledByEmail = s.LastEnabledByEmail,
                        LastEnabledDate = s.LastEnabledDate
                    }).ToArray();
                // Filing rows are saved before payment rows; if this call throws, the payment save
                // below does not run.
                EFPWebService.Client.SaveFilingTrackingInfosForCompany(parentCompanyID, theirCompanyID, trackingInfos, true);
            }
            // Payment rows follow the same conversion and save path as filing rows.
            if (_paymentInfos != null)
            {
                EFPWebServiceSpace.PaymentTrackingInfo[] trackingInfos = _paymentInfos.Select(s => new EFPWebServiceSpace.PaymentTrackingInfo()
                    {
                        PaymentTrackingID = s.PaymentTrackingID,
                        TrackingStatus = s.TrackingStatus,
                        IsDirty = s.IsDirty,
                        Type = s.Type,
                        Jurisdiction = s.Jurisdiction,
                        LiabilityPaidThrough = s.LiabilityPaidThrough,
                        CurrentPaymentFrequency = s.CurrentPaymentFrequency,
                        NextDueDateUTC = s.NextDueDateUTC,
                        NextDueAmount = s.NextDueAmount,
                        NextDueRecordedDateUTC = s.NextDueRecordedDateUTC,
                        LiabilityLastPaidWithAccountinfoID = s.LiabilityLastPaidWithAccountinfoID,
                        EmailReminderLastSentUTC = s.EmailReminderLastSentUTC,
                        EmailReminderLastSentWithDueDateUTCOf = s.EmailReminderLastSentWithDueDateUTCOf,
                        LastEnabledByEmail = s.LastEnabledByEmail,
                        LastEnabledDate = s.LastEnabledDate
                    }).ToArray();
                EFPWebService.Client.SavePaymentTrackingInfosForCompany(parentCompanyID, theirCompanyID, trackingInfos, true);
            }
        }



    }
}
