/*
 * Loads one log into the viewer. For a remote logger it first makes sure a local file exists,
 * either creating an empty one or replacing one whose last write is more than a day old, and
 * resets log_position to 0. On the first call for a logger it builds a list view whose columns
 * depend on the log type and caches it in logger.lv, so later calls reuse that view. The lines are
 * read while holding a lock on logger.loglines, sometimes from only the tail of a large file, and
 * the view is then bound to that list. A tab page is added once per logger, tracked through tabs,
 * and the method returns false when the file is missing or reading throws.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GARVEDEX.Parser;
using GARVEDEX.ReportLibrary;
using ApacheLogsView.Properties;
using Renci.SshNet;
using Renci.SshNet.Common;
using System.Linq;
using System.Security.Cryptography.X509Certificates;

namespace ApacheLogsView
{
    public sealed partial class LogViewerForm : Form
    {
        private bool LogLoading(LoggerInfo logger)
        {
            // All file work below uses this path; for remote loggers it is a local file that this
            // method may create or reset.
            string fileName = logger.filename;

            // Only loggers with remoteInfo get their file prepared here; a local log must already
            // exist, or the existence check below returns false.
            if (logger.remoteInfo != null)
            {
                try
                {
                    if (File.Exists(fileName))
                    {
                        // Age is measured from the last write time. A file last written 30 hours
                        // ago gives TotalDays 1.25 and is replaced, while one written 20 hours ago
                        // is kept with its current log_position.
                        DateTime lastRefresh = File.GetLastWriteTime(fileName);
                        TimeSpan timeSinceLastRefresh = DateTime.Now - lastRefresh;

                        // If last download was more than a day - redownload file.
                        // Otherwise remote logs would eventually fill up entire hard drive.
                        if (timeSinceLastRefresh.TotalDays > 1)
                        {
                            // delete file first. Make sure file downloads are treated the same if today first/last time plus existing file.
                            FileUtils.DeleteFile(fileName);
                            // The recreated empty file keeps the path present for the existence
                            // check below, and log_position goes back to 0 to match the empty
                            // file.
                            var newFile = File.CreateText(fileName);
                            newFile.Close();
                            newFile.Dispose();
                            logger.log_position = 0;
                        }
                    }
                    else
                    {
                        // The target folder may not exist yet on a first download, so it is
                        // created before the file.
                        var folder = Path.GetDirectoryName(fileName);
                        if (!Directory.Exists(folder))
                        {
                            Directory.CreateDirectory(folder);
                        }

                        var newFile = File.CreateText(fileName);
                        newFile.Close();
                        newFile.Dispose();
                        logger.log_position = 0;
                    }
                }
                catch (Exception ex)
                {
                    // Failures here are only logged; the method carries on, and the existence
                    // check below decides whether it continues.
                    GARVEDEX.Common.Debug.Error($"Error creating empty log file: {ex.Message}");
                }
            }

            if (!File.Exists(fileName))
            {
                // These means file wasn't downloaded due to error when it was requested.
                // For example FTP timeout or missing file.
                return false;
            }

            // The wait cursor is set only after the early return above, and the finally block
            // restores it on both success and failure.
            Cursor = Cursors.WaitCursor;
        
            try
            {
                // A zero or negative limit is replaced by 1048576 bytes (1 MiB) and written back
                // to Settings, so later calls see the corrected value too.
                if (Settings.truncateSize <= 0) {
                    Settings.truncateSize = 1048576;
                }

                var trim = false;
                // Trimming needs all three conditions: truncation enabled, readAll true, and a
                // file larger than the limit. A load with readAll false is never trimmed.
                if (Settings.trunctateLogs && logger.readAll && new FileInfo(fileName).Length > Settings.truncateSize) {
                    trim = true;
                }

                DummyListView lv = null;
                // The view is built only once per logger; everything up to the assignment to
                // logger.lv is skipped on later calls.
                if (logger.lv == null)
                {
                    lv = new DummyListView(DarkSkin);
                    lv.Click += lvMessageList_Click;
                    // ErrorLogFMode is set for exactly the three log types that also get the fixed
                    // column layouts below.
                    if (logger.logtype == LoggerType.ErrorLog ||
                        logger.logtype == LoggerType.AccessLogWithReferer ||
                        logger.logtype == LoggerType.AccessLogWithVHost)
                    {
                        lv.ErrorLogFMode = true;
                    }

                    lv.LogType = logger.logtype;
                    lv.SuspendLayout();
                    
                    // 
                    // lv
                    // 
                    lv.View = View.Details;
                    lv.Dock = DockStyle.Fill;

                    if (string.IsNullOrWhiteSpace(Settings.font))
                    {
                        // Custom or inherited font is blank. Just use the form's font. We cant use "DefaultFont" it just uses whateveer system default is which isn't the form.
                        lv.Font = Font;
                    }
                    else
                    {
                        try
                        {
                            // Custom font not blank, convert to actual font.
                            var cvt = TypeDescriptor.GetConverter(typeof(Font));
                            var fnt = (Font) cvt.ConvertFromString(Settings.font);
                            lv.Font = fnt;
                        }
                        catch
                        {
                            // Failed so use form font.
                            lv.Font = Font;
                        }
                    }

                    lv.AllowColumnReorder = true;

                    // LineInfo column for the spec column which contains LineInfo values
                    if (logger.logtype == LoggerType.ErrorLog ||
                        logger.logtype == LoggerType.AccessLogWithReferer)
                    {
                        // LineInfo is always added first. Each following column is added only when
                        // Settings.logColumns has an entry for it with Show of 0 or more;
                        // FirstOrDefault returns null when no such entry exists, and that column
                        // is then left out.
                        var LineInfo = new DLVColumnHeader(LogColumn.GetColumnHeader(LogColumnDef.LineInfo), 150,
                            HorizontalAlignment.Left)
                        {
                            SortOrder = LogColumn.GetColumnSortOrder(LogColumnDef.LineInfo)
                        };
                        lv.Columns.Add(LineInfo); // 0
                        // Server_IP column
                        DLVColumnHeader ServerIP = null;
                        var ip = Settings.logColumns.FirstOrDefault(col => col.Column == LogColumnDef.Server_IP && col.Show >= 0);
                        if (ip != null) {
                            ServerIP = new DLVColumnHeader(LogColumn.GetColumnHeader(LogColumnDef.Server_IP), 150, HorizontalAlignment.Left) {
                                SortOrder = LogColumn.GetColumnSortOrder(LogColumnDef.Server_IP)
                            };
                            // The index comments hold only when every earlier column is present.
                            // With Server_IP left out, Server_Name lands at index 1 instead of 2.
                            lv.Columns.Add(ServerIP); // 1
                        }
                        // Server_Name column
                        DLVColumnHeader ServerName = null;
                        var sn = Settings.logColumns.FirstOrDefault(col => col.Column == LogColumnDef.Server_Name && col.Show >= 0);
                        if (sn != null) {
                            ServerName = new DLVColumnHeader(LogColumn.GetColumnHeader(LogColumnDef.Server_Name), 250, HorizontalAlignment.Left) {
                                SortOrder = LogColumn.GetColumnSortOrder(LogColumnDef.Server_Name)
                            };
                            lv.Columns.Add(ServerName); // 2
                        }
                        // Server_Port column
                        DLVColumnHeader ServerPort = null;
                        var sp = Settings.logColumns.FirstOrDefault(col => col.Column == LogColumnDef.Server_Port && col.Show >= 0);
                        if (sp != null) {
                            ServerPort = new DLVColumnHeader(LogColumn.GetColumnHeader(LogColumnDef.Server_Port), 40, HorizontalAlignment.Right) {
                                SortOrder = LogColumn.GetColumnSortOrder(LogColumnDef.Server_Port)
                            };
                            lv.Columns.Add(ServerPort); // 3
                        }
                        // Server_Signature column
                        DLVColumnHeader ServerSignature = null;
                        var s_s = Settings.logColumns.FirstOrDefault(col => col.Column == LogColumnDef.Server_Signature && col.Show >= 0);
                        if (s_s != null) {
                            ServerSignature = new DLVColumnHeader(LogColumn.GetColumnHeader(LogColumnDef.Server_Signature), 70, HorizontalAlignment.Right) {
                                SortOrder = LogColumn.GetColumnSortOrder(LogColumnDef.Server_Signature)
                            };
                            lv.Columns.Add(ServerSignature); // 4
                        }
                        // Error_Status column
                        DLVColumnHeader ErrorStatus = null;
                        var es = Settings.logColumns.FirstOrDefault(col => col.Column == LogColumnDef.Error_Status && col.Show >= 0);
                        if (es != null) {
                            ErrorStatus = new DLVColumnHeader(LogColumn.GetColumnHeader(LogColumnDef.Error_Status), 70, HorizontalAlignment.Right) {
                                SortOrder = LogColumn.GetColumnSortOrder(LogColumnDef.Error_Status)
                            };
                            lv.Columns.Add(ErrorStatus); // 5
                        }
                        // A saved width of -1 keeps the default width given above. A null header
                        // means that column was not added, so its saved width is ignored.
                        if (Settings.columnE_W1 != -1 && LineInfo != null) {
                            LineInfo.Width = Settings.columnE_W1;
                        }
                        if (Settings.columnE_W2 != -1 && ServerIP != null) {
                            ServerIP.Width = Settings.columnE_W2;
                        }
                        if (Settings.columnE_W3 != -1 && ServerName != null) {
                            ServerName.Width = Settings.columnE_W3;
                        }
                        if (Settings.columnE_W4 != -1 && ServerPort != null) {
                            ServerPort.Width = Settings.columnE_W4;
                        }
                        if (Settings.columnE_W5 != -1 && ServerSignature != null) {
                            ServerSignature.Width = Settings.columnE_W5;
                        }
                        if (Settings.columnE_W6 != -1 && ErrorStatus != null) {
                            ErrorStatus.Width = Settings.columnE_W6;
                        }
                        // The false passed here, against true in the VHost branch, is the only
                        // difference between the two fixed layouts in how visible columns are
                        // chosen.
                        lv.ColumnsVisible = LogColumn.ColumnsToAddError(Settings.logColumns, false);
                    }
                    else if (logger.logtype == LoggerType.AccessLogWithVHost)
                    {
                        // Same layout as the error-log branch, except that Server_Name is 200 wide
                        // instead of 250, and Server_Port is 200 wide and left-aligned instead of
                        // 40 wide and right-aligned. Both branches read the same columnE_W1 to
                        // columnE_W6 settings.
                        var LineInfo = new DLVColumnHeader(LogColumn.GetColumnHeader(LogColumnDef.LineInfo), 150,
                            HorizontalAlignment.Left)
                        {
                            SortOrder = LogColumn.GetColumnSortOrder(LogColumnDef.LineInfo)
                        };
                        lv.Columns.Add(LineInfo); // 0
                        // Server_IP column
                        DLVColumnHeader ServerIP = null;
                        var ip = Settings.logColumns.FirstOrDefault(col => col.Column == LogColumnDef.Server_IP && col.Show >= 0);
                        if (ip != null) {
                            ServerIP = new DLVColumnHeader(LogColumn.GetColumnHeader(LogColumnDef.Server_IP), 150, HorizontalAlignment.Left) {
                                SortOrder = LogColumn.GetColumnSortOrder(LogColumnDef.Server_IP)
                            };
                            lv.Columns.Add(ServerIP); // 1
                        }
                        // Server_Name column
                        DLVColumnHeader ServerName = null;
                        var sn = Settings.logColumns.FirstOrDefault(col => col.Column == LogColumnDef.Server_Name && col.Show >= 0);
                        if (sn != null) {
                            ServerName = new DLVColumnHeader(LogColumn.GetColumnHeader(LogColumnDef.Server_Name), 200, HorizontalAlignment.Left) {
                                SortOrder = LogColumn.GetColumnSortOrder(LogColumnDef.Server_Name)
                            };
                            lv.Columns.Add(ServerName); // 2
                        }
                        // Server_Port column
                        DLVColumnHeader ServerPort = null;
                        var sp = Settings.logColumns.FirstOrDefault(col => col.Column == LogColumnDef.Server_Port && col.Show >= 0);
                        if (sp != null) {
                            ServerPort = new DLVColumnHeader(LogColumn.GetColumnHeader(LogColumnDef.Server_Port), 200, HorizontalAlignment.Left) {
                                SortOrder = LogColumn.GetColumnSortOrder(LogColumnDef.Server_Port)
                            };
                            lv.Columns.Add(ServerPort); // 3
                        }
                        // Server_Signature column
                        DLVColumnHeader ServerSignature = null;
                        var s_s = Settings.logColumns.FirstOrDefault(col => col.Column == LogColumnDef.Server_Signature && col.Show >= 0);
                        if (s_s != null) {
                            ServerSignature = new DLVColumnHeader(LogColumn.GetColumnHeader(LogColumnDef.Server_Signature), 70, HorizontalAlignment.Right) {
                                SortOrder = LogColumn.GetColumnSortOrder(LogColumnDef.Server_Signature)
                            };
                            lv.Columns.Add(ServerSignature); // 4
                        }
                        // Error_Status column
                        DLVColumnHeader ErrorStatus = null;
                        var es = Settings.logColumns.FirstOrDefault(col => col.Column == LogColumnDef.Error_Status && col.Show >= 0);
                        if (es != null) {
                            ErrorStatus = new DLVColumnHeader(LogColumn.GetColumnHeader(LogColumnDef.Error_Status), 70, HorizontalAlignment.Right) {
                                SortOrder = LogColumn.GetColumnSortOrder(LogColumnDef.Error_Status)
                            };
                            lv.Columns.Add(ErrorStatus); // 5
                        }
                        if (Settings.columnE_W1 != -1 && LineInfo != null) {
                            LineInfo.Width = Settings.columnE_W1;
                        }
                        if (Settings.columnE_W2 != -1 && ServerIP != null) {
                            ServerIP.Width = Settings.columnE_W2;
                        }
                        if (Settings.columnE_W3 != -1 && ServerName != null) {
                            ServerName.Width = Settings.columnE_W3;
                        }
                        if (Settings.columnE_W4 != -1 && ServerPort != null) {
                            ServerPort.Width = Settings.columnE_W4;
                        }
                        if (Settings.columnE_W5 != -1 && ServerSignature != null) {
                            ServerSignature.Width = Settings.columnE_W5;
                        }
                        if (Settings.columnE_W6 != -1 && ErrorStatus != null) {
                            ErrorStatus.Width = Settings.columnE_W6;
                        }
                        lv.ColumnsVisible = LogColumn.ColumnsToAddError(Settings.logColumns, true);
                    }

                    // Standard Apache Log column
                    else if (logger.logtype == LoggerType.Unknown || logger.logtype == LoggerType.AccessLogCustom || logger.logtype == LoggerType.W3CExtendedLogFileFormat)
                    {
                        // W3C extended files describe their own columns in a header line, so the
                        // formats are reset from that header before the columns are created below.
                        if (logger.logtype == LoggerType.W3CExtendedLogFileFormat)
                        {
                            // read the W3C column info, following the specs
                            // The using closes the file also when reading the header throws.
                            using FileStream fileStream =
                                new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite,
                                    20480);
                            StreamReader aReader = new StreamReader(fileStream);
                            string thisLine = string.Empty;
                            while (thisLine != null)
                            {
                                thisLine = aReader.ReadLine();
                                // The match ignores case, and only the first "#Fields:" line
                                // counts. For example, "#Fields: date time c-ip" yields "date time
                                // c-ip" once the 8-character prefix is dropped and the rest
                                // trimmed. If no such line exists, ResetFormats is not called and
                                // the formats stay as they were.
                                if (thisLine != null && thisLine.StartsWith("#Fields:", StringComparison.OrdinalIgnoreCase))
                                {
                                    // there are the Column Headings for the W3C file
                                    string headingsStr = thisLine.Substring(8).Trim();
                                    logger.ResetFormats(headingsStr);
                                    break;
                                }
                            }
                            fileStream.Close();
                            aReader.Dispose();
                            fileStream.Dispose();
                        }

                        // This call must stay after ResetFormats so that the columns follow the
                        // header just read.
                        CreateListViewColumns(lv, logger);
                        lv.ColumnsVisible = LogColumn.ColumnsToAdd(Settings.logColumns, logger.LLC_Formats);
                    }
                    else if (logger.logtype == LoggerType.Firewall)
                    {
                        // Firewall, W3C and every remaining type build their columns from
                        // logger.LLC_Formats alone, with no header read first.
                        CreateListViewColumns(lv, logger);
                        lv.ColumnsVisible = LogColumn.ColumnsToAdd(Settings.logColumns, logger.LLC_Formats);
                    }

                    else if (logger.logtype == LoggerType.W3C) {
                        CreateListViewColumns(lv, logger);
                        lv.ColumnsVisible = LogColumn.ColumnsToAdd(Settings.logColumns, logger.LLC_Formats);
                    }
                    else
                    {
                        CreateListViewColumns(lv, logger);
                        lv.ColumnsVisible = LogColumn.ColumnsToAdd(Settings.logColumns, logger.LLC_Formats);
                    }

                    lv.FullRowSelect = true;


                    // The shared context menu and column-click handler are attached to each newly
                    // built view.
                    lv.ContextMenuStrip = lvContextMenuStrip;
                    lv.ColumnClick += MessageListView_ColumnClick;

                    logger.lv = lv;
                }
                else
                {
                    lv = logger.lv;
                }

                // Any existing list view is reused, so the file is read again on every call.
                // The using closes the file also when reading the lines throws.
                using var fs = new FileStream(fileName,
                    FileMode.Open,
                    FileAccess.Read,
                    FileShare.ReadWrite, // Need to allow other programs to delete it or it wont later - the FTP lib locks it
                    20480, FileOptions.SequentialScan);
                var reader = new StreamReader(fs);

                // When trimming, the stream jumps to truncateSize bytes before the end. For a
                // 5,000,000-byte file with the 1048576 default it starts at 3,951,424, and the
                // ReadLine call discards the first line, which may begin mid-line.
                if (trim) {
                    fs.Seek(Settings.truncateSize * -1, SeekOrigin.End);
                    reader.ReadLine();
                    // partialLoaded feeds the tab tooltip below.
                    logger.partialLoaded = true;
                }

                var logLines = logger.loglines;
                // The lock on the logger's line list covers both the read and the stored position,
                // so other code that locks the same list sees both change together.
                lock (logLines) {
                    ReadLogFileLines(reader, logger);
                    // log_position records the stream offset reached once ReadLogFileLines
                    // returns.
                    logger.log_position = fs.Position;
                    reader.Close();
                    fs.Dispose();
                }

                // Binding and the switch to normal mode happen on every load, whether the view is
                // new or reused.
                lv.AllItems = logger.loglines;
                lv.SetMode(DummyListViewMode.Normal);

                // tabs holds one entry per logger, so reloading a logger refreshes its existing
                // view without adding a second tab.
                if (!tabs.Contains(logger))
                {
                    tabs.Add(logger);

                    var tab_page = new DevExpress.XtraTab.XtraTabPage();

                    tab_page.Text = Path.GetFileName(fileName);
                    // The Tag links the page back to its logger.
                    tab_page.Tag = logger;
                    tab_page.Controls.Add(lv);
                    tab_page.CausesValidation = true;

                    // For a full load the tooltip is the file name, with the partial-load text
                    // added when the tail was trimmed. For a load with readAll false it shows
                    // dtStart and dtEnd as short dates.
                    if (logger.readAll) {
                        if (logger.partialLoaded) {
                            tab_page.Tooltip = tab_page.Text + Language.Language.Partial_file_loaded;
                        }
                        else {
                            tab_page.Tooltip = tab_page.Text;
                        }
                    }
                    else
                    {
                        tab_page.Tooltip = tab_page.Text + Language.Language.Partial_file_loaded_from +
                                           logger.dtStart.ToShortDateString() + Language.Language.Partial_file_loaded_until +
                                           logger.dtEnd.ToShortDateString();
                    }

                    // With the dark skin, both the tab control and the new page take the dark
                    // colors, and the list view is passed to DarkTheme as well.
                    if (DarkSkin)
                    {
                        tabControl1.BackColor = DarkTheme.TabControlBackColor();
                        tabControl1.ForeColor = DarkTheme.TabControlForeColor();
                        tab_page.ResetBackColor();
                        tab_page.BackColor = DarkTheme.TabControlBackColor();
                        tab_page.ForeColor = DarkTheme.TabControlForeColor();
                        DarkTheme.TabControlBackColor(lv);
                    }

                    tabControl1.TabPages.Add(tab_page);

                    // A newly added tab is selected straight away.
                    tabControl1.SelectedTabPage = tab_page;
                }

                // These steps run for new and reused views alike.
                lv.SelectLast();
                lv.ResumeLayout();
                lv.Focus(); // This focus works in conjunction with the keydown event. Need both to make CTRL+C work.

                utilities.ClearCache();
            }
            catch (Exception ex)
            {
                // Any failure while building the view or reading the file is traced with the file
                // name and becomes a false result; the finally block still resets the cursor.
                Trace.WriteLine($"Error reading log {fileName} - {ex.Message}");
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
