/*
 * Splits a workspace's tracked type-jurisdiction rows into three views by exact TrackingStatus
 * text. Each property filters the full list again and returns a new list, so rows with any other
 * status appear in none of them.
 */
using System.Collections.Generic;
using System.Linq;

namespace Syvetix.EFP.DeadlineCalculator
{
    public class TJTrackingStatusResults
    {
        /// <summary>
        /// Must be set before any view is read; a null list makes Where throw.
        /// </summary>
        public List<TJTrackingStatus> EverythingActiveInThisWorkspace;

        public List<TJTrackingStatus> InThisWorkspaceButNotSupported
        {
            get
            {
                return this.EverythingActiveInThisWorkspace.Where(row => row.TrackingStatus == "Not Supported").ToList();
            }
        }

        public List<TJTrackingStatus> InThisWorkspaceAndSupportedButNotCurrentlyTracked
        {
            get
            {
                return this.EverythingActiveInThisWorkspace.Where(row => row.TrackingStatus == "Not Tracking").ToList();
            }
        }

        public List<TJTrackingStatus> InThisWorkspaceAndSupportedAndTracked
        {
            get
            {
                return this.EverythingActiveInThisWorkspace.Where(row => row.TrackingStatus == "Tracking").ToList();
            }
        }
    }
}
