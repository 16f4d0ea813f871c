/*
 * Builds the hourly, per-minute, monthly and bot-related hit reports behind several menu items of
 * the main form. Each click handler collects its filter text or dates on the UI thread, then hands
 * the work to RunThread. There a report method scans the list from getActiveLogLineList_Reports,
 * filters by IP prefix, request prefix or substring, user name or date range, and labels each hit
 * by hour, minute or month. A non-empty result goes to ShowReportForm with a report name and a
 * title. A null or empty result ends in a message box instead. Off the UI thread the form is
 * touched only through Invoke, which sets the busy cursor before each scan and restores the
 * default cursor in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

// ReportViewer
using GARVEDEX.Parser;
using Microsoft.Reporting.WinForms;

using GARVEDEX.Common;
using System.Security.Cryptography;
using DevExpress.Skins;


namespace ApacheLogsView
{
    /// <summary> Main Windows Form for httpLogsViewer:  httpLogsView.exe </summary>
	public partial class MainForm
    {
        #region Reports RReports

        /// <summary>
        /// Per-minute hit report for requests whose text starts with what the user types, limited
        /// to the one-day window chosen next.
        /// </summary>
        private void forRequestToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // An empty or cancelled input ends the handler before any date dialog or thread is
            // started.
            string Srequest = InputForm.ShowInputForm(Properties.Resources.MainForm_EnterRequest, Properties.Resources.MainForm_EnterFirstPartRequest, string.Empty);
            if (string.IsNullOrEmpty(Srequest))
                return;
            DateTime dtuse;
            // A false result from the date dialog cancels the report; otherwise dtuse is the start
            // of the window.
            if (!ShowDateTimeForm(out dtuse))
                return;
            // The scan runs through RunThread so the form stays responsive; the closure captures
            // Srequest and dtuse.
            RunThread(delegate()
            {
                // Criteria 2 matches with StartsWith on the request. A null result means
                // RequestPerMinute has already shown a message, so nothing is opened.
                List<ReportCriteria> rList = this.RequestPerMinute(2, Srequest, dtuse);
                if (rList != null)
                    this.ShowReportForm(rList, MainForm.REP_RCriteria, Properties.Resources.MainForm_R_Hits_per_Minute_for_Request + " [" + Srequest + "]", false);
            });
        }
        /// <summary>
        /// Same flow as the request-prefix report, but matching requests that contain the typed
        /// text anywhere.
        /// </summary>
        private void forRequestsubstringToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            string Srequest = InputForm.ShowInputForm(Properties.Resources.MainForm_EnterRequestPartOf, Properties.Resources.MainForm_EnterPartRequest, string.Empty);
            if (string.IsNullOrEmpty(Srequest))
                return;
            DateTime dtuse;
            if (!ShowDateTimeForm(out dtuse))
                return;
            RunThread(delegate()
            {
                // Criteria 3 matches with IndexOf on the request, so the text may sit at any
                // position.
                List<ReportCriteria> rList = this.RequestPerMinute(3, Srequest, dtuse);
                if (rList != null)
                    this.ShowReportForm(rList, MainForm.REP_RCriteria, Properties.Resources.MainForm_R_Hits_per_Minute_for_Request_part_of + " [" + Srequest + "]", false);
            });
        }

        #endregion
        #region Reports

        /// <summary> Generates a Report with Request Logs per Minute (or per hour)  </summary>
        private List<ReportCriteria> RequestPerHour(int criteria, string crit, DateTime dtuse, bool uniqueVisits)
        {
            // The window runs from dtuse to one day later, and both bounds are exclusive. With
            // dtuse at midnight, a line stamped exactly at that midnight is skipped, and so is one
            // at the next midnight.
            DateTime dt = dtuse.AddDays(1);
            // A year of 1980 or earlier moves the upper bound to 1 Jan 2030, so every line after
            // dtuse up to that bound is taken.
            if (dtuse.Year <= 1980)
                dt = new DateTime(2030, 1, 1);

            // Used only as a set of UniqueTuple keys already reported. The stored value 1 is never
            // read.
            Dictionary<string, int> dictUnique = new Dictionary<string, int>();
            List<ReportCriteria> rList = new List<ReportCriteria>();

            try
            {
                // Invoke is used because this method runs on the RunThread thread, and the cursor
                // belongs to the UI thread.
                this.Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.AppStarting);
                // The return inside try still passes through the finally block, so the cursor is
                // reset even when no log is open.
                List<LogLine> logList = getActiveLogLineList_Reports();
                if (logList == null)
                {
                    this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox), Properties.Resources.MainForm_NoLogOpenReport, "http Logs Viewer");
                    return null;
                }

                // holds the total amount of visits per Date
                switch (criteria)
                {
                    // Criteria 0 takes every line in the window and ignores crit.
                    case 0: // visits - unique visits
                        foreach (LogLine ll in logList)
                        {
                            if (ll.dt <= dtuse) continue;
                            if (ll.dt >= dt) continue;
                            // Hours only for time
                            string s1 = new DateTime(ll.dt.Year, ll.dt.Month, ll.dt.Day, ll.dt.Hour, 0, 0).ToString("MM/dd HH");
                            // With uniqueVisits set, only the first line seen for each UniqueTuple
                            // is kept, in list order. Later lines with the same tuple are dropped
                            // even if they fall in another hour.
                            if (uniqueVisits)
                            {
                                if (!dictUnique.ContainsKey(ll.UniqueTuple))
                                {
                                    dictUnique.Add(ll.UniqueTuple, 1);
                                    rList.Add(new ReportCriteria(ll.ipaddr, s1, ll.dt));
                                }
                            }
                            else
                                rList.Add(new ReportCriteria(ll.ipaddr, s1, ll.dt));
                        }
                        break;
                    // Criteria 1 keeps lines whose IP address starts with crit; the first field of
                    // each row is the IP.
                    case 1: // byip - unique visits
                        foreach (LogLine ll in logList)
                        {
                            if (ll.dt <= dtuse) continue;
                            if (ll.dt >= dt) continue;
                            // StartsWith(string) compares using the current culture, not ordinal.
                            if (!ll.ipaddr.StartsWith(crit)) continue;
                            // Hours only for time
                            string s1 = new DateTime(ll.dt.Year, ll.dt.Month, ll.dt.Day, ll.dt.Hour, 0, 0).ToString("MM/dd HH");
                            if (uniqueVisits)
                            {
                                if (!dictUnique.ContainsKey(ll.UniqueTuple))
                                {
                                    dictUnique.Add(ll.UniqueTuple, 1);
                                    rList.Add(new ReportCriteria(ll.ipaddr, s1, ll.dt));
                                }
                            }
                            else
                                rList.Add(new ReportCriteria(ll.ipaddr, s1, ll.dt));
                        }
                        break;
                    // Criteria 2 keeps requests starting with crit, and the request text becomes
                    // the row's first field.
                    case 2: // byrequest - unique visits
                        foreach (LogLine ll in logList)
                        {
                            if (ll.dt <= dtuse) continue;
                            if (ll.dt >= dt) continue;
                            if (!ll.request.StartsWith(crit)) continue;
                            // Hours only for time
                            string s1 = new DateTime(ll.dt.Year, ll.dt.Month, ll.dt.Day, ll.dt.Hour, 0, 0).ToString("MM/dd HH");
                            if (uniqueVisits)
                            {
                                if (!dictUnique.ContainsKey(ll.UniqueTuple))
                                {
                                    dictUnique.Add(ll.UniqueTuple, 1);
                                    rList.Add(new ReportCriteria(ll.request, s1, ll.dt));
                                }
                            }
                            else
                                rList.Add(new ReportCriteria(ll.request, s1, ll.dt));
                        }
                        break;
                    // Criteria 3 keeps requests containing crit anywhere; IndexOf(string) is
                    // culture-sensitive like StartsWith.
                    case 3: // byrequestpart - unique visits
                        foreach (LogLine ll in logList)
                        {
                            if (ll.dt <= dtuse) continue;
                            if (ll.dt >= dt) continue;
                            if (ll.request.IndexOf(crit) < 0) continue;
                            // Hours only for time
                            string s1 = new DateTime(ll.dt.Year, ll.dt.Month, ll.dt.Day, ll.dt.Hour, 0, 0).ToString("MM/dd HH");
                            if (uniqueVisits)
                            {
                                if (!dictUnique.ContainsKey(ll.UniqueTuple))
                                {
                                    dictUnique.Add(ll.UniqueTuple, 1);
                                    rList.Add(new ReportCriteria(ll.request, s1, ll.dt));
                                }
                            }
                            else
                                rList.Add(new ReportCriteria(ll.request, s1, ll.dt));
                        }
                        break;
                    // Criteria 4 keeps lines whose user equals crit, ignoring case under the
                    // invariant culture; the user becomes the row's first field.
                    case 4: // byuser - unique visits
                        foreach (LogLine ll in logList)
                        {
                            if (ll.dt <= dtuse) continue;
                            if (ll.dt >= dt) continue;
                            if (!ll.User.Equals(crit, StringComparison.InvariantCultureIgnoreCase)) continue;
                            // Hours only for time
                            string s1 = new DateTime(ll.dt.Year, ll.dt.Month, ll.dt.Day, ll.dt.Hour, 0, 0).ToString("MM/dd HH");
                            if (uniqueVisits)
                            {
                                if (!dictUnique.ContainsKey(ll.UniqueTuple))
                                {
                                    dictUnique.Add(ll.UniqueTuple, 1);
                                    rList.Add(new ReportCriteria(ll.User, s1, ll.dt));
                                }
                            }
                            else
                                rList.Add(new ReportCriteria(ll.User, s1, ll.dt));
                        }
                        break;
                }
            }
            catch (Exception e1)
            {
                // Any exception during the scan is logged and reported to the user, and the caller
                // gets null instead of a partial list.
                Debug.Error("Report Failed " + e1.StackTrace);
                this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox), Properties.Resources.MainForm_FailedGeneratingReport + "\r\n\r\n" + e1.Message, Properties.Resources.MainForm_FailedReportGeneration);
                return null;
            }
            finally
            {
                // Runs on every exit from the try, including the early null return and the catch,
                // so the busy cursor never stays set.
                this.Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.Default);
            }

            // An empty result is turned into a message plus null, so callers only need a null
            // check before showing a report.
            if (rList.Count == 0)
            {
                this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox), Properties.Resources.MainForm_NoMatches, "http Logs Viewer");
                return null;
            }

            return rList;
        }

        /// <summary> Generates a Report with Request Logs per Minute (or per hour)  </summary>
        private List<ReportCriteria> RequestPerMinute(int criteria, string crit, DateTime dtuse)
        {
            // Same exclusive window as RequestPerHour: after dtuse and before dtuse plus one day,
            // or up to 1 Jan 2030 when the year is 1980 or earlier.
            DateTime dt = dtuse.AddDays(1);
            if (dtuse.Year <= 1980)
                dt = new DateTime(2030, 1, 1);
            // Unlike RequestPerHour there is no uniqueness step; every matching line in the window
            // becomes one row.
            List<ReportCriteria> rList = new List<ReportCriteria>();

            try
            {
                this.Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.AppStarting);
                List<LogLine> logList = getActiveLogLineList_Reports();
                if (logList == null)
                {
                    this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox), Properties.Resources.MainForm_NoLogOpenReport, "http Logs Viewer");
                    return null;
                }

                // holds the total amount of visits per Date
                switch (criteria)
                {
                    // Criteria 0 ignores crit and takes all lines in the window.
                    case 0: // visits - unique visits
                        foreach (LogLine ll in logList)
                        {
                            if (ll.dt <= dtuse) continue;
                            if (ll.dt >= dt) continue;
                            // Seconds are dropped, so a hit at 14:37:52 on day 5 of month 3 gets
                            // the label "03/05 14:37", and all hits in that minute share it.
                            string s1 = new DateTime(ll.dt.Year, ll.dt.Month, ll.dt.Day, ll.dt.Hour, ll.dt.Minute, 0).ToString("MM/dd HH:mm");
                                    rList.Add(new ReportCriteria(ll.ipaddr, s1, ll.dt));
                        }
                        break;
                    case 1: // byip - unique visits
                        foreach (LogLine ll in logList)
                        {
                            if (ll.dt <= dtuse) continue;
                            if (ll.dt >= dt) continue;
                            // IP prefix match, as in the hourly version; the IP is the row's first
                            // field.
                            if (!ll.ipaddr.StartsWith(crit)) continue;
                            string s1 = new DateTime(ll.dt.Year, ll.dt.Month, ll.dt.Day, ll.dt.Hour, ll.dt.Minute, 0).ToString("MM/dd HH:mm");
                                    rList.Add(new ReportCriteria(ll.ipaddr, s1, ll.dt));
                        }
                        break;
                    case 2: // byrequest - unique visits
                        foreach (LogLine ll in logList)
                        {
                            if (ll.dt <= dtuse) continue;
                            if (ll.dt >= dt) continue;
                            // Request prefix match; each row carries the request text.
                            if (!ll.request.StartsWith(crit)) continue;
                            string s1 = new DateTime(ll.dt.Year, ll.dt.Month, ll.dt.Day, ll.dt.Hour, ll.dt.Minute, 0).ToString("MM/dd HH:mm");
                                    rList.Add(new ReportCriteria(ll.request, s1, ll.dt));
                        }
                        break;
                    case 3: // byrequestpart - unique visits
                        foreach (LogLine ll in logList)
                        {
                            if (ll.dt <= dtuse) continue;
                            if (ll.dt >= dt) continue;
                            // Request substring match, the mode used by the request-part menu
                            // handler.
                            if (ll.request.IndexOf(crit) < 0) continue;
                            string s1 = new DateTime(ll.dt.Year, ll.dt.Month, ll.dt.Day, ll.dt.Hour, ll.dt.Minute, 0).ToString("MM/dd HH:mm");
                                    rList.Add(new ReportCriteria(ll.request, s1, ll.dt));
                        }
                        break;
                    case 4: // byuser - unique visits
                        foreach (LogLine ll in logList)
                        {
                            if (ll.dt <= dtuse) continue;
                            if (ll.dt >= dt) continue;
                            // Case-insensitive whole-name match on the user, using the invariant
                            // culture.
                            if (!ll.User.Equals(crit, StringComparison.InvariantCultureIgnoreCase)) continue;
                            string s1 = new DateTime(ll.dt.Year, ll.dt.Month, ll.dt.Day, ll.dt.Hour, ll.dt.Minute, 0).ToString("MM/dd HH:mm");
                                    rList.Add(new ReportCriteria(ll.User, s1, ll.dt));
                        }
                        break;
                }
            }
            catch (Exception e1)
            {
                // Failure handling mirrors RequestPerHour: log, show the error, return null.
                Debug.Error("Report Failed " + e1.StackTrace);
                this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox), Properties.Resources.MainForm_FailedGeneratingReport + "\r\n\r\n" + e1.Message, Properties.Resources.MainForm_FailedReportGeneration);
                return null;
            }
            finally
            {
                this.Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.Default);
            }

            // The no-matches message is shown here, so the menu handlers never see an empty list.
            if (rList.Count == 0)
            {
                this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox), Properties.Resources.MainForm_NoMatches, "http Logs Viewer");
                return null;
            }

            return rList;
        }



        /// <summary> Generates a Report with Request Logs per Minute (or per hour)  </summary>
        private Dictionary<DateTime, ReportCount> RequestPerHourStacked(int criteria, string crit)
        {
            // Keyed by each line's timestamp cut down to the hour. Every bucket holds one count of
            // matching lines for that hour.
            Dictionary<DateTime, ReportCount> rList = new Dictionary<DateTime,ReportCount>();

            try
            {
                this.Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.AppStarting);
                List<LogLine> logList = getActiveLogLineList_Reports();
                if (logList == null)
                {
                    this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox), Properties.Resources.MainForm_NoLogOpenReport, "http Logs Viewer");
                    return null;
                }

                // Unlike the other report methods there is no date window; the whole active list
                // is scanned.
                foreach (LogLine ll in logList)
                {
                    // Hits at 14:05 and 14:59 on the same day map to the same key and so share one
                    // bucket.
                    DateTime dtHr = new DateTime(ll.dt.Year, ll.dt.Month, ll.dt.Day, ll.dt.Hour, 0, 0);
                    StatusCodesCount hrCount = null;
                    // The cast holds for buckets made below, which are always StatusCodesCount
                    // objects stored as ReportCount.
                    if (rList.ContainsKey(dtHr))
                    {
                        hrCount = (StatusCodesCount)rList[dtHr];
                    }
                    else
                    {	// DateTime rounded - sums up the numbers
                        // A bucket is created for the hour of every line before the filter is
                        // applied. Hours with no matching line still appear with Count 0.
                        hrCount = new StatusCodesCount();
                        hrCount.Count = 0;
                        hrCount.Date = dtHr;
                        // The label uses the same "MM/dd HH" form as the rows of RequestPerHour.
                        hrCount.Name = dtHr.ToString("MM/dd HH");
                        rList.Add(dtHr, hrCount);
                    }
                    // holds the total amount of visits per Date
                    switch (criteria)
                    {
                        // Criteria 0 counts every line, so each bucket's Count equals the number
                        // of lines in that hour.
                        case 0: // visits - unique visits
                            hrCount.Count++;
                            break;
                        case 1: // byip - unique visits
                            // Only the count is filtered; a non-matching line has already created
                            // its hour's bucket above.
                            if (ll.ipaddr.StartsWith(crit))
                            { hrCount.Count++; }
                            break;
                        case 2: // byrequest - unique visits
                            if (ll.request.StartsWith(crit))
                            { hrCount.Count++; }
                            break;
                        case 3: // byrequestpart - unique visits
                            // A substring found at position 0 also counts, because the test is
                            // IndexOf >= 0.
                            if (ll.request.IndexOf(crit) >= 0)
                            { hrCount.Count++; }
                            break;
                        case 4: // byuser - unique visits
                            // Whole-name user match, ignoring case under the invariant culture.
                            if (ll.User.Equals(crit, StringComparison.InvariantCultureIgnoreCase))
                            { hrCount.Count++; }
                            break;
                    }
                }
            }
            catch (Exception e1)
            {
                // Errors are handled as in the other report methods: log, message, null.
                Debug.Error("Report Failed " + e1.StackTrace);
                this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox), Properties.Resources.MainForm_FailedGeneratingReport + "\r\n\r\n" + e1.Message, Properties.Resources.MainForm_FailedReportGeneration);
                return null;
            }
            finally
            {
                this.Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.Default);
            }

            // The dictionary is empty only when the log list is empty, because every line adds or
            // reuses a bucket whatever the criteria.
            if (rList.Count == 0)
            {
                this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox), Properties.Resources.MainForm_NoMatches, "http Logs Viewer");
                return null;
            }

            return rList;
        }

        /// <summary> Unique Hits by Month  </summary>
        private void uniqueHitsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The open-log check runs on the UI thread, so the message box can use this form as
            // its owner directly.
            List<LogLine> logList = getActiveLogLineList_Reports();
            if (logList == null)
            {
                MessageBox.Show(this, Properties.Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Both dates default to now and stay unused when the date range is not asked for.
            DateTime dtStart = DateTime.Now;
            DateTime dtEnd = DateTime.Now;
            // One handler serves two menu items. Only the start-date item asks for a range, and
            // the other reports the whole log.
            if (sender == this.uniqueHitsstartDateToolStripMenuItem)
            {
                // Cancelling the range dialog ends the handler before any thread is started.
                if (!this.ShowDateTimeForm2(30, out dtStart, out dtEnd))
                    return;
            }

            this.RunThread(delegate()
            {
                string dtStr = string.Empty;
                bool hasMonth = true;
                List<LogLine> logFiltered = new List<LogLine>();
                try
                {
                    this.Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.AppStarting);

                    // The same sender test is repeated inside the closure to apply the range
                    // chosen above.
                    if (sender == this.uniqueHitsstartDateToolStripMenuItem)
                    {
                        List<LogLine> inRange = new List<LogLine>();
                        foreach (LogLine ll in logList)
                        {
                            // Both ends of the range are inclusive, unlike the exclusive window of
                            // the hourly and per-minute reports.
                            if (ll.dt >= dtStart && ll.dt <= dtEnd)
                                inRange.Add(ll);
                        }
                        // This assigns the captured outer variable. The active list itself is not
                        // changed; only this closure's reference now points at the filtered list.
                        logList = inRange;
                        // The range text is added to the report title so the user can see which
                        // dates were counted.
                        dtStr = " (from: " + dtStart.ToString("dd/MMM/yyyy") + " to " + dtEnd.ToString("dd/MMM/yyyy") + ") ";
                        // hasMonth is passed to ShowReportForm as its last argument; it is false
                        // only for a date-range report.
                        hasMonth = false;
                    }

                    logFiltered = logList;
                }
                catch (Exception e1)
                {
                    Debug.Error("Report Failed " + e1.StackTrace);
                    this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox), Properties.Resources.MainForm_FailedGeneratingReport + "\r\n\r\n" + e1.Message, Properties.Resources.MainForm_FailedReportGeneration);
                    return;
                }
                finally
                {
                    this.Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.Default);
                }

                // An empty log or a range with no lines ends in the no-matches message instead of
                // an empty report.
                if (logFiltered.Count == 0)
                {
                    this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox), Properties.Resources.MainForm_NoMatches, "http Logs Viewer");
                    return;
                }

                // Whole log lines are passed on; any unique counting is left to the report named
                // by REP_RepHitsMonthUnique.
                this.ShowReportForm(logFiltered, MainForm.REP_RepHitsMonthUnique, Properties.Resources.MainForm_R_Unique_Hits + dtStr, hasMonth);

            });
        }

        /// <summary> Unique Hits by Month  </summary>
        private void uniqueHitsbyMonthToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The list is fetched once on the UI thread, and the background delegate works on that
            // same reference.
            List<LogLine> logList = getActiveLogLineList_Reports();
            if (logList == null)
            {
                MessageBox.Show(this, Properties.Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // run report using a background thread
            this.RunThread(delegate()
            {
                List<LogLine> logFiltered = new List<LogLine>();
                try
                {
                    this.Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.AppStarting);
                    // New LogLine objects are built so that the dates can be changed without
                    // assigning to the dt of the lines in the active list.
                    List<LogLine> logList2 = new List<LogLine>();
                    foreach (LogLine ll in logList)
                    {
                        LogLine ll2 = new LogLine(ll);
                        // Each timestamp is cut to the first day of its month at midnight, so a
                        // hit from day 17 of month 3 is grouped with all of month 3.
                        ll2.dt = new DateTime(ll.dt.Year, ll.dt.Month, 1);
                        logList2.Add(ll2);
                    }

                    logFiltered = logList2;
                }
                catch (Exception e1)
                {
                    Debug.Error("Report Failed " + e1.StackTrace);
                    this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox), Properties.Resources.MainForm_FailedGeneratingReport + "\r\n\r\n" + e1.Message, Properties.Resources.MainForm_FailedReportGeneration);
                    return;
                }
                finally
                {
                    this.Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.Default);
                }


                if (logFiltered.Count == 0)
                {
                    this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox), Properties.Resources.MainForm_NoMatches, "http Logs Viewer");
                    return;
                }

                // The month-rounded lines go to the "noday" report, and hasMonth is false.
                this.ShowReportForm(logFiltered, MainForm.REP_RepHitsMonthUnique_noday, Properties.Resources.MainForm_R_Unique_Hits_each_Month, false);

            });
        }

        /// <summary> Unique Hits by Month - Excluding Bots</summary>
        private void uniqueHitsbotsExcludedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<LogLine> logList = getActiveLogLineList_Reports();
            if (logList == null)
            {
                MessageBox.Show(this, Properties.Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // run report using a background thread
            this.RunThread(delegate()
            {
                // Holds the UniqueTuple of every line already kept. Contains on a List scans all
                // entries kept so far for each line.
                List<string> uniqueVisitors = new List<string>();
                List<LogLine> logFiltered = new List<LogLine>();
                try
                {
                    this.Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.AppStarting);
                    
                    // Bot IPs are computed from the whole active log by Statistics before
                    // filtering. Only the keys of the returned dictionary are used.
                    Statistics stat = new Statistics(logList);
                    Dictionary<string, int> dictDistinctBots = stat.GetBotIPAddresses();

                    foreach (LogLine ll in logList)
                    {
                        // must not be a bot
                        if (dictDistinctBots.ContainsKey(ll.ipaddr)) continue;
                        // Among non-bot lines, only the first line for each UniqueTuple in list
                        // order is kept.
                        if (uniqueVisitors.Contains(ll.UniqueTuple)) continue;

                        uniqueVisitors.Add(ll.UniqueTuple);
                        logFiltered.Add(ll);
                    }
                }
                catch (Exception e1)
                {
                    // Errors in bot detection or filtering are reported the same way as in the
                    // other reports, and no report is shown.
                    Debug.Error("Report Failed " + e1.StackTrace);
                    this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox), Properties.Resources.MainForm_FailedGeneratingReport + "\r\n\r\n" + e1.Message, Properties.Resources.MainForm_FailedReportGeneration);
                    return;
                }
                finally
                {
                    this.Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.Default);
                }


                // An empty log, or one where every IP is counted as a bot, reaches the no-matches
                // message.
                if (logFiltered.Count == 0)
                {
                    this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox), Properties.Resources.MainForm_NoMatches, "http Logs Viewer");
                    return;
                }

                // The unique, non-bot lines go to the same REP_RepHitsMonth report that the bot
                // reports use.
                this.ShowReportForm(logFiltered, MainForm.REP_RepHitsMonth, Properties.Resources.MainForm_R_Unique_Hits_excluding_bots, false);

            });
        }

        /// <summary> See Bot Hits Report.</summary>
        private void botHitsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<LogLine> logList = getActiveLogLineList_Reports();
            if (logList == null)
            {
                MessageBox.Show(this, Properties.Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // run report using a background thread
            this.RunThread(delegate()
            {
                List<LogLine> logFiltered = new List<LogLine>();
                try
                {
                    this.Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.AppStarting);
                    // The bot set comes from GetBotIPAddresses, the same call the bots-excluded
                    // report uses, so the two reports split lines on the same IP set.
                    Statistics stat = new Statistics(logList);
                    Dictionary<string, int> botIPs = stat.GetBotIPAddresses();

                    foreach (LogLine ll in logList)
                    {
                        // Every line from a bot IP is kept, duplicates included, in contrast to
                        // the bots-excluded report.
                        if (botIPs.ContainsKey(ll.ipaddr))
                        {
                            logFiltered.Add(ll);
                        }
                    }
                }
                catch (Exception e1)
                {
                    Debug.Error("Report Failed " + e1.StackTrace);
                    this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox), Properties.Resources.MainForm_FailedGeneratingReport + "\r\n\r\n" + e1.Message, Properties.Resources.MainForm_FailedReportGeneration);
                    return;
                }
                finally
                {
                    this.Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.Default);
                }


                if (logFiltered.Count == 0)
                {
                    this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox), Properties.Resources.MainForm_NoMatches, "http Logs Viewer");
                    return;
                }

                // The title tells this report apart from the other REP_RepHitsMonth reports, which
                // share the same layout.
                this.ShowReportForm(logFiltered, MainForm.REP_RepHitsMonth, Properties.Resources.MainForm_R_Bot_Hits, false);

            });
        }

        /// <summary> See Bot Hits Report.</summary>
        private void botHitsbyUserAgentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<LogLine> logList = getActiveLogLineList_Reports();
            if (logList == null)
            {
                MessageBox.Show(this, Properties.Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // run report using a background thread
            this.RunThread(delegate()
            {
                List<LogLine> logFiltered = new List<LogLine>();
                try
                {
                    this.Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.AppStarting);
                    // Here bot IPs come from GetBotIPAddressesUserAgent; every line from an IP in
                    // that set is kept.
                    Statistics stat = new Statistics(logList);
                    Dictionary<string, int> botIPs = stat.GetBotIPAddressesUserAgent();

                    foreach (LogLine ll in logList)
                    {
                        if (botIPs.ContainsKey(ll.ipaddr))
                        {
                            logFiltered.Add(ll);
                        }
                    }
                }
                catch (Exception e1)
                {
                    Debug.Error("Report Failed " + e1.StackTrace);
                    this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox), Properties.Resources.MainForm_FailedGeneratingReport + "\r\n\r\n" + e1.Message, Properties.Resources.MainForm_FailedReportGeneration);
                    return;
                }
                finally
                {
                    this.Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.Default);
                }


                if (logFiltered.Count == 0)
                {
                    this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox), Properties.Resources.MainForm_NoMatches, "http Logs Viewer");
                    return;
                }

                // Same report layout as the IP-based bot report, with a user-agent title.
                this.ShowReportForm(logFiltered, MainForm.REP_RepHitsMonth, Properties.Resources.MainForm_R_Bot_Hits_User_Agent, false);

            });
        }

        /// <summary> View Logs for a User Agent </summary>
        private void vistsByUserAgentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog asks for the first part of the user agent; empty input cancels before the
            // thread starts.
            string Sua = InputForm.ShowInputForm(Properties.Resources.MainForm_EnterUserAgent, Properties.Resources.MainForm_EnterFirstPartUserAgent, string.Empty);
            if (string.IsNullOrEmpty(Sua))
                return;
            // run report using a background thread
            this.RunThread(delegate()
            {
                List<LogLine> logFiltered;
                // With false as the second argument the filter is called for all visits. A false
                // return ends the delegate with no report shown here.
                if (!ReportSpecificVisits.VisitByUserAgent(this, false, Sua, out logFiltered))
                {
                    return;
                }

                this.ShowReportForm(logFiltered, MainForm.REP_RepHitsMonth, Properties.Resources.MainForm_R_Visits_by_UserAgent + " [" + Sua + "]", false);

            });
        }
        /// <summary> Total Unique Visits for a User Agent </summary>
        private void visitsByUserAgentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string Sua = InputForm.ShowInputForm(Properties.Resources.MainForm_EnterUserAgent, Properties.Resources.MainForm_EnterFirstPartUserAgent, string.Empty);
            if (string.IsNullOrEmpty(Sua))
                return;
            // run report using a background thread
            this.RunThread(delegate()
            {
                List<LogLine> logFiltered;
                // Same as the visits-by-user-agent report but with true as the second argument,
                // which the title calls unique hits.
                if (!ReportSpecificVisits.VisitByUserAgent(this, true, Sua, out logFiltered))
                {
                    return;
                }

                this.ShowReportForm(logFiltered, MainForm.REP_RepHitsMonth, Properties.Resources.MainForm_R_Unique_Hits_by_UserAgent + " [" + Sua + "]", false);

            });
        }

        /// <summary> Total Unique Visits for a Request and User Agent </summary>
        private void visitsByRequestAndUserAgentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string Srequest = string.Empty;
            string SuA = string.Empty;
            // The two-field dialog starts with empty strings and returns false on cancel. Neither
            // field is checked for emptiness here, so an empty value is passed on.
            if (!InputForm.ShowInputForm("Request and UserAgent", "Enter part of the Request:", ref Srequest, "Enter part of UserAgent string:", ref SuA))
            {
                return;
            }

            // run report using a background thread
            this.RunThread(delegate()
            {
                List<LogLine> logFiltered;
                // Both the request part and the user-agent part go to VisitByRequestAndUA; a false
                // return shows no report.
                if (!ReportSpecificVisits.VisitByRequestAndUA(this, true, Srequest, SuA, out logFiltered))
                {
                    return;
                }

                // The title lists both filter strings so the report shows which request and user
                // agent it covers.
                this.ShowReportForm(logFiltered, MainForm.REP_RepHitsMonth, Properties.Resources.MainForm_R_Unique_Hits_by_Request + " [" + Srequest + "] & UserAgent [" + SuA + "]", false);

            });
        }


        /// <summary> Total Unique Visits for a IP and partial Request </summary>
        private void visitsByIPRequestToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string Sip = string.Empty;
            string Srequest = string.Empty;
            // The IP field asks for a prefix and the request field for a part; both values are
            // passed on as entered.
            if (!InputForm.ShowInputForm("IP Address and Request", "Enter first part of the IP Address:", ref Sip, "Enter part of Request:", ref Srequest))
                return;
            // run report using a background thread
            this.RunThread(delegate()
            {
                List<LogLine> logFiltered;
                // VisitByIPAndRequest produces the rows; a false return ends the delegate without
                // opening a report.
                if (!ReportSpecificVisits.VisitByIPAndRequest(this, true, Sip, Srequest, out logFiltered))
                {
                    return;
                }

                this.ShowReportForm(logFiltered, MainForm.REP_RepHitsMonth, Properties.Resources.MainForm_R_Unique_Hits_by_IP + " [" + Sip + "] & Request [" + Srequest + "]", false);

            });
        }

        #endregion


    }
}
