/*
 * Builds filtered views of the log that is currently chosen for reports, with one public method
 * per filter field or pair of fields. Each method reads mf.getActiveLogLineList_Reports once,
 * walks that list in order, and adds matching entries to a fresh list. With uniqueHits it keeps
 * only the first match per UniqueTuple, tracked in a dictionary local to the call. Nothing
 * survives between calls; the only shared object is the MainForm, which supplies the entries, the
 * cursor changes and the message boxes. Every method except VisitByCountry fetches the list before
 * the busy cursor is set, while VisitByCountry fetches it inside the try.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GARVEDEX.Parser;

namespace ApacheLogsView
{
    /// <summary>
    /// Each VisitBy method filters the active report log into a new list and returns true only when
    /// at least one entry matched. On false, result is null and the user has already been shown a
    /// message: no log loaded, no matches, or the failure text. Messages and cursor changes go
    /// through mf.Invoke, so these methods can run off the UI thread.
    /// </summary>
    public static class ReportSpecificVisits
    {
        //=====================================================
        // Report Specific IP
        //=====================================================
        public static bool VisitByIP(MainForm mf, bool uniqueHits, String ip, out List<LogLine> result)
        {
            // Set first so every false return leaves result null, as the out parameter requires.
            result = null;
            // The list is only enumerated here, never changed. If it were modified during the
            // scan, List<T> enumeration would throw InvalidOperationException, and the catch below
            // would report that as a failed report.
            List<LogLine> data = mf.getActiveLogLineList_Reports();
            if (data == null)
            {
                // A missing log is reported here, outside the try, so the cursor is never switched
                // to busy for it.
                mf.Invoke(new MainForm.ShowMessageBoxDelegate(mf.ShowMessageBox), new object[] { Properties.Resources.MainForm_NoLog, "http Logs Viewer" });
                return false;
            }

            // Keys are UniqueTuple values already kept. Only the key matters; the stored 1 is
            // never read.
            Dictionary<String, int> htUniqueHits = new Dictionary<string, int>();
            // This is filled in the order of the log, so the result keeps the original ordering.
            // It is a separate list, so adding to or removing from it later does not change the
            // active log list.
            List<LogLine> filteredLog = new List<LogLine>();

            try
            {
                // The busy cursor is set inside the try so the finally always restores it, even if
                // the loop throws.
                mf.Invoke(new MainForm.UpdateCursorDelegate(mf.UpdateCursor), Cursors.AppStarting);
                // A worked example with uniqueHits: entries A (tuple T1), B (T1) and C (T2), all
                // matching, give A and C. The same entries without uniqueHits give A, B and C.
                foreach (LogLine ll in data)
                {
                    // uniqueHits does not change during the loop, so the same branch runs for
                    // every entry of one scan.
                    if (uniqueHits)
                    {
                        // With uniqueHits, only the first entry of each UniqueTuple that passes
                        // the filter is kept, in list order. A later entry with the same tuple is
                        // skipped even if it differs in other fields.
                        if (!htUniqueHits.ContainsKey(ll.UniqueTuple))
                        {
                            // The tuple check comes before this test, so ipaddr is never read for
                            // an entry whose tuple is already kept, and a null ipaddr on such a
                            // repeat does not throw. StartsWith(string) with no comparison
                            // argument is case-sensitive and uses the current culture. It is a
                            // plain text prefix test, so the prefix "10.1" also keeps addresses
                            // that begin "10.12" or "10.100". An empty ip keeps every entry, and a
                            // null ip throws and ends in the catch.
                            if (ll.ipaddr.StartsWith(ip))
                            {
                                filteredLog.Add(ll);
                                // The tuple is recorded only after a match, so a non-matching
                                // entry never hides a later matching entry with the same tuple.
                                htUniqueHits.Add(ll.UniqueTuple,1);
                            }
                        }
                    }
                    else
                    {
                        // In this branch the dictionary stays empty and UniqueTuple is never read,
                        // so every matching entry is kept, repeats included. A null ipaddr throws
                        // here for any entry.
                        if (ll.ipaddr.StartsWith(ip))
                        {
                            filteredLog.Add(ll);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Only the stack trace is logged. The user sees the message text instead.
                GARVEDEX.Common.Debug.Error("Report Failed " + e.StackTrace);
                // The box text is the failure resource, a blank line, then the exception message.
                // Whatever filteredLog had collected is dropped, because result is still null.
                mf.Invoke(new MainForm.ShowMessageBoxDelegate(mf.ShowMessageBox), new Object[] { Properties.Resources.MainForm_FailedGeneratingReport + "\r\n\r\n" + e.Message, Properties.Resources.MainForm_FailedReportGeneration });
                return false;
            }
            finally
            {
                // Runs on the normal path and on both early returns.
                mf.Invoke(new MainForm.UpdateCursorDelegate(mf.UpdateCursor), Cursors.Default);
            }

            // An empty result is treated as a failure, so callers only ever receive a non-empty
            // list.
            if (filteredLog.Count == 0)
            {
                // This check runs after the finally, so the cursor is already back to Default when
                // the box appears. Invoke waits for ShowMessageBox to return before false is
                // returned.
                mf.Invoke(new MainForm.ShowMessageBoxDelegate(mf.ShowMessageBox), new object[] { Properties.Resources.MainForm_NoMatches, "http Logs Viewer" });
                return false;
            }

            // result is assigned only here, after at least one entry has been collected.
            result = filteredLog;
            return true;
        }

        /// <summary>
        /// Filters on an exact user name, ignoring case under the invariant culture.
        /// </summary>
        public static bool VisitByUser(MainForm mf, bool uniqueHits, String user, out List<LogLine> result)
        {
            result = null;
            // The flow is the same as VisitByIP; only the match test on User differs.
            List<LogLine> data = mf.getActiveLogLineList_Reports();
            if (data == null)
            {
                mf.Invoke(new MainForm.ShowMessageBoxDelegate(mf.ShowMessageBox), new object[] { Properties.Resources.MainForm_NoLog, "http Logs Viewer" });
                return false;
            }

            Dictionary<String, int> htUniqueHits = new Dictionary<string, int>();
            List<LogLine> filteredLog = new List<LogLine>();

            try
            {
                mf.Invoke(new MainForm.UpdateCursorDelegate(mf.UpdateCursor), Cursors.AppStarting);
                foreach (LogLine ll in data)
                {
                    if (uniqueHits)
                    {
                        // A null UniqueTuple would make ContainsKey throw ArgumentNullException,
                        // which the catch reports as a failed report. This holds in every
                        // uniqueHits branch of the class.
                        if (!htUniqueHits.ContainsKey(ll.UniqueTuple))
                        {
                            // Equals is called on ll.User, so an entry with a null User throws and
                            // aborts the whole report rather than being skipped.
                            if (ll.User.Equals(user, StringComparison.InvariantCultureIgnoreCase))
                            {
                                // Equals needs the whole string to match apart from case. For
                                // example, user "admin" keeps "Admin" and "ADMIN" but not "admin2"
                                // or " admin". A null user argument makes Equals return false for
                                // each entry, so the call ends with the no-matches message rather
                                // than a failure.
                                filteredLog.Add(ll);
                                htUniqueHits.Add(ll.UniqueTuple, 1);
                            }
                        }
                    }
                    else
                    {
                        // There is no tuple check in front of this test, so a null User throws on
                        // any entry, repeats included.
                        if (ll.User.Equals(user, StringComparison.InvariantCultureIgnoreCase))
                        {
                            filteredLog.Add(ll);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                GARVEDEX.Common.Debug.Error("Report Failed " + e.StackTrace);
                mf.Invoke(new MainForm.ShowMessageBoxDelegate(mf.ShowMessageBox), new Object[] { Properties.Resources.MainForm_FailedGeneratingReport + "\r\n\r\n" + e.Message, Properties.Resources.MainForm_FailedReportGeneration });
                return false;
            }
            finally
            {
                mf.Invoke(new MainForm.UpdateCursorDelegate(mf.UpdateCursor), Cursors.Default);
            }

            if (filteredLog.Count == 0)
            {
                mf.Invoke(new MainForm.ShowMessageBoxDelegate(mf.ShowMessageBox), new object[] { Properties.Resources.MainForm_NoMatches, "http Logs Viewer" });
                return false;
            }

            result = filteredLog;
            return true;
        }

        //=====================================================
        // Report Specific IP And Request
        //=====================================================
        public static bool VisitByIPAndRequest(MainForm mf, bool uniqueHits, String ip, String request, out List<LogLine> result)
        {
            result = null;
            // Both filters must hold here: an ipaddr prefix and a request substring.
            List<LogLine> data = mf.getActiveLogLineList_Reports();
            if (data == null)
            {
                mf.Invoke(new MainForm.ShowMessageBoxDelegate(mf.ShowMessageBox), new object[] { Properties.Resources.MainForm_NoLog, "http Logs Viewer" });
                return false;
            }

            Dictionary<String, int> htUniqueHits = new Dictionary<string, int>();
            List<LogLine> filteredLog = new List<LogLine>();

            try
            {
                mf.Invoke(new MainForm.UpdateCursorDelegate(mf.UpdateCursor), Cursors.AppStarting);
                foreach (LogLine ll in data)
                {
                    if (uniqueHits)
                    {
                        if (!htUniqueHits.ContainsKey(ll.UniqueTuple))
                        {
                            // If the address does not match, request is never read, so a null
                            // request on a non-matching address does not throw.
                            if (ll.ipaddr.StartsWith(ip))
                            {
                                // The ordinal, case-sensitive request check runs only when the
                                // address already matches. An empty request string matches every
                                // entry.
                                if (ll.request.IndexOf(request) >= 0)
                                {
                                    filteredLog.Add(ll);
                                    htUniqueHits.Add(ll.UniqueTuple, 1);
                                }
                            }
                        }
                    }
                    else
                    {
                        if (ll.ipaddr.StartsWith(ip))
                        {
                            // IndexOf(string) with no comparison argument runs a
                            // culture-sensitive, case-sensitive search. For example, ip "10.1"
                            // with request "/img" keeps an entry whose ipaddr begins "10.12" and
                            // whose request is "GET /img/a.png". It skips the same entry when the
                            // request is "GET /IMG/a.png".
                            if (ll.request.IndexOf(request) >= 0)
                                filteredLog.Add(ll);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                GARVEDEX.Common.Debug.Error("Report Failed " + e.StackTrace);
                mf.Invoke(new MainForm.ShowMessageBoxDelegate(mf.ShowMessageBox), new Object[] { Properties.Resources.MainForm_FailedGeneratingReport + "\r\n\r\n" + e.Message, Properties.Resources.MainForm_FailedReportGeneration });
                return false;
            }
            finally
            {
                mf.Invoke(new MainForm.UpdateCursorDelegate(mf.UpdateCursor), Cursors.Default);
            }

            // An empty data list skips the loop entirely and lands here, giving the no-matches
            // message rather than the failure one.
            if (filteredLog.Count == 0)
            {
                mf.Invoke(new MainForm.ShowMessageBoxDelegate(mf.ShowMessageBox), new object[] { Properties.Resources.MainForm_NoMatches, "http Logs Viewer" });
                return false;
            }

            result = filteredLog;
            return true;
        }

        //=====================================================
        // Report Specific Request
        //=====================================================
        public static bool VisitByRequest(MainForm mf, bool uniqueHits, String request, out List<LogLine> result) 
        {
            result = null;
            List<LogLine> data = mf.getActiveLogLineList_Reports();
            if (data == null)
            {
                mf.Invoke(new MainForm.ShowMessageBoxDelegate(mf.ShowMessageBox), new object[] { Properties.Resources.MainForm_NoLog, "http Logs Viewer" });
                return false;
            }

            // The only filter is the request substring, so an empty request string returns the
            // whole list, or with uniqueHits one entry per UniqueTuple.
            Dictionary<String, int> htUniqueHits = new Dictionary<string, int>();
            List<LogLine> filteredLog = new List<LogLine>();

            try
            {
                mf.Invoke(new MainForm.UpdateCursorDelegate(mf.UpdateCursor), Cursors.AppStarting);
                // Entries are tested in list order. A null request on any entry reached by the
                // test throws, and the catch turns that into the failure message.
                foreach (LogLine ll in data)
                {
                    if (uniqueHits)
                    {
                        if (!htUniqueHits.ContainsKey(ll.UniqueTuple))
                        {
                            // Tests the same condition as the >= 0 form used in the other methods.
                            if (ll.request.IndexOf(request)>-1)
                            {
                                filteredLog.Add(ll);
                                htUniqueHits.Add(ll.UniqueTuple, 1);
                            }
                        }
                    }
                    else
                    {
                        // The search is case-sensitive under the current culture. For example,
                        // request "login" keeps "POST /login" and "GET /user/login.php" but not
                        // "GET /Login".
                        if (ll.request.IndexOf(request)>-1)
                        {
                            filteredLog.Add(ll);
                        }
                    }
                }

            }
            catch (Exception e)
            {
                GARVEDEX.Common.Debug.Error("Report Failed " + e.StackTrace);
                mf.Invoke(new MainForm.ShowMessageBoxDelegate(mf.ShowMessageBox), new Object[] { Properties.Resources.MainForm_FailedGeneratingReport + "\r\n\r\n" + e.Message, Properties.Resources.MainForm_FailedReportGeneration });
                return false;
            }
            finally
            {
                mf.Invoke(new MainForm.UpdateCursorDelegate(mf.UpdateCursor), Cursors.Default);
            }
            if (filteredLog.Count == 0)
            {

                mf.Invoke(new MainForm.ShowMessageBoxDelegate(mf.ShowMessageBox), new object[] { Properties.Resources.MainForm_NoMatches, "http Logs Viewer" });
                return false;
            }

            // The returned list holds at least one entry, as in every method here.
            result = filteredLog;
            return true;
        }

        //=====================================================
        // Report Specific Request And User Agent
        //=====================================================
        public static bool VisitByRequestAndUA(MainForm mf, bool uniqueHits, String request, String ua, out List<LogLine> result)
        {
            result = null;
            List<LogLine> data = mf.getActiveLogLineList_Reports();
            if (data == null)
            {
                mf.Invoke(new MainForm.ShowMessageBoxDelegate(mf.ShowMessageBox), new object[] { Properties.Resources.MainForm_NoLog, "http Logs Viewer" });
                return false;
            }

            // Both the request and the user agent are substring tests, and both must hold.
            Dictionary<String, int> htUniqueHits = new Dictionary<string, int>();
            List<LogLine> filteredLog = new List<LogLine>();

            try
            {
                mf.Invoke(new MainForm.UpdateCursorDelegate(mf.UpdateCursor), Cursors.AppStarting);
                foreach (LogLine ll in data)
                {
                    if (uniqueHits)
                    {
                        // The request test comes first inside the condition, so ll.request is read
                        // without a null guard. The useragent null check then guards the IndexOf
                        // after it.
                        if (!htUniqueHits.ContainsKey(ll.UniqueTuple))
                        {
                            // Both conditions are checked before the tuple is recorded, so a
                            // failed match does not block a later entry with the same tuple. An
                            // entry with no user agent does not match.
                            if ((ll.request.IndexOf(request) > -1) && ll.useragent != null && (ll.useragent.IndexOf(ua)>-1))
                            {
                                filteredLog.Add(ll);
                                htUniqueHits.Add(ll.UniqueTuple, 1);
                            }
                        }
                    }
                    else
                    {
                        // The && operators evaluate left to right and stop at the first false. For
                        // example, request "/api" with ua "bot" keeps request "GET /api/x" with
                        // agent "somebot/1.0" but not with "SomeBot/1.0", because both searches
                        // are case-sensitive. ua is a substring here, unlike the prefix test in
                        // VisitByUserAgent.
                        if ((ll.request.IndexOf(request) > -1) && ll.useragent != null && (ll.useragent.IndexOf(ua) > -1))
                        {
                            filteredLog.Add(ll);
                        }
                    }
                }

            }
            catch (Exception e)
            {
                GARVEDEX.Common.Debug.Error("Report Failed " + e.StackTrace);
                mf.Invoke(new MainForm.ShowMessageBoxDelegate(mf.ShowMessageBox), new Object[] { Properties.Resources.MainForm_FailedGeneratingReport + "\r\n\r\n" + e.Message, Properties.Resources.MainForm_FailedReportGeneration });
                return false;
            }
            finally
            {
                mf.Invoke(new MainForm.UpdateCursorDelegate(mf.UpdateCursor), Cursors.Default);
            }
            // Entries with no user agent can never reach the result, so a log without agents
            // always ends here with the no-matches message.
            if (filteredLog.Count == 0)
            {

                mf.Invoke(new MainForm.ShowMessageBoxDelegate(mf.ShowMessageBox), new object[] { Properties.Resources.MainForm_NoMatches, "http Logs Viewer" });
                return false;
            }

            result = filteredLog;
            return true;
        }


        //=====================================================
        // Report Specific Referrer
        //=====================================================
        public static bool VisitByReferer(MainForm mf, bool uniqueHits, String referer, out List<LogLine> result) 
        {
            result = null;
            List<LogLine> data = mf.getActiveLogLineList_Reports();
            if (data == null) 
            {
                mf.Invoke(new MainForm.ShowMessageBoxDelegate(mf.ShowMessageBox), new object[] { Properties.Resources.MainForm_NoLog, "http Logs Viewer" });
                return false;
            }

            // The referrer test is a prefix test that ignores case under the invariant culture.
            Dictionary<String, int> htUniqueHits = new Dictionary<string, int>();
            List<LogLine> filteredLog = new List<LogLine>();

            try
            {
                mf.Invoke(new MainForm.UpdateCursorDelegate(mf.UpdateCursor), Cursors.AppStarting);
                foreach (LogLine ll in data)
                {
                    if (uniqueHits)
                    {
                        if (!htUniqueHits.ContainsKey(ll.UniqueTuple))
                        {
                            // A null referrer is skipped rather than throwing, so entries with no
                            // referrer never match.
                            if (ll.referrer != null && ll.referrer.StartsWith(referer, StringComparison.InvariantCultureIgnoreCase))
                            {
                                // For example, referer "abc" keeps "ABCdef" and "abc" but not
                                // "xabc". An empty referer keeps every entry that has a referrer.
                                // A null referer argument makes StartsWith throw
                                // ArgumentNullException, which ends in the failure message.
                                filteredLog.Add(ll);
                                htUniqueHits.Add(ll.UniqueTuple, 1);
                            }
                        }
                    }
                    else
                    {
                        // This is the same test without deduplication, and entries with a null
                        // referrer are skipped here as well.
                        if (ll.referrer != null && ll.referrer.StartsWith(referer, StringComparison.InvariantCultureIgnoreCase))
                        {
                            filteredLog.Add(ll);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                GARVEDEX.Common.Debug.Error("Report Failed " + e.StackTrace);
                mf.Invoke(new MainForm.ShowMessageBoxDelegate(mf.ShowMessageBox), new Object[] { Properties.Resources.MainForm_FailedGeneratingReport + "\r\n\r\n" + e.Message, Properties.Resources.MainForm_FailedReportGeneration });
                return false;
            }
            finally
            {
                mf.Invoke(new MainForm.UpdateCursorDelegate(mf.UpdateCursor), Cursors.Default);
            }

            if (filteredLog.Count == 0)
            {
                mf.Invoke(new MainForm.ShowMessageBoxDelegate(mf.ShowMessageBox), new object[] { Properties.Resources.MainForm_NoMatches, "http Logs Viewer" });
                return false;
            }

            result = filteredLog;
            return true;
        }

        //=====================================================
        // Report Specific Country
        //=====================================================
        public static bool VisitByCountry(MainForm mf, bool uniqueHits, String country, out List<LogLine> result)
        {
            result = null;
            // Unlike the other methods, the dictionary and list are created before the log is
            // checked, and the log check itself sits inside the try.
            Dictionary<String, int> htUniqueHits = new Dictionary<string, int>();
            List<LogLine> filteredLog = new List<LogLine>();

            try
            {
                // The cursor goes busy before the log is fetched, so in this method a missing log
                // is reported while the busy cursor is still set.
                mf.Invoke(new MainForm.UpdateCursorDelegate(mf.UpdateCursor), Cursors.AppStarting);

                List<LogLine> data = mf.getActiveLogLineList_Reports();
                if (data == null)
                {
                    mf.Invoke(new MainForm.ShowMessageBoxDelegate(mf.ShowMessageBox), new object[] { Properties.Resources.MainForm_NoLog, "http Logs Viewer" });
                    // This return is inside the try, so the finally still restores the cursor, and
                    // result stays null.
                    return false;
                }

                foreach (LogLine ll in data)
                {
                    if (uniqueHits)
                    {
                        if (!htUniqueHits.ContainsKey(ll.UniqueTuple))
                        {
                            // Prefix match, so a short input such as "Un" matches every country
                            // name that begins with it. A null Country throws and fails the
                            // report.
                            if (ll.Country.StartsWith(country, StringComparison.InvariantCultureIgnoreCase))
                            {
                                filteredLog.Add(ll);
                                htUniqueHits.Add(ll.UniqueTuple, 1);
                            }
                        }
                    }
                    else
                    {
                        // There is no tuple check in front of this test, so a null Country throws
                        // on any entry. An empty country keeps every entry whose Country is not
                        // null.
                        if (ll.Country.StartsWith(country, StringComparison.InvariantCultureIgnoreCase))
                        {
                            filteredLog.Add(ll);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                GARVEDEX.Common.Debug.Error("Report Failed " + e.StackTrace);
                mf.Invoke(new MainForm.ShowMessageBoxDelegate(mf.ShowMessageBox), new Object[] { Properties.Resources.MainForm_FailedGeneratingReport + "\r\n\r\n" + e.Message, Properties.Resources.MainForm_FailedReportGeneration });
                return false;
            }
            finally
            {
                mf.Invoke(new MainForm.UpdateCursorDelegate(mf.UpdateCursor), Cursors.Default);
            }

            if (filteredLog.Count == 0)
            {
                mf.Invoke(new MainForm.ShowMessageBoxDelegate(mf.ShowMessageBox), new object[] { Properties.Resources.MainForm_NoMatches, "http Logs Viewer" });
                return false;
            }

            result = filteredLog;
            return true;
        }

        //=====================================================
        // Report Specific Country And Request
        //=====================================================
        public static bool VisitByCountryAndRequest(MainForm mf, bool uniqueHits, String country, String request, out List<LogLine> result)
        {
            result = null;
            // Combines the country prefix test, which ignores case, with a case-sensitive request
            // substring test, and both must hold.
            List<LogLine> data = mf.getActiveLogLineList_Reports();
            if (data == null)
            {
                mf.Invoke(new MainForm.ShowMessageBoxDelegate(mf.ShowMessageBox), new object[] { Properties.Resources.MainForm_NoLog, "http Logs Viewer" });
                return false;
            }

            Dictionary<String, int> htUniqueHits = new Dictionary<string, int>();
            List<LogLine> filteredLog = new List<LogLine>();

            try
            {
                mf.Invoke(new MainForm.UpdateCursorDelegate(mf.UpdateCursor), Cursors.AppStarting);
                foreach (LogLine ll in data)
                {
                    if (uniqueHits)
                    {
                        if (!htUniqueHits.ContainsKey(ll.UniqueTuple))
                        {
                            // Country is tested first, so request is read only for entries whose
                            // country matched. For example, country "fr" with request "/shop"
                            // keeps Country "France" with "GET /shop/cart", but not the same entry
                            // with "GET /Shop/cart".
                            if (ll.Country.StartsWith(country, StringComparison.InvariantCultureIgnoreCase))
                            {
                                if (ll.request.IndexOf(request) >= 0)
                                {
                                    filteredLog.Add(ll);
                                    htUniqueHits.Add(ll.UniqueTuple, 1);
                                }
                            }
                        }
                    }
                    else
                    {
                        if (ll.Country.StartsWith(country, StringComparison.InvariantCultureIgnoreCase))
                        {
                            // Without uniqueHits, an entry that the dedupe branch would skip as a
                            // repeat is kept, and a null Country still throws.
                            if (ll.request.IndexOf(request) >= 0)
                                filteredLog.Add(ll);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                GARVEDEX.Common.Debug.Error("Report Failed " + e.StackTrace);
                mf.Invoke(new MainForm.ShowMessageBoxDelegate(mf.ShowMessageBox), new Object[] { Properties.Resources.MainForm_FailedGeneratingReport + "\r\n\r\n" + e.Message, Properties.Resources.MainForm_FailedReportGeneration });
                return false;
            }
            finally
            {
                mf.Invoke(new MainForm.UpdateCursorDelegate(mf.UpdateCursor), Cursors.Default);
            }

            if (filteredLog.Count == 0)
            {
                mf.Invoke(new MainForm.ShowMessageBoxDelegate(mf.ShowMessageBox), new object[] { Properties.Resources.MainForm_NoMatches, "http Logs Viewer" });
                return false;
            }

            result = filteredLog;
            return true;
        }

        //=====================================================
        // Report Specific User Agent
        //=====================================================
        public static bool VisitByUserAgent(MainForm mf, bool uniqueHits, String UA, out List<LogLine> result)
        {
            result = null;

            // Unlike VisitByRequestAndUA, the user agent is tested here as a prefix, not as a
            // substring.
            List<LogLine> data = mf.getActiveLogLineList_Reports();
            if (data == null)
            {
                mf.Invoke(new MainForm.ShowMessageBoxDelegate(mf.ShowMessageBox), new object[] { Properties.Resources.MainForm_NoLog, "http Logs Viewer" });
                return false;
            }

            Dictionary<String, int> htUniqueHits = new Dictionary<string, int>();
            List<LogLine> filteredLog = new List<LogLine>();

            try
            {
                mf.Invoke(new MainForm.UpdateCursorDelegate(mf.UpdateCursor), Cursors.AppStarting);
                foreach (LogLine ll in data)
                {
                    if (uniqueHits)
                    {
                        if (!htUniqueHits.ContainsKey(ll.UniqueTuple))
                        {
                            // StartsWith(string) with no comparison argument is case-sensitive
                            // under the current culture. For example, UA "Bot" keeps "Bot/2.1 (x)"
                            // but not "bot/2.1" or "SomeBot/1.0". Entries without a user agent
                            // never match, and an empty UA keeps every entry that has one.
                            if (ll.useragent != null && ll.useragent.StartsWith(UA))
                            {
                                filteredLog.Add(ll);
                                htUniqueHits.Add(ll.UniqueTuple, 1);
                            }
                        }
                    }
                    else
                    {
                        // This path keeps each matching entry, repeats included, and null agents
                        // are skipped as above.
                        if (ll.useragent != null && ll.useragent.StartsWith(UA))
                        {
                            filteredLog.Add(ll);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                GARVEDEX.Common.Debug.Error("Report Failed " + e.StackTrace);
                mf.Invoke(new MainForm.ShowMessageBoxDelegate(mf.ShowMessageBox), new Object[] { Properties.Resources.MainForm_FailedGeneratingReport + "\r\n\r\n" + e.Message, Properties.Resources.MainForm_FailedReportGeneration });
                return false;
            }
            finally
            {
                mf.Invoke(new MainForm.UpdateCursorDelegate(mf.UpdateCursor), Cursors.Default);
            }

            // An empty result, including a log where no entry has a user agent, leads to the
            // no-matches message.
            if (filteredLog.Count == 0)
            {
                mf.Invoke(new MainForm.ShowMessageBoxDelegate(mf.ShowMessageBox), new object[] { Properties.Resources.MainForm_NoMatches, "http Logs Viewer" });
                return false;
            }

            // This is the only path that sets result, and the list it returns holds at least one
            // entry.
            result = filteredLog;
            return true;
        }
    }
}
