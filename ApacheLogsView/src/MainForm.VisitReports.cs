/*
 * Menu handlers on the main form that build visit, browser and hit-count reports from the open
 * log. Each handler first gathers its input on the UI thread (text from InputForm, a day from
 * ShowDateTimeForm), returns early on a false or empty answer, and then passes the rest of the
 * work to RunThread. The browser reports filter copies of the active log lines and classify each
 * user agent. Visit reports go to ReportSpecificVisits, and hourly, minute and stacked counts come
 * from RequestPerHour, RequestPerMinute or RequestPerHourStacked, chosen by a numeric field code.
 * Every result reaches ShowReportForm with a report-type constant and a title: a resource string,
 * often with the entered text in brackets.
 */
using GARVEDEX.Common;
using GARVEDEX.Parser;
using GARVEDEX.Report;
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Windows.Forms;
using GARVEDEX.WinStore;

namespace ApacheLogsView {
    public partial class MainForm : Form {

        #region Report Menu Handlers
        /// <summary>
        /// Desktop-browser hits: keeps only lines whose user agent Browsers.DetermineDesktopBrowser
        /// accepts and shows them as a REP_RepUserAgents report.
        /// </summary>
        private void desktopBrowserToolStripMenuItem_Click(object sender, EventArgs e) {
            // The list is fetched here on the UI thread before any thread starts. The delegate
            // below captures this local reference and walks that same list.
            List<LogLine> ListLogR = getActiveLogLineList_Reports();
            // Null means there is no log to report on, so the user gets an error box and nothing
            // is queued on RunThread.
            if (ListLogR == null) {
                MessageBox.Show(this, Properties.Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Calls inside this delegate that touch the form go through this.Invoke. Invoke runs
            // them on the thread that owns the form's handle and waits until they finish.
            RunThread(delegate() {
                // filter on desktop browser
                List<LogLine> results = new List<LogLine>();
                try {
                    // The AppStarting cursor is set before the loop. The finally block below sets
                    // Default again.
                    this.Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.AppStarting);
                    foreach (LogLine line in ListLogR) {
                        // The ref argument on the next line is a field of this new LogLine, not of
                        // the entry in ListLogR. Anything DetermineDesktopBrowser writes back to
                        // useragent lands on the instance that may go into results.
                        LogLine newline = new LogLine(line);
                        // A true return keeps the line. The whole list is walked, so n input lines
                        // give anywhere from 0 to n results, in input order.
                        if (Browsers.DetermineDesktopBrowser(ref newline.useragent)) {
                            results.Add(newline);
                        }
                    }
                } catch (Exception ex) {
                    // Any exception in the loop ends the report. The stack trace is logged, and
                    // the message box shows the localized failure text, a blank line, then
                    // ex.Message.
                    Debug.Error("Report Failed " + ex.StackTrace);
                    this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox),
                        Properties.Resources.MainForm_FailedGeneratingReport + "\r\n\r\n" + ex.Message,
                        Properties.Resources.MainForm_FailedReportGeneration);
                    // This return skips ShowReportForm, so a failed run shows no partial report.
                    // The finally block still runs after it.
                    return;
                } finally {
                    // Runs on both the success path and the catch path, so the busy cursor is
                    // reset whether the loop finished or threw.
                    this.Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.Default);
                }
                // Reached only when the loop finished without an exception. An empty results list
                // still goes on to ShowReportForm.
                ShowReportForm(results, REP_RepUserAgents, Properties.Resources.MainForm_R_Desktop_Browsers_hits, false);
            });
        }

        /// <summary>
        /// Mobile-browser hits: same flow as the desktop report, but Browsers.MobileBrowser decides
        /// which lines to keep, and the title uses the mobile resource.
        /// </summary>
        private void mobileBrowserhitsToolStripMenuItem_Click(object sender, EventArgs e) {
            List<LogLine> ListLogR = getActiveLogLineList_Reports();
            if (ListLogR == null) {
                MessageBox.Show(this, Properties.Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            RunThread(delegate() {
                // filter on mobile browser
                List<LogLine> results = new List<LogLine>();
                try {
                    this.Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.AppStarting);
                    foreach (LogLine line in ListLogR) {
                        // The copy gives MobileBrowser a useragent field of its own to write
                        // through ref, separate from the entry in ListLogR.
                        LogLine newline = new LogLine(line);
                        if (Browsers.MobileBrowser(ref newline.useragent)) {
                            results.Add(newline);
                        }
                    }
                } catch (Exception ex) {
                    // Failures are handled as in the desktop report: log, message box through
                    // Invoke, then return before any report is shown.
                    Debug.Error("Report Failed " + ex.StackTrace);
                    this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox),
                        Properties.Resources.MainForm_FailedGeneratingReport + "\r\n\r\n" + ex.Message,
                        Properties.Resources.MainForm_FailedReportGeneration);
                    return;
                } finally {
                    this.Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.Default);
                }
                // Only lines MobileBrowser accepted are in results, and they are shown with the
                // same user-agent report type as the desktop report.
                ShowReportForm(results, REP_RepUserAgents, Properties.Resources.MainForm_R_Mobile_Browsers_hits, false);
            });
        }

        /// <summary>
        /// Browsers by request: asks for part of a request, then keeps lines whose Request contains
        /// that text and whose user agent DetermineUserAgent accepts.
        /// </summary>
        private void byRequestToolStripMenuItem1_Click(object sender, EventArgs e) {
            List<LogLine> ListLogR = getActiveLogLineList_Reports();
            if (ListLogR == null) {
                MessageBox.Show(this, Properties.Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Starts as null. The ref overload of ShowInputForm fills it, and a false return ends
            // the handler before any thread starts.
            string request = null;
            if (InputForm.ShowInputForm(Properties.Resources.MainForm_EnterRequest, Properties.Resources.MainForm_EnterPartRequest, ref request) == false) {
                return;
            }

            RunThread(delegate() {
                List<LogLine> results = new List<LogLine>();
                try {
                    this.Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.AppStarting);
                    foreach (LogLine line in ListLogR) {
                        LogLine newline = new LogLine(line);
                        // IndexOf gives the first position of the text, or -1, so the test is a
                        // case-sensitive substring match anywhere in the request. For example,
                        // "/img" matches "GET /img/a.png HTTP/1.1" at index 4. Because of &&,
                        // DetermineUserAgent runs only for lines whose request matched.
                        if (newline.Request.IndexOf(request) >= 0 &&
                            Browsers.DetermineUserAgent(ref newline.useragent)) {
                            results.Add(newline);
                        }
                    }
                } catch (Exception ex) {
                    // Errors from IndexOf or from the user-agent call end up here, with the same
                    // logging and message as the other browser reports.
                    Debug.Error("Report Failed " + ex.StackTrace);
                    this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox),
                        Properties.Resources.MainForm_FailedGeneratingReport + "\r\n\r\n" + ex.Message,
                        Properties.Resources.MainForm_FailedReportGeneration);
                    return;
                } finally {
                    this.Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.Default);
                }
                // The entered text is appended to the title in brackets. With "/img", the title
                // ends in " [/img]".
                ShowReportForm(results, REP_RepUserAgents, Properties.Resources.MainForm_R_Browsers_by_Request_hits + " [" + request + "]", false);
            });
        }

        /// <summary>
        /// Browsers by country: asks for a country name, then keeps lines from that country whose
        /// user agent DetermineUserAgent accepts.
        /// </summary>
        private void byCountryhitsToolStripMenuItem_Click(object sender, EventArgs e) {
            List<LogLine> ListLogR = getActiveLogLineList_Reports();
            if (ListLogR == null) {
                MessageBox.Show(this, Properties.Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Filled through ref by ShowInputForm. A false return ends the handler with no thread
            // started.
            string country = null;
            if (InputForm.ShowInputForm(Properties.Resources.MainForm_EnterCountry, Properties.Resources.MainForm_PleaseEnterCountryName, ref country) == false) {
                return;
            }
            RunThread(delegate() {
                // filter & report
                List<LogLine> results = new List<LogLine>();
                try {
                    this.Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.AppStarting);
                    foreach (LogLine line in ListLogR) {
                        LogLine newline = new LogLine(line);
                        // The whole name must match, and OrdinalIgnoreCase ignores only letter
                        // case: "germany" matches "Germany", but "Germ" does not. Equals is called
                        // on newline.Country, so a line with a null Country throws and the catch
                        // below handles it.
                        if (newline.Country.Equals(country, StringComparison.OrdinalIgnoreCase) &&
                            Browsers.DetermineUserAgent(ref newline.useragent)) {
                            results.Add(newline);
                        }
                    }
                } catch (Exception ex) {
                    Debug.Error("Report Failed " + ex.StackTrace);
                    this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox),
                        Properties.Resources.MainForm_FailedGeneratingReport + "\r\n\r\n" + ex.Message,
                        Properties.Resources.MainForm_FailedReportGeneration);
                    return;
                } finally {
                    this.Invoke(new UpdateCursorDelegate(UpdateCursor), Cursors.Default);
                }
                // Title example: the resource text followed by " [germany]" when "germany" was
                // entered.
                ShowReportForm(results, REP_RepUserAgents, Properties.Resources.MainForm_R_Browsers_by_Country_hits + " [" + country + "]", false);
            });
        }

        /// <summary>
        /// Hits each day for the month: no prompt, no filter and no copying. The active list itself
        /// goes to ShowReportForm as a REP_RepHitsMonth report.
        /// </summary>
        private void visitMonthToolStripMenuItem_Click(object sender, EventArgs e) {
            List<LogLine> ListLogR = getActiveLogLineList_Reports();
            if (ListLogR == null) {
                MessageBox.Show(this, Properties.Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // This delegate has no cursor change and no try/catch, unlike the browser reports.
            RunThread(delegate() {
                // This is the only ShowReportForm call in these handlers whose last argument is
                // true.
                ShowReportForm(ListLogR, REP_RepHitsMonth, Properties.Resources.MainForm_R_Hits_each_Day, true);
            });
        }

        /// <summary>
        /// Visits for a request. This uses the overload of ShowInputForm that returns a string; a
        /// null or empty answer ends the handler.
        /// </summary>
        private void visitsByRequestToolStripMenuItem_Click(object sender, EventArgs e) {
            string Srequest = InputForm.ShowInputForm(Properties.Resources.MainForm_EnterRequest, Properties.Resources.MainForm_EnterPartRequest, string.Empty);
            if (string.IsNullOrEmpty(Srequest)) {
                return;
            }

            // No active-log check comes first in this handler. The form is passed to
            // ReportSpecificVisits, which fills results through out.
            RunThread(delegate() {
                List<LogLine> results = null;
                // The second argument is false here and true in the unique-hits handler below.
                // Apart from the title, that flag is the only difference between the two. A false
                // return ends the delegate with no report.
                if (ReportSpecificVisits.VisitByRequest(this, false, Srequest, out results) == false) {
                    return;
                }
                // The results are shown as a REP_RepHitsMonth report, the same type as the monthly
                // hits report.
                ShowReportForm(results, REP_RepHitsMonth, Properties.Resources.MainForm_R_Visits_for_Request + " [" + Srequest + "]", false);
            });
        }

        /// <summary>
        /// Unique hits for a request: the same as the visits handler above, but it passes true to
        /// VisitByRequest.
        /// </summary>
        private void visitsByRequestToolStripMenuItem1_Click(object sender, EventArgs e) {
            string Srequest = InputForm.ShowInputForm(Properties.Resources.MainForm_EnterRequest, Properties.Resources.MainForm_EnterPartRequest, string.Empty);
            if (string.IsNullOrEmpty(Srequest)) {
                return;
            }

            RunThread(delegate() {
                List<LogLine> results = null;
                // true here pairs with the Unique_Hits title resource on the next call.
                if (ReportSpecificVisits.VisitByRequest(this, true, Srequest, out results) == false) {
                    return;
                }
                ShowReportForm(results, REP_RepHitsMonth, Properties.Resources.MainForm_R_Unique_Hits_for_Request + " [" + Srequest + "]", false);
            });
        }

        /// <summary>
        /// Visits from a referrer: asks for the first part of the referrer and passes false to
        /// VisitByReferer.
        /// </summary>
        private void visitsByReferrerToolStripMenuItem_Click(object sender, EventArgs e) {
            string Sreferrer = InputForm.ShowInputForm(Properties.Resources.MainForm_EnterReferer, Properties.Resources.MainForm_EnterFirstPartReferrer, string.Empty);
            if (string.IsNullOrEmpty(Sreferrer)) {
                return;
            }

            RunThread(delegate() {
                List<LogLine> results = null;
                // A false return from VisitByReferer ends the delegate before ShowReportForm runs.
                if (ReportSpecificVisits.VisitByReferer(this, false, Sreferrer, out results) == false) {
                    return;
                }
                ShowReportForm(results, REP_RepHitsMonth, Properties.Resources.MainForm_R_Visits_from_Referer + " [" + Sreferrer + "]", false);
            });
        }

        /// <summary>
        /// Unique hits from a referrer: the same prompt as the visits handler, but the flag is
        /// true.
        /// </summary>
        private void visitsByRefererToolStripMenuItem_Click(object sender, EventArgs e) {
            string Sreferrer = InputForm.ShowInputForm(Properties.Resources.MainForm_EnterReferer, Properties.Resources.MainForm_EnterFirstPartReferrer, string.Empty);
            if (string.IsNullOrEmpty(Sreferrer)) {
                return;
            }

            RunThread(delegate() {
                List<LogLine> results = null;
                // Only the true flag and the title set this handler apart from the referrer visits
                // handler above.
                if (ReportSpecificVisits.VisitByReferer(this, true, Sreferrer, out results) == false) {
                    return;
                }
                ShowReportForm(results, REP_RepHitsMonth, Properties.Resources.MainForm_R_Unique_Hits_from_Referer + " [" + Sreferrer + "]", false);
            });
        }

        /// <summary>
        /// Visits by IP: asks for the first part of an address and calls VisitByIP with false.
        /// </summary>
        private void visitsByIPToolStripMenuItem_Click(object sender, EventArgs e) {
            string Sip = InputForm.ShowInputForm(Properties.Resources.MainForm_EnterIPAddress, Properties.Resources.MainForm_EnterFirstPartIPAddress, string.Empty);
            if (string.IsNullOrEmpty(Sip)) {
                return;
            }

            RunThread(delegate() {
                List<LogLine> results = null;
                // The results come back through out and are used only when the call returns true.
                if (ReportSpecificVisits.VisitByIP(this, false, Sip, out results) == false) {
                    return;
                }
                ShowReportForm(results, REP_RepHitsMonth, Properties.Resources.MainForm_R_Visits_by_IP + " [" + Sip + "]", false);
            });
        }

        /// <summary>
        /// Visits by user. MainForm_EnterUser serves as both the caption and the prompt of the
        /// input form.
        /// </summary>
        private void vistsByUserToolStripMenuItem_Click(object sender, EventArgs e) {
            string Suser = InputForm.ShowInputForm(Properties.Resources.MainForm_EnterUser, Properties.Resources.MainForm_EnterUser, string.Empty);
            if (string.IsNullOrEmpty(Suser)) {
                return;
            }

            RunThread(delegate() {
                List<LogLine> results = null;
                // false selects the visits variant, matching the Visits_by_User title.
                if (ReportSpecificVisits.VisitByUser(this, false, Suser, out results) == false) {
                    return;
                }
                ShowReportForm(results, REP_RepHitsMonth, Properties.Resources.MainForm_R_Visits_by_User + " [" + Suser + "]", false);
            });
        }

        /// <summary>
        /// Unique hits by IP: the same input as visits by IP, with true passed to VisitByIP.
        /// </summary>
        private void visitsByIPToolStripMenuItem1_Click(object sender, EventArgs e) {
            string Sip = InputForm.ShowInputForm(Properties.Resources.MainForm_EnterIPAddress, Properties.Resources.MainForm_EnterFirstPartIPAddress, string.Empty);
            if (string.IsNullOrEmpty(Sip)) {
                return;
            }

            RunThread(delegate() {
                List<LogLine> results = null;
                if (ReportSpecificVisits.VisitByIP(this, true, Sip, out results) == false) {
                    return;
                }
                ShowReportForm(results, REP_RepHitsMonth, Properties.Resources.MainForm_R_Unique_Hits_by_IP + " [" + Sip + "]", false);
            });
        }

        /// <summary>
        /// Unique hits by user: the same input as visits by user, with true passed to VisitByUser.
        /// </summary>
        private void visitsByUserToolStripMenuItem_Click(object sender, EventArgs e) {
            string Suser = InputForm.ShowInputForm(Properties.Resources.MainForm_EnterUser, Properties.Resources.MainForm_EnterUser, string.Empty);
            if (string.IsNullOrEmpty(Suser)) {
                return;
            }

            RunThread(delegate() {
                List<LogLine> results = null;
                if (ReportSpecificVisits.VisitByUser(this, true, Suser, out results) == false) {
                    return;
                }
                ShowReportForm(results, REP_RepHitsMonth, Properties.Resources.MainForm_R_Unique_Hits_by_User + " [" + Suser + "]", false);
            });
        }

        /// <summary>
        /// Hits per hour from an IP. Two inputs are asked in order, the address text and then a
        /// date, and a refusal of either ends the handler.
        /// </summary>
        private void fromIPToolStripMenuItem_Click(object sender, EventArgs e) {
            string Sip = InputForm.ShowInputForm(Properties.Resources.MainForm_EnterIPAddress, Properties.Resources.MainForm_EnterFirstPartIPAddress, string.Empty);
            if (string.IsNullOrEmpty(Sip)) {
                return;
            }
            // dtuse is definitely assigned by the out call before the lambda below captures it.
            DateTime dtuse;
            if (ShowDateTimeForm(out dtuse) == false) {
                return;
            }
            RunThread(delegate() {
                // RequestPerHour takes a code for which field to match (1 with the IP text here),
                // the text, the chosen date and a flag. In this file the flag is false for the
                // hits titles and true for the visits titles. A null return ends the delegate with
                // no report.
                List<ReportCriteria> results = RequestPerHour(1, Sip, dtuse, false);
                if (results == null) {
                    return;
                }
                // REP_RCriteria is the report type used for the List<ReportCriteria> results of
                // the per-hour and per-minute calls.
                ShowReportForm(results, REP_RCriteria, Properties.Resources.MainForm_R_Hits_per_Hour_from_IP + " [" + Sip + "]", false);
            });
        }

        /// <summary>
        /// Hits per hour from a user: code 4 with the entered user name and the chosen date.
        /// </summary>
        private void fromUserToolStripMenuItem_Click(object sender, EventArgs e) {
            string Suser = InputForm.ShowInputForm(Properties.Resources.MainForm_EnterUser, Properties.Resources.MainForm_EnterUser, string.Empty);
            if (string.IsNullOrEmpty(Suser)) {
                return;
            }
            DateTime dtuse;
            if (ShowDateTimeForm(out dtuse) == false) {
                return;
            }
            RunThread(delegate() {
                List<ReportCriteria> results = RequestPerHour(4, Suser, dtuse, false);
                if (results == null) {
                    return;
                }
                ShowReportForm(results, REP_RCriteria, Properties.Resources.MainForm_R_Hits_per_Hour_from_user + " [" + Suser + "]", false);
            });
        }

        /// <summary>
        /// Hits per hour for a request: code 2. The prompt asks for the first part of the request.
        /// </summary>
        private void forRequestToolStripMenuItem_Click(object sender, EventArgs e) {
            string Srequest = InputForm.ShowInputForm(Properties.Resources.MainForm_EnterRequest, Properties.Resources.MainForm_EnterFirstPartRequest, string.Empty);
            if (string.IsNullOrEmpty(Srequest)) {
                return;
            }
            DateTime dtuse;
            if (ShowDateTimeForm(out dtuse) == false) {
                return;
            }
            RunThread(delegate() {
                List<ReportCriteria> results = RequestPerHour(2, Srequest, dtuse, false);
                if (results == null) {
                    return;
                }
                ShowReportForm(results, REP_RCriteria, Properties.Resources.MainForm_R_Hits_per_Hour_for_Request + " [" + Srequest + "]", false);
            });
        }

        /// <summary>
        /// Hits per hour for part of a request: code 3. It differs from the request handler above
        /// only in the code, the prompt text and the title.
        /// </summary>
        private void forRequestsubstringToolStripMenuItem_Click(object sender, EventArgs e) {
            string Srequest = InputForm.ShowInputForm(Properties.Resources.MainForm_EnterRequestPartOf, Properties.Resources.MainForm_EnterPartRequest, string.Empty);
            if (string.IsNullOrEmpty(Srequest)) {
                return;
            }
            DateTime dtuse;
            if (ShowDateTimeForm(out dtuse) == false) {
                return;
            }
            RunThread(delegate() {
                List<ReportCriteria> results = RequestPerHour(3, Srequest, dtuse, false);
                if (results == null) {
                    return;
                }
                ShowReportForm(results, REP_RCriteria, Properties.Resources.MainForm_R_Hits_per_Hour_for_Request_part_of + " [" + Srequest + "]", false);
            });
        }

        /// <summary>
        /// Hits per hour over the whole log for one date: code 0 with an empty string. Only the
        /// date is asked.
        /// </summary>
        private void anyToolStripMenuItem_Click(object sender, EventArgs e) {
            DateTime dtuse;
            if (ShowDateTimeForm(out dtuse) == false) {
                return;
            }
            RunThread(delegate() {
                List<ReportCriteria> results = RequestPerHour(0, string.Empty, dtuse, false);
                if (results == null) {
                    return;
                }
                ShowReportForm(results, REP_RCriteria, Properties.Resources.MainForm_R_Hits_per_Hour, false);
            });
        }

        /// <summary>
        /// Visits per hour: the same call as the hits-per-hour handler above, but with the flag set
        /// to true.
        /// </summary>
        private void anyToolStripMenuItem2_Click(object sender, EventArgs e) {
            // visits per hour
            DateTime dtuse;
            if (ShowDateTimeForm(out dtuse) == false) {
                return;
            }
            RunThread(delegate() {
                List<ReportCriteria> results = RequestPerHour(0, string.Empty, dtuse, true);
                if (results == null) {
                    return;
                }
                ShowReportForm(results, REP_RCriteria, Properties.Resources.MainForm_R_Visits_per_Hour, false);
            });
        }

        /// <summary>
        /// Visits per hour from an IP: code 1 with the flag true.
        /// </summary>
        private void fromIPToolStripMenuItem2_Click(object sender, EventArgs e) {
            // visits per hour from ip 
            string Sip = InputForm.ShowInputForm(Properties.Resources.MainForm_EnterIPAddress, Properties.Resources.MainForm_EnterFirstPartIPAddress, string.Empty);
            if (string.IsNullOrEmpty(Sip)) {
                return;
            }
            DateTime dtuse;
            if (ShowDateTimeForm(out dtuse) == false) {
                return;
            }
            RunThread(delegate() {
                List<ReportCriteria> results = RequestPerHour(1, Sip, dtuse, true);
                if (results == null) {
                    return;
                }
                ShowReportForm(results, REP_RCriteria, Properties.Resources.MainForm_R_Visits_per_Hour_from_IP + " [" + Sip + "]", false);
            });
        }

        /// <summary>
        /// Visits per hour from a user: code 4 with the flag true.
        /// </summary>
        private void fromUserToolStripMenuItem2_Click(object sender, EventArgs e) {
            // visits per hour from user 
            string Suser = InputForm.ShowInputForm(Properties.Resources.MainForm_EnterUser, Properties.Resources.MainForm_EnterUser, string.Empty);
            if (string.IsNullOrEmpty(Suser)) {
                return;
            }
            DateTime dtuse;
            if (ShowDateTimeForm(out dtuse) == false) {
                return;
            }
            RunThread(delegate() {
                List<ReportCriteria> results = RequestPerHour(4, Suser, dtuse, true);
                if (results == null) {
                    return;
                }
                ShowReportForm(results, REP_RCriteria, Properties.Resources.MainForm_R_Visits_per_Hour_from_user + " [" + Suser + "]", false);
            });
        }

        /// <summary>
        /// Visits per hour for a request: code 2 with the flag true.
        /// </summary>
        private void forRequestToolStripMenuItem2_Click(object sender, EventArgs e) {
            // visits per hour for request 
            string Srequest = InputForm.ShowInputForm(Properties.Resources.MainForm_EnterRequest, Properties.Resources.MainForm_EnterFirstPartRequest, string.Empty);
            if (string.IsNullOrEmpty(Srequest)) {
                return;
            }
            DateTime dtuse;
            if (ShowDateTimeForm(out dtuse) == false) {
                return;
            }
            RunThread(delegate() {
                List<ReportCriteria> results = RequestPerHour(2, Srequest, dtuse, true);
                if (results == null) {
                    return;
                }
                ShowReportForm(results, REP_RCriteria, Properties.Resources.MainForm_R_Visits_per_Hour_for_Request + " [" + Srequest + "]", false);
            });
        }

        /// <summary>
        /// Visits per hour for part of a request: code 3 with the flag true.
        /// </summary>
        private void forRequestsubstringToolStripMenuItem2_Click(object sender, EventArgs e) {
            // visits per hour for request substring 
            string Srequest = InputForm.ShowInputForm(Properties.Resources.MainForm_EnterRequestPartOf, Properties.Resources.MainForm_EnterPartRequest, string.Empty);
            if (string.IsNullOrEmpty(Srequest)) {
                return;
            }
            DateTime dtuse;
            if (ShowDateTimeForm(out dtuse) == false) {
                return;
            }
            RunThread(delegate() {
                List<ReportCriteria> results = RequestPerHour(3, Srequest, dtuse, true);
                if (results == null) {
                    return;
                }
                ShowReportForm(results, REP_RCriteria, Properties.Resources.MainForm_R_Visits_per_Hour_for_Request_part_of + " [" + Srequest + "]", false);
            });
        }

        /// <summary>
        /// Stacked hits per hour with no date prompt. ListLogR serves only for the null check and
        /// is not passed on.
        /// </summary>
        private void anyallLogToolStripMenuItem_Click(object sender, EventArgs e) {
            List<LogLine> ListLogR = getActiveLogLineList_Reports();
            if (ListLogR == null) {
                MessageBox.Show(this, Properties.Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            RunThread(delegate() {
                // RequestPerHourStacked takes just the code and the text, and returns counts keyed
                // by DateTime. A null return ends the delegate silently.
                Dictionary<DateTime, ReportCount> results = RequestPerHourStacked(0, string.Empty);
                if (results == null) {
                    return;
                }
                // This ShowReportForm overload takes an extra "StatusCodes" string before the
                // flag. Every stacked report in this file passes it.
                ShowReportForm(results, REP_ReportStacked, Properties.Resources.MainForm_R_Hits_per_Hour, "StatusCodes", false);
            });
        }

        /// <summary>
        /// Stacked hits per hour from an IP, code 1. The open-log check comes after the text
        /// prompt.
        /// </summary>
        private void fromIPnoDateToolStripMenuItem_Click(object sender, EventArgs e) {
            string Sip = InputForm.ShowInputForm(Properties.Resources.MainForm_EnterIPAddress, Properties.Resources.MainForm_EnterFirstPartIPAddress, string.Empty);
            if (string.IsNullOrEmpty(Sip)) {
                return;
            }
            if (getActiveLogLineList_Reports() == null) {
                MessageBox.Show(this, Properties.Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            RunThread(delegate() {
                Dictionary<DateTime, ReportCount> results = RequestPerHourStacked(1, Sip);
                if (results == null) {
                    return;
                }
                ShowReportForm(results, REP_ReportStacked, Properties.Resources.MainForm_R_Hits_per_Hour_from_IP + " [" + Sip + "]", "StatusCodes", false);
            });
        }

        /// <summary>
        /// Stacked hits per hour from a user, code 4. This handler has no open-log check, so a null
        /// result just ends the delegate.
        /// </summary>
        private void fromUsernoDateToolStripMenuItem_Click(object sender, EventArgs e) {
            string Suser = InputForm.ShowInputForm(Properties.Resources.MainForm_EnterUser, Properties.Resources.MainForm_EnterUser, string.Empty);
            if (string.IsNullOrEmpty(Suser)) {
                return;
            }
            RunThread(delegate() {
                Dictionary<DateTime, ReportCount> results = RequestPerHourStacked(4, Suser);
                if (results == null) {
                    return;
                }
                ShowReportForm(results, REP_ReportStacked, Properties.Resources.MainForm_R_Hits_per_Hour_from_user + " [" + Suser + "]", "StatusCodes", false);
            });
        }

        /// <summary>
        /// Stacked hits per hour for a request, code 2, with no date prompt.
        /// </summary>
        private void forRequestnoDateToolStripMenuItem_Click(object sender, EventArgs e) {
            string Srequest = InputForm.ShowInputForm(Properties.Resources.MainForm_EnterRequest, Properties.Resources.MainForm_EnterFirstPartRequest, string.Empty);
            if (string.IsNullOrEmpty(Srequest)) {
                return;
            }
            RunThread(delegate() {
                Dictionary<DateTime, ReportCount> results = RequestPerHourStacked(2, Srequest);
                if (results == null) {
                    return;
                }
                ShowReportForm(results, REP_ReportStacked, Properties.Resources.MainForm_R_Hits_per_Hour_for_Request + " [" + Srequest + "]", "StatusCodes", false);
            });
        }

        /// <summary>
        /// Stacked hits per hour for part of a request, code 3, with no date prompt.
        /// </summary>
        private void forRequestnoDatesubstringToolStripMenuItem_Click(object sender, EventArgs e) {
            string Srequest = InputForm.ShowInputForm(Properties.Resources.MainForm_EnterRequestPartOf, Properties.Resources.MainForm_EnterPartRequest, string.Empty);
            if (string.IsNullOrEmpty(Srequest)) {
                return;
            }

            RunThread(delegate() {
                Dictionary<DateTime, ReportCount> results = RequestPerHourStacked(3, Srequest);
                if (results == null) {
                    return;
                }
                ShowReportForm(results, REP_ReportStacked, Properties.Resources.MainForm_R_Hits_per_Hour_for_Request_part_of + " [" + Srequest + "]", "StatusCodes", false);
            });

        }

        /// <summary>
        /// Hits per minute for the chosen date, with code 0 and an empty string. RequestPerMinute
        /// takes no visits flag.
        /// </summary>
        private void anyToolStripMenuItem1_Click(object sender, EventArgs e) {
            // hits per minute
            DateTime dtuse;
            if (ShowDateTimeForm(out dtuse) == false) {
                return;
            }
            RunThread(delegate() {
                List<ReportCriteria> results = RequestPerMinute(0, string.Empty, dtuse);
                if (results == null) {
                    return;
                }
                ShowReportForm(results, REP_RCriteria, Properties.Resources.MainForm_R_Hits_per_Minute, false);
            });
        }

        /// <summary>
        /// Per-minute hits from an IP: code 1 with the entered address text and the chosen date.
        /// </summary>
        private void fromIPToolStripMenuItem1_Click(object sender, EventArgs e) {
            // hits per minute
            string Sip = InputForm.ShowInputForm(Properties.Resources.MainForm_EnterIPAddress, Properties.Resources.MainForm_EnterFirstPartIPAddress, string.Empty);
            if (string.IsNullOrEmpty(Sip)) {
                return;
            }

            DateTime dtuse;
            if (ShowDateTimeForm(out dtuse) == false) {
                return;
            }
            RunThread(delegate() {
                List<ReportCriteria> results = RequestPerMinute(1, Sip, dtuse);
                if (results == null) {
                    return;
                }
                ShowReportForm(results, REP_RCriteria, Properties.Resources.MainForm_R_Hits_per_Minute_from_IP + " [" + Sip + "]", false);
            });
        }

        /// <summary>
        /// Per-minute hits from a user: the same prompts as the per-hour user report, feeding
        /// RequestPerMinute.
        /// </summary>
        private void fromUserToolStripMenuItem1_Click(object sender, EventArgs e) {
            // hits per minute
            string Suser = InputForm.ShowInputForm(Properties.Resources.MainForm_EnterUser, Properties.Resources.MainForm_EnterUser, string.Empty);
            if (string.IsNullOrEmpty(Suser)) {
                return;
            }
            DateTime dtuse;
            if (ShowDateTimeForm(out dtuse) == false) {
                return;
            }
            RunThread(delegate() {
                // Code 4 matches the user column, as in the per-hour user report.
                List<ReportCriteria> results = RequestPerMinute(4, Suser, dtuse);
                if (results == null) {
                    return;
                }
                ShowReportForm(results, REP_RCriteria, Properties.Resources.MainForm_R_Hits_per_Minute_from_user + " [" + Suser + "]", false);
            });
        }
        #endregion
    }
}
