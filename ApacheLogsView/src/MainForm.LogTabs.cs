/*
 * Manages the log tabs: opening a log, parsing its lines, re-reading what was appended, building
 * and sorting list columns, and saving the open logs on close. Each tab page's Tag holds its
 * LoggerInfo, which owns the parsed lines, the list view and the read position. addLog
 * decompresses or fetches the file and picks a format and a numeric log type.
 * logOpen(StreamReader, ...) uses that type to choose a parser. readLog starts at a saved position
 * and returns the next one, which RefreshLists stores after each timer tick or manual refresh.
 * Column order comes from accessRow or errorRow, filtered by the visible-column bits, so a clicked
 * column index can be mapped back to its sort criterion.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraTab;
using DevExpress.XtraTab.ViewInfo;
using GARVEDEX.Parser;
using ApacheLogsView.Properties;
using Debug = GARVEDEX.Common.Debug;

namespace ApacheLogsView
{
    public partial class MainForm
    {
        private Search currentSearch;
        /// <summary>
        /// Set while RefreshLists runs, so a refresh started while another is still in progress
        /// returns at once.
        /// </summary>
        private bool refreshing;

        /// <summary>
        /// The columns of a DummyListView row after the IP address, in the order its row builder
        /// adds them, each shown when its ColumnsVisible bit is set.
        /// </summary>
        private static readonly LogColumnDef[] accessRow = { LogColumnDef.USER, LogColumnDef.LOGNAME, LogColumnDef.DATE,
            LogColumnDef.TIMETAKEN, LogColumnDef.REQUEST, LogColumnDef.STATUS, LogColumnDef.SIZE, LogColumnDef.COUNTRY,
            LogColumnDef.CITY, LogColumnDef.REFERER, LogColumnDef.USERAGENT, LogColumnDef.VIRTUALHOST,
            LogColumnDef.BYTESREC, LogColumnDef.BYTESSENT, LogColumnDef.BYTESTRAN };
        /// <summary>
        /// The error-log counterpart of accessRow, used when the list is in error-log mode.
        /// </summary>
        private static readonly LogColumnDef[] errorRow = { LogColumnDef.DATE, LogColumnDef.REQUEST, LogColumnDef.STATUS,
            LogColumnDef.COUNTRY, LogColumnDef.CITY, LogColumnDef.REFERER };

        /// <summary>What a click on a column header sorts by.</summary>
        private static readonly Dictionary<LogColumnDef, LogLineCriteria> columnSort = new Dictionary<LogColumnDef, LogLineCriteria>
        {
            { LogColumnDef.HOST, LogLineCriteria.IP }, { LogColumnDef.USER, LogLineCriteria.User },
            { LogColumnDef.LOGNAME, LogLineCriteria.LogName }, { LogColumnDef.DATE, LogLineCriteria.Date },
            { LogColumnDef.TIMETAKEN, LogLineCriteria.TimeTaken }, { LogColumnDef.REQUEST, LogLineCriteria.Request },
            { LogColumnDef.STATUS, LogLineCriteria.StatusCode }, { LogColumnDef.SIZE, LogLineCriteria.Size },
            { LogColumnDef.COUNTRY, LogLineCriteria.Country }, { LogColumnDef.CITY, LogLineCriteria.City },
            { LogColumnDef.REFERER, LogLineCriteria.Referer }, { LogColumnDef.USERAGENT, LogLineCriteria.UserAgent },
            { LogColumnDef.VIRTUALHOST, LogLineCriteria.VirtualHost }, { LogColumnDef.BYTESREC, LogLineCriteria.BytesRec },
            { LogColumnDef.BYTESSENT, LogLineCriteria.BytesSent }, { LogColumnDef.BYTESTRAN, LogLineCriteria.BytesTran }
        };

        /// <summary>The numbers the sort menu items carry in their Tag.</summary>
        private static readonly Dictionary<int, LogLineCriteria> sortTags = new Dictionary<int, LogLineCriteria>
        {
            { 1, LogLineCriteria.Size }, { 2, LogLineCriteria.Request }, { 3, LogLineCriteria.Referer },
            { 4, LogLineCriteria.Country }, { 5, LogLineCriteria.UserAgent }, { 6, LogLineCriteria.Date },
            { 7, LogLineCriteria.User }, { 8, LogLineCriteria.TimeTaken }, { 9, LogLineCriteria.StatusCode },
            { 10, LogLineCriteria.IP }, { 11, LogLineCriteria.VirtualHost }, { 15, LogLineCriteria.City },
            { -1, LogLineCriteria.LineNumber }
        };

        /// <summary>The format names LoadFileOptions returns.</summary>
        private static readonly Dictionary<string, string> logFormats = new Dictionary<string, string>
        {
            { "common", LogTypes.COMMON }, { "combined", LogTypes.COMBINED }, { "w3c", LogTypes.W3C },
            { "iis6", LogTypes.IIS6 }, { "nginx", LogTypes.NGINX }, { "glassfish", LogTypes.Glassfish },
            { "cvh", LogTypes.CVH }, { "cvh1", LogTypes.CVH1 }, { "cvh2", LogTypes.CVH2 }, { "db1", LogTypes.DB1 },
            { "res1", LogTypes.RES1 }, { "rest", LogTypes.REST }, { "rest2", LogTypes.REST2 }, { "un", LogTypes.UN },
            { "cio", LogTypes.CIO }, { "c1", LogTypes.COMMON1 }, { "ctt", LogTypes.COMBINEDTT },
            { "cj", LogTypes.COMBINECJ }, { "cd", LogTypes.COMMOND }
        };

        /// <summary>
        /// The format of a name LoadFileOptions returns; a custom "LogFormat ..." line gives the
        /// part in quotes, or all after the keyword when it is not quoted.
        /// </summary>
        private static string logFormat(string name)
        {
            // For example, "combined" maps to LogTypes.COMBINED, and a name not in the table goes
            // on to be parsed as a LogFormat line.
            string f;
            if (logFormats.TryGetValue(name, out f))
            {
                return f;
            }
            // A name missing from the table must be at least as long as "LogFormat", since that
            // many leading characters are cut off.
            f = name.Substring("LogFormat".Length).Trim();
            int q = f.LastIndexOf('"');
            // For example, `LogFormat "%h %l" common` trims to `"%h %l" common`; the last quote is
            // at index 6, so the result is `%h %l`. An unquoted `LogFormat %h %l` gives `%h %l`.
            if (f.StartsWith("\"") && q > 0)
            {
                f = f.Substring(1, q - 1);
            }
            return f;
        }

        /// <summary>The IP address column, then the columns of the row order whose bit is set.</summary>
        private static List<LogColumnDef> rowColumns(bool errorLog, int columnsVisible)
        {
            // HOST is always first whatever the bits say, so list column 0 is always the IP
            // address.
            List<LogColumnDef> cols = new List<LogColumnDef> { LogColumnDef.HOST };
            foreach (LogColumnDef d in errorLog ? errorRow : accessRow)
            {
                // A column is kept when any of its bits is set in the mask; with the DATE and
                // STATUS bits set, an access row gives HOST, DATE and STATUS.
                if ((columnsVisible & (int)d) != 0)
                {
                    cols.Add(d);
                }
            }
            return cols;
        }

        /// <summary>A saved log: the remote copy is brought up to date, then it is loaded into its tab.</summary>
        private bool addLog(LoggerInfo li)
        {
            if (li.remoteInfo != null)
            {
                // The remote copy is refreshed before loading, so the tab opens with the latest
                // content.
                fetchRemoteLog(li);
            }
            return logOpen(li);
        }

        /// <summary>
        /// Opens a log in a new tab, asking how to read an access log, or appends the file to the
        /// current tab. Compressed files are read from an uncompressed copy in the data folder.
        /// </summary>
        private bool addLog(string filename, bool accesslog, bool append, RemoteInfo ri)
        {
            string file = filename;
            // Remote logs are never checked for compression. A result of 1 means gzip, and any
            // other non-zero value is unzipped.
            byte compressed = ri == null ? UnCompress.IsCompressed(filename) : (byte)0;
            if (compressed != 0)
            {
                // The uncompressed copy goes to the data folder, named with the directory prefix
                // plus the file name without its extension.
                file = Path.Combine(Utilities.GetDataFolder(), GetDirectoryPrefix(filename) + Path.GetFileNameWithoutExtension(filename));
                if (!(compressed == 1 ? UnCompress.UnGZip(filename, file) : UnCompress.UnZip(filename, file)))
                {
                    return false;
                }
            }

            LoggerInfo cur = getCurrentLoggerInfo();
            // Appending applies only to local files when a tab is open: the whole file is read
            // from position 0 into the current log instead of opening a new tab.
            if (append && cur != null && ri == null)
            {
                readLog(cur, file, 0);
                // The uncompressed copy is only needed while reading, so it is deleted when the
                // preference asks for it.
                if (compressed != 0 && prefs.cleancompressed)
                {
                    File.Delete(file);
                }
                _updateListViewItemsCount(cur.lv.TotalItems, 0);
                return true;
            }

            foreach (LoggerInfo open in loggers)
            {
                // Duplicates are found by comparing paths, so a compressed file is compared
                // through its uncompressed copy; remote logs skip this check.
                if (ri == null && open.filename == file)
                {
                    MessageBox.Show(this, Resources.MainForm_Exists, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
            }

            string format = null;
            bool readall = true;
            DateTime dtstart = DateTime.Now, dtend = DateTime.Now;
            double dtadjust = 0;
            // Error logs skip the options dialog and keep the defaults: read everything, no time
            // adjustment.
            if (accesslog && !LoadFileOptions.ShowLoadFileOptionsForm(out format, out readall, out dtstart, out dtend, out dtadjust, prefs))
            {
                return false;
            }

            // Error logs start with the plain ERROR format, which is replaced below once the
            // error-log kind is known.
            LoggerInfo li = new LoggerInfo(file, 0, accesslog ? logFormat(format) : LogTypes.ERROR);
            li.compressed = compressed != 0;
            li.readAll = readall;
            li.dtStart = dtstart;
            li.dtEnd = dtend;
            li.adjustTimeHours = dtadjust;
            if (ri != null)
            {
                li.remoteInfo = ri;
                // For a remote log, the filename is the local copy's path; if the fetch fails, the
                // log is not opened.
                li.filename = remoteLocalFile(ri);
                if (!fetchRemoteLog(li))
                {
                    return false;
                }
            }

            if (accesslog)
            {
                // These log type numbers (2 for W3C, 0 for other access formats, 1, 4 and 5 for
                // the error kinds) select the parser in logOpen(StreamReader, LoggerInfo).
                li.logtype = format == "w3c" ? 2 : 0;
            }
            else
            {
                // The error-log kind is detected from the local file, which for a remote log is
                // the fetched copy.
                ErrorLogType et = parser.IsErrorLogT(li.filename);
                li.logtype = et == ErrorLogType.Apache24 ? 4 : et == ErrorLogType.Nginx ? 5 : 1;
                li.ResetFormats(et == ErrorLogType.Apache24 ? LogTypes.ERROR24 : et == ErrorLogType.Nginx ? LogTypes.NGINXERROR : LogTypes.ERROR);
            }
            return logOpen(li);
        }

        /// <summary>
        /// Builds the columns of an access log's list: DummyListView's row order, the columns its
        /// format has, and, when custom columns are parsed, one for each column the parser does not know.
        /// </summary>
        private void logOpen(DummyListView dlv, LoggerInfo lInfo)
        {
            // ColumnsToAdd gives a bit mask of the columns this format can fill, and rowColumns
            // orders them as a row is built.
            foreach (LogColumnDef d in rowColumns(false, LogColumn.ColumnsToAdd(prefs.logColumns, lInfo.LLC_Formats)))
            {
                LogColumn lc = prefs.logColumns.Find(c => c.Column == d);
                // A column with no saved settings gets width 150 and left alignment; saved ones
                // use their stored width and alignment.
                DLVColumnHeader h = new DLVColumnHeader(LogColumn.GetColumnName(d), lc == null ? 150 : lc.Size,
                    lc == null || lc.LeftA ? HorizontalAlignment.Left : HorizontalAlignment.Right);
                h.SortOrder = LogColumn.GetColumnSortOrder(d);
                dlv.Columns.Add(h);
            }
            if (parser.ParseCustomColumns)
            {
                // Custom columns come after the known ones, in the format's order, headed by their
                // raw format token and 100 wide.
                for (int i = 0; i < lInfo.LLC_Formats.Length; i++)
                {
                    if (lInfo.LLC_Formats[i] == LogLineComponents.Unknown || lInfo.LLC_Formats[i] == LogLineComponents.UnknownQuotes)
                    {
                        dlv.Columns.Add(new DLVColumnHeader(lInfo.Formats[i], 100, HorizontalAlignment.Left));
                    }
                }
            }
        }

        /// <summary>
        /// Reads log lines to the end with the parser of the log's kind, keeping those in the
        /// date range when only a range is read.
        /// </summary>
        private void logOpen(StreamReader reader, LoggerInfo lInfo)
        {
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                // Blank lines are skipped without reaching a parser.
                if (line.Length == 0)
                {
                    continue;
                }
                LogLine ll;
                switch (lInfo.logtype)
                {
                    case 1: ll = parser.parseErrorLogEntry(ref line, lInfo); break;
                    case 4: ll = parser.parseError24LogEntry(ref line, lInfo); break;
                    case 5: ll = parser.parseNginxErrorLogEntry(ref line, lInfo); break;
                    case 2: ll = parser.parseAccessLogEntryW3C(ref line, lInfo); break;
                    // Log type 0 and any other unmatched value land here; IIS6 and Glassfish
                    // formats have their own parsers.
                    default:
                        if (lInfo.format == LogTypes.IIS6)
                            ll = parser.parseAccessLogEntryIIS6(ref line, lInfo);
                        else if (lInfo.format == LogTypes.Glassfish)
                            ll = parser.parseAccessLogEntryGlassFish(ref line, lInfo);
                        else
                            ll = parser.parseAccessLogEntry(ref line, lInfo);
                        break;
                }
                // A null result means the parser rejected the line. In range mode, a line is kept
                // only when its time is within dtStart..dtEnd, both ends included.
                if (ll == null || (!lInfo.readAll && (ll.dt < lInfo.dtStart || ll.dt > lInfo.dtEnd)))
                {
                    continue;
                }
                // Highlighting is applied as each line is added, so new lines from refreshes are
                // highlighted too.
                if (lInfo.Highlight != null)
                {
                    HighlightListItem(ll, lInfo.Highlight);
                }
                lInfo.loglines.Add(ll);
            }
        }

        /// <summary>
        /// Adds the lines of file from position on to the log and returns where reading stopped;
        /// a list that shows all lines grows to show them.
        /// </summary>
        private long readLog(LoggerInfo li, string file, long position)
        {
            // FileShare.ReadWrite allows reading a log that another process still has open for
            // writing; the file is read sequentially with a 20 KB buffer.
            using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 20 * 1024, FileOptions.SequentialScan))
            {
                // When the file has not grown past the saved position, including when it became
                // shorter, nothing is read and the position is returned unchanged.
                if (fs.Length <= position)
                {
                    return position;
                }
                fs.Seek(position, SeekOrigin.Begin);
                int count = li.loglines.Count;
                // Lines are added under a lock on the list, so other code locking the same list
                // sees the batch only once it is complete.
                lock (li.loglines)
                {
                    logOpen(new StreamReader(fs), li);
                    // The reader runs to the end of the stream, so this is where the file ended
                    // during this read, and the next refresh starts from there.
                    position = fs.Position;
                }
                // Only a list showing all lines is reset to pick up new lines; sorted or filtered
                // views keep their current contents.
                if (li.lv != null && li.loglines.Count > count && li.lv.ListMode == DummyListViewMode.All)
                {
                    li.lv.SetMode(DummyListViewMode.All);
                    if (toolStripBtnScroll.Checked)
                    {
                        li.lv.SelectLast();
                    }
                }
            }
            return position;
        }

        private DummyListView getCurrentListView()
        {
            LoggerInfo li = getCurrentLoggerInfo();
            return li == null ? null : li.lv;
        }

        private LoggerInfo getCurrentLoggerInfo()
        {
            XtraTabPage page = tabControl1.SelectedTabPage;
            return page == null ? null : page.Tag as LoggerInfo;
        }

        private List<LogLine> getActiveLogLineList()
        {
            LoggerInfo li = getCurrentLoggerInfo();
            return li == null ? null : li.loglines;
        }

        private List<LogLine> getActiveLogLineList_Filtered()
        {
            LoggerInfo li = getCurrentLoggerInfo();
            if (li == null || li.lv == null)
            {
                return null;
            }
            // The filtered lines are used only when the tab has a filter and the list holds filter
            // results; otherwise all lines are returned.
            return li.filter != null && li.lv.FilterItems != null ? li.lv.FilterItems : li.loglines;
        }

        private string getCurrentLogName()
        {
            XtraTabPage page = tabControl1.SelectedTabPage;
            return page == null ? string.Empty : page.Text;
        }

        /// <summary>Reads what was appended to every open log since it was last read.</summary>
        private void RefreshLists()
        {
            if (refreshing)
            {
                return;
            }
            refreshing = true;
            try
            {
                // Iterating over a copy means the loggers list can change during the loop without
                // breaking the enumeration.
                foreach (LoggerInfo li in loggers.ToArray())
                {
                    // Each log gets its own try block, so a failing file is logged and the
                    // remaining logs are still refreshed.
                    try
                    {
                        if (li.remoteInfo != null)
                        {
                            fetchRemoteLog(li);
                        }
                        li.log_position = readLog(li, li.filename, li.log_position);
                    }
                    catch (Exception ex)
                    {
                        Debug.Error("Refresh " + li.filename + ": " + ex.Message);
                    }
                }
            }
            finally
            {
                // Cleared in finally, so an exception cannot leave refreshing stuck and block
                // every later refresh.
                refreshing = false;
            }
            DummyListView lv = getCurrentListView();
            if (lv != null)
            {
                _updateListViewItemsCount(lv.TotalItems, lv.SelectedIndices.Count);
            }
        }

        /// <summary>Shows the number of lines in the list, and of the selected ones when there are any.</summary>
        private void _updateListViewItemsCount(int total, int selected)
        {
            // In an English culture, 3 selected out of 12345 shows "3 / 12,345", and no selection
            // shows "12,345".
            toolStripStatusCount.Text = selected > 0 ? string.Format("{0:N0} / {1:N0}", selected, total) : total.ToString("N0");
        }

        private void ClipboardCopy(Control control, string text)
        {
            // Empty text is ignored, so copying with nothing selected leaves the clipboard
            // unchanged.
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            try
            {
                // Passing true keeps the text on the clipboard after the application exits; a
                // failure is shown as a warning instead of being thrown.
                Clipboard.SetDataObject(text, true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(control, ex.Message, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void list_DoubleClick(object sender, EventArgs e)
        {
            DummyListView lv = (DummyListView)sender;
            _updateListViewItemsCount(lv.TotalItems, lv.SelectedIndices.Count);
        }

        /// <summary>Sorts by the clicked column, the other way on each click.</summary>
        private void list_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            DummyListView lv = (DummyListView)sender;
            DLVColumnHeader h = lv.Columns[e.Column] as DLVColumnHeader;
            // The column list is rebuilt from the same mode and bits as the rows, so a header
            // index maps to its LogColumnDef.
            List<LogColumnDef> cols = rowColumns(lv.ErrorLogFMode, lv.ColumnsVisible);
            // Custom columns lie beyond the known ones and have no sort criterion, so clicking
            // them does nothing.
            if (h == null || e.Column >= cols.Count)
            {
                return;
            }
            // A header's SortOrder holds the direction for its next click. "asc" sorts ascending
            // and stores "desc", and the following click sorts descending.
            bool asc = h.SortOrder != "desc";
            lv.SortColumn(columnSort[cols[e.Column]], asc);
            // Switching to sort mode makes the list show the sorted order.
            lv.SetMode(DummyListViewMode.Sort);
            h.SortOrder = asc ? "desc" : "asc";
            lv.Invalidate();
        }

        private void tabControl1_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            LoggerInfo li = getCurrentLoggerInfo();
            if (li != null && Type.GetType("Mono.Runtime") != null)
            {
                // Mono draws no column header on a list made while its tab was hidden until the
                // header style is set again.
                li.lv.HeaderStyle = ColumnHeaderStyle.None;
                li.lv.HeaderStyle = ColumnHeaderStyle.Clickable;
            }
            // The filter button shows whether the tab now shown has a filter, and the count goes
            // to 0 when no tab is open.
            _applyFilterButton(li != null && li.filter != null);
            _updateListViewItemsCount(li == null ? 0 : li.lv.TotalItems, li == null ? 0 : li.lv.SelectedIndices.Count);
        }

        private void tabControl1_CloseButtonClick(object sender, EventArgs e)
        {
            ClosePageButtonEventArgs a = e as ClosePageButtonEventArgs;
            if (a != null && a.Page != null)
            {
                // The page is selected first because the close handler closes the current tab.
                tabControl1.SelectedTabPage = a.Page;
            }
            closeLogToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// Saves the open logs (but uncompressed copies that are cleaned up), the selected tab, the
        /// window's place and size and the toolbar layout.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The search loop and the refresh timer are stopped first, so neither runs while
            // settings are saved.
            searchContinue = false;
            timer1.Stop();
            if (prefs == null)
            {
                return;
            }
            prefs.logsToView = new List<LoggerInfo>();
            foreach (XtraTabPage page in tabControl1.TabPages)
            {
                LoggerInfo li = page.Tag as LoggerInfo;
                // Uncompressed copies that FormClosed deletes are not saved, since their files
                // will be gone.
                if (li != null && !(li.compressed && prefs.cleancompressed))
                {
                    prefs.logsToView.Add(li);
                }
            }
            prefs.selTab = tabControl1.SelectedTabPageIndex;
            prefs.maximised = WindowState == FormWindowState.Maximized;
            // Position and size are saved only in the normal state, so maximised or minimised
            // bounds do not overwrite them.
            if (WindowState == FormWindowState.Normal)
            {
                prefs.x = Location.X;
                prefs.y = Location.Y;
                prefs.sizex = Width;
                prefs.sizey = Height;
            }
            prefs.scroll_last = toolStripBtnScroll.Checked;
            prefs.refreshAuto = toolStripBtnRefresh.Checked;
            try
            {
                // A failure to save the toolbar layout is logged and does not stop the preferences
                // from being saved.
                ToolStripManager.SaveSettings(this, toolStripSettingsKey);
            }
            catch (Exception ex)
            {
                Debug.Error("ToolStrip Manager : " + ex.Message);
            }
            Prefs.Save(Prefs.Filename, prefs);
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            notifyIcon1.Visible = false;
            foreach (LoggerInfo li in loggers)
            {
                // Deletes the uncompressed copies when the preference asks for it; each failure is
                // logged and the others are still attempted.
                if (li.compressed && prefs != null && prefs.cleancompressed)
                {
                    try
                    {
                        File.Delete(li.filename);
                    }
                    catch (Exception ex)
                    {
                        Debug.Error("Clean " + li.filename + ": " + ex.Message);
                    }
                }
            }
        }

        private void MainForm_DragEnter(object sender, DragEventArgs e)
        {
            // Only file drops are accepted; anything else shows the no-drop cursor.
            e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        /// <summary>Dropped files open as files given on the command line do.</summary>
        private void MainForm_DragDrop(object sender, DragEventArgs e)
        {
            string[] files = e.Data.GetData(DataFormats.FileDrop) as string[];
            if (files == null)
            {
                return;
            }
            foreach (string x in files)
            {
                // Each file is checked for being an error log and opens in its own tab instead of
                // being appended.
                addLog(x, !parser.IsErrorLog(x), false);
            }
        }

        /// <summary>Copies the selected lines as log lines.</summary>
        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DummyListView lv = getCurrentListView();
            if (lv == null)
            {
                return;
            }
            StringBuilder sb = new StringBuilder();
            foreach (int i in lv.SelectedIndices)
            {
                // Each selected line is written back in raw log form, one per line.
                sb.AppendLine(lv.GetLogLine(i).ToRawLogLine());
            }
            ClipboardCopy(this, sb.ToString());
        }

        private void countListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DummyListView lv = getCurrentListView();
            if (lv == null)
            {
                MessageBox.Show(this, Resources.MainForm_OpenLogFirst, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            MessageBox.Show(this, "Number of lines in the list: " + lv.TotalItems.ToString("N0"), "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>Asks for an IP address, the selected line's by default, and shows its country.</summary>
        private void iPAddressToCountryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DummyListView lv = getCurrentListView();
            // The prompt starts with the first selected line's address, or empty when nothing is
            // selected.
            string ip = lv != null && lv.SelectedIndices.Count > 0 ? lv.GetLogLine(lv.SelectedIndices[0]).ipaddr : string.Empty;
            ip = InputForm.ShowInputForm(Resources.MainForm_IP_Address_to_Country, Resources.MainForm_EnterIPAddress, ip);
            // A null result means the prompt was cancelled.
            if (ip == null)
            {
                return;
            }
            ip = ip.Trim();
            // A blank entry, including one of spaces only, gets a warning instead of a lookup.
            if (ip.Length == 0)
            {
                MessageBox.Show(this, Resources.MainForm_Please_Enter_IP_Address, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            MessageBox.Show(this, Resources.MainForm_IP + " " + ip + ": " + ip2country.getCountryName(ip), Resources.MainForm_IP_Address_to_Country, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void iPAddressToHostToolStripMenuItem_Click(object sender, EventArgs e)
        {
            iPAddressToHostToolStripMenuItem1_Click(sender, e);
        }

        private void showHideGeneralToolStripMenuItem_Click(object sender, EventArgs e)
        {
            toolStripMain.Visible = !toolStripMain.Visible;
        }

        private void showHideFilterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            toolStipFilter.Visible = !toolStipFilter.Visible;
        }

        private void showHideSortToolStripMenuItem_Click(object sender, EventArgs e)
        {
            toolStripSort.Visible = !toolStripSort.Visible;
        }

        private void showHideFunctionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            toolStripRefresh.Visible = !toolStripRefresh.Visible;
        }

        private void splitLogFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "All Files|*.*|Log files|*.log|Txt files|*.txt";
            // Cancelling the file dialog leaves the split tool closed.
            if (ofd.ShowDialog(_MainForm) != DialogResult.OK)
            {
                return;
            }
            SplitLog.ShowSplitLog(ofd.FileName, parser);
        }

        private void toolStripBtnSplitLog_Click(object sender, EventArgs e)
        {
            splitLogFileToolStripMenuItem_Click(sender, e);
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Ticks do nothing unless auto refresh is on.
            if (toolStripBtnRefresh.Checked)
            {
                RefreshLists();
            }
        }

        private void toolStripBtnFind_Click(object sender, EventArgs e)
        {
            findToolStripMenuItem_Click(sender, e);
        }

        private void toolStripBtnRefresh_Click(object sender, EventArgs e)
        {
            prefs.refreshAuto = toolStripBtnRefresh.Checked;
        }

        private void toolStripBtnScroll_Click(object sender, EventArgs e)
        {
            prefs.scroll_last = toolStripBtnScroll.Checked;
            DummyListView lv = getCurrentListView();
            if (lv != null && toolStripBtnScroll.Checked)
            {
                // Turning scrolling on jumps to the last line at once instead of waiting for new
                // lines.
                lv.SelectLast();
            }
        }

        private void toolStripRefreshNow_Click(object sender, EventArgs e)
        {
            RefreshLists();
        }

        /// <summary>Sorts the current list by the chosen column, or shows it in file order for "none".</summary>
        private void sortList()
        {
            LoggerInfo li = getCurrentLoggerInfo();
            if (li == null)
            {
                return;
            }
            // LineNumber stands for file order: the filtered lines are shown when the tab is
            // filtered, all lines otherwise.
            if (sortCriteria == LogLineCriteria.LineNumber)
            {
                li.lv.SetMode(li.filter != null && li.lv.FilterItems != null ? DummyListViewMode.Filter : DummyListViewMode.All);
            }
            else
            {
                // The direction follows the descending button: checked sorts descending.
                li.lv.SortColumn(sortCriteria, !tsBtnSortDsc.Checked);
                li.lv.SetMode(DummyListViewMode.Sort);
            }
            li.lv.Invalidate();
        }

        private void toolStripSplitButtonSort_ButtonClick(object sender, EventArgs e)
        {
            sortList();
        }

        private void SOToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu item's Tag text is parsed and looked up in sortTags, so "6" gives Date and
            // "-1" gives LineNumber.
            sortCriteria = sortTags[int.Parse((string)((ToolStripItem)sender).Tag)];
            foreach (ToolStripMenuItem item in toolStripSplitButtonSort.DropDownItems)
            {
                // Only the chosen item stays checked, like a radio group.
                item.Checked = item == sender;
            }
            sortList();
        }

        private void tsBtnSortAsc_Click(object sender, EventArgs e)
        {
            // Both direction buttons share this handler, and the clicked one ends up as the only
            // one checked.
            tsBtnSortAsc.Checked = sender == tsBtnSortAsc;
            tsBtnSortDsc.Checked = sender == tsBtnSortDsc;
            sortList();
        }
    }
}
