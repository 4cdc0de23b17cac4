/*
 * Summarizes tracking for one type and jurisdiction pair for display: status, frequency, next
 * filing and payment due dates, and paid-through and filed-through dates. String properties turn
 * those nullable dates into display text, and dates beyond the cutoffs they check show as Never.
 */
using Atlas.EFPJTTools;
using System;

namespace Syvetix.EFP.DeadlineCalculator
{
    public class TJTrackingStatus
    {
        /// <summary>
        /// Left null by the parameterless constructor; every property that reads it throws until it
        /// is assigned.
        /// </summary>
        public TypeJur tj;

        private string commandStringOverride;

        public DateTime? NextFileDueUTC;
        public DateTime? NextPaymentDueUTC;
        public DateTime? PaidThrough;
        public DateTime? FiledThrough;

        public TJTrackingStatus()
        {
        }

        public TJTrackingStatus(string type, string jur)
        {
            tj = new TypeJur(type, jur);
        }

        public override string ToString()
        {
            return tj.ToString();
        }

        /// <summary>
        /// Chooses the label in this order: an explicitly set override, then the status itself when
        /// it is Not Supported, otherwise jurisdiction followed by type. Assigning null restores
        /// the computed value.
        /// </summary>
        public string CommandString
        {
            get
            {
                if (commandStringOverride != null)
                    return commandStringOverride;
                if (TrackingStatus == "Not Supported")
                    return TrackingStatus;
                return FullJurTypeString;
            }
            set
            {
                commandStringOverride = value;
            }
        }

        public string FullJurTypeString
        {
            get
            {
                return tj.Jurisdiction.ToString() + " " + tj.Type.ToString();
            }
        }

        public string TJShort
        {
            get
            {
                return tj.ToString();
            }
        }

        public string Type
        {
            get
            {
                return tj.Type;
            }
        }

        public string Jurisdiction
        {
            get
            {
                return tj.Jurisdiction;
            }
        }

        public string TrackingStatus { get; set; }

        /// <summary>
        /// A null date shows as empty text and a date at or below the low cutoff as Never; unlike
        /// the payment version there is no upper cutoff.
        /// </summary>
        public string NextFileDueString
        {
            get
            {
                if (NextFileDueUTC == null)
                    return "";

                if (NextFileDueUTC.Value <= new DateTime(1900, 1, 3))
                    return "Never";
                return NextFileDueUTC.Value.ToShortDateString();
            }
        }

        public string NextPaymentDueUTCString
        {
            get
            {
                if (NextPaymentDueUTC == null)
                    return "";

                if (NextPaymentDueUTC <= new DateTime(1900, 1, 3) || NextPaymentDueUTC >= new DateTime(2999, 12, 12))
                    return "Never";
                return NextPaymentDueUTC.Value.ToShortDateString();
            }
        }

        /// <summary>
        /// Unlike the due date strings, a null value here shows as Never rather than empty.
        /// </summary>
        public string PaidThroughString
        {
            get
            {
                if (PaidThrough == null)
                    return "Never";

                if (PaidThrough <= new DateTime(1900, 1, 3) || PaidThrough >= new DateTime(2999, 12, 12))
                    return "Never";
                return PaidThrough.Value.ToShortDateString();
            }
        }

        public string FiledThroughString
        {
            get
            {
                if (FiledThrough == null)
                    return "Never";

                if (FiledThrough <= new DateTime(1900, 1, 1) || FiledThrough >= new DateTime(2999, 12, 12))
                    return "Never";
                return FiledThrough.Value.ToShortDateString();
            }
        }

        public string CurrentPaymentFrequency { get; set; }
    }
}
