/*
 * Holds the details of one history entry in public fields, sorts the entry into an age bucket
 * measured from the current local time, and builds a short one-line summary of it.
 */
using System;

namespace Syvetix.TalreVia.MainPanelControls
{
    public class HistoryInfo
    {
        public string Company;
        public DateTime ReportingDate;
        public string Jurisdition;
        public string SubType;
        public string Path;

        public string Type;

        public string JurisdictionAbbr;

        public bool Form;

        public DateTime CreationDate;

        public bool CreatedBySAF;
        public bool HasSavedXML;

        public bool IsNewBuild;

        public bool HasBuildResult;

        public string FilingType;

        public HistoryInfo()
        {
            IsNewBuild = false;
        }



        /// <summary>
        /// Thresholds run newest first, and the first test passed wins. For example, an entry
        /// created ten days ago fails the week test but passes the month test. Each test reads
        /// DateTime.Now again.
        /// </summary>
        public string GetGrouping()
        {
            if ( CreationDate > DateTime.Now ) return "Created in the future";
            if ( CreationDate > DateTime.Now.AddDays( -7 ) ) return "Created in the past week";
            if ( CreationDate > DateTime.Now.AddMonths( -1 ) ) return "Created within the past month";
            if ( CreationDate > DateTime.Now.AddMonths( -3 ) ) return "Created within the past quarter";
            if ( CreationDate > DateTime.Now.AddYears( -1 ) ) return "Created within the past year";
            return "Were created more than a year ago";
        }

        public override string ToString()
        {
            // Null strings print as "(null)". New builds get " *NB" right after the date, which
            // uses the current culture's short format.
            return String.Format(
                "J:{0} T:{1} RD:{2}{3} FT:{4}", JurisdictionAbbr == null ? "(null)" : JurisdictionAbbr,
                Type == null ? "(null)" : Type,
                ReportingDate.ToShortDateString(), IsNewBuild ? " *NB" : "", FilingType == null ? "(null)" : FilingType );
        }
    }
}
