/*
 * Builds a filing-deadline type and a table of supported deadlines. DeadlineType holds a file/pay
 * kind, tax type, title, recurrence descriptions and an English recurrence text, and shows as its
 * title. LoadDeadlineTable fetches tab-separated deadline rows from a web service, relabels the
 * first field, and loads them into a nine-column table. It falls back to hardcoded deadlines when
 * no row was loaded.
 */
namespace Syvetix.TalreVia
{
    using Syvetix.GSUtils;
    using System;
    using System.Collections;
    using System.Data;

    [System.Serializable]
    public partial class DeadlineType
    {
        public DeadlineType() { }
        public string filepaytype;
        public string title;
        /// <summary>
        /// Chains to the ArrayList constructor with an empty placeholder list, then replaces it
        /// with a new list copied from the array.
        /// </summary>
        public DeadlineType(string filepaytype, string taxtype, string title, RecurrenceDescription[] recurrenceDescriptions, string recurrenceEnglish) : this(filepaytype, taxtype, title, new ArrayList(), recurrenceEnglish)
        {
            this.recurrenceDescriptions = new ArrayList(recurrenceDescriptions);
        }
        public DeadlineType(string filepaytype, string taxtype, string title, ArrayList recurrenceDescriptions, string recurrenceEnglish)
        {
            this.recurrenceEnglish = recurrenceEnglish;
            // The three identifying strings are trimmed, so null for any of them throws;
            // recurrenceEnglish is stored untrimmed.
            this.filepaytype = filepaytype.Trim();
            this.taxtype = taxtype.Trim();
            this.title = title.Trim();
            // The caller's list is stored by reference, so later changes to it show here.
            this.recurrenceDescriptions = recurrenceDescriptions;
        }
        public ArrayList recurrenceDescriptions;
        public string taxtype;
        public string recurrenceEnglish;
        public override string ToString()
        {
            return title;
        }

        public static DataTable LoadDeadlineTable()
        {
            DataTable dtDeadlineList = new DataTable();
            dtDeadlineList.Columns.Add("FileorPay");
            dtDeadlineList.Columns.Add("Title");
            dtDeadlineList.Columns.Add("Jurisdiction");
            dtDeadlineList.Columns.Add("TaxType");
            dtDeadlineList.Columns.Add("IsPrimary");
            dtDeadlineList.Columns.Add("RecurrenceType");
            dtDeadlineList.Columns.Add("Info1");
            dtDeadlineList.Columns.Add("Info2");
            dtDeadlineList.Columns.Add("RecurrenceDescription");

            try
            {
                object[] arrDeadlines = MainForm.oldGsService.GetSupportedFilingDeadlinesNew("<SERVICE_KEY>");
                string[] arrMarriedJuris = MainForm.oldGsService.MarriedFilings("<SERVICE_KEY>");

                foreach (string deadline in arrDeadlines)
                {
                    // Fields map to the columns in order: field 0 is FileorPay, 2 Jurisdiction, 3
                    // TaxType.
                    string[] data = deadline.Split('\t');
                    bool IsMarriedFiling = false;
                    foreach (string marriedJuris in arrMarriedJuris)
                    {
                        // Matches take the form "Jurisdiction~TaxType", e.g. fields "CA" and
                        // "Income" give "CA~Income".
                        if ((data[2] + "~" + data[3]) == marriedJuris)
                        {
                            IsMarriedFiling = true;
                            break;
                        }
                    }

                    // A married match sets field 0 to "File and Pay" whatever it held; otherwise
                    // only "Filing" is renamed to "Return".
                    if (IsMarriedFiling)
                        data[0] = "File and Pay";
                    else if (data[0] == "Filing")
                        data[0] = "Return";

                    dtDeadlineList.Rows.Add(data);
                }
            }
            catch (Exception ex)
            {
                // Rows added before the failure are kept, so a partial load skips the fallback.
                Logger.WriteToLog("Error while retrieving deadlines from webservice.", ex);
            }

            // Fallback: if we didn't get deadlines from webservice, then we use hardcoded deadlines
            if (dtDeadlineList == null || dtDeadlineList.Rows.Count == 0)
            {
                LoadFromHardCode(dtDeadlineList);
            }

            return dtDeadlineList;
        }
    }
}
