/*
 * Opens a log file into a list view inside a new tab, or reloads it into the list view it already
 * has. For a remotely fetched log, the local copy is first reset to an empty file when it is
 * missing or more than a day old. On the first open, the list view is built and its columns are
 * chosen by log type. On every call, the file is then read into lInfo.loglines under a lock,
 * either from the start or, with truncation, from near its end, and the offset where reading
 * stopped is stored in lInfo.log_position. The LoggerInfo is tagged on its tab page and added to
 * loggers once, so a later call with the same object reuses its view and tab.
 */
using GARVEDEX.Parser;
using DevExpress.XtraTab;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

namespace ApacheLogsView
{
public partial class MainForm
{
    /// <summary>
    /// Returns false when the file is absent after the remote reset step, or when any step of the
    /// load throws; otherwise returns true. The wait cursor covers only the load itself and is put
    /// back in finally on both paths.
    /// </summary>
    private bool logOpen(LoggerInfo lInfo)
    {
        string filename = lInfo.filename;

        // Only remote logs get this step. Example: a local copy last written 30 hours ago has
        // TotalDays 1.25, which is greater than 1, so it is deleted and recreated empty, and
        // log_position goes back to 0 to stay in step with the emptied file.
        if (lInfo.remoteInfo != null)
        {

            try
            {
                if (File.Exists(filename))
                {
                    DateTime wTime = File.GetLastWriteTime(filename);
                    TimeSpan wTimeSpan = DateTime.Now - wTime;
                    if (wTimeSpan.TotalDays > 1)
                    {
                        File.Delete(filename);
                        StreamWriter sw = File.CreateText(filename);
                        sw.Close();
                        sw.Dispose();
                        lInfo.log_position = 0;
                    }
                }
                else
                {
                    // A missing copy is created, along with its folder, so the File.Exists check
                    // below passes for a remote log whose copy does not exist yet.
                    string dirName = Path.GetDirectoryName(filename);
                    if (!Directory.Exists(dirName))
                    {
                        Directory.CreateDirectory(dirName);
                    }
                    StreamWriter sw = File.CreateText(filename);
                    sw.Close();
                    sw.Dispose();
                    lInfo.log_position = 0;
                }
            }
            catch (Exception ex)
            {
                // A failure here is only logged; the method goes on, and if the file still does
                // not exist it returns false below.
                GARVEDEX.Common.Debug.Error("ALView. Remote log cleanup. Error: " + ex.Message);
            }
        }

        if (!File.Exists(filename))
        {
            return false;
        }

        Cursor = Cursors.WaitCursor;

        try
        {
            // A zero or negative limit is replaced by the 1 MB default, which is also written back
            // into prefs, so the size test and the seek below always work with a positive byte
            // count.
            if (prefs.truncateSize <= 0)
            {
                prefs.truncateSize = 1048576; //1024*1024 1MB
            }

            // Truncation applies only when the preference is on and the whole file is wanted
            // (readAll); loads without readAll are read from the start. Example: with the 1 MB
            // default, a 5,000,000-byte file gives partialLoad = true, while a file of exactly
            // 1,048,576 bytes does not, because the test is strictly greater than.
            bool partialLoad = false;
            if (prefs.trunctateLogs)
            {
                if (lInfo.readAll)
                {
                    FileInfo fInfo = new FileInfo(filename);
                    long sizeF = fInfo.Length;
                    if (sizeF > prefs.truncateSize)
                    {
                        partialLoad = true;
                    }
                }
            }

            //if already load another time
            DummyListView dlv = null;
            // The view and its columns are built only once per LoggerInfo; on a reload, the stored
            // lInfo.lv is reused and only its items are set again.
            if (lInfo.lv == null)
            {
                dlv = new DummyListView(DarkMode);
                dlv.Click += new EventHandler(list_DoubleClick);

                // Log types 1, 4 and 5 are the ones given the error-log column layouts in the
                // first two branches below, and the flag is set before any columns are added.
                if (lInfo.logtype == 1 || lInfo.logtype == 4 || lInfo.logtype == 5)
                {
                    dlv.ErrorLogFMode = true;
                }

                dlv.LogType = lInfo.logtype;

                // Layout stays suspended until ResumeLayout near the end, after the items are set
                // and the tab is added.
                dlv.SuspendLayout();
                dlv.View = System.Windows.Forms.View.Details;
                dlv.Dock = System.Windows.Forms.DockStyle.Fill;

                if (String.IsNullOrWhiteSpace(prefs.font))
                {
                    dlv.Font = this.Font;
                }
                else
                {
                    try
                    {
                        // prefs.font holds a string that the Font TypeConverter parses; an
                        // unparsable value falls back to the form's font instead of failing the
                        // open.
                        Font f = (Font)TypeDescriptor.GetConverter(typeof(Font)).ConvertFromString(prefs.font);
                        dlv.Font = f;
                    }
                    catch
                    {
                        dlv.Font = this.Font;
                    }
                }

                //columns
                dlv.AllowColumnReorder = true;
                // Host is always shown (the row's first cell is the IP address). After it come
                // Date, Message, Level, Country and City, each added only if it is present with
                // Show >= 0, in DummyListView's error-row order. Only the first matching setting
                // counts because of the break.
                if (lInfo.logtype == 1 || lInfo.logtype == 4) //apache error log
                {
                    DLVColumnHeader hostHeader = new DLVColumnHeader("Host", 150, HorizontalAlignment.Left);
                    hostHeader.SortOrder = LogColumn.GetColumnSortOrder(LogColumnDef.HOST);
                    dlv.Columns.Add(hostHeader);

                    DLVColumnHeader dateHeader = null;
                    foreach (LogColumn logCol in prefs.logColumns)
                    {
                        if (logCol.Show >= 0 &&
                            logCol.Column == LogColumnDef.DATE)
                        {
                            dateHeader = new DLVColumnHeader("Date", 150, HorizontalAlignment.Left);
                            dateHeader.SortOrder = LogColumn.GetColumnSortOrder(LogColumnDef.DATE);
                            dlv.Columns.Add(dateHeader);
                            break;
                        }
                    }

                    DLVColumnHeader messageHeader = null;
                    foreach (LogColumn logCol in prefs.logColumns)
                    {
                        if (logCol.Show >= 0 &&
                            logCol.Column == LogColumnDef.REQUEST)
                        {
                            messageHeader = new DLVColumnHeader("Message", 250, HorizontalAlignment.Left);
                            messageHeader.SortOrder = LogColumn.GetColumnSortOrder(LogColumnDef.REQUEST);
                            dlv.Columns.Add(messageHeader);
                            break;
                        }
                    }

                    DLVColumnHeader levelHeader = null;
                    foreach (LogColumn logCol in prefs.logColumns)
                    {
                        if (logCol.Show >= 0 &&
                            logCol.Column == LogColumnDef.STATUS)
                        {
                            levelHeader = new DLVColumnHeader("Level", 40, HorizontalAlignment.Right);
                            levelHeader.SortOrder = LogColumn.GetColumnSortOrder(LogColumnDef.STATUS);
                            dlv.Columns.Add(levelHeader);
                            break;
                        }
                    }

                    DLVColumnHeader countryHeader = null;
                    foreach (LogColumn logCol in prefs.logColumns)
                    {
                        if (logCol.Show >= 0 &&
                            logCol.Column == LogColumnDef.COUNTRY)
                        {
                            countryHeader = new DLVColumnHeader("Country", 70, HorizontalAlignment.Right);
                            countryHeader.SortOrder = LogColumn.GetColumnSortOrder(LogColumnDef.COUNTRY);
                            dlv.Columns.Add(countryHeader);
                            break;
                        }
                    }

                    DLVColumnHeader cityHeader = null;
                    foreach (LogColumn logCol in prefs.logColumns)
                    {
                        if (logCol.Show >= 0 &&
                            logCol.Column == LogColumnDef.CITY)
                        {
                            cityHeader = new DLVColumnHeader("City", 70, HorizontalAlignment.Right);
                            cityHeader.SortOrder = LogColumn.GetColumnSortOrder(LogColumnDef.CITY);
                            dlv.Columns.Add(cityHeader);
                            break;
                        }
                    }
                  
                    // A saved width of -1 means none was stored, so the default width given above
                    // stays. The null checks skip columns left out by Show < 0; hostHeader is
                    // always set here. W1 to W6 follow the order Host, Date, Message, Level,
                    // Country, City.
                    if (prefs.columnE_W1 != -1 &&
                        hostHeader != null)
                    {
                        hostHeader.Width = prefs.columnE_W1;
                    }
                    if (prefs.columnE_W2 != -1 &&
                        dateHeader != null)
                    {
                        dateHeader.Width = prefs.columnE_W2;
                    }
                    if (prefs.columnE_W3 != -1 &&
                        messageHeader != null)
                    {
                        messageHeader.Width = prefs.columnE_W3;
                    }
                    if (prefs.columnE_W4 != -1 &&
                        levelHeader != null)
                    {
                        levelHeader.Width = prefs.columnE_W4;
                    }
                    if (prefs.columnE_W5 != -1 &&
                        countryHeader != null)
                    {
                        countryHeader.Width = prefs.columnE_W5;
                    }
                    if (prefs.columnE_W6 != -1 &&                    
                        cityHeader != null)
                    {
                        cityHeader.Width = prefs.columnE_W6;
                    }

                    // The false argument leaves out the referer. The nginx branch passes true.
                    dlv.ColumnsVisible =
                        LogColumn.ColumnsToAddError(prefs.logColumns, false);
                }
                else if (lInfo.logtype == 5) //nginx error log
                {
                    // The nginx layout adds Referer after City, which is why a seventh saved
                    // width, W7, is used here.
                    DLVColumnHeader hostHeader = new DLVColumnHeader("Host", 150, HorizontalAlignment.Left);
                    hostHeader.SortOrder = LogColumn.GetColumnSortOrder(LogColumnDef.HOST);
                    dlv.Columns.Add(hostHeader);

                    DLVColumnHeader dateHeader = null;
                    foreach (LogColumn logCol in prefs.logColumns)
                    {
                        if (logCol.Show >= 0 &&
                            logCol.Column == LogColumnDef.DATE)
                        {
                            dateHeader = new DLVColumnHeader("Date", 150, HorizontalAlignment.Left);
                            dateHeader.SortOrder = LogColumn.GetColumnSortOrder(LogColumnDef.DATE);
                            dlv.Columns.Add(dateHeader);
                            break;
                        }
                    }

                    DLVColumnHeader messageHeader = null;
                    foreach (LogColumn logCol in prefs.logColumns)
                    {
                        if (logCol.Show >= 0 &&
                            logCol.Column == LogColumnDef.REQUEST)
                        {
                            messageHeader = new DLVColumnHeader("Message", 200, HorizontalAlignment.Left);
                            messageHeader.SortOrder = LogColumn.GetColumnSortOrder(LogColumnDef.REQUEST);
                            dlv.Columns.Add(messageHeader);
                            break;
                        }
                    }

                    DLVColumnHeader levelHeader = null;
                    foreach (LogColumn logCol in prefs.logColumns)
                    {
                        if (logCol.Show >= 0 &&
                            logCol.Column == LogColumnDef.STATUS)
                        {
                            // Unlike the Apache layout, Level here is 200 wide and left-aligned,
                            // and Message defaults to 200 rather than 250.
                            levelHeader = new DLVColumnHeader("Level", 200, HorizontalAlignment.Left);
                            levelHeader.SortOrder = LogColumn.GetColumnSortOrder(LogColumnDef.STATUS);
                            dlv.Columns.Add(levelHeader);
                            break;
                        }
                    }

                    DLVColumnHeader countryHeader = null;
                    foreach (LogColumn logCol in prefs.logColumns)
                    {
                        if (logCol.Show >= 0 &&
                            logCol.Column == LogColumnDef.COUNTRY)
                        {
                            countryHeader = new DLVColumnHeader("Country", 70, HorizontalAlignment.Right);
                            countryHeader.SortOrder = LogColumn.GetColumnSortOrder(LogColumnDef.COUNTRY);
                            dlv.Columns.Add(countryHeader);
                            break;
                        }
                    }

                    DLVColumnHeader cityHeader = null;
                    foreach (LogColumn logCol in prefs.logColumns)
                    {
                        if (logCol.Show >= 0 &&
                            logCol.Column == LogColumnDef.CITY)
                        {
                            cityHeader = new DLVColumnHeader("City", 70, HorizontalAlignment.Right);
                            cityHeader.SortOrder = LogColumn.GetColumnSortOrder(LogColumnDef.CITY);
                            dlv.Columns.Add(cityHeader);
                            break;
                        }
                    }

                    DLVColumnHeader refererHeader = null;
                    foreach (LogColumn logCol in prefs.logColumns)
                    {
                        if (logCol.Show >= 0 &&
                            logCol.Column == LogColumnDef.REFERER)
                        {
                            refererHeader = new DLVColumnHeader("Referer", 200, HorizontalAlignment.Left);
                            refererHeader.SortOrder = LogColumn.GetColumnSortOrder(LogColumnDef.REFERER);
                            dlv.Columns.Add(refererHeader);
                            break;
                        }
                    }

                    // The saved widths are matched by position: W1 is Host, W2 is Date, W3 is
                    // Message, W4 is Level, W5 is Country, W6 is City and W7 is Referer.
                    if (prefs.columnE_W1 != -1 &&
                        hostHeader != null)
                    {
                        hostHeader.Width = prefs.columnE_W1;
                    }
                    if (prefs.columnE_W2 != -1 &&
                        dateHeader != null)
                    {
                        dateHeader.Width = prefs.columnE_W2;
                    }
                    if (prefs.columnE_W3 != -1 &&
                        messageHeader != null)
                    {
                        messageHeader.Width = prefs.columnE_W3;
                    }
                    if (prefs.columnE_W4 != -1 &&
                        levelHeader != null)
                    {
                        levelHeader.Width = prefs.columnE_W4;
                    }
                    if (prefs.columnE_W5 != -1 &&
                        countryHeader != null)
                    {
                        countryHeader.Width = prefs.columnE_W5;
                    }
                    if (prefs.columnE_W6 != -1 &&
                        cityHeader != null)
                    {
                        cityHeader.Width = prefs.columnE_W6;
                    }
                    if (prefs.columnE_W7 != -1 &&
                        refererHeader != null)
                    {
                        refererHeader.Width = prefs.columnE_W7;
                    }

                    dlv.ColumnsVisible =
                        LogColumn.ColumnsToAddError(prefs.logColumns, true);
                }
                else if (lInfo.logtype == 2) //session
                {
                    // The file is opened with FileShare.ReadWrite so a log that another process is
                    // still writing can be read.
                    // The using closes the file also when reading the header throws.
                    using FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 20 * 1024, FileOptions.None);
                    StreamReader sr = new StreamReader(fs);
                    string line = String.Empty;
                    // Lines are read until the first one that starts with "#Fields: " in any
                    // letter case, or until the end of the file. Example: "#Fields: date time
                    // c-ip" gives Substring(8) " date time c-ip", which is trimmed to "date time
                    // c-ip" and passed to ResetFormats. Without such a line, the formats are left
                    // as they were.
                    while (line != null)
                    {
                        line = sr.ReadLine();
                        if (line != null && line.StartsWith("#Fields: ", StringComparison.OrdinalIgnoreCase))
                        {
                            string format = line.Substring(8).Trim();
                            lInfo.ResetFormats(format);
                            break;
                        }
                    }
                    fs.Close();
                    sr.Dispose();
                    fs.Dispose();

                    // These types get no column setup here; each calls the logOpen(dlv, lInfo)
                    // overload and then computes the visible set from prefs.logColumns and
                    // lInfo.LLC_Formats, which for a session log the header line above has just
                    // reset.
                    logOpen(dlv, lInfo);
                    dlv.ColumnsVisible =
                        LogColumn.ColumnsToAdd(prefs.logColumns, lInfo.LLC_Formats);
                }             
                else if (lInfo.logtype == 6) //breezeclusterdefault-meeting.log
                {
                    logOpen(dlv, lInfo);
                    dlv.ColumnsVisible =
                        LogColumn.ColumnsToAdd(prefs.logColumns, lInfo.LLC_Formats);
                }
                else if (lInfo.logtype == 7) //bcconnect.log (cluster/.../applogs)
                {
                    logOpen(dlv, lInfo);
                    dlv.ColumnsVisible =
                        LogColumn.ColumnsToAdd(prefs.logColumns, lInfo.LLC_Formats);
                }
                else //unknown
                {
                    logOpen(dlv, lInfo);
                    dlv.ColumnsVisible =
                        LogColumn.ColumnsToAdd(prefs.logColumns, lInfo.LLC_Formats);
                }

                // Full-row selection, the shared context menu and column-click sorting are set up
                // the same way for every log type.
                dlv.FullRowSelect = true;
                dlv.ContextMenuStrip = contextMenuStripItems;
                dlv.ColumnClick += new ColumnClickEventHandler(list_ColumnClick);
                // Storing the view here is what sends the next call for this LoggerInfo into the
                // reuse branch.
                lInfo.lv = dlv;
            }
            else
            {
                dlv = lInfo.lv;
            }

            // The file is opened a second time for the line read. Sequential scan suits reading
            // from the start or from the truncation point straight to the end.
            // The using closes the file also when reading the lines throws.
            using FileStream logStream = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 20 * 1024, FileOptions.SequentialScan);
            StreamReader logFile = new StreamReader(logStream);

            if (partialLoad)
            {
                // The seek happens before the reader has read anything, so no buffered data from
                // the file start comes before the new position. Example: a 5,000,000-byte file
                // with the 1 MB limit seeks to 3,951,424, which may fall inside a line, so the
                // first ReadLine drops that fragment.
                logStream.Seek(prefs.truncateSize * -1, SeekOrigin.End);
                logFile.ReadLine(); //Burn the partial/invalid line
                lInfo.partialLoaded = true;
            }

            // Code that takes the same lock cannot see the list while it is being filled, or the
            // position before it is recorded.
            lock (lInfo.loglines)
            {
                logOpen(logFile, lInfo);
                // The position is read from the stream after the overload has used the reader, and
                // it is taken before Dispose because a disposed FileStream no longer reports its
                // Position.
                lInfo.log_position = logStream.Position;
                logFile.Close();
                logStream.Dispose();
            }

            // The view is given the loglines list itself and switched to its All mode.
            dlv.AllItems = lInfo.loglines;
            dlv.SetMode(DummyListViewMode.All);
            // Membership in loggers decides whether a tab exists: a first open adds the LoggerInfo
            // and one tab page, while a reload of the same object adds neither.
            if (!loggers.Contains(lInfo))
            {
                loggers.Add(lInfo);
                XtraTabPage xtraTabPage = new DevExpress.XtraTab.XtraTabPage();
                xtraTabPage.Text = Path.GetFileName(filename);

                xtraTabPage.Tag = lInfo;
                xtraTabPage.Controls.Add(dlv);
                xtraTabPage.CausesValidation = true;
                // The tooltip notes a partial load, or, for loads without readAll, shows the
                // dtStart to dtEnd range as short dates.
                if (lInfo.readAll)
                {
                    if (lInfo.partialLoaded)
                    {
                        xtraTabPage.Tooltip = xtraTabPage.Text + "\r\n" + "Partially load";
                    }
                    else
                    {
                        xtraTabPage.Tooltip = xtraTabPage.Text;
                    }
                }
                else
                {
                    xtraTabPage.Tooltip = xtraTabPage.Text + "\r\n" +
                        " from: " + lInfo.dtStart.ToShortDateString() +
                        " to: " + lInfo.dtEnd.ToShortDateString();
                }

                // Dark colours are applied to the tab control, the page and the list before the
                // page is added, and only when DarkMode is on.
                if (DarkMode)
                {
                    this.tabControl1.BackColor = ApacheLogsView.DarkTheme.GetTabBackColor();
                    this.tabControl1.ForeColor = ApacheLogsView.DarkTheme.GetTabForeColor();

                    xtraTabPage.ResetBackColor();
                    xtraTabPage.BackColor = ApacheLogsView.DarkTheme.GetTabBackColor();
                    xtraTabPage.ForeColor = ApacheLogsView.DarkTheme.GetTabForeColor();

                    ApacheLogsView.DarkTheme.DarkListView(dlv);
                }
                this.tabControl1.TabPages.Add(xtraTabPage);
                this.tabControl1.SelectedTabPage = xtraTabPage;
            }
            // These steps run on every call, whether the view is new or reused, and the ip2country
            // cache is cleared after each load.
            dlv.SelectLast();
            dlv.ResumeLayout();
            dlv.Focus();
            ip2country.ClearCache();

        }
        catch (Exception ex)
        {
            // Any exception while building the view or reading the file ends the open with false;
            // the message goes only to Trace, and finally still resets the cursor.
            Trace.WriteLine("formMain error: " + ex.Message);
            return false;
        }
        finally
        {
            Cursor = Cursors.Default;
        }
        return true;
    }
}
}
