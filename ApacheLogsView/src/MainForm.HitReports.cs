/*
 * Turns the active log's lines into report datasets and opens a report form for each kind of
 * report chosen from the menu. Each handler checks on the UI thread that a log is open, or asks
 * for its input in a dialog. It then hands the work to RunThread, so the scan runs off the UI
 * thread. That worker sets the busy cursor through Invoke, builds a list or dictionary from the
 * lines, restores the cursor in a finally block and passes the result, a report constant and a
 * title to ShowReportForm. UpdateCursor and ShowMessageBox are how the worker reaches the form,
 * always through Invoke.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using GARVEDEX.Common;
using GARVEDEX.Export;
using GARVEDEX.Parser;
using LogsParsing;
using GARVEDEX.RTF;
using DevExpress.Skins;
using GARVEDEX.Import;
using GARVEDEX.Report;
using GARVEDEX.ReportLibrary;
using ApacheLogsView.Properties;

namespace ApacheLogsView {
    public partial class MainForm : Form     {

        /// <summary>
        /// Asks for a country and part of a request in one dialog, then has ReportSpecificVisits
        /// pick the matching lines on a worker thread. The result is shown with the same report and
        /// "unique hits" title as the country-only variant that also passes true.
        /// </summary>
        private void visitsByCountryRequestToolStripMenuItem_Click(object sender, EventArgs e) {
            String Scountry = String.Empty;
            String Srequest = String.Empty;

            // A false result from the dialog means the user cancelled, so no thread is started.
            if (!InputForm.ShowInputForm("Country and Request", "Enter Country:", ref Scountry, "Enter part of Request:", ref Srequest)) {
                return;
            }

            // run in seperate thread
            RunThread(new ThreadStart(delegate() {
                List<LogLine> lstlogLine = null;

                // When VisitByCountryAndRequest returns false, the worker ends without opening a
                // report, and lstlogLine is not used.
                if (!ReportSpecificVisits.VisitByCountryAndRequest(this, true, Scountry, Srequest, out lstlogLine)) {
                    return;
                }

                // open report show form
                ShowReportForm(lstlogLine, REP_RepHitsMonth, Resources.MainForm_R_Unique_Hits_by_Country + " [" + Scountry + "] & Request [" + Srequest + "]");
            }));
        }

        /// <summary>
        /// Same flow as the unique-hits handler below, but it passes false to VisitByCountry and
        /// uses the "Visits by Country" title instead of the unique-hits one.
        /// </summary>
        private void visitsFromCountryToolStripMenuItem_Click(object sender, EventArgs e) {
            var Scountry = InputForm.ShowInputForm(Resources.MainForm_EnterCountry, Resources.MainForm_PleaseEnterCountryName);
            // Both a null result (dialog closed) and an empty country stop the handler before any
            // thread is started.
            if (String.IsNullOrEmpty(Scountry))
                return;

            // run in seperate thread
            RunThread(new ThreadStart(delegate() {
                List<LogLine> lstlogLine = null;

                if (!ReportSpecificVisits.VisitByCountry(this, false, Scountry, out lstlogLine)) {
                    return;
                }

                // open report show form
                ShowReportForm(lstlogLine, REP_RepHitsMonth, Resources.MainForm_Visits_by_Country + " [" + Scountry + "]");
            }));
        }

        /// <summary>
        /// Passes true to VisitByCountry and pairs it with the unique-hits title; otherwise it
        /// matches the handler above.
        /// </summary>
        private void visitsByCountryToolStripMenuItem_Click(object sender, EventArgs e) {
            var Scountry = InputForm.ShowInputForm(Resources.MainForm_EnterCountry, Resources.MainForm_PleaseEnterCountryName);
            if (String.IsNullOrEmpty(Scountry))
                return;

            // run in seperate thread
            RunThread(new ThreadStart(delegate() {
                List<LogLine> lstlogLine = null;

                if (!ReportSpecificVisits.VisitByCountry(this, true, Scountry, out lstlogLine)) {
                    return;
                }

                // open report show form
                ShowReportForm(lstlogLine, REP_RepHitsMonth, Resources.MainForm_R_Unique_Hits_by_Country + " [" + Scountry + "]");
            }));
        }


         /// <summary>
         /// Opens the single-date dialog with a default of prevDays days before now, keeping the
         /// current time of day; e.g. prevDays 2 suggests the day before yesterday at this hour.
         /// Returns false when the dialog result is not OK; dt still holds the default in that
         /// case.
         /// </summary>
         private static bool ShowDateTimeForm(int prevDays, out DateTime dt) {
            dt = DateTime.Now.Subtract(new TimeSpan(prevDays, 0, 0, 0));
            if (DateTimeForm.ShowDateTimeForm(Resources.MainForm_Date, Resources.MainForm_SelectDateWhenToStart, ref dt, DarkMode) != DialogResult.OK) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Offers a start/end range with defaults of prevDays days ago and now. Returns true only
        /// for DialogResult.OK, so callers can treat false as cancel. Unlike the single-date
        /// overloads, this call does not pass DarkMode.
        /// </summary>
        private bool ShowDateTimeForm2(int prevDays, out DateTime dtStart, out  DateTime dtEnd) {
            dtStart = DateTime.Now.Subtract(new TimeSpan(prevDays, 0, 0, 0));
            dtEnd = DateTime.Now;
            if (DateTimeForm.ShowDateTimeForm(Resources.MainForm_DateRange, Resources.MainForm_SelectDateWhenToStart, Resources.MainForm_SelectDateWhenToEnd, ref dtStart, ref dtEnd) != DialogResult.OK) {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Single-date picker that defaults to now and asks which day to use; false means the
        /// dialog was not confirmed.
        /// </summary>
        private static bool ShowDateTimeForm(out DateTime dt) {
            dt = DateTime.Now;
            if (DateTimeForm.ShowDateTimeForm(Resources.MainForm_Date, Resources.MainForm_SelectDayToUse, ref dt, DarkMode) != DialogResult.OK) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Called from worker threads only through Invoke with UpdateCursorDelegate, so the Cursor
        /// property is always set on the UI thread.
        /// </summary>
        public void UpdateCursor(Cursor c) {
            this.Cursor = c;
        }

        /// <summary>
        /// Resets the cursor before showing the warning, so the busy cursor is not left up while
        /// the modal box waits for the user. Workers call it through Invoke with
        /// ShowMessageBoxDelegate.
        /// </summary>
        public void ShowMessageBox(string msg, string title) {
            Cursor = Cursors.Default;
            MessageBox.Show(this, msg, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

 
        /// <summary>
        /// Counts hits per request path within a chosen date range and folds rarely hit paths into
        /// one "*other*" bucket before showing the request-analysis report.
        /// </summary>
        private void requestAnalysisToolStripMenuItem_Click(object sender, EventArgs e) {
            DateTime dtstart, dtend;
            // The list is taken on the UI thread before the worker starts; a null result means no
            // log is open, and the handler stops here.
            var ds = getActiveLogLineList_Reports();
            if (ds == null) {
                MessageBox.Show(this, Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The range dialog defaults to the last two days up to now.
            if (!ShowDateTimeForm2(2, out dtstart, out dtend)) {
                return;
            }

            // run in seperate thread
            RunThread(new ThreadStart(delegate() {
                Dictionary<String, int> dictRequests = new Dictionary<String, int>();
                List<LogLine> lstLogLines = new List<LogLine>();
                try {

                    // Invoke is synchronous, so the busy cursor is set before the scan starts.
                    this.Invoke(new UpdateCursorDelegate(this.UpdateCursor), Cursors.AppStarting);

                    foreach (var log in ds) {
                        // Both ends are inclusive: a line stamped exactly at dtstart or dtend is
                        // counted.
                        if (log.dt >= dtstart && log.dt <= dtend) {
                            // The normalised request is written to the new LogLine, so the source
                            // line in the open log keeps its full request.
                            LogLine line = new LogLine(log);
                            string strReq = RequestHelper.GetPathFromRequest(line.request);
                            // dictRequests holds the hit count for each normalised path; it is
                            // keyed by the same string later stored in line.request so the
                            // grouping pass can look it up.
                            if (dictRequests.ContainsKey(strReq)) {
                                dictRequests[strReq]++;
                            } else {
                                dictRequests.Add(strReq, 1);
                            }
                            line.request = strReq;
                            lstLogLines.Add(line);
                        }
                    }

                } catch (Exception ex) {
                    Debug.Error("Report Failed " + ex.StackTrace);
                    // Only the stack trace is logged, while the user sees the message. Because
                    // Invoke waits for the modal box to close, the finally block restores the
                    // cursor only after that, and then the return ends the worker.
                    this.Invoke(new ShowMessageBoxDelegate(this.ShowMessageBox), Resources.MainForm_FailedGeneratingReport + "\r\n\r\n" +  ex.Message,Resources.MainForm_FailedReportGeneration );

                    return;
                } finally {
                    // Runs on success and after the catch's return alike, so the busy cursor never
                    // stays set.
                    this.Invoke(new UpdateCursorDelegate(this.UpdateCursor), Cursors.Default);
                }

                // total is the number of lines inside the range, the base for the percentage cut
                // below.
                int total = lstLogLines.Count;

                // A path is grouped as "*other*" when its count is below 4% of total, using
                // integer division. With 250 lines the cut is 1000/100 = 10, so a path with 9 hits
                // is grouped and one with 10 keeps its name. With fewer than 25 lines the cut is 0
                // and no path is grouped. Each line is looked up before its own request is
                // overwritten, so the rewrite of one line does not change the count used for
                // another.
                foreach (LogLine line in lstLogLines) {
                    // If hit request is less than 4% then mark it
                    if ((dictRequests[line.request] < ((4 * total) / 100))) {
                        line.request = "*other*";
                    }
                }

                // An empty range gives total 0 and the grouping loop does nothing; this check then
                // reports "no matches" instead of opening an empty report.
                if (lstLogLines.Count == 0) {
                    this.Invoke(new ShowMessageBoxDelegate(this.ShowMessageBox), Resources.MainForm_NoMatches, "http Logs Viewer");

                    return;
                }

                // open report show form
                this.ShowReportForm(lstLogLines, REP_RepRequest, Resources.MainForm_R_Request_Analysis);
            }));
        }


        /// <summary>
        /// Same pipeline as the request analysis above, but each request is reduced with
        /// RemoveParametersIfAvailable instead of GetPathFromRequest, and the report carries the
        /// "by page" title.
        /// </summary>
        private void requestAnalysisbyPageToolStripMenuItem_Click(object sender, EventArgs e) {
            DateTime dtstart, dtend;
            var ds = getActiveLogLineList_Reports();
            if (ds == null) {
                MessageBox.Show(this, Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (!ShowDateTimeForm2(2, out dtstart, out dtend)) {
                return;
            }

            // run in seperate thread
            RunThread(new ThreadStart(delegate() {
                Dictionary<String, int> dictRequests = new Dictionary<String, int>();
                List<LogLine> lstLogLines = new List<LogLine>();
                try {

                    this.Invoke(new UpdateCursorDelegate(this.UpdateCursor), Cursors.AppStarting);

                    foreach (var log in ds) {
                        if (log.dt >= dtstart && log.dt <= dtend) {
                            LogLine line = new LogLine(log);
                            // The reduced request is both the dictionary key and the value stored
                            // on the line, which keeps the lookup in the grouping loop below
                            // valid.
                            string strReq = RequestHelper.RemoveParametersIfAvailable(line.request);
                            if (dictRequests.ContainsKey(strReq)) {
                                dictRequests[strReq]++;
                            } else {
                                dictRequests.Add(strReq, 1);
                            }
                            line.request = strReq;
                            lstLogLines.Add(line);
                        }
                    }

                } catch (Exception ex) {
                    Debug.Error("Report Failed " + ex.StackTrace);
                    this.Invoke(new ShowMessageBoxDelegate(this.ShowMessageBox), Resources.MainForm_FailedGeneratingReport + "\r\n\r\n" + ex.Message, Resources.MainForm_FailedReportGeneration);

                    return;
                } finally {
                    this.Invoke(new UpdateCursorDelegate(this.UpdateCursor), Cursors.Default);
                }

                int total = lstLogLines.Count;

                // Same 4% cut as above: with 50 lines in range the cut is 200/100 = 2, so requests
                // seen only once become "*other*".
                foreach (LogLine line in lstLogLines) {
                    // If hit request is less than 4% then mark it
                    if ((dictRequests[line.request] < ((4 * total) / 100))) {
                        line.request = "*other*";
                    }
                }

                if (lstLogLines.Count == 0) {
                    this.Invoke(new ShowMessageBoxDelegate(this.ShowMessageBox), Resources.MainForm_NoMatches, "http Logs Viewer");

                    return;
                }

                // open report show form
                this.ShowReportForm(lstLogLines, REP_RepRequest, Resources.MainForm_R_Request_Analysis_by_page);
            }));
        }


        // Hits by month
        private void hitsEachMonthToolStripMenuItem_Click(object sender, EventArgs e) {
            // Hits per month for the whole open log, with no date filter.
            var ds = getActiveLogLineList_Reports();
            if (ds == null) {
                MessageBox.Show(this, Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // run in seperate thread
            RunThread(new ThreadStart(delegate() {
                List<LogLine> lstLogLines = new List<LogLine>();
                try {
                    this.Invoke(new UpdateCursorDelegate(this.UpdateCursor), Cursors.AppStarting);
                    foreach (var log in ds) {
                        LogLine line = new LogLine(log);
                        // Every line's timestamp is moved to the first day of its month at
                        // midnight, so the report groups by month; e.g. the 17th at 14:05 becomes
                        // the 1st at 00:00.
                        line.dt = new DateTime(log.dt.Year, log.dt.Month, 1);
                        lstLogLines.Add(line);
                    }
                } catch (Exception ex) {
                    Debug.Error("Report Failed " + ex.StackTrace);
                    this.Invoke(new ShowMessageBoxDelegate(this.ShowMessageBox), Resources.MainForm_FailedGeneratingReport + "\r\n\r\n" + ex.Message, Resources.MainForm_FailedReportGeneration);
                    return;
                } finally {
                    this.Invoke(new UpdateCursorDelegate(this.UpdateCursor), Cursors.Default);
                }

                // Reached only when the open log held no lines at all.
                if (lstLogLines.Count == 0) {
                    this.Invoke(new ShowMessageBoxDelegate(this.ShowMessageBox), Resources.MainForm_NoMatches, "http Logs Viewer");

                    return;
                }

                // open report show form
                this.ShowReportForm(lstLogLines, REP_ReportHitsMonths, Resources.MainForm_R_Hits_each_Month);
            }));
        }

        // Hits by week
        private void hitsEachWeekToolStripMenuItem_Click(object sender, EventArgs e) {
            // Hits per week: each timestamp is moved back to the start of its week and the monthly
            // hits report is reused with a weekly title.
            var ds = getActiveLogLineList_Reports();
            if (ds == null) {
                MessageBox.Show(this, Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // run in seperate thread
            RunThread(new ThreadStart(delegate() {
                // The first day of the week comes from the culture of the worker thread, read once
                // before the loop.
                DayOfWeek firstDayOfTheWeek = Thread.CurrentThread.CurrentCulture.DateTimeFormat.FirstDayOfWeek;
                List<LogLine> lstLogLines = new List<LogLine>();
                try {
                    this.Invoke(new UpdateCursorDelegate(this.UpdateCursor), Cursors.AppStarting);
                    foreach (var log in ds) {
                        LogLine line = new LogLine(log);
                        DayOfWeek dow = line.dt.DayOfWeek;
                        // DayOfWeek runs from Sunday = 0 to Saturday = 6, and C# % keeps the sign
                        // of a negative value, so adding 7 keeps the result in 0..6. With Monday
                        // as the week start, a Sunday gives (7 + (0 - 1)) % 7 = 6 and a Wednesday
                        // gives (7 + 2) % 7 = 2.
                        int daysSinceWeekStart = (7 + (dow - firstDayOfTheWeek)) % 7;
                        // Stepping back that many days and taking .Date leaves midnight on the
                        // week's first day, so all lines of one week share one key.
                        line.dt = line.dt.AddDays(-daysSinceWeekStart).Date;
                        lstLogLines.Add(line);
                    }
                } catch (Exception ex) {
                    Debug.Error("Report Failed " + ex.StackTrace);
                    this.Invoke(new ShowMessageBoxDelegate(this.ShowMessageBox), Resources.MainForm_FailedGeneratingReport + "\r\n\r\n" + ex.Message, Resources.MainForm_FailedReportGeneration);
                    return;
                } finally {
                    this.Invoke(new UpdateCursorDelegate(this.UpdateCursor), Cursors.Default);
                }

                if (lstLogLines.Count == 0) {
                    this.Invoke(new ShowMessageBoxDelegate(this.ShowMessageBox), Resources.MainForm_NoMatches, "http Logs Viewer");

                    return;
                }

                // open report show form
                this.ShowReportForm(lstLogLines, REP_ReportHitsMonths, Resources.MainForm_R_Hits_each_Week);
            }));
        }


        // Visits
        private void iPv6VisitsPerDayToolStripMenuItem_Click(object sender, EventArgs e) {
            // The result list is created on the UI thread and filled by the worker through the
            // closure. The list goes to the report form whatever its size, with no "no matches"
            // check.
            var reportList = new List<LogLine>();
            var ds = getActiveLogLineList_Reports();
            if (ds == null) {
                MessageBox.Show(this, Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // run in seperate thread
            RunThread(new ThreadStart(delegate() {
                try {
                    this.Invoke(new UpdateCursorDelegate(this.UpdateCursor), Cursors.AppStarting);

                    foreach (var log in ds) {
                        // An address containing a colon is counted as IPv6, and the line object
                        // from the log is added as is rather than a new LogLine.
                        if (log.ipaddr.IndexOf(':') >= 0) {
                            reportList.Add(log);
                        }
                    }

                } catch (Exception ex) {
                    Debug.Error("Report Failed " + ex.StackTrace);
                    this.Invoke(new ShowMessageBoxDelegate(this.ShowMessageBox), Resources.MainForm_FailedGeneratingReport + "\r\n\r\n" + ex.Message, Resources.MainForm_FailedReportGeneration);
                    return;
                } finally {
                    this.Invoke(new UpdateCursorDelegate(this.UpdateCursor), Cursors.Default);
                }

                // open report show form
                this.ShowReportForm(reportList, REP_RepHitsMonth, Resources.MainForm_R_IPv6_Visits_per_day);
            }));
        }
        // Visits
        private void iPv6VisitsPerDayuniqueToolStripMenuItem_Click(object sender, EventArgs e) {
            // Same colon filter as the handler above, but the report uses the unique-hits-per-day
            // layout.
            var reportList = new List<LogLine>();
            var ds = getActiveLogLineList_Reports();
            
            if (ds == null) {
                MessageBox.Show(this, Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // run in seperate thread
            RunThread(new ThreadStart(delegate() {
                try {
                    this.Invoke(new UpdateCursorDelegate(this.UpdateCursor), Cursors.AppStarting);
                    foreach (var log in ds) {
                        if (log.ipaddr.IndexOf(':') >= 0) {
                            reportList.Add(log);
                        }
                    }

                } catch (Exception ex) {
                    Debug.Error("Report Failed " + ex.StackTrace);
                    this.Invoke(new ShowMessageBoxDelegate(this.ShowMessageBox), Resources.MainForm_FailedGeneratingReport + "\r\n\r\n" + ex.Message, Resources.MainForm_FailedReportGeneration);
                    return;
                } finally {
                    this.Invoke(new UpdateCursorDelegate(this.UpdateCursor), Cursors.Default);
                }

                // open report show form
                this.ShowReportForm(reportList, REP_RepHitsMonthUnique, Resources.MainForm_R_IPv6_Visits_per_day_Unique);
            }));


        }
        // Search Engine Visits
        private void searchVisitsToolStripMenuItem1_Click(object sender, EventArgs e) {
            // Tags each line whose referrer names a known search engine with that engine's name
            // and shows the criteria report.
            var ds = getActiveLogLineList_Reports();

            if (ds == null) {
                MessageBox.Show(this, Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }


            RunThread(new ThreadStart(delegate() {
                var datasets = new List<ReportCriteria>();
                try {
                    this.Invoke(new UpdateCursorDelegate(this.UpdateCursor), Cursors.AppStarting);

                    // The checks run in a fixed order and the first match wins: a referrer
                    // containing both "google" and "bing" is labelled Google. Each test needs the
                    // name at an index above 0. Lines matching no engine add nothing.
                    foreach (var log in ds) {
                        // A missing referrer and the "-" placeholder are skipped before any
                        // IndexOf call is made.
                        if (log.referrer == null || log.referrer == "-" )
                            continue;
                        // Google
                        if (log.referrer.IndexOf("google", StringComparison.InvariantCultureIgnoreCase) > 0) {
                            datasets.Add(new ReportCriteria(log.request, "Google", log.dt));
                            continue;
                        }
                        // Yahoo
                        if (log.referrer.IndexOf("yahoo", StringComparison.InvariantCultureIgnoreCase) > 0) {
                            datasets.Add(new ReportCriteria(log.request, "Yahoo", log.dt));
                            continue;
                        }
                        // Bing
                        if (log.referrer.IndexOf("bing", StringComparison.InvariantCultureIgnoreCase) > 0) {
                            datasets.Add(new ReportCriteria(log.request, "Bing", log.dt));
                            continue;
                        }
                        //            Alta
                        if (log.referrer.IndexOf("altavista", StringComparison.InvariantCultureIgnoreCase) > 0) {
                            datasets.Add(new ReportCriteria(log.request, "Altavista", log.dt));
                            continue;
                        }
                       //            ask
                        if (log.referrer.IndexOf("ask.com", StringComparison.InvariantCultureIgnoreCase) > 0) {
                            datasets.Add(new ReportCriteria(log.request, "Ask", log.dt));
                            continue;
                        }
                        // AOL
                        if (log.referrer.IndexOf("search.aol.com", StringComparison.InvariantCultureIgnoreCase) > 0) {
                            datasets.Add(new ReportCriteria(log.request, "Aol Search", log.dt));
                            continue;
                        }
                    }
                } catch (Exception ex) {
                    Debug.Error("Report Failed " + ex.StackTrace);
                    this.Invoke(new ShowMessageBoxDelegate(this.ShowMessageBox), Resources.MainForm_FailedGeneratingReport + "\r\n\r\n" + ex.Message, Resources.MainForm_FailedReportGeneration);
                    return;
                } finally {
                    this.Invoke(new UpdateCursorDelegate(this.UpdateCursor), Cursors.Default);
                }

                if (datasets.Count == 0) {
                    this.Invoke(new ShowMessageBoxDelegate(this.ShowMessageBox), Resources.MainForm_NoMatches, "http Logs Viewer");

                    return;
                }


                // open report show form
                this.ShowReportForm(datasets, REP_RCriteria, Resources.MainForm_R_Search_Visits);
            }));
        }


        // process searchVisitsPerDayToolStripMenuItem report, use on the fly stats
        private void searchVisitsPerDayToolStripMenuItem_Click(object sender, EventArgs e) {
            var ds = getActiveLogLineList_Reports();
            if (ds == null) {
                MessageBox.Show(this, Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Counts search terms per day. A dictionary keyed by a synthetic timestamp holds one
            // StatusCodesCount per day and term, and it is shown through the generic report with
            // the "StatusCodes" layout.
            RunThread(new ThreadStart(delegate() {
                var datasets = new Dictionary<DateTime, ReportCount>();
                try {
                    this.Invoke(new UpdateCursorDelegate(this.UpdateCursor), Cursors.AppStarting);

                    var cachedTerms = new Dictionary<String, Int32>();
                    // Statistics is built over the same list; only the set of terms from
                    // GetSearchTerms is used below, as a filter on which terms are counted.
                    var stats = new Statistics(ds, 110);

                    var searchterms = stats.GetSearchTerms();

                    // Unlike the search-visits report, a match at index 0 counts here, since these
                    // tests use >= 0.
                    foreach (var log in ds) {
                        if (log.referrer == null || log.referrer == "-")
                            continue;
                        // Search Engines
                        if (log.referrer.IndexOf("google", StringComparison.InvariantCultureIgnoreCase) >= 0 ||
                            log.referrer.IndexOf("bing", StringComparison.InvariantCultureIgnoreCase) >= 0 ||
                            log.referrer.IndexOf("yahoo", StringComparison.InvariantCultureIgnoreCase) >= 0 ||
                            log.referrer.IndexOf("altavista", StringComparison.InvariantCultureIgnoreCase) >= 0 ||
                            log.referrer.IndexOf("ask.com", StringComparison.InvariantCultureIgnoreCase) >= 0 ||
                            log.referrer.IndexOf("search.aol.com", StringComparison.InvariantCultureIgnoreCase) >= 0
                            ) {

                            // Extracts the term from this referrer; null means none was found and
                            // the line is skipped.
                            var searchterm = RequestHelper.GetSearchTerms(log.referrer);

                            // The membership test uses the term as extracted, and lowercasing
                            // comes only after it, so two spellings that differ in case share one
                            // cache entry and one column.
                            if (searchterm != null && searchterms.ContainsKey(searchterm)) {
                                searchterm = searchterm.ToLowerInvariant();

                                // cache the searchterm
                                if (!cachedTerms.ContainsKey(searchterm)) {
                                    // New terms get the next index in first-seen order. Once 118
                                    // distinct terms hold indices, lines with any further new term
                                    // are skipped, while known terms keep counting.
                                    if (cachedTerms.Count >= 118)
                                        continue;

                                    // The index stored here becomes the term's column in the
                                    // timestamp key built below.
                                    cachedTerms.Add(searchterm,cachedTerms.Count);
                                }

                                // store date in datasets
                                DateTime dtKey;

                                // get the cache col
                                var cache = cachedTerms[searchterm];

                                // generate date
                                if (cache < 58)
                                    dtKey = new DateTime(log.dt.Year, log.dt.Month, log.dt.Day, 1, cache, 0);
                                else {
                                    // Indices 0..57 go into the minutes of hour 1; from 58 on the
                                    // minute is 59 and the rest goes into the seconds. Index 5
                                    // gives 01:05:00, index 60 gives 01:59:02 and index 117, the
                                    // last allowed by the cap, gives 01:59:59. So each
                                    // day-and-term pair gets its own key and the seconds stay
                                    // within 0..59.
                                    cache -= 58;
                                    dtKey = new DateTime(log.dt.Year, log.dt.Month, log.dt.Day, 1, 59, cache);
                                }

                                // When the key is missing, dc stays null and the cast gives null,
                                // so a new counter is made for this day and term.
                                ReportCount dc = null;
                                datasets.TryGetValue(dtKey, out dc);

                                var statuscode = dc as StatusCodesCount;
                                if (statuscode == null) {
                                    // The counter carries the plain date at midnight, and the time
                                    // is used only for the dictionary key; Name holds the
                                    // lowercased term shown in the report.
                                    statuscode = new StatusCodesCount(new DateTime(log.dt.Year, log.dt.Month, log.dt.Day));
                                    statuscode.Name = searchterm;
                                    datasets.Add(dtKey, statuscode);
                                }
                                // Each matching line adds one hit to its day-and-term counter.
                                statuscode.Count++;
                            }
                        }
                    }



                } catch (Exception ex) {
                    Debug.Error("Report Failed " + ex.StackTrace);
                    this.Invoke(new ShowMessageBoxDelegate(this.ShowMessageBox), Resources.MainForm_FailedGeneratingReport + "\r\n\r\n" + ex.Message, Resources.MainForm_FailedReportGeneration);
                    return;
                } finally {
                    this.Invoke(new UpdateCursorDelegate(this.UpdateCursor), Cursors.Default);
                }

                if (datasets.Count == 0) {
                    this.Invoke(new ShowMessageBoxDelegate(this.ShowMessageBox), Resources.MainForm_NoMatches, "http Logs Viewer");

                    return;
                }
                
                // open report show form
                this.ShowReportForm(datasets, REP_ReportGenericTypes, Resources.MainForm_R_Search_Terms_per_Day, "StatusCodes");
            }));
        }


        // Spider Visits
        private void spiderVisitsToolStripMenuItem_Click(object sender, EventArgs e) {
            var ds = getActiveLogLineList_Reports();

            if (ds == null) {
                MessageBox.Show(this, Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Labels each line whose user agent names a known crawler and shows one criteria row
            // per labelled hit.
            RunThread(new ThreadStart(delegate() {
                var datasets = new List<ReportCriteria>();
                try {
                    this.Invoke(new UpdateCursorDelegate(this.UpdateCursor), Cursors.AppStarting);

                    foreach (var log in ds) {
                        String bot = null;
                        // A line without a user agent is skipped. The checks run in a fixed order
                        // and the first match wins, so an agent naming both "msnbot" and "bingbot"
                        // is labelled MSNbot.
                        if (log.useragent != null) {
                            if (log.useragent.ExistsInString("Googlebot"))
                                bot = "Googlebot";
                            else if (log.useragent.ExistsInString("msnbot"))
                                bot = "MSNbot";
                            else if (log.useragent.ExistsInString("bingbot"))
                                bot = "Bingbot";
                            else if (log.useragent.ExistsInString("baidu.com"))
                                bot = "Baidu";
                            else if (log.useragent.ExistsInString("yandex.com"))
                                bot = "Yandex";
                            else if (log.useragent.ExistsInString("Slurp"))
                                bot = "Slurp Yahoo";
                            else if (log.useragent.ExistsInString("Gigabot"))
                                bot = "Gigabot";
                            else if (log.useragent.ExistsInString("Exabot"))
                                bot = "Exabot";
                            else if (log.useragent.ExistsInString("soso.com"))
                                bot = "Soso";
                            else if (log.useragent.ExistsInString("Speedy Spider"))
                                bot = "Speedy Spider";
                            else if (log.useragent.ExistsInString("Ask Jeeves"))
                                bot = "Ask Jeeves";
                            else if (log.useragent.ExistsInString("WebAlta"))
                                bot = "WebAlta";
                            else if (log.useragent.ExistsInString("NaverBot"))
                                bot = "NaverBot";
                            else if (log.useragent.ExistsInString("facebook.com"))
                                bot = "Facebook External Hit";

                            // Only labelled lines become rows; each row holds the request, the
                            // crawler label and the line's timestamp.
                            if (bot != null) {
                                datasets.Add(new ReportCriteria(log.request, bot, log.dt));
                            }
                        }
                    }
                } catch (Exception ex) {
                    Debug.Error("Report Failed " + ex.StackTrace);
                    this.Invoke(new ShowMessageBoxDelegate(this.ShowMessageBox), Resources.MainForm_FailedGeneratingReport + "\r\n\r\n" + ex.Message, Resources.MainForm_FailedReportGeneration);
                    return;
                } finally {
                    this.Invoke(new UpdateCursorDelegate(this.UpdateCursor), Cursors.Default);
                }

                // Reached when no line matched any crawler name, so no report form is opened.
                if (datasets.Count == 0) {
                    this.Invoke(new ShowMessageBoxDelegate(this.ShowMessageBox), Resources.MainForm_NoMatches, "http Logs Viewer");

                    return;
                }

                // open report show form
                this.ShowReportForm(datasets, REP_RCriteria, Resources.MainForm_R_Spider_Visits);
            }));

        }

    }
}
