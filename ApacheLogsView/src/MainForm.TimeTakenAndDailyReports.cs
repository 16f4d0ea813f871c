/*
 * Builds chart data from the active log lines for several per-hour and per-day reports and hands
 * each data set to ShowReportForm. Every menu handler reads the log list on the UI thread and
 * stops with an error box when it is null; some then ask for a date, domain, IP list or request
 * list. The counting itself runs inside RunThread, and cursor changes and message boxes go back to
 * the form through Invoke. Most reports fill a Dictionary<DateTime, ReportCount> whose keys hide a
 * series number in the hour or millisecond field, so one day holds one entry per series.
 * IPAddressChart and RequestChart share this slot scheme.
 */
using GARVEDEX.Common;
using GARVEDEX.Common.Extras;
using GARVEDEX.Parser;
using GARVEDEX.ReportLibrary;
using GARVEDEX.Report;
using GARVEDEX.RTF;
using Microsoft.Reporting.WinForms;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Resources;
using Renci.SshNet;
using Renci.SshNet.Sftp;
using System.Linq;

namespace ApacheLogsView
{
    /// <summary>
    /// Apache Logs Viewer main form
    /// </summary>
    public partial class MainForm : System.Windows.Forms.Form
    {
        #region Requests arter TimeTaken
        /// <summary>Make reports with relation of Requests and a TimeTaken</summary>
        private void requestsTimeTakenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The list is read before RunThread starts, and the background lambda captures it. A
            // null list stops the handler before any thread is started.
            List<LogLine> ds = getActiveLogLineList_Reports();
            if (ds == null)
            {
                MessageBox.Show(this, ApacheLogsView.Properties.Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Everything inside this lambda runs off the UI thread. Cursor changes and message
            // boxes therefore go through Invoke, and the finally block restores the cursor on
            // every exit path.
            RunThread(() =>
            {
                // Holds one ReportXCriteria per matched request: the request label and its average
                // time taken.
                List<ReportXCriteria> ds2 = new List<ReportXCriteria>();
                try
                {
                    Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.AppStarting);
                    // The same Statistics instance answers both queries below, and Reset is called
                    // between them.
                    Statistics st = new Statistics(ds, 20);
                    Dictionary<string, int> Requests_List = st.GetTopRequest();
                    Dictionary<string, int> AuxiliarList = new Dictionary<string, int>();
                    // Two top requests differing only in case lower to the same key, which then
                    // holds the count of the last of them; only the keys are read below.
                    foreach (var v in Requests_List.Keys)
                    {
                        AuxiliarList[v.ToLowerInvariant()] = Requests_List[v];
                    }
                    Requests_List = AuxiliarList;

                    st.Reset();
                    // The division further down reads Value2 as a total time and Value3 as the
                    // number of requests behind it, keyed by the request text in Value1.
                    GARVEDEX.Common.Tuple<string, long, int>[] totimes = st.GetTimeTakenPerRequest();
                    int i = 0;
                    // Entries are taken in the order of the totimes array, and only those whose
                    // request is in the top list are kept.
                    foreach (GARVEDEX.Common.Tuple<string, long, int> tt in totimes)
                    {
                        // If the request is in the top dictionary...
                        if (Requests_List.ContainsKey(tt.Value1.ToLowerInvariant()))
                        {
                            string value1 = tt.Value1;
                            // Long requests are shortened for the chart label. A request of 130
                            // characters becomes its first 100 characters plus "...", which is 103
                            // characters.
                            if (value1.Length > 100)
                            {
                                value1 = value1.Substring(0, 100) + "...";
                            }     
                            // Value2 (long) is cast to double before the division by Value3 (int),
                            // so a total of 7 over 2 requests gives 3.5.
                            ds2.Add(new ReportXCriteria(value1, (double)tt.Value2 / tt.Value3));

                            // The test uses the value from before the increment. It passes at 0
                            // after the first add and first fails at 21 after the 22nd add, so ds2
                            // holds at most 22 entries.
                            if (i++ > 20)
                            {
                                break;
                            }
                        }

                    }
                }
                catch (Exception ex)
                {
                    // The stack trace is logged, and the error text goes to the user through
                    // Invoke. The return skips the report, but the finally block below still runs.
                    Debug.Error("Report Failed " + ex.StackTrace);
                    this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox), ApacheLogsView.Properties.Resources.MainForm_FailedGeneratingReport + "\r\n\r\n" + ex.Message, ApacheLogsView.Properties.Resources.MainForm_FailedReportGeneration);
                    return;
                }
                finally
                {
                    // Runs after success and also after the return in the catch block, so the
                    // default cursor is always restored.
                    Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.Default);
                }
                // ds2 is empty when none of the top requests shows up in the time-taken list.
                if (ds2.Count == 0)
                {
                    this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox), ApacheLogsView.Properties.Resources.MainForm_NoMatches, "http Logs Viewer");
                    return;
                }
                // Unlike the other reports in this file, this call passes no series field name.
                ShowReportForm(ds2, REP_ReportXCriteria, ApacheLogsView.Properties.Resources.MainForm_R_Requests_and_Average_TimeTaken, false);
            });
        }
        /// <summary>
        /// Shows the maximum and the average time taken for each hour of one chosen day.
        /// </summary>
        private void timeTakenToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            List<LogLine> ds = getActiveLogLineList_Reports();
            if (ds == null)
            {
                MessageBox.Show(this, ApacheLogsView.Properties.Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            DateTime dtuse;
            // When the date form returns false, the handler stops and no thread is started.
            if(!ShowDateTimeForm(out dtuse))
            {
                return;
            }
            RunThread(() =>
                {
                    // minute 1 = maximum, minute 2 = average.
                    Dictionary<DateTime, ReportCount> ds2 = new Dictionary<DateTime, ReportCount>();
                    // Every key in ds2 is the chosen day at some hour, with minute 1 for the
                    // maximum entry and minute 2 for the average entry.
                    try
                    {
                        Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.AppStarting);
                        foreach (LogLine ll in ds)
                        {
                            // Only the year, month and day of dtuse are compared, so the time of
                            // day picked in the form has no effect.
                            if (ll.dt.Year == dtuse.Year && ll.dt.Month == dtuse.Month && ll.dt.Day == dtuse.Day)
                            {
                                // A line logged at 14:37 falls into key 14:01 for the maximum
                                // entry of that hour.
                                DateTime dt1 = new DateTime(ll.dt.Year, ll.dt.Month, ll.dt.Day, ll.dt.Hour, 1, 0);
                                ReportCount dataCount = null;
                                // A missing key leaves dataCount null, so data is null as well and
                                // the branch below creates both entries for the hour.
                                ds2.TryGetValue(dt1, out dataCount);
                                TimeTakenCount data = dataCount as TimeTakenCount;
                                if (data == null)
                                {
                                    // Both new entries carry the same hour-and-zero-minutes
                                    // DateTime, so they plot at the same hour. Only their
                                    // dictionary keys differ, by minute.
                                    DateTime dtMax = new DateTime(ll.dt.Year, ll.dt.Month, ll.dt.Day, ll.dt.Hour, 0, 0);
                                    // The first line of the hour seeds both the maximum and the
                                    // average entry with its own time taken.
                                    data = new TimeTakenCount(dtMax, ll.timetaken);
                                    data.Name = "Maximum";
                                    DateTime dtAvg = new DateTime(ll.dt.Year, ll.dt.Month, ll.dt.Day, ll.dt.Hour, 2, 0);
                                    TimeTakenCount data2 = new TimeTakenCount(dtMax, ll.timetaken);
                                    data2.Name = "Average";

                                    // The two keys are always added together. This is what lets
                                    // the indexer in the else branch find the minute-2 entry
                                    // whenever the minute-1 entry exists.
                                    ds2.Add(dt1, data);
                                    ds2.Add(dtAvg, data2);
                                }
                                else
                                {
                                    // Keeps the largest time taken seen in this hour.
                                    if (ll.timetaken > data.TT)
                                    {
                                        data.TT = ll.timetaken;
                                    }

                                    // Only the average entry is fed here. The pass after the loop
                                    // divides its TT by Count.
                                    DateTime dt2 = new DateTime(ll.dt.Year, ll.dt.Month, ll.dt.Day, ll.dt.Hour, 2, 0);
                                    ((TimeTakenCount)ds2[dt2]).IncrementTT(ll.timetaken);

                                }
                            }

                        }
                        // The foreach cast needs every value in ds2 to be a TimeTakenCount. That
                        // holds because only TimeTakenCount objects are added above.
                        foreach (TimeTakenCount dss2 in ds2.Values)
                        {
                            // Turns the accumulated value into an average. For example, a TT of
                            // 400 with a Count of 2 ends at 200. The maximum entries are left
                            // unchanged.
                            if (dss2.Name == "Average")
                                dss2.TT = dss2.TT / dss2.Count;
                        }
                    }
                    catch (Exception ex)
                    {
                        Debug.Error("Report Failed " + ex.StackTrace);
                        this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox), ApacheLogsView.Properties.Resources.MainForm_FailedGeneratingReport + "\r\n\r\n" + ex.Message, ApacheLogsView.Properties.Resources.MainForm_FailedReportGeneration);
                        return;
                    }
                    finally
                    {
                        Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.Default);
                    }
                    // ds2 stays empty when no log line falls on the chosen day.
                    if (ds2.Count == 0)
                    {
                        this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox), ApacheLogsView.Properties.Resources.MainForm_NoMatches, "http Logs Viewer");
                        return;
                    }
                    // Charts the hourly maximum and average series under the field name
                    // "TimeTaken".
                    ShowReportForm(ds2, REP_ReportTimeTaken, ApacheLogsView.Properties.Resources.MainForm_R_TimeTaken_per_Hour, "TimeTaken", false);
                });
        }
        #endregion

        #region Requests Linked                
        /// <summary>
        /// Shows a report on the number of requests per day linked from an external URL (one not on your domain)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void requestsLinkedByExternalURLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<LogLine> ds = getActiveLogLineList_Reports();
            if (ds == null)
            {
                MessageBox.Show(this, ApacheLogsView.Properties.Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Asks for the user's own domain. A null or empty answer ends the handler without a
            // report.
            string strdomain = InputForm.ShowInputForm(ApacheLogsView.Properties.Resources.MainForm_EnterDomain, ApacheLogsView.Properties.Resources.MainForm_EnterYourDomain, string.Empty);
            if (string.IsNullOrEmpty(strdomain))
            {
                return;
            }
            RunThread(() =>
           {
               //key1 = day, key2 = requests_space_list
               Dictionary<DateTime, ReportCount> ds2 = new Dictionary<DateTime, ReportCount>();
               try
               {

                   Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.AppStarting);

                   // Statistics is built here with 25 as its second argument.
                   Statistics st = new Statistics(ds, 25);
                   // RequestChart reads only the keys of this dictionary; the int values are not
                   // used.
                   Dictionary<string, int> Requests_List = st.GetRequestsLinkedExternalSites(strdomain);
                   // Fills ds2 with one count per request and day, using the slot scheme described
                   // at RequestChart.
                   RequestChart(ds, ds2, Requests_List);
               }
               catch (Exception ex)
               {
                   Debug.Error("Report Failed " + ex.StackTrace);
                   this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox), ApacheLogsView.Properties.Resources.MainForm_FailedGeneratingReport + "\r\n\r\n" + ex.Message, ApacheLogsView.Properties.Resources.MainForm_FailedReportGeneration);
                   return;
               }
               finally
               {
                   Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.Default);
               }
               // ds2 is empty when no log line matches a returned request.
               if (ds2.Count == 0)
               {
                   this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox), ApacheLogsView.Properties.Resources.MainForm_NoMatches, "http Logs Viewer");
                   return;
               }
               // Shown as a stacked chart with the field name "StatusCodes", the same as the other
               // per-day reports.
               ShowReportForm(ds2, REP_ReportStacked, ApacheLogsView.Properties.Resources.MainForm_R_Requests_linked_external_url, "StatusCodes", false);
           });
        }
        #endregion

        /// <summary>
        /// Chart to show the IP Addreesses
        /// </summary>
        private void IPAddressChart(List<LogLine> ds, Dictionary<DateTime, ReportCount> ds2, Dictionary<string, int> IP_List)
        {
            // Maps each listed IP address to a series number. Numbers start at 1 and follow the
            // order in which each address first appears in ds.
            Dictionary<string, int> slots = new Dictionary<string, int>();
            foreach (LogLine ll in ds)
            {
                // Only log lines whose address is a key of IP_List are counted; the values in
                // IP_List are ignored.
                if (IP_List.ContainsKey(ll.ipaddr))
                {
                    int slot = 0;
                    if (slots.ContainsKey(ll.ipaddr))
                    {
                        slot = slots[ll.ipaddr];
                    }
                    else
                    {
                        slot = slots.Count + 1; //start in 1
                        slots.Add(ll.ipaddr, slot);
                    }
                    // The slot goes into the millisecond field, which accepts only 0 to 999, so a
                    // thousandth distinct address would throw. With slots 1 and 2, one day gets
                    // the keys 00:00:00.001 and 00:00:00.002, one per address.
                    DateTime dt = new DateTime(ll.dt.Year, ll.dt.Month, ll.dt.Day, 0, 0, 0, slot);
                    ReportCount dataCount = null;
                    ds2.TryGetValue(dt, out dataCount);
                    StatusCodesCount data = dataCount as StatusCodesCount;
                    if (data == null)
                    {
                        // The stored date is plain midnight without the slot, so all addresses of
                        // one day share the same x value in the stacked chart.
                        data = new StatusCodesCount(new DateTime(ll.dt.Year, ll.dt.Month, ll.dt.Day));
                        data.Name = ll.ipaddr;
                        ds2.Add(dt, data);
                    }
                    // Each matching line adds one visit to its address on its day.
                    data.Count++;
                }
            }
        }
        /// <summary>
        /// Chart to show the Requests
        /// </summary>
        private void RequestChart(List<LogLine> ds, Dictionary<DateTime, ReportCount> ds2, Dictionary<string, int> Requests_List)
        {
            // Same scheme as IPAddressChart, keyed on the full request text instead of the IP
            // address.
            Dictionary<string, int> slots = new Dictionary<string, int>();
            foreach (LogLine ll in ds)
            {
                // The match uses the comparer of the dictionary passed in. The dictionaries built
                // in this file from user input use the default comparer, which is case-sensitive.
                if (Requests_List.ContainsKey(ll.request))
                {
                    int slot = 0;
                    if (slots.ContainsKey(ll.request))
                    {
                        slot = slots[ll.request];
                    }
                    else
                    {
                        slot = slots.Count + 1; //start in 1
                        slots.Add(ll.request, slot);
                    }
                    // The request's slot goes into the millisecond field, so at most 999 distinct
                    // requests fit before the DateTime constructor throws.
                    DateTime dt = new DateTime(ll.dt.Year, ll.dt.Month, ll.dt.Day, 0, 0, 0, slot);
                    ReportCount dataCount = null;
                    ds2.TryGetValue(dt, out dataCount);
                    StatusCodesCount data = dataCount as StatusCodesCount;
                    if (data == null)
                    {
                        // Midnight of the day is kept as the entry's date, and the request text
                        // becomes its series name.
                        data = new StatusCodesCount(new DateTime(ll.dt.Year, ll.dt.Month, ll.dt.Day));
                        data.Name = ll.request;
                        ds2.Add(dt, data);
                    }
                    // Counts the matching log lines for this request on this day.
                    data.Count++;
                }
            }
        }
        #region IP addr last 25 days
        /// <summary>
        /// Top IP visits per day
        /// </summary>
        private void topIPVisitsPerDayToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Serves two menu items; the sender comparison inside the lambda chooses the error-IP
            // list or the top-IP list.
            List<LogLine> ds = getActiveLogLineList_Reports();
            if (ds == null)
            {
                MessageBox.Show(this, ApacheLogsView.Properties.Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            RunThread(() =>
                {
                    //key1 = day, key2 = ipaddr
                    string Title = ApacheLogsView.Properties.Resources.MainForm_R_Top_Error_IP_Visits_per_Day;
                    Dictionary<DateTime, ReportCount> ds2 = new Dictionary<DateTime, ReportCount>();
                    try
                    {
                        Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.AppStarting);

                        // Statistics is built here with 50 as its second argument.
                        Statistics st = new Statistics(ds, 50);
                        Dictionary<string, int> IP_List = null;
                        // A reference comparison with the menu item that raised the click picks
                        // which statistic and title to use.
                        if (sender == topErrorIPVisitsPerDayToolStripMenuItem)
                        {
                            Title = ApacheLogsView.Properties.Resources.MainForm_R_Top_Error_IP_Visits_per_Day;
                            IP_List = st.GetErrorIP(true);
                        }
                        else
                        {
                            Title = ApacheLogsView.Properties.Resources.MainForm_R_Top_IP_Visits_per_Day;
                            IP_List = st.GetTopIP();
                        }
                        // IP_List comes from one of the two Statistics calls above, and only its
                        // keys are used.
                        IPAddressChart(ds, ds2, IP_List);

                    }
                    catch (Exception ex)
                    {
                        // This catch has no return, so after an exception the code goes on to the
                        // count check. A ds2 that is still empty then also brings up the
                        // no-matches message.
                        Debug.Error("Report Failed " + ex.StackTrace);
                        this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox), ApacheLogsView.Properties.Resources.MainForm_FailedGeneratingReport + "\r\n\r\n" + ex.Message, ApacheLogsView.Properties.Resources.MainForm_FailedReportGeneration);
                    }
                    finally
                    {
                        Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.Default);
                    }
                    // Reached after both success and failure, because the catch above does not
                    // return.
                    if (ds2.Count == 0)
                    {
                        this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox), ApacheLogsView.Properties.Resources.MainForm_NoMatches, "http Logs Viewer");
                        return;
                    }
                    ShowReportForm(ds2, REP_ReportStacked, Title, "StatusCodes", false);
                });
        }
        /// <summary>
        /// Top Requests per day
        /// </summary>
        private void topRequestsPerDayToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Like the IP report, this one handler serves both the error-request menu item and the
            // top-request menu item.
            List<LogLine> ds = getActiveLogLineList_Reports();
            if (ds == null)
            {
                MessageBox.Show(this, ApacheLogsView.Properties.Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            RunThread(() =>
                {
                    string Title = ApacheLogsView.Properties.Resources.MainForm_R_Top_Error_Requests_per_Day;
                    Dictionary<DateTime, ReportCount> ds2 = new Dictionary<DateTime, ReportCount>();
                    try
                    {
                        Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.AppStarting);

                        // Statistics is built here with 25 as its second argument.
                        Statistics st = new Statistics(ds, 25);
                        Dictionary<string, int> Requests_List = null;
                        // The sender decides between the top error requests and the top requests.
                        if (sender == topErrorRequestsPerDayToolStripMenuItem)
                        {
                            Title = ApacheLogsView.Properties.Resources.MainForm_R_Top_Error_Requests_per_Day;
                            Requests_List = st.GetTopErrorRequest();
                        }
                        else
                        {
                            Title = ApacheLogsView.Properties.Resources.MainForm_R_Top_Requests_per_Day;
                            Requests_List = st.GetTopRequest();
                        }

                        // Builds the per-day stacked counts from the keys of whichever list was
                        // chosen.
                        RequestChart(ds, ds2, Requests_List);
                    }
                    catch (Exception ex)
                    {
                        // This catch has no return either, so after a failure the count check and
                        // possibly the report still run.
                        Debug.Error("Report Failed " + ex.StackTrace);
                        this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox), ApacheLogsView.Properties.Resources.MainForm_FailedGeneratingReport + "\r\n\r\n" + ex.Message, ApacheLogsView.Properties.Resources.MainForm_FailedReportGeneration);
                    }
                    finally
                    {
                        Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.Default);
                    }
                    if (ds2.Count == 0)
                    {
                        this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox), ApacheLogsView.Properties.Resources.MainForm_NoMatches, "http Logs Viewer");
                        return;
                    }
                    ShowReportForm(ds2, REP_ReportStacked, Title, "StatusCodes", false);
                }
                );
        }
        /// <summary>
        /// Entered IP visits per day
        /// </summary>
        private void iPVistsPerDayToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Charts visits per day for IP addresses the user types in.
            List<LogLine> ds = getActiveLogLineList_Reports();
            if (ds == null)
            {
                MessageBox.Show(this, ApacheLogsView.Properties.Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // A null or empty answer ends the handler before any thread is started.
            string S_IPA = InputForm.ShowInputForm(ApacheLogsView.Properties.Resources.MainForm_Enter_IP_Addresses, ApacheLogsView.Properties.Resources.MainForm_Please_Enter_IP_Addresses_divided_by_colon, string.Empty);
            if (string.IsNullOrEmpty(S_IPA))
            {
                return;
            }
            RunThread(() =>
                {
                    Dictionary<DateTime, ReportCount> ds2 = new Dictionary<DateTime, ReportCount>();
                    try
                    {
                        Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.AppStarting);
                        Dictionary<string, int> IP_List = new Dictionary<string, int>();
                        // The input is split on semicolons and commas, and empty pieces are
                        // dropped, so "a;;b," gives "a" and "b". Pieces are not trimmed, so "a, b"
                        // gives " b", which matches no address that lacks the leading space.
                        foreach (string IPA in S_IPA.Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            // A duplicate address in the input is added only once. The value 1 is
                            // never read by IPAddressChart.
                            if (!IP_List.ContainsKey(IPA))
                            {
                                IP_List.Add(IPA, 1);
                            }
                        }
                        IPAddressChart(ds, ds2, IP_List);
                    }
                    catch (Exception ex)
                    {
                        Debug.Error("Report Failed " + ex.StackTrace);
                        this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox), ApacheLogsView.Properties.Resources.MainForm_FailedGeneratingReport + "\r\n\r\n" + ex.Message, ApacheLogsView.Properties.Resources.MainForm_FailedReportGeneration);
                        return;
                    }
                    finally
                    {
                        Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.Default);
                    }
                    // ds2 is empty when none of the typed addresses appears in the log.
                    if (ds2.Count == 0)
                    {
                        this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox), ApacheLogsView.Properties.Resources.MainForm_NoMatches, "http Logs Viewer");
                        return;
                    }
                    ShowReportForm(ds2, REP_ReportStacked, ApacheLogsView.Properties.Resources.MainForm_R_IP_Visits_per_Day, "StatusCodes", false);
                });
        }
        #endregion

        #region Requests Last 25 days
        /// <summary>
        /// Entered Requests visits per day
        /// </summary>
        private void requestsPerDayToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same flow as the IP report, but the typed values are matched against the full
            // request text of each line.
            List<LogLine> ds = getActiveLogLineList_Reports();
            if (ds == null)
            {
                MessageBox.Show(this, ApacheLogsView.Properties.Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            string S_Requests = InputForm.ShowInputForm(ApacheLogsView.Properties.Resources.MainForm_Enter_Requests, ApacheLogsView.Properties.Resources.MainForm_Please_Enter_Requests_divided_by_colon, string.Empty);
            if (string.IsNullOrEmpty(S_Requests))
            {
                return;
            }
            RunThread(() =>
                {
                    Dictionary<DateTime, ReportCount> ds2 = new Dictionary<DateTime, ReportCount>();
                    try
                    {
                        Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.AppStarting);
                        Dictionary<string, int> Requests_List = new Dictionary<string, int>();
                        // Splits on semicolons and commas with the same rules as the IP list. The
                        // text must equal a logged request exactly, with no trimming.
                        foreach (string request in S_Requests.Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            // Repeated entries are skipped, so each request gets a single series.
                            if (!Requests_List.ContainsKey(request))
                            {
                                Requests_List.Add(request, 1);
                            }
                        }
                        RequestChart(ds, ds2, Requests_List);
                    }
                    catch (Exception ex)
                    {
                        Debug.Error("Report Failed " + ex.StackTrace);
                        this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox), ApacheLogsView.Properties.Resources.MainForm_FailedGeneratingReport + "\r\n\r\n" + ex.Message, ApacheLogsView.Properties.Resources.MainForm_FailedReportGeneration);
                        return;
                    }
                    finally
                    {
                        Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.Default);
                    }
                    // ds2 is empty when no typed request matches a log line exactly.
                    if (ds2.Count == 0)
                    {
                        this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox), ApacheLogsView.Properties.Resources.MainForm_NoMatches, "http Logs Viewer");
                        return;
                    }
                    ShowReportForm(ds2, REP_ReportStacked, ApacheLogsView.Properties.Resources.MainForm_R_Requests_per_Day, "StatusCodes", false);
                });
        }
        /// <summary>
        /// Sorts every request into one of 17 file-type series by the text of its path and counts
        /// the requests per type per day.
        /// </summary>
        private void fileTypesPerDayToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<LogLine> ds = getActiveLogLineList_Reports();
            if (ds == null)
            {
                MessageBox.Show(this, ApacheLogsView.Properties.Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            RunThread(() =>
            {

                Dictionary<DateTime, ReportCount> ds2 = new Dictionary<DateTime, ReportCount>();
                try
                {
                    Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.AppStarting);
                    foreach (LogLine lgl in ds)
                    {
                        // The first four characters are dropped as the method. "GET /a.php?x=1
                        // HTTP/1.1" becomes "/a.php?x=1 HTTP/1.1", and "POST /x" keeps a leading "
                        // /x". A request of exactly four characters leaves an empty string, which
                        // has no "/" and is skipped.
                        if (lgl.request.Length >= 4)
                        {
                            //scape the get/post
                            string l = lgl.request.Substring(4);
                            // When "HTTP" is found after position 0, the text is cut one character
                            // before it to drop the separating space. "/a.php?x=1 HTTP/1.1" finds
                            // it at 11 and becomes "/a.php?x=1".
                            int indexh = l.IndexOf("HTTP");
                            if (indexh > 0)
                            {
                                l = l.Substring(0, indexh - 1);
                            }

                            //verify if is an url
                            int i = l.IndexOf("/");
                            if (i >= 0)
                            {
                                //if is an  url, then remove the parameters.
                                string lurl = l.Substring(i);
                                // lurl always starts with "/", so any '?' is at a position above 0
                                // and the query string is always cut off.
                                int iquest = lurl.IndexOf('?');
                                if (iquest > 0)
                                {
                                    lurl = lurl.Substring(0, iquest);
                                }

                                //vefify the type of document referenced
                                string urltype = null;
                                int nmatch = 0;
                                // The tests run in order and the first one that matches wins. A
                                // match may sit anywhere after position 0, not only at the end:
                                // "/a.php.txt" counts as PHP, "/x.html" as HTML, and "/b.json" as
                                // JS. ".aspx" is tested before ".asp" because ".asp" also occurs
                                // inside "/a.aspx". Any path matching no test is counted as OTHER.
                                if (lurl == "/")
                                {
                                    urltype = "ROOT";
                                    nmatch = 1;
                                }
                                else if (lurl.IndexOf(".php", StringComparison.InvariantCultureIgnoreCase) > 0)
                                {
                                    urltype = "PHP";
                                    nmatch = 2;
                                }
                                else if (lurl.IndexOf(".htm", StringComparison.InvariantCultureIgnoreCase) > 0)
                                {
                                    urltype = "HTML";
                                    nmatch = 3;
                                }
                                else if (lurl.IndexOf(".aspx", StringComparison.InvariantCultureIgnoreCase) > 0)
                                {
                                    urltype = "ASPX";
                                    nmatch = 4;
                                }
                                else if (lurl.IndexOf(".asp", StringComparison.InvariantCultureIgnoreCase) > 0)
                                {
                                    urltype = "ASP";
                                    nmatch = 5;
                                }
                                else if (lurl.IndexOf(".js", StringComparison.InvariantCultureIgnoreCase) > 0)
                                {
                                    urltype = "JS";
                                    nmatch = 6;
                                }
                                else if (lurl.IndexOf(".pdf", StringComparison.InvariantCultureIgnoreCase) > 0)
                                {
                                    urltype = "PDF";
                                    nmatch = 7;
                                }
                                else if (lurl.IndexOf(".jpg", StringComparison.InvariantCultureIgnoreCase) > 0)
                                {
                                    urltype = "JPG";
                                    nmatch = 8;
                                }
                                else if (lurl.IndexOf(".gif", StringComparison.InvariantCultureIgnoreCase) > 0)
                                {
                                    urltype = "GIF";
                                    nmatch = 9;
                                }
                                else if (lurl.IndexOf(".png", StringComparison.InvariantCultureIgnoreCase) > 0)
                                {
                                    urltype = "PNG";
                                    nmatch = 10;
                                }
                                else if (lurl.IndexOf(".css", StringComparison.InvariantCultureIgnoreCase) > 0)
                                {
                                    urltype = "CSS";
                                    nmatch = 11;
                                }
                                else if (lurl.IndexOf(".swf", StringComparison.InvariantCultureIgnoreCase) > 0)
                                {
                                    urltype = "SWF";
                                    nmatch = 12;
                                }
                                else if (lurl.IndexOf(".mp3", StringComparison.InvariantCultureIgnoreCase) > 0)
                                {
                                    urltype = "MP3";
                                    nmatch = 13;
                                }
                                else if (lurl.IndexOf(".zip", StringComparison.InvariantCultureIgnoreCase) > 0)
                                {
                                    urltype = "ZIP";
                                    nmatch = 14;
                                }
                                else if (lurl.IndexOf(".rar", StringComparison.InvariantCultureIgnoreCase) > 0)
                                {
                                    urltype = "RAR";
                                    nmatch = 15;
                                }
                                else if (lurl.IndexOf(".txt", StringComparison.InvariantCultureIgnoreCase) > 0)
                                {
                                    urltype = "TXT";
                                    nmatch = 16;
                                }
                                else
                                {
                                    urltype = "OTHER";
                                    nmatch = 17;
                                }

                                // The type number 1 to 17 goes into the hour field, which fits its
                                // 0 to 23 range. A PNG request on a given day lands under that day
                                // at 10:00.
                                DateTime dt = new DateTime(lgl.dt.Year, lgl.dt.Month, lgl.dt.Day, nmatch, 0, 0);
                                ReportCount dataCount = null;
                                ds2.TryGetValue(dt, out dataCount);
                                StatusCodesCount data = dataCount as StatusCodesCount;
                                if (data == null)
                                {
                                    // The stored date is midnight of the day, and the type label
                                    // becomes the series name, so all types of one day stack at
                                    // the same x value.
                                    data = new StatusCodesCount(new DateTime(lgl.dt.Year, lgl.dt.Month, lgl.dt.Day));
                                    data.Name = urltype;
                                    ds2.Add(dt, data);
                                }
                                // One is added for each request of this type on this day.
                                data.Count++;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Debug.Error("Report Failed " + ex.StackTrace);
                    this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox), ApacheLogsView.Properties.Resources.MainForm_FailedGeneratingReport + "\r\n\r\n" + ex.Message, ApacheLogsView.Properties.Resources.MainForm_FailedReportGeneration);
                    return;
                }
                finally
                {
                    Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.Default);
                }
                // ds2 stays empty when no request contains a "/".
                if (ds2.Count == 0)
                {
                    this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox), ApacheLogsView.Properties.Resources.MainForm_NoMatches, "http Logs Viewer");
                    return;
                }
                // Uses the file-types report layout with the "StatusCodes" field name.
                ShowReportForm(ds2, REP_ReportFileTypes, ApacheLogsView.Properties.Resources.MainForm_R_File_Types_per_Day, "StatusCodes", false);
            });
        }
        #endregion
    }
}
