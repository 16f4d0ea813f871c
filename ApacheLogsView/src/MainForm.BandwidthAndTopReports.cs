/*
 * Builds the bandwidth reports and the top-N statistics windows for the log open in the form, and
 * handles the list-selection menu commands. Each bandwidth handler runs the same way: it gets the
 * active log lines, optionally asks for a date range, and starts a worker through RunThread. The
 * worker folds every line's size into a Dictionary keyed by a DateTime built to act as a bucket
 * key, then hands it to the matching ShowReportForm overload. Each ShowReportForm overload opens a
 * ReportForm with its own message loop. The statistics handlers take a Statistics object from
 * getStatistics, render its dictionaries as tab-separated text and show them through
 * StatisticsForm.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Net.FtpClient;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using GARVEDEX.Common;
using GARVEDEX.Parser;
using GARVEDEX.Report;
using GARVEDEX.ReportLibrary;
using GARVEDEX.RTF;

using Renci.SshNet;
using Renci.SshNet.Sftp;

namespace ApacheLogsView
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Report definition names given to ReportForm.ReportFile by the bandwidth-by-type,
        /// bandwidth-per-day and bandwidth-per-hour reports.
        /// </summary>
        private const string REP_ReportFileTypes = "ApacheLogsView.ReportFileTypes.rdlc";
        private const string REP_ReportBandwidth = "ApacheLogsView.ReportBandwidth.rdlc";
        private const string REP_ReportBandwidthHour = "ApacheLogsView.ReportBandwidthHour.rdlc";

        /// <summary>
        /// Sums bytes per file type per day. Each request is reduced to its path without the query
        /// string and sorted into one of seventeen type buckets. The worker then shows them in the
        /// file-types report.
        /// </summary>
        private void bandwidthByTypeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The list is fetched on the UI thread before the worker starts, and the lambda
            // captures it. A null list means no log is open, so the user is told and nothing runs.
            List<LogLine> ds=getActiveLogLineList_Reports();
            if (ds==null) 
            {
                MessageBox.Show(this, Properties.Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK,
                MessageBoxIcon.Error);
                return;
            }
            // Everything inside the lambda runs through RunThread. UI changes such as the cursor
            // and message boxes go through Invoke so they run on the form's thread.
            RunThread(
                new ThreadStart(() =>
                {
                    // Bucket keys are DateTime values that combine the day with a category slot.
                    // Values are StatusCodesCount objects holding the running byte total.
                    Dictionary<DateTime, ReportCount> rc = new Dictionary<DateTime, ReportCount>();

                    try
                    {
                        // The busy cursor is set before the loop, and the finally block below
                        // always restores it, including when the loop throws.
                        Invoke(new UpdateCursorDelegate(UpdateCursor), new object[] { Cursors.AppStarting });
                        foreach (LogLine l in ds)
                        {
                            // Requests shorter than four characters are skipped entirely. This
                            // also guards the Substring(4) on the next line, which would throw on
                            // a shorter string.
                            if (l.request.Length >= 4)
                            {
                                // Drops the first four characters, meant to remove the method and
                                // its space. For "GET /a/b.php?x=1 HTTP/1.1" this leaves
                                // "/a/b.php?x=1 HTTP/1.1".
                                string req = l.request.Substring(4);
                                // Cuts off the protocol and the character before it. In the
                                // example "HTTP" is at index 13, so Substring(0, 12) yields
                                // "/a/b.php?x=1". A match at index 0 is not trimmed, because ind -
                                // 1 would be negative.
                                int ind = req.IndexOf("HTTP");
                                if (ind > 0)
                                {
                                    req = req.Substring(0, ind - 1);
                                }
                                // The path starts at the first slash. Lines whose remaining text
                                // has no slash add nothing to any bucket.
                                ind = req.IndexOf("/");
                                if (ind >= 0)
                                {
                                    string page = req.Substring(ind);
                                    // Strips the query string, so "/a/b.php?x=1" becomes
                                    // "/a/b.php", with '?' at index 8. The page always starts with
                                    // '/', so '?' can never be at index 0.
                                    int queryStart = page.IndexOf('?');
                                    if (queryStart > 0)
                                    {
                                        page = page.Substring(0, queryStart);
                                    }
                                    string ft = null;
                                    int typeIndex = 0;
                                    // The branches are tested in order and the first match wins.
                                    // The tests are substring matches anywhere in the path, not
                                    // suffix checks. That makes ".htm" also match ".html", and it
                                    // is why ".aspx" is tested before ".asp", which would
                                    // otherwise swallow it. "/x.php/y.js" counts as PHP. A match
                                    // at index 0 is impossible because of the leading slash.
                                    if (page == "/")
                                    {
                                        ft = "ROOT";
                                        typeIndex = 1;
                                    }
                                    else if (page.IndexOf(".php", StringComparison.InvariantCultureIgnoreCase) > 0)
                                    {
                                        ft = "PHP";
                                        typeIndex = 2;
                                    }
                                    else if (page.IndexOf(".htm", StringComparison.InvariantCultureIgnoreCase) > 0)
                                    {
                                        ft = "HTML";
                                        typeIndex = 3;
                                    }
                                    else if (page.IndexOf(".aspx", StringComparison.InvariantCultureIgnoreCase) > 0)
                                    {
                                        ft = "ASPX";
                                        typeIndex = 4;
                                    }
                                    else if (page.IndexOf(".asp", StringComparison.InvariantCultureIgnoreCase) > 0)
                                    {
                                        ft = "ASP";
                                        typeIndex = 5;
                                    }
                                    else if (page.IndexOf(".js", StringComparison.InvariantCultureIgnoreCase) > 0)
                                    {
                                        ft = "JS";
                                        typeIndex = 6;
                                    }
                                    else if (page.IndexOf(".pdf", StringComparison.InvariantCultureIgnoreCase) > 0)
                                    {
                                        ft = "PDF";
                                        typeIndex = 7;
                                    }
                                    else if (page.IndexOf(".jpg", StringComparison.InvariantCultureIgnoreCase) > 0)
                                    {
                                        ft = "JPG";
                                        typeIndex = 8;
                                    }
                                    else if (page.IndexOf(".gif", StringComparison.InvariantCultureIgnoreCase) > 0)
                                    {
                                        ft = "GIF";
                                        typeIndex = 9;
                                    }
                                    else if (page.IndexOf(".png", StringComparison.InvariantCultureIgnoreCase) > 0)
                                    {
                                        ft = "PNG";
                                        typeIndex = 10;
                                    }
                                    else if (page.IndexOf(".css", StringComparison.InvariantCultureIgnoreCase) > 0)
                                    {
                                        ft = "CSS";
                                        typeIndex = 11;
                                    }
                                    else if (page.IndexOf(".swf", StringComparison.InvariantCultureIgnoreCase) > 0)
                                    {
                                        ft = "SWF";
                                        typeIndex = 12;
                                    }
                                    else if (page.IndexOf(".mp3", StringComparison.InvariantCultureIgnoreCase) > 0)
                                    {
                                        ft = "MP3";
                                        typeIndex = 13;
                                    }
                                    else if (page.IndexOf(".zip", StringComparison.InvariantCultureIgnoreCase) > 0)
                                    {
                                        ft = "ZIP";
                                        typeIndex = 14;
                                    }
                                    else if (page.IndexOf(".rar", StringComparison.InvariantCultureIgnoreCase) > 0)
                                    {
                                        ft = "RAR";
                                        typeIndex = 15;
                                    }
                                    else if (page.IndexOf(".txt", StringComparison.InvariantCultureIgnoreCase) > 0)
                                    {
                                        ft = "TXT";
                                        typeIndex = 16;
                                    }
                                    else
                                    {
                                        // Any path that matches none of the extensions above,
                                        // other than the bare root "/", falls into OTHER.
                                        ft = "OTHER";
                                        typeIndex = 17;
                                    }
                                    // The hour field is reused as the category slot, from 1 for
                                    // ROOT up to 17 for OTHER, which stays inside the valid 0–23
                                    // range. On 2 March, a PHP hit keys to 2 March 02:00 and a JPG
                                    // hit to 2 March 08:00, giving each type its own bucket per
                                    // day.
                                    DateTime dt = new DateTime(l.dt.Year, l.dt.Month, l.dt.Day, typeIndex, 0, 0);
                                    ReportCount x = null;
                                    // TryGetValue leaves x null when the bucket does not exist
                                    // yet. The as-cast below then yields null, which creates the
                                    // bucket.
                                    rc.TryGetValue(dt, out x);
                                    StatusCodesCount sc = x as StatusCodesCount;
                                    if (sc == null)
                                    {
                                        //New Category Code
                                        sc = new StatusCodesCount(new DateTime(l.dt.Year, l.dt.Month, l.dt.Day));
                                        sc.Name = ft;
                                        rc.Add(dt, sc);
                                    }
                                    // Count accumulates bytes (l.size) rather than hits, so the
                                    // report shows bandwidth per type per day.
                                    sc.Count = sc.Count + l.size;

                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception while scanning logs the stack trace and shows the message.
                        // It then returns, and the finally block still resets the cursor before
                        // the return completes.
                        GARVEDEX.Common.Debug.Error("Report Failed " + ex.StackTrace);
                        Invoke(new ShowMessageBoxDelegate(ShowMessageBox), new object[]{Properties.Resources.MainForm_FailedGeneratingReport+"\r\n\r\n"+ex.Message,
							Properties.Resources.MainForm_FailedReportGeneration});
                        return;
                    }
                    finally
                    {
                        Invoke(new UpdateCursorDelegate(UpdateCursor), new object[] { Cursors.Default });
                    }
                    // An empty dictionary means no line yielded a classifiable path, so a "no
                    // matches" message is shown instead of an empty report.
                    if (rc.Count == 0)
                    {
                        Invoke(new ShowMessageBoxDelegate(ShowMessageBox), new object[]{Properties.Resources.MainForm_NoMatches,
                                    "http Logs Viewer"});
                        return;
                    }
                    // Runs on the same thread that built the data, and blocks there until the
                    // report window is closed.
                    ShowReportForm(rc, REP_ReportFileTypes, Properties.Resources.MainForm_R_Bandwidth_by_File_Types_per_Day, "StatusCodes", false);
                }
                ));
        }

        /// <summary>
        /// Sums bytes per virtual host per day for the stacked report. Each distinct host name gets
        /// a numeric slot in the order it is first met.
        /// </summary>
        private void bandwidthPerVirtualHostToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            List<LogLine> ds=getActiveLogLineList_Reports();

            if (ds==null) 
            {
                MessageBox.Show(this, Properties.Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK,
                MessageBoxIcon.Error);
                return;
            }

            RunThread(
                new ThreadStart(() => {
                    Dictionary<DateTime, ReportCount> rc=new Dictionary<DateTime,ReportCount>();

                    try 
                    {
                        Invoke(new UpdateCursorDelegate(UpdateCursor), new object[] { Cursors.AppStarting });
                        // Maps each host name to a slot number: 0 for the first host seen, 1 for
                        // the second, and so on. The numbering lives only for this one run.
                        Dictionary<string, int> vhostIndexes = new Dictionary<string, int>();

                        foreach (LogLine l in ds)
                        {
                            // Lines without a virtual host are grouped under the single name
                            // "(Default)", so they still count toward the totals.
                            string vname = l.vhost;
                            if (vname == null)
                            {
                                vname = "(Default)";
                            }

                            int ind = 0;
                            if (!vhostIndexes.ContainsKey(vname))
                            {
                                // Count is read before the add, so new hosts get consecutive
                                // numbers. With lines for a, b, a, c the slots are a=0, b=1, c=2.
                                vhostIndexes.Add(vname, vhostIndexes.Count);
                            }

                            ind = vhostIndexes[vname];
                            // Vhosts past the first 1000 are still numbered in vhostIndexes but never reach
                            // the report, because the key could not hold their index.
                            if (ind < 1000)
                            {
                                // The slot goes into the millisecond field, so one day's buckets
                                // for hosts 0 and 1 differ only by one millisecond. The DateTime
                                // constructor rejects milliseconds above 999, hence the guard
                                // above.
                                DateTime dt = new DateTime(l.dt.Year, l.dt.Month, l.dt.Day, 0, 0, 0, ind);
                                ReportCount x = null;
                                rc.TryGetValue(dt, out x);
                                StatusCodesCount sc = x as StatusCodesCount;
                                if (sc == null)
                                {
                                    //New Category Code
                                    sc = new StatusCodesCount(new DateTime(l.dt.Year, l.dt.Month, l.dt.Day));
                                    sc.Name = vname;
                                    rc.Add(dt, sc);
                                }
                                // Adds the line's byte size to the bucket, so the report totals
                                // bandwidth, not hit counts.
                                sc.Count = sc.Count+ l.size;

                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        GARVEDEX.Common.Debug.Error("Report Failed " + ex.StackTrace);
                        Invoke(new ShowMessageBoxDelegate(ShowMessageBox), new object[]{Properties.Resources.MainForm_FailedGeneratingReport+"\r\n\r\n"+ex.Message,
							Properties.Resources.MainForm_FailedReportGeneration});
                        return;
                    }
                    finally
                    {
                        Invoke(new UpdateCursorDelegate(UpdateCursor), new object[] { Cursors.Default });
                    }
                    if (rc.Count==0)
                    {
                        Invoke(new ShowMessageBoxDelegate(ShowMessageBox), new object[]{Properties.Resources.MainForm_NoMatches,
                                    "http Logs Viewer"});
                        return;
                    }
                    ShowReportForm(rc, REP_ReportStacked, Properties.Resources.MainForm_R_Bandwidth_by_VHost_per_day, "StatusCodes", false);
                    }
                ));
        }

        /// <summary>
        /// Sums bytes per calendar day across all lines, with no filtering and no categories.
        /// </summary>
        private void bandwidthToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            List<LogLine> ds=getActiveLogLineList_Reports();

            if (ds==null) 
            {
                MessageBox.Show(this, Properties.Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK,
                MessageBoxIcon.Error);
                return;
            }
            RunThread(
                new ThreadStart(() => {
                    Dictionary<DateTime, ReportCount> rc=new Dictionary<DateTime,ReportCount>();

                    try 
                    {
                        Invoke(new UpdateCursorDelegate(UpdateCursor), new object[] { Cursors.AppStarting });
                        foreach (LogLine l in ds)
                        {
                            long bw = l.size;
                            // Truncates the timestamp to midnight, so every line from the same day
                            // shares one key.
                            DateTime dt = new DateTime(l.dt.Year, l.dt.Month, l.dt.Day);
                            ReportCount x = null;
                            rc.TryGetValue(dt, out x);
                            BandwidthCount bc = x as BandwidthCount;
                            if (bc == null)
                            {
                                // A new day's bucket starts at zero. IncrementBW then adds the
                                // first line's size like any other.
                                bc = new BandwidthCount(dt,0);
                                rc.Add(dt, bc);
                            }
                            bc.IncrementBW(bw);
                        }
                    }
                    catch (Exception ex)
                    {
                        GARVEDEX.Common.Debug.Error("Report Failed " + ex.StackTrace);
                        Invoke(new ShowMessageBoxDelegate(ShowMessageBox), new object[]{Properties.Resources.MainForm_FailedGeneratingReport+"\r\n\r\n"+ex.Message,
							Properties.Resources.MainForm_FailedReportGeneration});
                        return;
                    }
                    finally
                    {
                        Invoke(new UpdateCursorDelegate(UpdateCursor), new object[] { Cursors.Default });
                    }
                    if (rc.Count==0)
                    {
                        Invoke(new ShowMessageBoxDelegate(ShowMessageBox), new object[]{Properties.Resources.MainForm_NoMatches,
                                    "http Logs Viewer"});
                        return;
                    }
                    ShowReportForm(rc, REP_ReportBandwidth, Properties.Resources.MainForm_R_Bandwidth_per_Day, "BandwidthCount", false);
                }
                ));
        }

        /// <summary>
        /// Sums bytes per hour within a range the user picks, and refuses to show more than 48
        /// hourly buckets.
        /// </summary>
        private void bandwidthPerHourToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DateTime dtstart, dtend;
            List<LogLine> ds = getActiveLogLineList_Reports();

            if (ds == null)
            {
                MessageBox.Show(this, Properties.Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK,
                MessageBoxIcon.Error);
                return;
            }
            // The range dialog runs on the UI thread before the worker starts. If it returns
            // false, the command is cancelled. The chosen bounds are captured by the lambda.
            if (!ShowDateTimeForm2(2, out dtstart, out dtend)) return;
            RunThread(
                new ThreadStart(() => {
                    Dictionary<DateTime, ReportCount> rc = new Dictionary<DateTime, ReportCount>();

                    try
                    {
                        Invoke(new UpdateCursorDelegate(UpdateCursor), new object[] { Cursors.AppStarting });
                        foreach (LogLine l in ds)
                        {
                            // Both ends are inclusive, so a line stamped exactly at dtend is still
                            // counted.
                            if ((l.dt >= dtstart) && (l.dt <= dtend))
                            {
                                long bw = l.size;
                                // Truncates to the hour, with the seconds field set to 1. Every
                                // line in the same hour maps to that one key.
                                DateTime dt = new DateTime(l.dt.Year, l.dt.Month, l.dt.Day, l.dt.Hour, 0, 1);
                                ReportCount x = null;
                                rc.TryGetValue(dt, out x);
                                BandwidthCount bc = x as BandwidthCount;
                                if (bc == null)
                                {
                                    bc = new BandwidthCount(dt, 0);
                                    rc.Add(dt, bc);
                                }
                                bc.IncrementBW(bw);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        GARVEDEX.Common.Debug.Error("Report Failed " + ex.StackTrace);
                        Invoke(new ShowMessageBoxDelegate(ShowMessageBox), new object[]{Properties.Resources.MainForm_FailedGeneratingReport+"\r\n\r\n"+ex.Message,
							Properties.Resources.MainForm_FailedReportGeneration});
                        return;
                    }
                    finally
                    {
                        Invoke(new UpdateCursorDelegate(UpdateCursor), new object[] { Cursors.Default });
                    }
                    if (rc.Count == 0)
                    {
                        Invoke(new ShowMessageBoxDelegate(ShowMessageBox), new object[]{Properties.Resources.MainForm_NoMatches,
                                    "http Logs Viewer"});
                        return;
                    }
                    // The check runs only after the full scan and counts only hours that actually
                    // had traffic. A range over two days can still pass when fewer than 48 hours
                    // contain lines, and 49 or more filled hours is rejected outright.
                    if (rc.Count>48)
                    {
                        Invoke(new ShowMessageBoxDelegate(ShowMessageBox), new object[]{Properties.Resources.MainForm_DateRangeTooLarge,
                                    "http Logs Viewer"});
                        return;
                    }

                    ShowReportForm(rc, REP_ReportBandwidthHour, Properties.Resources.MainForm_R_Bandwidth_per_Hour, "BandwidthCount", false);
                }
                ));

        }

        /// <summary>
        /// Shows a report bound to raw log lines under the data source name
        /// "ApacheLogsView_LogLine". The four overloads differ only in the data type and the data
        /// source name they bind.
        /// </summary>
        private void ShowReportForm(List<LogLine> ds, string report, string title, bool showRefresh = false)
        {
            try
            {
                using (ReportForm f = new ReportForm(showRefresh, prefs))
                {

                    f.SetDataSource("ApacheLogsView_LogLine",ds);
                    f.ReportFile = report;
                    // The title gets the current log's name appended in brackets, for example
                    // "Bandwidth per Day [access.log]".
                    f.ReportTitle = title + " [" + getCurrentLogName()+"]";
                    // The saved window size is applied only when both preferred dimensions are
                    // positive. Otherwise the form keeps its own default size.
                    if (prefs.graphsizex > 0 && prefs.graphsizey > 0)
                    {
                        f.Size = new Size(prefs.graphsizex, prefs.graphsizey);
                    }

                    // Application.Run starts a message loop on the calling thread and returns only
                    // when the form closes. The using block then disposes the form.
                    Application.Run(f);
                }

            }
            catch (Exception e)
            {
                // Errors while loading or showing the report are logged and reported through
                // Invoke, so they are never rethrown to the caller.
                GARVEDEX.Common.Debug.Error("ShowReportForm LogLine " + e.StackTrace);
                Invoke(new ShowMessageBoxDelegate(ShowMessageBox), new object[]{Properties.Resources.MainForm_FailedLoadingReport+"\r\n\r\n"+e.Message,
							Properties.Resources.MainForm_FailedReport});
            }
        }

        /// <summary>
        /// Same flow as the other overloads, binding a ReportCriteria list under
        /// "ApacheLogsView_ReportCriteria".
        /// </summary>
        private void ShowReportForm(List<ReportCriteria> ds, string report, string title, bool showRefresh = false)
        {
            try
            {
                using (ReportForm f = new ReportForm(showRefresh, prefs))
                {

                    f.SetDataSource("ApacheLogsView_ReportCriteria",ds);
                    f.ReportFile = report;
                    f.ReportTitle = title + " [" + getCurrentLogName() + "]";
                    if (prefs.graphsizex > 0 && prefs.graphsizey > 0)
                    {
                        f.Size = new Size(prefs.graphsizex, prefs.graphsizey);
                    }
                    Application.Run(f);
                }
            }
            catch (Exception e)
            {
                GARVEDEX.Common.Debug.Error("ShowReportForm ReportCriteria " + e.StackTrace);
                Invoke(new ShowMessageBoxDelegate(ShowMessageBox), new object[]{Properties.Resources.MainForm_FailedLoadingReport+"\r\n\r\n"+e.Message,
							Properties.Resources.MainForm_FailedReport});
            }
        }

        /// <summary>
        /// Unlike the other overloads, the caller chooses the data source name. The bandwidth
        /// handlers above pass "StatusCodes" or "BandwidthCount" to match their report definitions.
        /// </summary>
        private void ShowReportForm(Dictionary<DateTime,ReportCount> ds, string report, string title, string dsName, bool showRefresh = false)
        {

            try
            {
                using (ReportForm f = new ReportForm(showRefresh, prefs))
                {
                    f.SetDataSource(dsName, ds);
                    f.ReportFile = report;
                    f.ReportTitle = title + " [" + getCurrentLogName() + "]";
                    if (prefs.graphsizex > 0 && prefs.graphsizey > 0)
                    {
                        f.Size = new Size(prefs.graphsizex, prefs.graphsizey);
                    }
                    Application.Run(f);
                }
            }
            catch (Exception e)
            {
                GARVEDEX.Common.Debug.Error("ShowReportForm ReportCount " + e.StackTrace);
                Invoke(new ShowMessageBoxDelegate(ShowMessageBox), new object[]{Properties.Resources.MainForm_FailedLoadingReport+"\r\n\r\n"+e.Message,
							Properties.Resources.MainForm_FailedReport});
            }
        }
        /// <summary>
        /// Same flow, binding a ReportXCriteria list under the data source name "ReportXCriteria".
        /// </summary>
        private void ShowReportForm(List<ReportXCriteria> ds, string report, string title, bool showRefresh = false)
        {
            try
            {
                using (ReportForm f = new ReportForm(showRefresh, prefs))
                {

                    f.SetDataSource("ReportXCriteria",ds);
                    f.ReportFile = report;
                    f.ReportTitle = title + " [" + getCurrentLogName() + "]";
                    if (prefs.graphsizex > 0 && prefs.graphsizey > 0)
                    {
                        f.Size = new Size(prefs.graphsizex, prefs.graphsizey);
                    }
                    Application.Run(f);
                }
            }
            catch (Exception e)
            {
                GARVEDEX.Common.Debug.Error("ShowReportForm ReportXCriteria " + e.StackTrace);
                Invoke(new ShowMessageBoxDelegate(ShowMessageBox), new object[]{Properties.Resources.MainForm_FailedLoadingReport+"\r\n\r\n"+e.Message,
							Properties.Resources.MainForm_FailedReport});
            }
        }

    
    
        /// <summary>
        /// Deselects every row in the current list view. It does nothing when no view is active.
        /// </summary>
        private void clearSelectionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DummyListView view = getCurrentListView();
            if (view == null) return;
            view.SelectedIndices.Clear();
        }

        #region "toggle selection"
        /// <summary>
        /// Inverts the selection in the current view: every selected row becomes unselected and
        /// every other row becomes selected. With 5 rows and {1, 3} selected, the result is {0, 2,
        /// 4}.
        /// </summary>
        private void toggleSelectionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DummyListView view = getCurrentListView();
            if (view == null) return;
            // Used only as a set of selected indices for fast lookups; the byte value is never
            // read.
            SortedDictionary<int, byte> sdi=new SortedDictionary<int,byte>();
            foreach (int x in view.SelectedIndices)
            {
                sdi.Add(x, 1);
            }
            List<int> validi = new List<int>();
            // Collects each row index missing from the set. On an empty view the list stays empty
            // and the clear below leaves nothing selected.
            for (int ind = 0; ind < view.Items.Count;ind ++ )
            {
                if (!sdi.ContainsKey(ind)) 
                {
                    validi.Add(ind);
                }
            }
            try
            {
                // BeginUpdate suspends redrawing while the selection is replaced, and the finally
                // block always calls EndUpdate, even if selecting throws.
                view.BeginUpdate();
                view.SelectedIndices.Clear();
                view.SelectItems(validi.ToArray());
            }
            finally
            {
                view.EndUpdate();
            }
        }

        /// <summary>
        /// Shows how many rows are currently selected in the active view.
        /// </summary>
        private void countSelectionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DummyListView view = getCurrentListView();
            if (view == null) return;
            int n = view.SelectedIndices.Count;
            MessageBox.Show(this, Properties.Resources.MainForm_NumberSelectedItems + " " + n, "http Logs Viewer",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #endregion

        #region "statistics"

        /// <summary>
        /// Picks the data behind all the statistics windows. With prefs.statFull set, it uses every
        /// line of the active log; otherwise, it uses only the current list view. It returns null
        /// when neither source is available.
        /// </summary>
        private Statistics getStatistics()
        {
            if (prefs.statFull)
            {
                List<LogLine> l = getActiveLogLineList();
                if (l == null)
                {
                    return null;
                }
                return new Statistics(l);
            }
            else
            {
                DummyListView view = getCurrentListView();
                if (view == null) return null;
                return new Statistics(view);
            }
        }

        /// <summary>
        /// Lists the top IP addresses by hit count, one tab-separated row per address, in the order
        /// the returned dictionary gives them.
        /// </summary>
        private void top10IPAddressesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Statistics s = getStatistics();
            if (s == null)
            {
                MessageBox.Show(this, Properties.Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK,
            MessageBoxIcon.Error);
                return;
            }

            Dictionary<string, int> top10IP = s.GetTopIP();
            StringBuilder sb = new StringBuilder(100);
            sb.AppendLine("IP Address\t\tCount");
            foreach (string x in top10IP.Keys)
            {
                sb.AppendFormat("{0}\t\t{1}\r\n", x, top10IP[x]);
            }
            // The same dictionary that produced the text is also passed to StatisticsForm along
            // with the int array.
            StatisticsForm.ShowStatistics(Properties.Resources.MainForm_Statistics + " - Top IP Addresses", sb.ToString(), new int[] { 50, 15 }, top10IP, false);
        }

        /// <summary>
        /// Same layout as the top-IP window, filled from GetErrorIP(false) and headed as error hit
        /// counts.
        /// </summary>
        private void topErrorIPAddressesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Statistics s = getStatistics();
            if (s == null)
            {
                MessageBox.Show(this, Properties.Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK,
            MessageBoxIcon.Error);
                return;
            }

            Dictionary<string, int> top10IP = s.GetErrorIP(false);
            StringBuilder sb = new StringBuilder(100);
            sb.Append("IP Address\t\tError Hit Count\r\n");
            foreach (string x in top10IP.Keys)
            {
                sb.AppendFormat("{0}\t\t{1}\r\n", x, top10IP[x]);
            }
            StatisticsForm.ShowStatistics(Properties.Resources.MainForm_Statistics + " - Error IP Addresses", sb.ToString(), new int[] { 50, 20 }, top10IP, false);
        }

        /// <summary>
        /// Lists the most frequent requests with their counts. The buffer starts larger because
        /// request strings run longer than addresses.
        /// </summary>
        private void top10RequestsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Statistics s = getStatistics();
            if (s == null)
            {
                MessageBox.Show(this, Properties.Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK,
            MessageBoxIcon.Error);
                return;
            }

            Dictionary<string, int> topRequests = s.GetTopRequest();

            StringBuilder sb = new StringBuilder(500);
            sb.AppendLine("Request\t\tCount");
            foreach (string x in topRequests.Keys)
            {
                sb.AppendFormat("{0}\t\t{1}\r\n", x, topRequests[x]);
            }
            StatisticsForm.ShowStatistics(Properties.Resources.MainForm_Statistics + " - Top Request", sb.ToString(), new int[] { 70, 15 }, topRequests, false);
        }

        /// <summary>
        /// Same as the top-requests window, but the data comes from GetTopErrorRequest.
        /// </summary>
        private void topErrorRequestsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Statistics s = getStatistics();
            if (s == null)
            {
                MessageBox.Show(this, Properties.Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK,
            MessageBoxIcon.Error);
                return;
            }

            Dictionary<string, int> topErrorRequests = s.GetTopErrorRequest();

            StringBuilder sb = new StringBuilder(500);
            sb.AppendLine("Request\t\tCount");
            foreach (string x in topErrorRequests.Keys)
            {
                sb.AppendFormat("{0}\t\t{1}\r\n", x, topErrorRequests[x]);
            }
            StatisticsForm.ShowStatistics(Properties.Resources.MainForm_Statistics + " - Top Error Request", sb.ToString(), new int[] { 80, 15 }, topErrorRequests, false);
        }

        /// <summary>
        /// Lists the most frequent countries with their counts, using the same text layout as the
        /// other top lists.
        /// </summary>
        private void top10CountriesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Statistics s = getStatistics();
            if (s == null)
            {
                MessageBox.Show(this, Properties.Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK,
            MessageBoxIcon.Error);
                return;
            }

            Dictionary<string, int> topCountries = s.GetTopCountry();
            StringBuilder sb = new StringBuilder(100);
            sb.AppendLine("Country\t\tCount");
            foreach (string x in topCountries.Keys)
            {
                sb.AppendFormat("{0}\t\t{1}\r\n", x, topCountries[x]);
            }
            StatisticsForm.ShowStatistics(Properties.Resources.MainForm_Statistics + " - Top Countries", sb.ToString(), new int[] { 70, 15 }, topCountries, false);
        }

        /// <summary>
        /// Shows hits per date for a user-chosen range. Cancelling the range dialog aborts the
        /// command.
        /// </summary>
        private void hitsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Statistics s = getStatistics();
            if (s == null)
            {
                MessageBox.Show(this, Properties.Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK,
            MessageBoxIcon.Error);
                return;
            }
            DateTime dtstart, dtend;
            if (!ShowDateTimeForm2(7, out dtstart, out dtend)) return;
            Dictionary<DateTime, int> hits = s.GetHits(dtstart, dtend);
            StringBuilder sb = new StringBuilder(100);
            sb.AppendLine("Date\t\tCount");
            foreach (DateTime x in hits.Keys)
            {
                // Dates are printed as day-month-year, so a hit on 5 March 2020 shows as
                // 05-03-2020.
                sb.AppendFormat("{0}\t\t{1}\r\n", x.ToString("dd-MM-yyyy"), hits[x]);
            }
            StatisticsForm.ShowStatistics("Statistics - Hits", sb.ToString(), new int[] { 50, 15 }, hits, false);
        }

        /// <summary>
        /// Shows per-date counts grouped by status-code class for a chosen range, with one column
        /// per class from 1xx to 5xx.
        /// </summary>
        private void statusCodesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Statistics s = getStatistics();
            if (s == null)
            {
                MessageBox.Show(this, Properties.Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK,
            MessageBoxIcon.Error);
                return;
            }
            DateTime dtstart, dtend;
            if (!ShowDateTimeForm2(7, out dtstart, out dtend)) return;
            Dictionary<DateTime, Dictionary<string, int>> sc = s.GetStatusCodes(dtstart, dtend);
            StringBuilder sb = new StringBuilder(100);
            sb.AppendLine("Date\t\t1xx\t2xx\t3xx\t4xx\t5xx");
            foreach (DateTime x in sc.Keys)
            {
                Dictionary<string, int> val = sc[x];
                // Each inner dictionary must hold all five keys "1xx" to "5xx". Indexing a missing
                // key throws KeyNotFoundException, and nothing here catches it.
                sb.AppendFormat("{0}\t\t{1}\t{2}\t{3}\t{4}\t{5}\r\n", x.ToString("dd-MM-yyyy"), val["1xx"], val["2xx"], val["3xx"], val["4xx"], val["5xx"]);
            }
            StatisticsForm.ShowStatistics(Properties.Resources.MainForm_Statistics + " - " + Properties.Resources.MainForm_StatusCodes, sb.ToString(), null, sc, false);
        }

        /// <summary>
        /// Shows per-date counts for each individual status code. The columns come from the
        /// dictionaries themselves rather than a fixed list.
        /// </summary>
        private void statusCodesDetailedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Statistics s = getStatistics();
            if (s == null)
            {
                MessageBox.Show(this, Properties.Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK,
            MessageBoxIcon.Error);
                return;
            }
            DateTime dtstart, dtend;
            if (!ShowDateTimeForm2(7, out dtstart, out dtend)) return;
            Dictionary<DateTime, Dictionary<string, int>> sc = s.GetStatusCodesDetailed(dtstart, dtend);
            StringBuilder sb = new StringBuilder(100);
            // The header is written once, from the keys of the first date only. Columns line up
            // only if every date's dictionary holds the same keys in the same order.
            bool headerWritten = false;
            foreach (DateTime x in sc.Keys)
            {
                Dictionary<string, int> val = sc[x];
                if (!headerWritten)
                {
                    sb.Append(" DateTime \t");
                    foreach (string y in val.Keys)
                    {
                        sb.AppendFormat("\t{0}", y);
                    }
                    headerWritten = true;
                    sb.AppendLine("\t");
                }
                sb.AppendFormat("{0}  \t", x.ToString("dd-MM-yyyy"));
                // Writes this date's values in its own key order, one tab-prefixed cell per key,
                // then ends the row with a trailing tab and a newline.
                foreach (string y in val.Keys)
                {
                    sb.AppendFormat("\t{0}", val[y]);
                }
                sb.AppendLine("\t");
            }
            StatisticsForm.ShowStatistics(Properties.Resources.MainForm_Statistics + " - " + Properties.Resources.MainForm_StatusCodes, sb.ToString(), null, sc, false);
        }
        #endregion


    }
}
