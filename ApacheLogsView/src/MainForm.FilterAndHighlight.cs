using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Net;

using GARVEDEX.Parser;
using GARVEDEX.ReportLibrary;

using Microsoft.Win32;
using Microsoft.Reporting.WinForms;


using System.Text;
using System.IO;
using System.IO.Compression;
using System.Collections.Generic;


using System.Net.FtpClient;
using DevExpress.LookAndFeel;



namespace ApacheLogsView
{
    public partial class MainForm
    {
        // ------------------------------------------------------------
        // FILTER
        // ------------------------------------------------------------


        // create filter object based on dialog parameters
        private Filter createFilter()
        {
            Filter f = new Filter();
            if (tsddDate.Tag != null)
            {
                // The date tag holds three '|'-separated parts: the mode text, then the start and
                // end as DateTime tick counts. Any other shape leaves the date test at its
                // default, and Int64.Parse throws if either tick part is not numeric.
                string[] sd = ((string)tsddDate.Tag).Split('|');
                if (sd.Length == 3)
                {
                    f.DtRangeInclude = _getFilterIncludeExclude(sd[0]);
                    // The ticks are used as they stand, so the start and end keep the same
                    // DateTimeKind and clock as when they were stored in the tag.
                    f.DtStart = new DateTime(Int64.Parse(sd[1]));
                    f.DtEnd = new DateTime(Int64.Parse(sd[2]));
                }
            }
            f.IPAddressInclude = _getFilterIncludeExclude(tsddIPAddress.Tag);
            if (f.IPAddressInclude != IncludeExcludeIgnore.IncludeExcludeIgnore_Ignore)
            {
                f.IPAddress = toolStripTboxIP2.Text.Trim();

                // If the address box holds more than 550 characters, the address list is read from
                // the box's Tag instead of its text. The trimmed text is used again only when that
                // Tag is an empty string.
                if (f.IPAddress.Length > 550)
                {
                    if(toolStripTboxIP2.Tag != null)
                    {
                        f.IPAddress = (string)toolStripTboxIP2.Tag;
                        if(string.IsNullOrEmpty(f.IPAddress))
                        {
                            f.IPAddress = toolStripTboxIP2.Text.Trim();
                        }
                    }
                }

            }

            f.UniqueIPs = uniqueIPsToolStripMenuItem.Checked;
            f.StatusInclude = _getFilterIncludeExclude(tsddStatus.Tag);
            if (f.StatusInclude != IncludeExcludeIgnore.IncludeExcludeIgnore_Ignore)
            {
                f.Status = toolStripComboBox2.Text;
            }

            f.RequestType = toolStripDDBtnRequestType.Text;
            if (f.RequestType == Properties.Resources.MainForm_All)
            {
                f.RequestTypeInclude = IncludeExcludeIgnore.IncludeExcludeIgnore_Ignore;
            }
            else
            {
                // When any request type other than "All" is chosen, the button's Tag must hold
                // text that Byte.Parse accepts. Any other text throws here before filtering
                // starts.
                f.RequestTypeB = Byte.Parse((string)toolStripDDBtnRequestType.Tag);
                f.RequestTypeInclude = IncludeExcludeIgnore.IncludeExcludeIgnore_Include;
            }

            f.RequestInclude = _getFilterIncludeExclude(tsddRequest.Tag);
            if (f.RequestInclude != IncludeExcludeIgnore.IncludeExcludeIgnore_Ignore)
            {
                f.Request = toolStripTBoxRequest2.Text;
            }

            f.RefererInclude = _getFilterIncludeExclude(tsddReferer.Tag);
            if (f.RefererInclude != IncludeExcludeIgnore.IncludeExcludeIgnore_Ignore)
            {
                f.Referer = toolStripTBoxReferer2.Text;
            }

            f.UserAgentInclude = _getFilterIncludeExclude(tsddUserAgent.Tag);
            if (f.UserAgentInclude != IncludeExcludeIgnore.IncludeExcludeIgnore_Ignore)
            {
                f.UserAgent = toolStripTBoxUserAgent2.Text;
            }

            f.UserInclude = _getFilterIncludeExclude(tsddUser.Tag);
            if (f.UserInclude != IncludeExcludeIgnore.IncludeExcludeIgnore_Ignore)
            {
                f.User = toolStripTBoxUser2.Text;
            }

            f.VHostInclude = _getFilterIncludeExclude(tsddVHost.Tag);
            if (f.VHostInclude != IncludeExcludeIgnore.IncludeExcludeIgnore_Ignore)
            {
                f.VHost = toolStripTBoxVHost2.Text;
            }

            return f;
        }

        // apply applyfilterbutton
        private void toolStripBtnApplyFilter2_Click(object sender, EventArgs e)
        {
            Filter f = createFilter();
            // ValidFilter is checked before ValidRegex, so a filter with both faults reports only
            // the first.
            if (!f.ValidFilter())
            {
                MessageBox.Show(this, Properties.Resources.MainForm_InvalidFilter_PleaseEnter, Properties.Resources.MainForm_InvalidFilter,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            string err;
            if (!f.ValidRegex(out err))
            {
                MessageBox.Show(this, Properties.Resources.MainForm_InvalidFilter_RegexError + " " + err, Properties.Resources.MainForm_InvalidFilter,
                       MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            FilterList2(f);
            //
            // update totals
            DummyListView lv = getCurrentListView();
            if (lv != null)
            {
                // No matches leaves the filter button in its current state and only shows the hint
                // to clear the filter. Any match marks the filter as active.
                if (lv.CurrentItems.Count == 0)
                {
                    lbStatusStripNotify.Text = Properties.Resources.MainForm_NoItemsMatchCriteria_ClearFilter;
                }
                else
                {
                    _applyFilterButton(true);
                }
                // The count is shown against TotalItems with 0 as the second argument whether or
                // not anything matched.
                _updateListViewItemsCount(lv.TotalItems, 0);
            }
        }

        // apply filter button
        private void _applyFilterButton(bool active)
        {
            if (active)
            {
                toolStripStatusLBFilter.Text = Properties.Resources.MainForm_ActiveFilter;
                toolStripBtnApplyFilter2.Checked = true;
            }
            else
            {
                toolStripStatusLBFilter.Text = Properties.Resources.MainForm_NoFilter;
                toolStripBtnApplyFilter2.Checked = false;
            }
        }

        // determine if display or non-display
        private IncludeExcludeIgnore _getFilterIncludeExclude(object f)
        {
            // A null or non-string tag falls through to Ignore, so a criterion with no tag set
            // never filters anything.
            string g = f as string;
            if (g == null)
            {
                return IncludeExcludeIgnore.IncludeExcludeIgnore_Ignore;
            }
            if (g == Properties.Resources.MainForm_Include)
            {
                return IncludeExcludeIgnore.IncludeExcludeIgnore_Include;
            }
            if (g == Properties.Resources.MainForm_Exclude)
            {
                return IncludeExcludeIgnore.IncludeExcludeIgnore_Exclude;
            }
            if (g == Properties.Resources.MainForm_ExcludeRegex)
            {
                return IncludeExcludeIgnore.IncludeExcludeIgnore_ExcludeRegex;
            }
            if (g == Properties.Resources.MainForm_IncludeRegex)
            {
                return IncludeExcludeIgnore.IncludeExcludeIgnore_IncludeRegex;
            }
            // The fixed invariant names are accepted alongside the localized resource strings. A
            // tag written as "IncludeRegex" or "ExcludeRegex" therefore still maps to a regex mode
            // whatever the UI language.
            if (g == "IncludeRegex") { return IncludeExcludeIgnore.IncludeExcludeIgnore_IncludeRegex; }
            if (g == "ExcludeRegex") { return IncludeExcludeIgnore.IncludeExcludeIgnore_ExcludeRegex; }
            return IncludeExcludeIgnore.IncludeExcludeIgnore_Ignore;
        }


        // filter listview per user selection
        private void FilterList2(Filter f)
        {
            Dictionary<string, int> ipAddresses = new Dictionary<string, int>();
            // An empty address string switches the address test to Ignore on the filter object
            // itself, so the stored filter records it as ignored too.
            if (string.IsNullOrEmpty(f.IPAddress))
            {
                f.IPAddressInclude = IncludeExcludeIgnore.IncludeExcludeIgnore_Ignore;
            }
            else
            {
                string[] ipSplit = f.IPAddress.Split(new char[] {';', ','}, StringSplitOptions.RemoveEmptyEntries);
                foreach (string ip in ipSplit)
                {
                    if (!ipAddresses.ContainsKey(ip))
                    {
                        ipAddresses.Add(ip, 1);
                    }
                }
            }

            // status code
            int statusLow; int statusHigh;

            // get listview
            DummyListView lv = getCurrentListView();
            LoggerInfo li = getCurrentLoggerInfo();
            if (lv == null)
            {
                MessageBox.Show(this, Properties.Resources.MainForm_NoLogOpenReport,
                        "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // process status code
            f.ComputeStatusCode(out statusLow, out statusHigh);

            // reset from last run
            Dictionary<string, byte> dIpAddresses = null;
            // When unique addresses are on, the dictionary keeps the first line that passes the
            // filter for each address. It starts empty on every run, so results never carry over
            // from an earlier filter.
            if (uniqueIPsToolStripMenuItem.Checked)
            {
                dIpAddresses = new Dictionary<string, byte>();
            }

            // filter
            try
            {
                lv.SuspendLayout();
                lbStatusStripNotify.Text = Properties.Resources.MainForm_Filtering;
                Cursor = Cursors.WaitCursor;
                // DoEvents lets the status text and wait cursor paint before the loop holds the UI
                // thread for the whole pass.
                Application.DoEvents();

                // The source list is taken before SetMode switches to filter mode, so the loop
                // walks the items that were current before this run.
                List<LogLine> lvItems = lv.CurrentItems;
                lv.SetMode(DummyListViewMode.None);
                lv.FilterItems = new List<LogLine>();
                // The filter is assigned under the lock on li, so other code that locks li sees
                // either the old filter or the new one as a whole.
                lock (li)
                {
                    li.filter = f;
                }
                foreach (LogLine llv in lvItems)
                {
                    // date
                    if (f.DtRangeInclude != IncludeExcludeIgnore.IncludeExcludeIgnore_Ignore && !(
                            (f.DtRangeInclude == IncludeExcludeIgnore.IncludeExcludeIgnore_Include && llv.DateT >= f.DtStart && llv.DateT <= f.DtEnd) ||
                            (f.DtRangeInclude == IncludeExcludeIgnore.IncludeExcludeIgnore_Exclude && (llv.DateT < f.DtStart || llv.DateT > f.DtEnd))))
                    {
                        continue;
                    }
                    // status
                    if (f.StatusInclude != IncludeExcludeIgnore.IncludeExcludeIgnore_Ignore && !(
                        (f.StatusInclude == IncludeExcludeIgnore.IncludeExcludeIgnore_Include && statusHigh >= llv.code && statusLow <= llv.code) ||
                        (f.StatusInclude == IncludeExcludeIgnore.IncludeExcludeIgnore_Exclude && (llv.code > statusHigh || llv.code < statusLow))))
                    {
                        continue;
                    }
                    // ip
                    if (f.IPAddressInclude != IncludeExcludeIgnore.IncludeExcludeIgnore_Ignore &&
                        !(
                            (f.IPAddressInclude == IncludeExcludeIgnore.IncludeExcludeIgnore_Include &&
                                ((ipAddresses.Count > 1 && ipAddresses.ContainsKey(llv.ipaddr)) || (ipAddresses.Count == 1 && llv.ipaddr.IndexOf(f.IPAddress) == 0))
                            ) ||
                            (f.IPAddressInclude == IncludeExcludeIgnore.IncludeExcludeIgnore_Exclude &&
                                ((ipAddresses.Count > 1 && !ipAddresses.ContainsKey(llv.ipaddr)) || (ipAddresses.Count == 1 && !llv.ipaddr.StartsWith(f.IPAddress)))
                            )
                        )
                    )
                    {
                        // This block runs only when the plain Include or Exclude test did not
                        // accept the line. The regex modes are neither Include nor Exclude, so for
                        // them the plain test is always false and the decision falls to
                        // Regex.IsMatch here.
                        if (f.IPAddressInclude != IncludeExcludeIgnore.IncludeExcludeIgnore_IncludeRegex && f.IPAddressInclude != IncludeExcludeIgnore.IncludeExcludeIgnore_ExcludeRegex)
                        {
                            continue;
                        }
                        // The address pattern is matched without case sensitivity. An invalid
                        // pattern would throw, which ValidRegex is there to catch before
                        // FilterList2 is called.
                        bool regMatch = Regex.IsMatch(llv.ipaddr, f.IPAddress, RegexOptions.IgnoreCase);
                        if (!(
                            (f.IPAddressInclude == IncludeExcludeIgnore.IncludeExcludeIgnore_IncludeRegex && regMatch) ||
                            (f.IPAddressInclude == IncludeExcludeIgnore.IncludeExcludeIgnore_ExcludeRegex && !regMatch)
                        ))
                        {
                            continue;
                        }
                    }
                    // This check sits after the date, status and address tests but before the
                    // request type and text tests. An address is claimed only below, by a line
                    // that passed every test, so a line rejected by a later test blocks nothing.
                    if (dIpAddresses != null)
                    {
                        if (dIpAddresses.ContainsKey(llv.ipaddr))
                        {
                            continue;
                        }
                    }
                    // request type
                    if (f.RequestTypeInclude != IncludeExcludeIgnore.IncludeExcludeIgnore_Ignore && !((
                        f.RequestTypeInclude == IncludeExcludeIgnore.IncludeExcludeIgnore_Include && f.RequestTypeB == llv.RType) ||
                        (f.RequestTypeInclude == IncludeExcludeIgnore.IncludeExcludeIgnore_Exclude && f.RequestTypeB != llv.RType)))
                    {
                        continue;
                    }
                    //
                    if (f.RefererInclude != IncludeExcludeIgnore.IncludeExcludeIgnore_Ignore)
                    {
                        // For both the plain and the regex modes, a line with no referrer is
                        // rejected whenever a referrer criterion is active. The same rule holds
                        // for request, user agent, user and virtual host below.
                        if (!(
                            (f.RefererInclude == IncludeExcludeIgnore.IncludeExcludeIgnore_Include && llv.referrer != null && llv.referrer.IndexOf(f.Referer) >= 0) ||
                            (f.RefererInclude == IncludeExcludeIgnore.IncludeExcludeIgnore_Exclude && llv.referrer != null && llv.referrer.IndexOf(f.Referer) < 0)
                        ))
                        {
                            if ((f.RefererInclude != IncludeExcludeIgnore.IncludeExcludeIgnore_IncludeRegex && f.RefererInclude != IncludeExcludeIgnore.IncludeExcludeIgnore_ExcludeRegex) || llv.referrer == null)
                            {
                                continue;
                            }
                            bool regMatch = Regex.IsMatch(llv.referrer, f.Referer, RegexOptions.IgnoreCase);
                            if (!(
                                (f.RefererInclude == IncludeExcludeIgnore.IncludeExcludeIgnore_IncludeRegex && regMatch) ||
                                (f.RefererInclude == IncludeExcludeIgnore.IncludeExcludeIgnore_ExcludeRegex && !regMatch)
                            ))
                            {
                                continue;
                            }
                        }
                    }
                    //
                    if (f.RequestInclude != IncludeExcludeIgnore.IncludeExcludeIgnore_Ignore)
                    {
                        if (!(
                        (f.RequestInclude == IncludeExcludeIgnore.IncludeExcludeIgnore_Include && llv.request != null && llv.request.IndexOf(f.Request) >= 0) ||
                        (f.RequestInclude == IncludeExcludeIgnore.IncludeExcludeIgnore_Exclude && llv.request != null && llv.request.IndexOf(f.Request) < 0)
                    ))
                        {
                            if ((f.RequestInclude != IncludeExcludeIgnore.IncludeExcludeIgnore_IncludeRegex && f.RequestInclude != IncludeExcludeIgnore.IncludeExcludeIgnore_ExcludeRegex) || llv.request == null)
                            {
                                continue;
                            }
                            bool regMatch = Regex.IsMatch(llv.request, f.Request, RegexOptions.IgnoreCase);
                            if (!(
                                (f.RequestInclude == IncludeExcludeIgnore.IncludeExcludeIgnore_IncludeRegex && regMatch) ||
                                (f.RequestInclude == IncludeExcludeIgnore.IncludeExcludeIgnore_ExcludeRegex && !regMatch)
                            ))
                            {
                                continue;
                            }
                        }
                    }
                    //
                    if (f.UserAgentInclude != IncludeExcludeIgnore.IncludeExcludeIgnore_Ignore)
                    {
                        if (!(
                        (f.UserAgentInclude == IncludeExcludeIgnore.IncludeExcludeIgnore_Include && llv.useragent != null && llv.useragent.IndexOf(f.UserAgent) >= 0) ||
                        (f.UserAgentInclude == IncludeExcludeIgnore.IncludeExcludeIgnore_Exclude && llv.useragent != null && llv.useragent.IndexOf(f.UserAgent) < 0)
                    ))
                        {
                            if ((f.UserAgentInclude != IncludeExcludeIgnore.IncludeExcludeIgnore_IncludeRegex && f.UserAgentInclude != IncludeExcludeIgnore.IncludeExcludeIgnore_ExcludeRegex) || llv.useragent == null)
                            {
                                continue;
                            }
                            bool regMatch = Regex.IsMatch(llv.useragent, f.UserAgent, RegexOptions.IgnoreCase);
                            if (!(
                                (f.UserAgentInclude == IncludeExcludeIgnore.IncludeExcludeIgnore_IncludeRegex && regMatch) ||
                                (f.UserAgentInclude == IncludeExcludeIgnore.IncludeExcludeIgnore_ExcludeRegex && !regMatch)
                            ))
                            {
                                continue;
                            }
                        }
                    }
                    //
                    if (f.UserInclude != IncludeExcludeIgnore.IncludeExcludeIgnore_Ignore)
                    {
                        if (!(
                        (f.UserInclude == IncludeExcludeIgnore.IncludeExcludeIgnore_Include && llv.User != null && llv.User.IndexOf(f.User) >= 0) ||
                        (f.UserInclude == IncludeExcludeIgnore.IncludeExcludeIgnore_Exclude && llv.User != null && llv.User.IndexOf(f.User) < 0)
                    ))
                        {
                            if ((f.UserInclude != IncludeExcludeIgnore.IncludeExcludeIgnore_IncludeRegex && f.UserInclude != IncludeExcludeIgnore.IncludeExcludeIgnore_ExcludeRegex) || llv.User == null)
                            {
                                continue;
                            }
                            bool regMatch = Regex.IsMatch(llv.User, f.User, RegexOptions.IgnoreCase);
                            if (!(
                                (f.UserInclude == IncludeExcludeIgnore.IncludeExcludeIgnore_IncludeRegex && regMatch) ||
                                (f.UserInclude == IncludeExcludeIgnore.IncludeExcludeIgnore_ExcludeRegex && !regMatch)
                            ))
                            {
                                continue;
                            }
                        }
                    }
                    //
                    if (f.VHostInclude != IncludeExcludeIgnore.IncludeExcludeIgnore_Ignore)
                    {
                        if (!(
                        (f.VHostInclude == IncludeExcludeIgnore.IncludeExcludeIgnore_Include && llv.VHost != null && llv.VHost.IndexOf(f.VHost) >= 0) ||
                        (f.VHostInclude == IncludeExcludeIgnore.IncludeExcludeIgnore_Exclude && llv.VHost != null && llv.VHost.IndexOf(f.VHost) < 0)))
                        {
                            if ((f.VHostInclude != IncludeExcludeIgnore.IncludeExcludeIgnore_IncludeRegex && f.VHostInclude != IncludeExcludeIgnore.IncludeExcludeIgnore_ExcludeRegex) || llv.VHost == null)
                            {
                                continue;
                            }
                            bool regMatch = Regex.IsMatch(llv.VHost, f.VHost, RegexOptions.IgnoreCase);
                            if (!(
                                (f.VHostInclude == IncludeExcludeIgnore.IncludeExcludeIgnore_IncludeRegex && regMatch) ||
                                (f.VHostInclude == IncludeExcludeIgnore.IncludeExcludeIgnore_ExcludeRegex && !regMatch)
                            ))
                            {
                                continue;
                            }
                        }
                    }
                    // Only lines that passed every active test reach FilterItems, in their
                    // original order.
                    if (dIpAddresses != null)
                    {
                        dIpAddresses.Add(llv.ipaddr, 1);
                    }
                    lv.FilterItems.Add(llv);
                }
            }
            finally
            {
                // The layout, cursor and status text are restored even if a test throws.
                lv.ResumeLayout();
                Cursor = Cursors.Default;
                lbStatusStripNotify.Text = Properties.Resources.MainForm_FilterDone;
            }
            // The list returns to normal mode only after a pass completes without throwing.
            lv.SetMode(DummyListViewMode.Filter);
        }

        private void saveFilterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Filter f = createFilter();
            if (f == null)
            {
                MessageBox.Show(this, Properties.Resources.MainForm_InvalidFilter,
                        "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            //
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.DefaultExt = ".garvedex";
            sfd.Title = Properties.Resources.MainForm_SaveFilterFile;
            sfd.OverwritePrompt = true;
            sfd.Filter = "GARVEDEX Filter Files|*.garvedex";
            if (sfd.ShowDialog(_MainForm) != DialogResult.OK)
            {
                return;
            }
            Filter.Save(sfd.FileName, f);
        }

        // load an existing filter file
        private void loadFilterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "GARVEDEX Filter Files|*.garvedex";
            ofd.Title = Properties.Resources.MainForm_OpenFilterFile;
            if (ofd.ShowDialog(_MainForm) != DialogResult.OK)
            {
                return;
            }
            Filter tmpFilter = Filter.Load(ofd.FileName);
            // CheckUnlocked runs before validation, so a loaded filter is judged in the form it
            // takes for this edition.
            tmpFilter?.CheckUnlocked(unlockedVersion);
            if (tmpFilter == null || !tmpFilter.ValidFilter())
            {
                MessageBox.Show(this, Properties.Resources.MainForm_InvalidFilter_PleaseEnter, Properties.Resources.MainForm_InvalidFilter,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            string err;
            if (!tmpFilter.ValidRegex(out err))
            {
                MessageBox.Show(this, Properties.Resources.MainForm_InvalidFilter_RegexError + " " + err, Properties.Resources.MainForm_InvalidFilter,
                       MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (tmpFilter != null)
            {
                // The loaded filter goes to the dialog controls and is not applied to the list
                // here.
                _AssignFilter(tmpFilter);
            }
        }

        private void showHideAdvancedFilterToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            toolStripAFilter.Visible = !toolStripAFilter.Visible;
        }

        //
        private void resetListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LoggerInfo li = getCurrentLoggerInfo();
            if (li == null)
            {
                return;
            }
            // clear filter and refresh listview
            li.filter = null;
            // The filter is cleared on li before the list is reset, so the reset view is rebuilt
            // with no filter attached.
            getCurrentListView().SetMode(DummyListViewMode.All);
            _updateListViewItemsCount(getCurrentListView().TotalItems, 0);
            _applyFilterButton(false);
            lbStatusStripNotify.Text = Properties.Resources.MainForm_FilterCleared;
        }




        // ------------------------------------------------------------
        // MISC
        // ------------------------------------------------------------
        #region -- highlight
        //
        private void contactUsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenUrl("http://www.product-site.example/contactus.php");
        }

        private void viewFTPMessageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FtpLogVerbose flv = new FtpLogVerbose();
            flv.Show();
        }

        // apply line highlight
        private void applyLogLineHighlightToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (tabControl1.TabPages.Count == 0)
            {
                MessageBox.Show(this, Properties.Resources.MainForm_OpenLogFirst,
                        "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            LoggerInfo li = getCurrentLoggerInfo();
            if (li == null)
            {
                return;
            }

            HighlightColorCriteriaList hccList = li.Highlight;
            if (hccList == null)
            {
                hccList = new HighlightColorCriteriaList();
            }
            // The dialog may replace hccList through ref. A null or empty result is treated as
            // clearing all highlighting.
            if (LogLineColors.ShowHighlightColorDialog(ref hccList, unlockedVersion) == DialogResult.OK)
            {
                if (hccList == null || hccList.HighlightCriteria.Count == 0)
                {
                    this.clearLogLineHighlightToolStripMenuItem_Click(sender, e);
                    return;
                }
                // The new list is stored on li before it is applied, so the stored list matches
                // what is drawn.
                li.Highlight = hccList;
                this.HighlightList(hccList, false);
                li.lv.Invalidate();
            }
        }

        // clear line highlighting
        private void clearLogLineHighlightToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (tabControl1.TabPages.Count == 0)
            {
                MessageBox.Show(this, Properties.Resources.MainForm_OpenLogFirst,
                        "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            LoggerInfo li = getCurrentLoggerInfo();
            if (li == null)
            {
                return;
            }
            //
            li.Highlight = null;
            DummyListView lv = getCurrentListView();
            try
            {
                lv.SuspendLayout();
                Cursor = Cursors.WaitCursor;
                //
                foreach (LogLine ll in getActiveLogLineList())
                {
                    // Color.Empty marks a column as uncoloured. Every line in the active list is
                    // reset, not only the visible ones.
                    ll.IPAddressColor = Color.Empty;
                    ll.RequestColor = Color.Empty;
                    ll.ReferrerColor = Color.Empty;
                    ll.UserAgentColor = Color.Empty;
                }
            }
            finally
            {
                lv.ResumeLayout();
                lv.Invalidate();
                Cursor = Cursors.Default;
            }
        }
        #endregion


        // ------------------------------------------------------------
        // HIGHLIGHT
        // ------------------------------------------------------------
        #region -- highlight
        private void HighlightListItem(LogLine ll, HighlightColorCriteriaList hccList)
        {
            // Criteria are applied in list order, so a later criterion on the same column
            // overwrites an earlier colour.
            foreach (HighlightColorCriteria hcc in hccList.HighlightCriteria)
            {
                switch (hcc.Column)
                {
                    // ip address
                    case LogLineCriteria.IP:
                        {
                            if (hcc.IncludeType != IncludeExcludeIgnore.IncludeExcludeIgnore_Ignore)
                            {
                                // The address test relies on HighlightList having filled
                                // ipAddresses first. With one address or none it is a prefix test
                                // against the whole Criteria string.
                                if (hcc.IncludeType == IncludeExcludeIgnore.IncludeExcludeIgnore_Include && (
                                    (hcc.ipAddresses.Count > 1 && hcc.ipAddresses.ContainsKey(ll.ipaddr)) ||
                                    (hcc.ipAddresses.Count <= 1 && ll.ipaddr.IndexOf(hcc.Criteria) == 0)))
                                {
                                    ll.IPAddressColor = hcc.ColorCode;
                                    // A plain address match skips the regex check for this
                                    // criterion, because the regex check could only colour the
                                    // same column again.
                                    continue;
                                }

                                // ExcludeRegex is accepted here but never sets a colour. Only
                                // IncludeRegex with a match colours the cell.
                                if (hcc.IncludeType == IncludeExcludeIgnore.IncludeExcludeIgnore_IncludeRegex || hcc.IncludeType == IncludeExcludeIgnore.IncludeExcludeIgnore_ExcludeRegex)
                                {
                                    bool regMatch = Regex.IsMatch(ll.ipaddr, hcc.Criteria, RegexOptions.IgnoreCase);
                                    if (hcc.IncludeType == IncludeExcludeIgnore.IncludeExcludeIgnore_IncludeRegex && regMatch)
                                    {
                                        ll.IPAddressColor = hcc.ColorCode;
                                    }
                                }
                            }
                            break;
                        }
                    // referer
                    case LogLineCriteria.Referer:
                        {
                            if (hcc.IncludeType != IncludeExcludeIgnore.IncludeExcludeIgnore_Ignore)
                            {
                                // Highlight has no plain Exclude branch. Plain Include needs a
                                // non-null field containing the criterion text with case-sensitive
                                // matching, while the regex modes ignore case.
                                if (hcc.IncludeType == IncludeExcludeIgnore.IncludeExcludeIgnore_Include && ll.referrer != null && ll.referrer.IndexOf(hcc.Criteria) >= 0)
                                {
                                    ll.ReferrerColor = hcc.ColorCode;
                                }
                                else if ((hcc.IncludeType == IncludeExcludeIgnore.IncludeExcludeIgnore_IncludeRegex || hcc.IncludeType == IncludeExcludeIgnore.IncludeExcludeIgnore_ExcludeRegex) && ll.referrer != null)
                                {
                                    bool regMatch = Regex.IsMatch(ll.referrer, hcc.Criteria, RegexOptions.IgnoreCase);
                                    if (hcc.IncludeType == IncludeExcludeIgnore.IncludeExcludeIgnore_IncludeRegex && regMatch)
                                    {
                                        ll.ReferrerColor = hcc.ColorCode;
                                    }
                                }
                            }
                            break;
                        }
                    // request
                    case LogLineCriteria.Request:
                        {
                            if (hcc.IncludeType != IncludeExcludeIgnore.IncludeExcludeIgnore_Ignore)
                            {
                                if (hcc.IncludeType == IncludeExcludeIgnore.IncludeExcludeIgnore_Include && ll.request != null && ll.request.IndexOf(hcc.Criteria) >= 0)
                                {
                                    ll.RequestColor = hcc.ColorCode;
                                }
                                else if ((hcc.IncludeType == IncludeExcludeIgnore.IncludeExcludeIgnore_IncludeRegex || hcc.IncludeType == IncludeExcludeIgnore.IncludeExcludeIgnore_ExcludeRegex) && ll.request != null)
                                {
                                    bool regMatch = Regex.IsMatch(ll.request, hcc.Criteria, RegexOptions.IgnoreCase);
                                    if (hcc.IncludeType == IncludeExcludeIgnore.IncludeExcludeIgnore_IncludeRegex && regMatch)
                                    {
                                        ll.RequestColor = hcc.ColorCode;
                                    }
                                }
                            }
                            break;
                        }
                    // user agent
                    case LogLineCriteria.UserAgent:
                        {
                            if (hcc.IncludeType != IncludeExcludeIgnore.IncludeExcludeIgnore_Ignore)
                            {
                                if (hcc.IncludeType == IncludeExcludeIgnore.IncludeExcludeIgnore_Include && ll.useragent != null && ll.useragent.IndexOf(hcc.Criteria) >= 0)
                                {
                                    ll.UserAgentColor = hcc.ColorCode;
                                }
                                else if (hcc.IncludeType == IncludeExcludeIgnore.IncludeExcludeIgnore_IncludeRegex || hcc.IncludeType == IncludeExcludeIgnore.IncludeExcludeIgnore_ExcludeRegex)
                                {
                                    if (ll.useragent != null)
                                    {
                                        bool regMatch = Regex.IsMatch(ll.useragent, hcc.Criteria, RegexOptions.IgnoreCase);
                                        if (hcc.IncludeType == IncludeExcludeIgnore.IncludeExcludeIgnore_IncludeRegex && regMatch)
                                        {
                                            ll.UserAgentColor = hcc.ColorCode;
                                        }
                                    }
                                }
                            }
                            break;
                        }
                }
            }
        }

        // highlight full listview with criteria
        private void HighlightList(HighlightColorCriteriaList hccList, bool initOnly)
        {
            // Address criteria are prepared before any line is coloured. An empty criterion is
            // switched to Ignore. A list of two or more addresses is stored as a lookup set, and a
            // single address leaves the set empty so that the prefix test is used.
            foreach (HighlightColorCriteria hcc in hccList.HighlightCriteria)
            {
                if (hcc.Column != LogLineCriteria.IP)
                {
                    continue;
                }
                if (string.IsNullOrEmpty(hcc.Criteria))
                {
                    hcc.IncludeType = IncludeExcludeIgnore.IncludeExcludeIgnore_Ignore;
                    continue;
                }
                Dictionary<string, int> ipAddresses = new Dictionary<string, int>();
                string[] ipSplit = hcc.Criteria.Split(new char[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string ip in ipSplit)
                {
                    if (!ipAddresses.ContainsKey(ip))
                    {
                        ipAddresses.Add(ip, 1);
                    }
                }
                if (ipAddresses.Count > 1)
                {
                    hcc.ipAddresses = ipAddresses;
                }
                else
                {
                    hcc.ipAddresses = new Dictionary<string, int>();
                }
            }
            // initOnly prepares the criteria without touching any lines, for callers that colour
            // lines themselves later.
            if (initOnly)
            {
                return;
            }
            DummyListView lv = getCurrentListView();
            getCurrentLoggerInfo();
            if (lv == null)
            {
                MessageBox.Show(this, Properties.Resources.MainForm_NoLogOpenReport,
                        "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            try
            {
                lv.SuspendLayout();
                lbStatusStripNotify.Text = Properties.Resources.MainForm_Highlighting;
                Cursor = Cursors.WaitCursor;
                Application.DoEvents();
                //
                foreach (LogLine ll in getActiveLogLineList())
                {
                    HighlightListItem(ll, hccList);
                }
            }
            finally
            {
                lv.ResumeLayout();
                Cursor = Cursors.Default;
                lbStatusStripNotify.Text = Properties.Resources.MainForm_HighlightingDone;
            }

        }
        #endregion


        // ------------------------------------------------------------
        // MISC
        // ------------------------------------------------------------
        #region -- misc
        // draw graph of IP session activity
        private void drawGraphToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<LogLine> loglineList = prefs.graphFull ? getActiveLogLineList() : getActiveLogLineList_Filtered();
            if (loglineList == null)
            {
                MessageBox.Show(this, Properties.Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Locked editions are told of the node limit up front. The limit itself is applied
            // through bf.Unlocked.
            if (!unlockedVersion)
            {
                MessageBox.Show(this, "Unlocked version of http Logs Viewer\r\nResult is truncated and shows only allows graph of up to 8 nodes. Purchase full version for unlimited access.",
                    "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            // The graph is built on a worker thread. Cursor changes and message boxes go through
            // Invoke because controls must be touched only on the UI thread.
            RunThread(delegate()
            {
                try
                {
                    Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.AppStarting);
                    //
                    BehaviourFlow bf = new BehaviourFlow();
                    bf.Unlocked = unlockedVersion;
                    // Bots are excluded only when the click came from the "graph excluding bots"
                    // item. Every other sender graphs all lines.
                    if (sender == graphExcludingBotsToolStripMenuItem)
                    {
                        bf.ExcludeBots = true;
                    }
                    bf.Compute(loglineList);
                    BehaviourNode bn = bf.BuildUnified();
                    // GetTempFileName creates an empty file with that name, and the appended
                    // extension names a second file. That second file is what Save writes and what
                    // the drawing tool is given; the empty one is removed.
                    string f = Path.GetTempFileName() + ".bnxml";
                    File.Delete(Path.ChangeExtension(f, null));
                    BehaviourNode.Save(f, bn);

                    // draw it
                    Process.Start(Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "GARVEDEX.DrawGraph.exe"), f);
                }
                catch(Exception ex)
                {
                    // Only the stack trace is logged. The message text goes to the user.
                    GARVEDEX.Common.Debug.Error("drawGraph Failed " + ex.StackTrace);
                    Invoke(new ShowMessageBoxDelegate(ShowMessageBox), "Error Generating Node Graph\r\n\r\n" + ex.Message, Properties.Resources.MainForm_FailedReportGeneration);
                }
                finally
                {
                    // The cursor is restored on the UI thread whether building the graph succeeded
                    // or failed.
                    Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.Default);
                }
            });
        }

        private void graphSourceFilteredDataToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            if (graphSourceFilteredDataToolStripMenuItem.Checked)
            {
                // A checked item means graphs use the filtered data, so graphFull is false.
                // Unchecked means the full log.
                prefs.graphFull = false;
                return;
            }
            prefs.graphFull = true;
        }
        #endregion

        #region -- contextMenuStrip1
        private void copyIPsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Addresses are copied from the filtered list in list order, one per line, and repeats
            // are kept.
            List<LogLine> r = getActiveLogLineList_Filtered();
            if (r == null)
            {
                return;
            }
            StringBuilder cb = new StringBuilder();
            foreach (LogLine l in r)
            {
                cb.AppendLine(l.IPAddress);
            }
            ClipboardCopy(this, cb.ToString());
        }
        #endregion
    }
}
