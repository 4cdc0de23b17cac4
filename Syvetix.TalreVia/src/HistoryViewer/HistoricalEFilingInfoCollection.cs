/*
 * Reads the filing record kept in one history folder and turns it into short display strings for
 * jurisdiction, tax type and reporting period. The constructor loads AtlasEFiling.xml when present
 * and otherwise the serialized filing info behind fi.dat, so at most one of the two backing fields
 * is set. Jurisdiction, Type, DefaultFrequency and ReportingPeriodEndDate each read the Atlas
 * record first and fall back to the filing info. The Friendly properties build their text from
 * those four, and with no record found they yield an empty string, null or DateTime.MinValue.
 */
using Syvetix.StandAloneFiler;
using System;
using System.IO;
using System.Text.RegularExpressions;

namespace Syvetix.TalreVia.HistoryViewer
{
    class HistoricalEFilingInfoCollection
    {
        /// <summary>
        /// Set only when AtlasEFiling.xml exists, and every property below checks it before
        /// filingInfo.
        /// </summary>
        AtlasEFiling atlasEFiling;
        FilingInfo filingInfo;

        public HistoricalEFilingInfoCollection(string historyPath)
        {
            
            if (File.Exists(Path.Combine(historyPath, "AtlasEFiling.xml")))
            {
                atlasEFiling = MainPanelControls.History.DeserializeAtlasEfilingFromHistory(Path.Combine(historyPath, "AtlasEFiling.xml"));
            }
            else
            {
                string filingInfoPath = Path.Combine(historyPath, "fi.dat");

                if (File.Exists(filingInfoPath))
                {
                    // The folder, not filingInfoPath, is handed over; only the existence of fi.dat
                    // inside it is checked here.
                    filingInfo = StandAloneFiler.StandAloneFiler.GetSerializedFilingInfo(historyPath);
                }

            }

        }

        public string FriendlyReportingRange
        {
            get
            {
                if (filingInfo == null & atlasEFiling == null) { return "";}

                // Quarterly gives "Q" plus the number HistoryViewer.GetQuarter returns for the end
                // date, then the year, e.g. "Q3 " and the year for a return of 3. Annual gives the
                // year alone, and anything else, including "" or "Monthly", falls to the culture's
                // short date.
                if (DefaultFrequency == "Quarterly")
                {
                    return string.Format("Q{0} {1}", HistoryViewer.GetQuarter(ReportingPeriodEndDate), ReportingPeriodEndDate.Year);
                }
                else if (DefaultFrequency == "Annual")
                {
                    return string.Format("{0}", ReportingPeriodEndDate.Year);
                }
                else
                {
                    return ReportingPeriodEndDate.ToShortDateString();
                }

            }
        }


        public string FriendlyJurisdiction
        {
            get
            {
                return Jurisdiction;

            }
        }

        public string FriendlyTaxType
        {
            get
            {

                if (atlasEFiling != null)
                {
                    return Type;
                }
                else if (filingInfo != null)
                {
                    // Federal 94x filings show their subtype, such as 940 or 941, in place of the
                    // generic type.
                    if (filingInfo.TaxType == "94x")
                    {
                        return filingInfo.SubType;
                    }
                    else
                    {
                        return Type;
                    }
                   
                }
                else
                {
                    return "";
                }


            }
        }


        string GetFriendlySpecName(AtlasEFiling eFiling)
        {
            // description:"US-PA-Pittsburgh-CityEWT"
            string type = eFiling.Jurisdiction;

            // Only names with this prefix are reshaped: the prefix goes and a space lands before
            // each capital that follows a letter, so "US-PA-Pittsburgh-CityEWT" becomes
            // "Pittsburgh-City E W T"; the capitals at the start and after the hyphen stay put
            // because \B does not match there.
            if (type.StartsWith("US-PA-"))
            {
                type = type.Replace("US-PA-", "");
                type = Regex.Replace(type, "(\\B[A-Z])", " $1");
            }
            return type;
        }

        public string Jurisdiction
        {
            get
            {
                if (atlasEFiling != null)
                {
                    return GetFriendlySpecName(atlasEFiling);                
                }
                else if (filingInfo != null)
                {
                    return filingInfo.JurisdictionAbbr;
                }

                return null;
            }

        }
        public string Type
        {
            get
            {
                if (atlasEFiling != null)
                {
                    return atlasEFiling.Type;
                }
                else if (filingInfo != null)
                {
                    // Replace works on any substring, so "W2" becomes "W-2" and "LocalW2" becomes
                    // "LocalW-2".
                    return filingInfo.TaxType.Replace("W2", "W-2");
                }
                else
                {
                    return null;
                }




            }
        }

        public string DefaultFrequency
        {
            get
            {
                if (atlasEFiling != null)
                {
                    return atlasEFiling.DefaultFrequency;
                }
                else if (filingInfo != null)
                {
                    return GetDefaultFrequencyFromFilingInfo(filingInfo);
                }
                else
                {
                    return null;
                }
            }

        }

        /// <summary>
        /// W2 and subtype 940 map to Annual and subtype 941 to Quarterly. Local types pass their
        /// subtype through, normalised to Quarterly or Monthly when it contains either word in any
        /// case. Any other type or 94x subtype gives "", which FriendlyReportingRange renders as a
        /// short date.
        /// </summary>
        string GetDefaultFrequencyFromFilingInfo(FilingInfo filingInfo)
        {
            string ret = "";

            if (filingInfo.TaxType == "W2")
            {
                ret = "Annual";
            }
            else if (filingInfo.TaxType == "94x")
            {
                if (filingInfo.SubType == "940")
                {
                    ret = "Annual";
                }
                else if (filingInfo.SubType == "941")
                {
                    ret = "Quarterly";
                }
            }
            else if (filingInfo.TaxType == "LocalW2" || filingInfo.TaxType == "LocalOther")
            {
                ret = filingInfo.SubType;
                if (ret.ToLower().Contains("quarterly"))
                    ret = "Quarterly";
                // Tested after the quarterly check, so a subtype naming both ends up Monthly.
                if (ret.ToLower().Contains("monthly"))
                    ret = "Monthly";

            }
            return ret;

        }

        public DateTime ReportingPeriodEndDate
        {
            get
            {
                if (atlasEFiling != null)
                {
                    return atlasEFiling.ReportingPeriodEndDate;
                }
                else if (filingInfo != null)
                {
                    return filingInfo.RepDate;
                }
                else
                {
                    return DateTime.MinValue;
                }
            }
        }
    }
}
