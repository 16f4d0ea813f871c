using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using GARVEDEX.Report;
using GARVEDEX.Parser;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Container;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraTab;
using DevExpress.XtraEditors.Drawing;

namespace ApacheLogsView
{
    public partial class MainForm : Form
    {
        #region methods

        private void closeLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (tabControl1.TabPages.Count == 0)
            {
                return;
            }

            if (tabControl1.SelectedTabPage == null)
            {
                return;
            }

            // The page is taken before removal because SelectedTabPage changes once the page is
            // gone.
            DevExpress.XtraTab.XtraTabPage curPage = (DevExpress.XtraTab.XtraTabPage)tabControl1.SelectedTabPage;
            // The list view must be read while its page is still selected, since it is used below
            // to find the matching LoggerInfo.
            DummyListView curListView = getCurrentListView();

            tabControl1.TabPages.Remove(curPage);
            LoggerInfo selectedInfo = null;

            // Loggers are matched by their list view reference. Only the first match is removed.
            foreach (LoggerInfo info in loggers)
            {
                if (info.lv == curListView)
                {
                    selectedInfo = info;
                    break;
                }
            }

            if (selectedInfo != null)
            {
                loggers.Remove(selectedInfo);
            }

            // A forced collection after closing a tab lets the memory held by the closed log's
            // lines be reclaimed before FreeMem runs.
            GC.Collect();
            Utilities.FreeMem(false);
        }

        private void preferencesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Settings that other components copied from prefs are pushed again after the dialog,
            // because each one holds its own copy.
            prefs = Preferences.ShowPrefForm(prefs, storeVersion, unlockedVersion);
            Statistics.topNumber = prefs.topNumber;
            DummyListView.prefs = prefs;
            toolStripBtnScroll.CheckState = (prefs.scroll_last ? CheckState.Checked : CheckState.Unchecked);
            toolStripBtnRefresh.CheckState = (prefs.refreshAuto ? CheckState.Checked : CheckState.Unchecked);
            // Column preferences are reloaded from disk, since the dialog may have saved them.
            prefsColumns = PrefsColumns.Load(PrefsColumns.Filename);
            _autoHideUnusedFilter();
        }

        private void toolStripBtnAddL_Click(object sender, System.EventArgs e)
        {
            addLogToolStripMenuItem_Click(null, null);
        }

        private void findToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (tabControl1.TabPages.Count == 0)
            {
                MessageBox.Show(this, (ApacheLogsView.Properties.Resources.MainForm_OpenLogFirst), "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            LoggerInfo info = getCurrentLoggerInfo();

            if (info == null)
            {
                return;
            }

            bool noDate = false;

            // Log types 1 and 4 give no date range in the find dialog. Every find entry point
            // repeats this rule.
            if (info.logtype == 1 || info.logtype == 4)
            {
                noDate = true;
            }

            // A null result means the dialog was cancelled.
            SearchRequest sr = Find.ShowFindDialog(!noDate);

            if (sr == null)
            {
                return;
            }

            DummyListView curListView = getCurrentListView();

            if (curListView == null)
            {
                return;
            }

            // Any exception from the search is swallowed, and the finally block still restores the
            // cursor.
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // DoEvents lets the wait cursor be drawn before the search blocks the UI thread.
                Application.DoEvents();
                Search search = new Search(curListView, sr);

                if (!search.Find())
                {
                    MessageBox.Show(this, (ApacheLogsView.Properties.Resources.MainForm_NothingFound), "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // A failed search is dropped, so the next Find Next opens the dialog again
                    // instead of continuing.
                    currentSearch = null;
                    return;
                }

                curListView.Focus();
                currentSearch = search;
            }
            catch
            {
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void findNextToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With no active search, Find Next behaves as Find.
            if (currentSearch == null)
            {
                findToolStripMenuItem_Click(sender, e);
                return;
            }

            DummyListView dlv = currentSearch.ApplicableListView;

            // A search is bound to the list view it was created on. Continuing it on another tab
            // is refused.
            if (dlv != getCurrentListView())
            {
                MessageBox.Show(this, (ApacheLogsView.Properties.Resources.MainForm_OtherFileSearch), "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                this.Cursor = Cursors.WaitCursor;
                Application.DoEvents();

                if (!currentSearch.FindNext())
                {
                    MessageBox.Show(this, (ApacheLogsView.Properties.Resources.MainForm_NoMoreMatches), "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // When the matches are used up the search is cleared, so the next Find Next
                    // starts a new search.
                    currentSearch = null;
                    return;
                }

                dlv.Focus();
            }
            catch
            {
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void findAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                Application.DoEvents();

                // This is set before the loop and checked on each pass. Clearing it elsewhere
                // stops Find All early.
                searchContinue = true;

                // A Find All with no active search first runs the same steps as Find, so the loop
                // below always starts from a search that has a first match.
                if (currentSearch == null)
                {
                    if (tabControl1.TabPages.Count == 0)
                    {
                        MessageBox.Show(this, (ApacheLogsView.Properties.Resources.MainForm_OpenLogFirst), "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    LoggerInfo info = getCurrentLoggerInfo();

                    if (info == null)
                    {
                        return;
                    }

                    bool noDate = false;

                    if (info.logtype == 1 || info.logtype == 4)
                    {
                        noDate = true;
                    }

                    SearchRequest sr = Find.ShowFindDialog(!noDate);

                    if (sr == null)
                    {
                        return;
                    }

                    DummyListView curListView = getCurrentListView();

                    if (curListView == null)
                    {
                        return;
                    }

                    Search search = new Search(curListView, sr);

                    if (!search.Find())
                    {
                        MessageBox.Show(this, (ApacheLogsView.Properties.Resources.MainForm_NothingFound), "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        currentSearch = null;
                        return;
                    }

                    curListView.Focus();
                    currentSearch = search;
                }

                bool found = true;

                // The counter starts at 1 and is raised before each FindNext. DoEvents then runs
                // on every 60th call, which lets a UI action clear searchContinue and stop the
                // loop without pumping messages on every match.
                int counter = 1;

                // The loop runs until FindNext reports no further match. A search that never runs
                // out of matches is stopped only by searchContinue.
                while (found)
                {
                    if (!searchContinue)
                    {
                        break;
                    }

                    counter++;
                    found = currentSearch.FindNext();

                    if (counter % 60 == 0)
                    {
                        Application.DoEvents();
                    }
                }
            }
            catch
            {
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void copyIPToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            DummyListView curListView = getCurrentListView();

            // Only the first selected row is used. These handlers assume a current list view
            // exists, because a null result is not checked.
            if (curListView.SelectedIndices.Count > 0)
            {
                int index = curListView.SelectedIndices[0];
                LogLine l = curListView.GetLogLine(index);
                ClipboardCopy(this, l.ipaddr);
            }
        }

        private void iPAddressToHostToolStripMenuItem1_Click(object sender, System.EventArgs e)
        {
            DummyListView curListView = getCurrentListView();

            if (curListView.SelectedIndices.Count > 0)
            {
                int index = curListView.SelectedIndices[0];
                string ip = curListView.GetLogLine(index).ipaddr;

                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    // Name resolution blocks the UI thread, which is why the wait cursor is shown
                    // around it.
                    if (!string.IsNullOrEmpty(ip))
                    {
                        string host = IPUtils.GetHostFromIPAddress(ip);

                        // A result equal to the IP itself is counted as a failed lookup.
                        if (string.IsNullOrEmpty(host) || host == ip)
                        {
                            MessageBox.Show(this, (ApacheLogsView.Properties.Resources.MainForm_FailedResolveIP), "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }

                        MessageBox.Show(this, (ApacheLogsView.Properties.Resources.MainForm_IP) + " " + ip + " " + (ApacheLogsView.Properties.Resources.MainForm_ResolvesTo) + " " + host, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }
            }
        }

        private void copyRequestToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            DummyListView curListView = getCurrentListView();

            if (curListView.SelectedIndices.Count > 0)
            {
                int index = curListView.SelectedIndices[0];
                LogLine l = curListView.GetLogLine(index);
                ClipboardCopy(this, l.request);
            }
        }

        private void copyUserAgentToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            DummyListView curListView = getCurrentListView();

            if (curListView.SelectedIndices.Count > 0)
            {
                int index = curListView.SelectedIndices[0];
                LogLine l = curListView.GetLogLine(index);

                // An empty user agent leaves the clipboard unchanged.
                if (!string.IsNullOrEmpty(l.useragent))
                {
                    ClipboardCopy(this, l.useragent);
                }
            }
        }

        private void findSimilarToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            DummyListView curListView = getCurrentListView();

            if (curListView.SelectedIndices.Count > 0)
            {
                int index = curListView.SelectedIndices[0];
                LogLine l = curListView.GetLogLine(index);
                // The search starts from the selected row rather than from the top.
                int start = index;
                LoggerInfo info = getCurrentLoggerInfo();

                if (info == null)
                {
                    return;
                }

                bool noDate = false;

                if (info.logtype == 1 || info.logtype == 4)
                {
                    noDate = true;
                }

                // The dialog is prefilled with the selected line's request. The null host argument
                // means only the request is prefilled.
                SearchRequest sr = Find.ShowFindDialog(!noDate, l.request, null);

                if (sr == null)
                {
                    return;
                }

                Search search = new Search(curListView, sr);

                if (search.FindNext(start))
                {
                    currentSearch = search;
                }
                else
                {
                    MessageBox.Show(this, (ApacheLogsView.Properties.Resources.MainForm_NothingFound), "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    currentSearch = null;
                }
            }
        }

        private void findSimilarwithHostToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            DummyListView curListView = getCurrentListView();

            if (curListView.SelectedIndices.Count > 0)
            {
                int index = curListView.SelectedIndices[0];
                LogLine l = curListView.GetLogLine(index);

                LoggerInfo info = getCurrentLoggerInfo();

                if (info == null)
                {
                    return;
                }

                bool noDate = false;

                if (info.logtype == 1 || info.logtype == 4)
                {
                    noDate = true;
                }

                // Passing the IP address prefills the host as well, so the similar search is
                // narrowed to that client.
                SearchRequest sr = Find.ShowFindDialog(!noDate, l.request, l.ipaddr);

                if (sr == null)
                {
                    return;
                }

                int start = index;

                Search search = new Search(curListView, sr);

                if (search.FindNext(start))
                {
                    currentSearch = search;
                }
                else
                {
                    MessageBox.Show(this, (ApacheLogsView.Properties.Resources.MainForm_NothingFound), "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    currentSearch = null;
                }
            }
        }

        private void clearFilterToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            DummyListView curListView = getCurrentListView();

            if (curListView.SelectedIndices.Count > 0)
            {
                int index = curListView.SelectedIndices[0];
                LogLine l = curListView.GetLogLine(index);

                // The filter is cleared first because the row index changes once the full list is
                // back. The row is found again from the saved LogLine.
                toolStripButton2_Click(sender, e); //clear filter!

                curListView.SelectedIndices.Clear();
                curListView.Select();
                curListView.Focus();
                // The selected line is looked up in the unfiltered list so that it stays selected
                // and scrolled into view after the filter is removed.
                int newindex = curListView.GetLogLineIndex(l);
                curListView.SelectedIndices.Add(newindex);
                curListView.EnsureVisible(newindex);
            }
            else
            {
                toolStripButton2_Click(sender, e); //clear filter!
            }
        }

        private void exportToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            string filename = null;

            if (ExportList(false, ref filename))
            {
                MessageBox.Show((ApacheLogsView.Properties.Resources.MainForm_SuccessExportList) + " " + filename, "http Logs Viewer " + (ApacheLogsView.Properties.Resources.MainForm_Export), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void exportSelectedToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            string filename = null;

            if (ExportList(true, ref filename))
            {
                MessageBox.Show((ApacheLogsView.Properties.Resources.MainForm_SuccessExportItems) + " " + filename, "http Logs Viewer " + (ApacheLogsView.Properties.Resources.MainForm_Export), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private bool ExportList(bool selected, ref string filename)
        {
            DummyListView dlv = getCurrentListView();

            if (dlv == null)
            {
                return false;
            }

            if (selected)
            {
                // Exporting the selection with nothing selected is refused before the file dialog
                // opens.
                if (dlv.SelectedIndices.Count <= 0)
                {
                    MessageBox.Show(this, (ApacheLogsView.Properties.Resources.MainForm_NoLogOpenReport), "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }

            SaveFileDialog sfd = new SaveFileDialog();
            sfd.DefaultExt = ".txt";
            sfd.OverwritePrompt = true;
            sfd.Filter = "Comma Separated Value|*.csv|Text File|*.txt|HTML File|*.html|Log File|*.log";

            if (sfd.ShowDialog(_MainForm) != System.Windows.Forms.DialogResult.OK)
            {
                return false;
            }

            filename = sfd.FileName;

            // Any extension other than .csv, .html or .log, including the default .txt, is treated
            // as type 3. Type 3 writes raw log lines.
            int type = 0; //1 = csv, 2 = html, 3 = log
            string ext = System.IO.Path.GetExtension(filename).ToLowerInvariant();

            if (ext == ".csv")
            {
                type = 1;
            }
            else if (ext == ".html")
            {
                type = 2;
            }
            else if (ext == ".log")
            {
                type = 3;
            }
            else
            {
                type = 3;
            }

            // SSL protocol and server name set the vhost flag as well, so a log in any of these
            // three formats gets the VHost column. That column is filled from cur.vhost.
            bool vhost = false;
            bool timetaken = false;
            // The city column is included only when the useCity preference is set. The country
            // column is written in both cases.
            bool useCountry = prefs.useCity;

            LoggerInfo info = getCurrentLoggerInfo();
            // The extra CSV and HTML columns depend on the formats the log was parsed with, not on
            // what each line contains.
            foreach (LogLineComponents llc in info.LLC_Formats)
            {
                if (llc == LogLineComponents.VIRTUALHOST)
                {
                    vhost = true;
                }
                else if (llc == LogLineComponents.SSLPROTOCOL)
                {
                    vhost = true;
                }
                else if (llc == LogLineComponents.SERVERNAME)
                {
                    vhost = true;
                }
                else if (llc == LogLineComponents.TIMETAKEN)
                {
                    timetaken = true;
                }
            }

            System.IO.StreamWriter writer = null;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // The writer is closed on the success path and the cancel path, and by the finally
                // below when writing throws, so the file is not left open.
                writer = new System.IO.StreamWriter(filename);

                if (type == 1)
                {
                    if (useCountry)
                    {
                        if (timetaken && vhost)
                        {
                            writer.WriteLine("IP Address, Logname, User, Date, Request, Code, Size, Country, City, Referer, UserAgent, TimeTaken, VHost");
                        }
                        else if (timetaken && !vhost)
                        {
                            writer.WriteLine("IP Address, Logname, User, Date, Request, Code, Size, Country, City, Referer, UserAgent, TimeTaken");
                        }
                        else if (vhost && !timetaken)
                        {
                            writer.WriteLine("IP Address, Logname, User, Date, Request, Code, Size, Country, City, Referer, UserAgent, VHost");
                        }
                        else
                        {
                            writer.WriteLine("IP Address, Logname, User, Date, Request, Code, Size, Country, City, Referer, UserAgent");
                        }
                    }
                    else
                    {
                        if (timetaken && vhost)
                        {
                            writer.WriteLine("IP Address, Logname, User, Date, Request, Code, Size, Country, Referer, UserAgent, TimeTaken, VHost");
                        }
                        else if (timetaken && !vhost)
                        {
                            writer.WriteLine("IP Address, Logname, User, Date, Request, Code, Size, Country, Referer, UserAgent, TimeTaken");
                        }
                        else if (vhost && !timetaken)
                        {
                            writer.WriteLine("IP Address, Logname, User, Date, Request, Code, Size, Country, Referer, UserAgent, VHost");
                        }
                        else
                        {
                            writer.WriteLine("IP Address, Logname, User, Date, Request, Code, Size, Country, Referer, UserAgent");
                        }
                    }
                }
                else if (type == 2)
                {
                    //write header
                    writer.WriteLine("<!DOCTYPE html>");
                    writer.WriteLine("<html lang=\"en\">");
                    writer.WriteLine("<head><title>http Logs Viewer | Exported File</title>");
                    writer.WriteLine(@"<style>
                                    tr:nth-child(odd)   { background-color:#eee; }
                                    tr:nth-child(even)  { background-color:#fff; }
                                    td  { border: 1px solid #cccccc; }
                                    table   { border: 3px outset #cccccc; }
                                  </style>");
                    writer.WriteLine("</head>");
                    writer.WriteLine("<!-- File Exported on the {0} -->", DateTime.Now.ToString());
                    writer.WriteLine("<body style='font-size: 10pt; font-family: Trebuchet MS;' bgcolor='#F7F7F7'><table cellpadding='2' cellspacing='0'>");

                    if (useCountry)
                    {
                        if (timetaken && vhost)
                        {
                            writer.WriteLine("<tr><th> IP Address </th><th> Logname </th><th> User </th><th> Date </th><th> Request </th><th> Code </th><th> Size </th><th> Country </th><th> City </th><th> Referer </th><th> UserAgent </th><th> TimeTaken </th><th> VHost </th></tr>");
                        }
                        else if (timetaken && !vhost)
                        {
                            writer.WriteLine("<tr><th> IP Address </th><th> Logname </th><th> User </th><th> Date </th><th> Request </th><th> Code </th><th> Size </th><th> Country </th><th> City </th><th> Referer </th><th> UserAgent </th><th> TimeTaken </th></tr>");
                        }
                        else if (vhost && !timetaken)
                        {
                            writer.WriteLine("<tr><th> IP Address </th><th> Logname </th><th> User </th><th> Date </th><th> Request </th><th> Code </th><th> Size </th><th> Country </th><th> City </th><th> Referer </th><th> UserAgent </th><th> VHost </th></tr>");
                        }
                        else
                        {
                            writer.WriteLine("<tr><th> IP Address </th><th> Logname </th><th> User </th><th> Date </th><th> Request </th><th> Code </th><th> Size </th><th> Country </th><th> City </th><th> Referer </th><th> UserAgent </th></tr>");
                        }
                    }
                    else
                    {
                        if (timetaken && vhost)
                        {
                            writer.WriteLine("<tr><th> IP Address </th><th> Logname </th><th> User </th><th> Date </th><th> Request </th><th> Code </th><th> Size </th><th> Country </th><th> Referer </th><th> UserAgent </th><th> TimeTaken </th><th> VHost </th></tr>");
                        }
                        else if (timetaken && !vhost)
                        {
                            writer.WriteLine("<tr><th> IP Address </th><th> Logname </th><th> User </th><th> Date </th><th> Request </th><th> Code </th><th> Size </th><th> Country </th><th> Referer </th><th> UserAgent </th><th> TimeTaken </th></tr>");
                        }
                        else if (vhost && !timetaken)
                        {
                            writer.WriteLine("<tr><th> IP Address </th><th> Logname </th><th> User </th><th> Date </th><th> Request </th><th> Code </th><th> Size </th><th> Country </th><th> Referer </th><th> UserAgent </th><th> VHost </th></tr>");
                        }
                        else
                        {
                            writer.WriteLine("<tr><th> IP Address </th><th> Logname </th><th> User </th><th> Date </th><th> Request </th><th> Code </th><th> Size </th><th> Country </th><th> Referer </th><th> UserAgent </th></tr>");
                        }
                    }
                }

                // Selected export keeps the order in which SelectedIndices enumerates. Full export
                // covers every item from 0 to TotalItems - 1.
                int[] indices = null;

                if (selected)
                {
                    int inc = 0;
                    indices = new int[dlv.SelectedIndices.Count];

                    foreach (int index in dlv.SelectedIndices)
                    {
                        indices[inc] = index;
                        inc++;
                    }
                }
                else
                {
                    indices = new int[dlv.TotalItems];

                    for (int i = 0; i < dlv.TotalItems; i++)
                    {
                        indices[i] = i;
                    }
                }

                // A very large HTML table is slow for a browser to show, so the user is asked
                // first. Any answer but Yes closes the writer and returns false, leaving a file
                // that holds only the header.
                if (indices.Length > 19000 && type == 2)
                {
                    //ask if they want to export 20k rows to HTML, a browser display limitation
                    if (MessageBox.Show(this, (ApacheLogsView.Properties.Resources.MainForm_LargeHtmlExport), "http Logs Viewer", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning) != DialogResult.Yes)
                    {
                        writer.Close();
                        return false;
                    }
                }

                for (int i = 0; i < indices.Length; i++)
                {
                    LogLine cur = dlv.GetLogLine(indices[i]);

                    if (type == 3)
                    {
                        writer.WriteLine(cur.ToRawLogLine());
                    }
                    else
                    {
                        string tmpdate = null;

                        if (cur.timeshift >= 0)
                        {
                            // The sign is written by hand because {1:0000} formats the value as
                            // given, so a negative shift is written negated: -100 prints as
                            // "-0100". A positive 100 prints as "+0100".
                            tmpdate = string.Format("{0} +{1:0000}", cur.dt.ToString("dd/MMM/yyyy:HH:mm:ss", System.Globalization.DateTimeFormatInfo.InvariantInfo), cur.timeshift);
                        }
                        else
                        {
                            tmpdate = string.Format("{0} -{1:0000}", cur.dt.ToString("dd/MMM/yyyy:HH:mm:ss", System.Globalization.DateTimeFormatInfo.InvariantInfo), -cur.timeshift);
                        }

                        if (type == 1)
                        {
                            if (useCountry)
                            {
                                if (timetaken && vhost)
                                {
                                    // The request is wrapped in quotes without CSVEscape, while
                                    // referrer and user agent are escaped. Column order must match
                                    // the header line chosen above for the same useCountry,
                                    // timetaken and vhost flags.
                                    writer.WriteLine(string.Format("{0},{1},{2},[{3}],\"{4}\",{5},{6},{7},{8},{9},{10},{11},{12}", cur.ipaddr, cur.Logname, cur.User, tmpdate, cur.request, cur.code, cur.size, cur.CountryNC, cur.City, Utilities.CSVEscape(cur.referrer), Utilities.CSVEscape(cur.useragent), cur.timetaken, cur.vhost));
                                }
                                else if (timetaken && !vhost)
                                {
                                    writer.WriteLine(string.Format("{0},{1},{2},[{3}],\"{4}\",{5},{6},{7},{8},{9},{10},{11}", cur.ipaddr, cur.Logname, cur.User, tmpdate, cur.request, cur.code, cur.size, cur.CountryNC, cur.City, Utilities.CSVEscape(cur.referrer), Utilities.CSVEscape(cur.useragent), cur.timetaken));
                                }
                                else if (vhost && !timetaken)
                                {
                                    writer.WriteLine(string.Format("{0},{1},{2},[{3}],\"{4}\",{5},{6},{7},{8},{9},{10},{11}", cur.ipaddr, cur.Logname, cur.User, tmpdate, cur.request, cur.code, cur.size, cur.CountryNC, cur.City, Utilities.CSVEscape(cur.referrer), Utilities.CSVEscape(cur.useragent), cur.vhost));
                                }
                                else
                                {
                                    writer.WriteLine(string.Format("{0},{1},{2},[{3}],\"{4}\",{5},{6},{7},{8},{9},{10}", cur.ipaddr, cur.Logname, cur.User, tmpdate, cur.request, cur.code, cur.size, cur.CountryNC, cur.City, Utilities.CSVEscape(cur.referrer), Utilities.CSVEscape(cur.useragent)));
                                }
                            }
                            else
                            {
                                if (timetaken && vhost)
                                {
                                    writer.WriteLine(string.Format("{0},{1},{2},[{3}],\"{4}\",{5},{6},{7},{8},{9},{10},{11}", cur.ipaddr, cur.Logname, cur.User, tmpdate, cur.request, cur.code, cur.size, cur.CountryNC, Utilities.CSVEscape(cur.referrer), Utilities.CSVEscape(cur.useragent), cur.timetaken, cur.vhost));
                                }
                                else if (timetaken && !vhost)
                                {
                                    writer.WriteLine(string.Format("{0},{1},{2},[{3}],\"{4}\",{5},{6},{7},{8},{9},{10}", cur.ipaddr, cur.Logname, cur.User, tmpdate, cur.request, cur.code, cur.size, cur.CountryNC, Utilities.CSVEscape(cur.referrer), Utilities.CSVEscape(cur.useragent), cur.timetaken));
                                }
                                else if (vhost && !timetaken)
                                {
                                    writer.WriteLine(string.Format("{0},{1},{2},[{3}],\"{4}\",{5},{6},{7},{8},{9},{10}", cur.ipaddr, cur.Logname, cur.User, tmpdate, cur.request, cur.code, cur.size, cur.CountryNC, Utilities.CSVEscape(cur.referrer), Utilities.CSVEscape(cur.useragent), cur.vhost));
                                }
                                else
                                {
                                    writer.WriteLine(string.Format("{0},{1},{2},[{3}],\"{4}\",{5},{6},{7},{8},{9}", cur.ipaddr, cur.Logname, cur.User, tmpdate, cur.request, cur.code, cur.size, cur.CountryNC, Utilities.CSVEscape(cur.referrer), Utilities.CSVEscape(cur.useragent)));
                                }
                            }
                        }
                        else if (type == 2)
                        {
                            if (useCountry)
                            {
                                if (timetaken && vhost)
                                {
                                    // Every field goes through HtmlEncodeField, so log text
                                    // containing markup characters is shown as text and does not
                                    // become tags. The cell count must match the header row chosen
                                    // above.
                                    writer.WriteLine(string.Format("<tr><td> {0} </td><td> {1} </td><td> {2} </td><td> [{3}] </td><td> \"{4}\" </td><td> {5} </td><td> {6} </td><td> {7} </td><td> {8} </td><td> {9} </td><td> {10} </td><td> {11} </td><td> {12} </td></tr>", HtmlEncodeField(cur.ipaddr), HtmlEncodeField(cur.Logname), HtmlEncodeField(cur.User), HtmlEncodeField(tmpdate), HtmlEncodeField(cur.request), HtmlEncodeField(cur.code), HtmlEncodeField(cur.size), HtmlEncodeField(cur.CountryNC), HtmlEncodeField(cur.City), HtmlEncodeField(cur.referrer), HtmlEncodeField(cur.useragent), HtmlEncodeField(cur.timetaken), HtmlEncodeField(cur.vhost)));
                                }
                                else if (timetaken && !vhost)
                                {
                                    writer.WriteLine(string.Format("<tr><td> {0} </td><td> {1} </td><td> {2} </td><td> [{3}] </td><td> \"{4}\" </td><td> {5} </td><td> {6} </td><td> {7} </td><td> {8} </td><td> {9} </td><td> {10} </td><td> {11} </td></tr>", HtmlEncodeField(cur.ipaddr), HtmlEncodeField(cur.Logname), HtmlEncodeField(cur.User), HtmlEncodeField(tmpdate), HtmlEncodeField(cur.request), HtmlEncodeField(cur.code), HtmlEncodeField(cur.size), HtmlEncodeField(cur.CountryNC), HtmlEncodeField(cur.City), HtmlEncodeField(cur.referrer), HtmlEncodeField(cur.useragent), HtmlEncodeField(cur.timetaken)));
                                }
                                else if (vhost && !timetaken)
                                {
                                    writer.WriteLine(string.Format("<tr><td> {0} </td><td> {1} </td><td> {2} </td><td> [{3}] </td><td> \"{4}\" </td><td> {5} </td><td> {6} </td><td> {7} </td><td> {8} </td><td> {9} </td><td> {10} </td><td> {11} </td></tr>", HtmlEncodeField(cur.ipaddr), HtmlEncodeField(cur.Logname), HtmlEncodeField(cur.User), HtmlEncodeField(tmpdate), HtmlEncodeField(cur.request), HtmlEncodeField(cur.code), HtmlEncodeField(cur.size), HtmlEncodeField(cur.CountryNC), HtmlEncodeField(cur.City), HtmlEncodeField(cur.referrer), HtmlEncodeField(cur.useragent), HtmlEncodeField(cur.vhost)));
                                }
                                else
                                {
                                    writer.WriteLine(string.Format("<tr><td> {0} </td><td> {1} </td><td> {2} </td><td> [{3}] </td><td> \"{4}\" </td><td> {5} </td><td> {6} </td><td> {7} </td><td> {8} </td><td> {9} </td><td> {10} </td></tr>", HtmlEncodeField(cur.ipaddr), HtmlEncodeField(cur.Logname), HtmlEncodeField(cur.User), HtmlEncodeField(tmpdate), HtmlEncodeField(cur.request), HtmlEncodeField(cur.code), HtmlEncodeField(cur.size), HtmlEncodeField(cur.CountryNC), HtmlEncodeField(cur.City), HtmlEncodeField(cur.referrer), HtmlEncodeField(cur.useragent)));
                                }
                            }
                            else
                            {
                                if (timetaken && vhost)
                                {
                                    writer.WriteLine(string.Format("<tr><td> {0} </td><td> {1} </td><td> {2} </td><td> [{3}] </td><td> \"{4}\" </td><td> {5} </td><td> {6} </td><td> {7} </td><td> {8} </td><td> {9} </td><td> {10} </td><td> {11} </td></tr>", HtmlEncodeField(cur.ipaddr), HtmlEncodeField(cur.Logname), HtmlEncodeField(cur.User), HtmlEncodeField(tmpdate), HtmlEncodeField(cur.request), HtmlEncodeField(cur.code), HtmlEncodeField(cur.size), HtmlEncodeField(cur.CountryNC), HtmlEncodeField(cur.referrer), HtmlEncodeField(cur.useragent), HtmlEncodeField(cur.timetaken), HtmlEncodeField(cur.vhost)));
                                }
                                else if (timetaken && !vhost)
                                {
                                    writer.WriteLine(string.Format("<tr><td> {0} </td><td> {1} </td><td> {2} </td><td> [{3}] </td><td> \"{4}\" </td><td> {5} </td><td> {6} </td><td> {7} </td><td> {8} </td><td> {9} </td><td> {10} </td></tr>", HtmlEncodeField(cur.ipaddr), HtmlEncodeField(cur.Logname), HtmlEncodeField(cur.User), HtmlEncodeField(tmpdate), HtmlEncodeField(cur.request), HtmlEncodeField(cur.code), HtmlEncodeField(cur.size), HtmlEncodeField(cur.CountryNC), HtmlEncodeField(cur.referrer), HtmlEncodeField(cur.useragent), HtmlEncodeField(cur.timetaken)));
                                }
                                else if (vhost && !timetaken)
                                {
                                    writer.WriteLine(string.Format("<tr><td> {0} </td><td> {1} </td><td> {2} </td><td> [{3}] </td><td> \"{4}\" </td><td> {5} </td><td> {6} </td><td> {7} </td><td> {8} </td><td> {9} </td><td> {10} </td></tr>", HtmlEncodeField(cur.ipaddr), HtmlEncodeField(cur.Logname), HtmlEncodeField(cur.User), HtmlEncodeField(tmpdate), HtmlEncodeField(cur.request), HtmlEncodeField(cur.code), HtmlEncodeField(cur.size), HtmlEncodeField(cur.CountryNC), HtmlEncodeField(cur.referrer), HtmlEncodeField(cur.useragent), HtmlEncodeField(cur.vhost)));
                                }
                                else
                                {
                                    writer.WriteLine(string.Format("<tr><td> {0} </td><td> {1} </td><td> {2} </td><td> [{3}] </td><td> \"{4}\" </td><td> {5} </td><td> {6} </td><td> {7} </td><td> {8} </td><td> {9} </td></tr>", HtmlEncodeField(cur.ipaddr), HtmlEncodeField(cur.Logname), HtmlEncodeField(cur.User), HtmlEncodeField(tmpdate), HtmlEncodeField(cur.request), HtmlEncodeField(cur.code), HtmlEncodeField(cur.size), HtmlEncodeField(cur.CountryNC), HtmlEncodeField(cur.referrer), HtmlEncodeField(cur.useragent)));
                                }
                            }
                        }
                        else
                        {
                            // This branch is reached only when type is neither 1 nor 2. The format
                            // is a common-log style line built from the parsed fields rather than
                            // from ToRawLogLine.
                            writer.WriteLine(string.Format("{0} {1} {2} [{3}] \"{4}\" {5} {6}", cur.ipaddr, cur.Logname, cur.User, tmpdate, cur.request, cur.code, cur.size));
                        }
                    }
                }

                if (type == 2)
                {
                    writer.WriteLine("</table>");
                    writer.WriteLine("<br /><br /><h4>This file was generated using <a href=\"{0}\">http Logs Viewer</a></h4>", "http://www.vendor-site.example");
                    writer.WriteLine("</body></html>");
                }

                writer.Close();
                writer.Dispose();

                return true;
            }
            finally
            {
                if (writer != null)
                {
                    writer.Dispose();
                }
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Convert.ToString turns null into an empty string, so a missing field becomes an empty
        /// cell instead of an exception.
        /// </summary>
        private static string HtmlEncodeField(object value)
        {
            return System.Net.WebUtility.HtmlEncode(Convert.ToString(value));
        }

        #endregion

        #region other methods

        private void helpToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            OpenUrl("http://www.vendor-site.example/help.php");
        }

        private void garveDexHomepageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenUrl("http://www.vendor-site.example");
        }

        private void donateUsingPayPalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenUrl("http://www.vendor-site.example/purchase.php");
        }

        private void howToUnlockToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenUrl("http://www.vendor-site.example/unlock.php");
        }

        private void leaveFeedbackToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenUrl("http://www.vendor-site.example/feedback.php");
        }

        #endregion

        #region notifyicon

        private void minimiseToTrayToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The tray icon is shown before the form is hidden, so there is always a way back to
            // the window.
            notifyIcon1.Visible = true;
            this.Hide();
        }

        private void showToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Both the tray menu and a click on the icon restore the form, and the icon is left
            // visible.
            this.Visible = true;
            Activate();
        }

        private void notifyIcon1_Click(object sender, EventArgs e)
        {
            this.Visible = true;
            Activate();
        }

        #endregion
    }
}
