/*
 * Menu and context-menu handlers on the main form that copy or open a selected line's referrer and
 * build report data sets from the active log. Each report handler first asks
 * getActiveLogLineList_Reports for the lines and stops with a message when it gets null. Otherwise
 * it hands a delegate to RunThread, which relabels or filters copies of the lines and then calls
 * ShowReportForm with either the country report or the user-agent report. The delegates change the
 * cursor and show errors only through this.Invoke with UpdateCursor and ShowMessageBox. Several
 * reports put a category into a line's country or user-agent field, so one generic report
 * definition can group by that category.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GARVEDEX.Parser;
using GARVEDEX.ReportLibrary;
using GARVEDEX.Common;
using Microsoft.Reporting.WinForms;
using GARVEDEX.RTF;
using System.Security.Cryptography;
using ApacheLogsView.Properties;
using GARVEDEX.Report;

namespace ApacheLogsView
{
    public partial class MainForm : Form
    {
        #region Menu Event Functions
        /// <summary>
        /// Closes the main form from the menu.
        /// </summary>
        private void exitToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            Close();
        }
        #region View Menu
        /// <summary>
        /// Reloads the log lists from the View menu by calling RefreshLists.
        /// </summary>
        private void refreshToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RefreshLists();
        }
        #endregion View Menu

        #region Context MenuStrip
        /// <summary>
        /// Copies the referrer of the first selected row in the current list view to the clipboard.
        /// Nothing happens when no row is selected.
        /// </summary>
        private void copyReferrerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DummyListView lvCurrentLogFile = getCurrentListView();

            if (lvCurrentLogFile.SelectedIndices.Count > 0)
            {
                // Only the first selected index is used, so with several rows selected only the
                // first one's referrer is copied.
                int iIndex = lvCurrentLogFile.SelectedIndices[0];
                LogLine ll = lvCurrentLogFile.GetLogLine(iIndex);

                // Null, empty and the log placeholder "-" all count as no referrer and produce a
                // warning instead of a copy.
                if (ll.referrer != null && ll.referrer != String.Empty && ll.referrer != "-")
                    ClipboardCopy(this, ll.referrer);
                else
                    MessageBox.Show(this, Resources.MainForm_NoRefererCopy, "http Logs Viewer",
                                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        /// <summary>
        /// Opens the first selected row's referrer as a web address, or warns when the row has none
        /// (null, empty or "-").
        /// </summary>
        private void openReferrerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DummyListView lvCurrentLogFile = getCurrentListView();

            if (lvCurrentLogFile.SelectedIndices.Count > 0)
            {
                int iIndex = lvCurrentLogFile.SelectedIndices[0];
                LogLine ll = lvCurrentLogFile.GetLogLine(iIndex);

                if (ll.referrer != null && ll.referrer != String.Empty && ll.referrer != "-")
                {
                    string sUrl = ll.referrer;
                    if (!sUrl.StartsWith(@"http", StringComparison.InvariantCultureIgnoreCase))
                        sUrl = "http://" + sUrl;

                    Uri uri;
                    // The URL is only opened when it parses as an absolute URI with an http or
                    // https scheme. Anything else, such as a malformed value or another scheme, is
                    // dropped without a message.
                    if (Uri.TryCreate(sUrl, UriKind.Absolute, out uri) &&
                        (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
                        OpenUrl(uri.AbsoluteUri);
                }
                else
                    MessageBox.Show(this, Resources.MainForm_NoReferer, "http Logs Viewer",
                                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        #endregion Context MenuStrip

        #region Report Menu
        /// <summary>
        /// Visits-by-country report built straight from the active log lines, with no copying or
        /// relabelling. It is also the only report here that passes true as the last argument of
        /// ShowReportForm.
        /// </summary>
        private void report1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<LogLine> liLogLines = getActiveLogLineList_Reports();

            if (liLogLines == null)
            {
                MessageBox.Show(this, Resources.MainForm_NoLogOpenReport, "http Logs Viewer",
                                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // The work runs in the delegate handed to RunThread, and the list captured above is
            // reused unchanged.
            RunThread(delegate
            {
                ShowReportForm(liLogLines, REP_ReportVisitCountry,
                                Resources.MainForm_R_Visits_by_Country, true);
            });
        }
        /// <summary>
        /// Visits-by-region report, made by replacing each line's country with a region name and
        /// feeding the result to the country report.
        /// </summary>
        private void visitsPerRegionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<LogLine> liLogLines = new List<LogLine>();
            List<LogLine> liLogLines_Reports = getActiveLogLineList_Reports();

            if (liLogLines_Reports == null)
            {
                MessageBox.Show(this, Resources.MainForm_NoLogOpenReport, "http Logs Viewer",
                                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // The delegate fills liLogLines, which was created outside it. Any exception in the
            // loop aborts the report after an error message.
            RunThread(delegate
            {
                try
                {
                    RegionList rl = new RegionList();
                    // Cursor changes go through Invoke so they run on the form's UI thread. The
                    // finally block below always restores the default cursor, including on the
                    // early return after an error.
                    this.Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.AppStarting);

                    foreach (LogLine ll in liLogLines_Reports)
                    {
                        // The region is written into a new LogLine built from ll, so SetCountry
                        // acts on that instance and not on the line held in the source list.
                        LogLine llCopy = new LogLine(ll);

                        // countryRegion is looked up by country name. Countries it contains take
                        // their mapped region, and every other line falls into "Other", so each
                        // input line produces exactly one output line.
                        if (rl.countryRegion.ContainsKey(llCopy.Country))
                        {
                            llCopy.SetCountry(rl.countryRegion[llCopy.Country]);
                            liLogLines.Add(llCopy);
                        }
                        else
                        {
                            llCopy.SetCountry("Other");
                            liLogLines.Add(llCopy);
                        }
                    }

                    rl = null;
                }
                catch (Exception ex)
                {
                    // A failure is logged with its stack trace, the message is shown on the UI
                    // thread, and return skips ShowReportForm. The cursor is still reset by
                    // finally.
                    Debug.Error("Report Failed " + ex.StackTrace);
                    this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox), 
                                Resources.MainForm_FailedGeneratingReport + "\r\n\r\n" + ex.Message,
                                Resources.MainForm_FailedReportGeneration);
                    return;
                }
                finally
                {
                    this.Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.Default);
                }

                // Runs after the cursor is reset and outside the try, so an exception thrown by
                // ShowReportForm is not handled by the catch above.
                ShowReportForm(liLogLines, REP_ReportVisitCountry,
                                Resources.MainForm_R_Visits_by_Region, false);
            });
        }
        /// <summary>
        /// Country report limited to the names in CountryList.country. Every other country is
        /// merged into "Other".
        /// </summary>
        private void visitsByCountryReducedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<LogLine> liLogLines = new List<LogLine>();
            List<LogLine> liLogLines_Report = getActiveLogLineList_Reports();

            if (liLogLines_Report == null)
            {
                MessageBox.Show(this, Resources.MainForm_NoLogOpenReport, "http Logs Viewer",
                                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            RunThread(delegate
            {
                try
                {
                    CountryList cl = new CountryList();
                    this.Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.AppStarting);

                    foreach (LogLine ll in liLogLines_Report)
                    {
                        // Lines whose country is listed are added as the original objects. Only
                        // lines being renamed to "Other" get a new LogLine, so the source list's
                        // own lines are never relabelled.
                        if (cl.country.Contains(ll.Country))
                        {
                            liLogLines.Add(ll);
                        }
                        else
                        {
                            LogLine llCopy = new LogLine(ll);
                            llCopy.SetCountry("Other");
                            liLogLines.Add(llCopy);
                        }
                    }

                    cl = null;
                }
                catch (Exception ex)
                {
                    Debug.Error("Report Failed " + ex.StackTrace);
                    this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox), 
                                Resources.MainForm_FailedGeneratingReport + "\r\n\r\n" + ex.Message, 
                                Resources.MainForm_FailedReportGeneration);
                    return;
                }
                finally
                {
                    this.Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.Default);
                }

                ShowReportForm(liLogLines, REP_ReportVisitCountry, 
                               Resources.MainForm_R_Visits_by_Country_Reduced, false);
            });
        }
        /// <summary>
        /// Country report that keeps only the top countries found by Statistics and merges the rest
        /// into "Other".
        /// </summary>
        private void visitsByTopCountriesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<LogLine> liLogLines = new List<LogLine>();
            List<LogLine> liLogLines_Reports = getActiveLogLineList_Reports();

            if (liLogLines_Reports == null)
            {
                MessageBox.Show(this, Resources.MainForm_NoLogOpenReport, "http Logs Viewer",
                                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            RunThread(delegate
            {
                try
                {
                    this.Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.AppStarting);

                    // Statistics.topNumber is static, so the current value is saved, set to 15 for
                    // the Statistics object built next, and then restored. Other users of
                    // Statistics therefore see their old limit afterwards.
                    int topNumber = Statistics.topNumber;
                    Statistics.topNumber = 15;

                    Statistics st = new Statistics(liLogLines_Reports);
                    Statistics.topNumber = topNumber;

                    // GetTopCountry returns the top countries as keys. Only key membership is used
                    // here, and the counts are ignored.
                    Dictionary<string, int> dOutput = st.GetTopCountry();

                    foreach (LogLine ll in liLogLines_Reports)
                    {
                        // A line keeps its own country when that country is among the top ones.
                        // For example, if the top keys were A and B, lines from A and B stay as
                        // they are and lines from C become "Other".
                        if (dOutput.ContainsKey(ll.Country))
                        {
                            liLogLines.Add(ll);
                        }
                        else
                        {
                            LogLine llCopy = new LogLine(ll);
                            llCopy.SetCountry("Other");
                            liLogLines.Add(llCopy);
                        }
                    }

                    dOutput = null;
                }
                catch (Exception ex)
                {
                    Debug.Error("Report Failed " + ex.StackTrace);
                    this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox), 
                                Resources.MainForm_FailedGeneratingReport + "\r\n\r\n" + ex.Message, 
                                Resources.MainForm_FailedReportGeneration);
                    return;
                }
                finally
                {
                    this.Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.Default);
                }

                ShowReportForm(liLogLines, REP_ReportVisitCountry, 
                               Resources.MainForm_R_Visits_by_Top_Country, false);
            });
        }
        /// <summary>
        /// Traffic-sources report that sorts visits into direct, search engine or referer. It
        /// stores the category in the country field and reuses the country report.
        /// </summary>
        private void traficSourcesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<LogLine> liLogLines = new List<LogLine>();
            List<LogLine> liLogLines_Report = getActiveLogLineList_Reports();
            // iplist holds one key per address and day already counted, so a visitor's later lines
            // that day are skipped. The int value is never read.
            SortedList<string, int> iplist = new SortedList<string, int>();

            if (liLogLines_Report == null)
            {
                MessageBox.Show(this, Resources.MainForm_NoLogOpenReport, "http Logs Viewer",
                                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            RunThread(delegate
            {
                try
                {
                    this.Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.AppStarting);

                    foreach (LogLine lg in liLogLines_Report)
                    {
                        LogLine llCopy = new LogLine(lg);
                        // The key is the IP address followed by the date in "yyyy dd MMM" form,
                        // with no time part. All lines from one address on one calendar day share
                        // a key, and only the first of them is counted.
                        string sKey = llCopy.ipaddr + llCopy.dt.ToString("yyyy dd MMM");

                        if (!iplist.ContainsKey(sKey))
                        {
                            // No referrer, or the "-" placeholder, counts as direct traffic.
                            if (String.IsNullOrEmpty(llCopy.referrer) || llCopy.referrer == "-")
                            {
                                llCopy.SetCountry(Resources.MainForm_Direct);
                            }
                            else
                            {
                                // A referrer containing google, bing or yahoo anywhere, ignoring
                                // case, counts as a search engine. Any other referrer counts as a
                                // referring site. The first line of each address and day decides
                                // the category for that visit.
                                if (llCopy.referrer.IndexOf(@"google", StringComparison.InvariantCultureIgnoreCase) >= 0 ||
                                    llCopy.referrer.IndexOf(@"bing", StringComparison.InvariantCultureIgnoreCase) >= 0 ||
                                    llCopy.referrer.IndexOf(@"yahoo", StringComparison.InvariantCultureIgnoreCase) >= 0)
                                {
                                    llCopy.SetCountry(Resources.MainForm_SearchEngine);
                                }
                                else
                                {
                                    llCopy.SetCountry(Resources.MainForm_Referer);
                                }
                            }

                            // The line is added and its key recorded together, so each
                            // address-and-day key appears at most once in the output.
                            liLogLines.Add(llCopy);
                            iplist.Add(sKey, 1);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Debug.Error("Report Failed " + ex.StackTrace);
                    this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox), 
                                Resources.MainForm_FailedGeneratingReport + "\r\n\r\n" + ex.Message, 
                                Resources.MainForm_FailedReportGeneration);
                    return;
                }
                finally
                {
                    this.Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.Default);
                }

                ShowReportForm(liLogLines, REP_ReportVisitCountry, 
                               Resources.MainForm_R_Traffic_Sources, false);
            });
        }
        /// <summary>
        /// User-agent report that replaces each raw user-agent string with a short browser or bot
        /// label. Every line is kept, without deduplication.
        /// </summary>
        private void userAgentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<LogLine> liLogLines_Report = getActiveLogLineList_Reports();

            if (liLogLines_Report == null)
            {
                MessageBox.Show(this, Resources.MainForm_NoLogOpenReport, "http Logs Viewer",
                                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            RunThread(delegate
            {
                // The output list is created inside the delegate, so each run starts from an empty
                // list.
                List<LogLine> liLogLines = new List<LogLine>();
                try
                {
                    this.Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.AppStarting);

                    foreach (LogLine llOriginal in liLogLines_Report)
                    {
                        LogLine ll = new LogLine(llOriginal);

                        // The tests run top to bottom and stop at the first match, so their order
                        // decides the label. For example, an agent containing both "Chrome" and
                        // "Safari" is labelled Chrome if no earlier test matched, because Chrome
                        // is tested before Safari. A null agent becomes "Unknown" and an agent
                        // matching nothing becomes "Other".
                        if (ll.useragent == null)    ll.useragent = "Unknown";
                        // check if its google bot
                        else if (ll.useragent.ExistsInString("Googlebot"))    ll.useragent = "Googlebot";
                        // check if its msn bot
                        else if (ll.useragent.ExistsInString("msnbot"))    ll.useragent = "msnbot";
                        // check for desktop
                        else if (ll.useragent.ExistsInString("MSIE"))    ll.useragent = "Internet Explorer";
                        else if (ll.useragent.ExistsInString("IE"))    ll.useragent = "Internet Explorer";
                        else if (ll.useragent.ExistsInString("Edge/12"))    ll.useragent = "Microsoft Edge";
                        else if (ll.useragent.ExistsInString("Chrome"))    ll.useragent = "Chrome";
                        else if (ll.useragent.ExistsInString("Maemo"))    ll.useragent = "Maemo";
                        else if (ll.useragent.ExistsInString("Firefox"))    ll.useragent = "Firefox";
                        else if (ll.useragent.ExistsInString("iPhone"))    ll.useragent = "iPhone";
                        // check for mobile / other devices
                        else if (ll.useragent.ExistsInString("Android"))    ll.useragent = "Android";
                        else if (ll.useragent.ExistsInString("Opera"))    ll.useragent = "Opera";
                        else if (ll.useragent.ExistsInString("Symbian"))    ll.useragent = "Symbian";
                        else if (ll.useragent.ExistsInString("Safari"))    ll.useragent = "Safari";
                        // robots
                        else if (ll.useragent.ExistsInString("Slurp"))    ll.useragent = "Slurp";
                        else if (ll.useragent.ExistsInString("Ask Jeeves"))    ll.useragent = "Ask Jeeves";
                        else if (ll.useragent.ExistsInString("Wget"))    ll.useragent = "Wget";
                        else if (ll.useragent.ExistsInString("Yandex"))    ll.useragent = "Yandex";
                        else if (ll.useragent.ExistsInString("Baiduspider"))    ll.useragent = "Baiduspider";
                        else if (ll.useragent.ExistsInString("SiteMonitor"))    ll.useragent = "SiteMonitor";
                        // Java
                        else if (ll.useragent.ExistsInString("Java"))
                        {
                            // Agents containing "Java" are split by the version marker that
                            // follows "Java/". Versions without a listed marker are labelled plain
                            // "Java".
                            if (ll.useragent.ExistsInString("Java/1.8"))  ll.useragent = "Java 1.8";
                            else if (ll.useragent.ExistsInString("Java/1.7"))  ll.useragent = "Java 1.7";
                            else if (ll.useragent.ExistsInString("Java/1.6"))  ll.useragent = "Java 1.6";
                            else if (ll.useragent.ExistsInString("Java/1.9"))  ll.useragent = "Java 1.9";
                            else if (ll.useragent.ExistsInString("Java/1.5"))  ll.useragent = "Java 1.5";
                            else  ll.useragent = "Java";
                        }
                        else    ll.useragent = "Other";

                        // Every line is added whichever branch set its label, so the output has
                        // the same number of lines as the input.
                        liLogLines.Add(ll);
                    }
                }
                catch (Exception ex)
                {
                    Debug.Error("Report Failed " + ex.StackTrace);
                    this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox), 
                                Resources.MainForm_FailedGeneratingReport + "\r\n\r\n" + ex.Message, 
                                Resources.MainForm_FailedReportGeneration);
                    return;
                }
                finally
                {
                    this.Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.Default);
                }

                // The relabelled lines go to the user-agent report instead of the country report.
                ShowReportForm(liLogLines, REP_RepUserAgents, Resources.MainForm_R_User_Agents, false);
            });
        }
        /// <summary>
        /// Desktop-browser report that counts each UniqueTuple once and keeps only lines that
        /// Browsers.DetermineDesktopBrowser accepts.
        /// </summary>
        private void desktopBrowsersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<LogLine> liLogLines_Report = getActiveLogLineList_Reports();

            if (liLogLines_Report == null)
            {
                MessageBox.Show(this, Resources.MainForm_NoLogOpenReport, "http Logs Viewer",
                                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            RunThread(delegate
            {
                List<string> liUniqueCheck = new List<string>();
                List<LogLine> liLogLines = new List<LogLine>();

                try
                {
                    this.Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.AppStarting);

                    foreach (LogLine llOrignal in liLogLines_Report)
                    {
                        LogLine ll = new LogLine(llOrignal);
                        // Deduplication is by the original line's UniqueTuple. The first line seen
                        // for a tuple is the only one considered, even if it is later rejected as
                        // not a desktop browser.
                        if (!liUniqueCheck.Contains(llOrignal.UniqueTuple))
                        {
                            liUniqueCheck.Add(llOrignal.UniqueTuple);

                            // The user agent is passed by ref, so DetermineDesktopBrowser can
                            // rewrite ll.useragent. Only lines for which it returns true reach the
                            // report.
                            if (Browsers.DetermineDesktopBrowser(ref ll.useragent))
                                liLogLines.Add(ll);
                        }
                    }

                }
                catch (Exception ex)
                {
                    Debug.Error("Report Failed " + ex.StackTrace);
                    this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox), 
                                Resources.MainForm_FailedGeneratingReport + "\r\n\r\n" + ex.Message, 
                                Resources.MainForm_FailedReportGeneration);
                    return;
                }
                finally
                {
                    this.Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.Default);
                }

                ShowReportForm(liLogLines, REP_RepUserAgents, Resources.MainForm_R_Desktop_Browsers, false);
            });
        }
        /// <summary>
        /// Mobile-versus-desktop report that reduces each unique visitor line to one of two
        /// localized labels.
        /// </summary>
        private void mobileVsDesktopToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<LogLine> liLogLines_Report = getActiveLogLineList_Reports();

            if (liLogLines_Report == null)
            {
                MessageBox.Show(this, Resources.MainForm_NoLogOpenReport, "http Logs Viewer",
                                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            RunThread(delegate
            {
                List<string> liUniqueCheck = new List<string>();
                List<LogLine> liLogLines = new List<LogLine>();
                string sMobile = Resources.MainForm_Mobile;
                string sDesktop = Resources.MainForm_Desktop;

                try
                {
                    this.Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.AppStarting);

                    // These static Browsers fields are set to the localized labels before any line
                    // is classified in this run.
                    Browsers._desktop = sDesktop;
                    Browsers._mobile = sMobile;

                    foreach (LogLine llOrignal in liLogLines_Report)
                    {
                        LogLine ll = new LogLine(llOrignal);

                        if (!liUniqueCheck.Contains(llOrignal.UniqueTuple))
                        {
                            liUniqueCheck.Add(llOrignal.UniqueTuple);
                            // The result code is read as 0 for desktop and 1 for mobile. Lines
                            // with any other value are dropped, though their tuple is still marked
                            // as seen.
                            byte mobVsDesk = Browsers.DesktopVsMobile(ref ll.useragent);

                            // The agent is overwritten with the localized label whatever
                            // DesktopVsMobile wrote through the ref argument, so the report groups
                            // on just the two labels.
                            if (mobVsDesk == 0)
                            {
                                ll.useragent = sDesktop;
                                liLogLines.Add(ll);
                            }
                            else if (mobVsDesk == 1)
                            {
                                ll.useragent = sMobile;
                                liLogLines.Add(ll);
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    Debug.Error("Report Failed " + ex.StackTrace);
                    this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox), 
                                Resources.MainForm_FailedGeneratingReport + "\r\n\r\n" + ex.Message, 
                                Resources.MainForm_FailedReportGeneration);
                    return;
                }
                finally
                {
                    this.Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.Default);
                }

                ShowReportForm(liLogLines, REP_RepUserAgents, 
                               Resources.MainForm_R_Mobile_vs_Desktop_Browsers, false);
            });
        }
        /// <summary>
        /// User-agent report limited to lines whose request contains text the user types in.
        /// </summary>
        private void byRequestToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string sRequest = null;
            List<LogLine> liLogLines_Report = getActiveLogLineList_Reports();

            if (liLogLines_Report == null)
            {
                MessageBox.Show(this, Resources.MainForm_NoLogOpenReport, "http Logs Viewer",
                                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // The prompt is shown on the UI thread before any work starts. If the user does not
            // confirm it, the handler returns and no report is built.
            if (!InputForm.ShowInputForm(Resources.MainForm_EnterRequest, Resources.MainForm_EnterPartRequest, ref sRequest))
                return;

            RunThread(delegate
            {
                List<string> liUniqueCheck = new List<string>();
                List<LogLine> liLogLines = new List<LogLine>();
                try
                {
                    this.Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.AppStarting);

                    foreach (LogLine llOrignal in liLogLines_Report)
                    {
                        LogLine ll = new LogLine(llOrignal);
                        // The match is a case-sensitive substring search. An empty string is found
                        // at position 0, so entering nothing matches every line.
                        if (ll.Request.IndexOf(sRequest) >= 0)
                        {
                            // Deduplication happens only among matching lines, so a tuple's first
                            // matching line is the one that counts.
                            if (!liUniqueCheck.Contains(llOrignal.UniqueTuple))
                            {
                                liUniqueCheck.Add(llOrignal.UniqueTuple);
                                // Only lines for which DetermineUserAgent returns true are added,
                                // after it may have rewritten the agent through the ref argument.
                                if (Browsers.DetermineUserAgent(ref ll.useragent))
                                    liLogLines.Add(ll);
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    Debug.Error("Report Failed " + ex.StackTrace);
                    this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox), 
                                Resources.MainForm_FailedGeneratingReport + "\r\n\r\n" + ex.Message, 
                                Resources.MainForm_FailedReportGeneration);
                    return;
                }
                finally
                {
                    this.Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.Default);
                }

                ShowReportForm(liLogLines, REP_RepUserAgents, 
                               Resources.MainForm_R_Browsers_by_Request + " [" + sRequest +"]", false);
            });
        }
        /// <summary>
        /// User-agent report limited to one country that the user enters, with the same per-tuple
        /// deduplication as the request report.
        /// </summary>
        private void byCountryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<LogLine> liLogLines_Report = getActiveLogLineList_Reports();

            if (liLogLines_Report == null)
            {
                MessageBox.Show(this, Resources.MainForm_NoLogOpenReport, "http Logs Viewer",
                                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            string sCountry = null;
            // Cancelling the prompt ends the handler before RunThread is called.
            if (!InputForm.ShowInputForm(
                    Resources.MainForm_EnterCountry, 
                    Resources.MainForm_PleaseEnterCountryName, 
                    ref sCountry))
                return;

            RunThread(delegate
            {
                List<string> liUniqueCheck = new List<string>();
                List<LogLine> liLogLines = new List<LogLine>();
                try
                {
                    this.Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.AppStarting);

                    foreach (LogLine llOrignal in liLogLines_Report)
                    {
                        LogLine ll = new LogLine(llOrignal);
                        // The country must equal the entered name exactly apart from case. For
                        // example, "france" matches "France", but a partial name does not.
                        if (ll.Country.Equals(sCountry, StringComparison.OrdinalIgnoreCase))
                        {
                            if (!liUniqueCheck.Contains(llOrignal.UniqueTuple))
                            {
                                liUniqueCheck.Add(llOrignal.UniqueTuple);
                                if (Browsers.DetermineUserAgent(ref ll.useragent))
                                    liLogLines.Add(ll);
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    Debug.Error("Report Failed " + ex.StackTrace);
                    this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox), 
                                Resources.MainForm_FailedGeneratingReport + "\r\n\r\n" + ex.Message, 
                                Resources.MainForm_FailedReportGeneration);
                    return;
                }
                finally
                {
                    this.Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.Default);
                }

                ShowReportForm(liLogLines, REP_RepUserAgents, 
                               Resources.MainForm_R_Browsers_by_Country + " [" + sCountry +"]", false);
            });
        }
        /// <summary>
        /// Mobile-browser report that counts each UniqueTuple once and keeps only lines that
        /// Browsers.MobileBrowser accepts.
        /// </summary>
        private void mobileBrowsersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<LogLine> liLogLines_Report = getActiveLogLineList_Reports();

            if (liLogLines_Report == null)
            {
                MessageBox.Show(this, Resources.MainForm_NoLogOpenReport, "http Logs Viewer",
                                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            RunThread(delegate
            {
                List<string> liUniqueCheck = new List<string>();
                List<LogLine> liLogLines = new List<LogLine>();
                try
                {
                    this.Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.AppStarting);

                    foreach (LogLine llOrignal in liLogLines_Report)
                    {
                        LogLine ll = new LogLine(llOrignal);
                        if (!liUniqueCheck.Contains(llOrignal.UniqueTuple))
                        {
                            liUniqueCheck.Add(llOrignal.UniqueTuple);
                            // MobileBrowser receives the agent by ref and may relabel it. A false
                            // result drops the line, but its tuple stays in liUniqueCheck.
                            if (Browsers.MobileBrowser(ref ll.useragent))
                                liLogLines.Add(ll);
                        }
                    }

                }
                catch (Exception ex)
                {
                    Debug.Error("Report Failed " + ex.StackTrace);
                    this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox), 
                                Resources.MainForm_FailedGeneratingReport + "\r\n\r\n" + ex.Message, 
                                Resources.MainForm_FailedReportGeneration);
                    return;
                }
                finally
                {
                    this.Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.Default);
                }

                // The lines that pass are shown with the user-agent report definition.
                ShowReportForm(liLogLines, REP_RepUserAgents, Resources.MainForm_R_Mobile_Browsers, false);
            });
        }
        #endregion Report Menu
        #endregion Menu Event Functions
    }
}
