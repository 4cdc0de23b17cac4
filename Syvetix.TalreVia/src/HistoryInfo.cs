/*
 * Holds descriptive fields for one history entry and labels it with an age bucket based on
 * CreationDate against the current local time.
 */
using System;

namespace Syvetix.TalreVia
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

        /// <summary>
        /// Tests run from newest to oldest and the first match wins; a date 20 days old fails the
        /// week test but passes the month test. Comparisons are strict, so an exact boundary falls
        /// into the older bucket.
        /// </summary>
        public string GetGrouping()
        {
            if (CreationDate > DateTime.Now)
                return "Created in the future";
            if (CreationDate > DateTime.Now.AddDays(-7))
                return "Created in the past week";
            if (CreationDate > DateTime.Now.AddMonths(-1))
                return "Created within the past month";
            if (CreationDate > DateTime.Now.AddMonths(-3))
                return "Created within the past quarter";
            return CreationDate > DateTime.Now.AddYears(-1) ? "Created within the past year" : "Were created more than a year ago";
        }
    }
}
