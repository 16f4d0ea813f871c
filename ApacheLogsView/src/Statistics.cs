using System;
using System.Collections.Generic;
using GARVEDEX.Parser;
using System.Linq;

namespace ApacheLogsView
{
    using GARVEDEX.Common;

    /// <summary>
    /// Every statistic reads the same source through GetNext, one line at a time. The source is
    /// either a DummyListView or a plain list, fixed by the constructor used. No method rewinds the
    /// source itself, so Reset must be called before each statistic after the first. Without it,
    /// the next method sees no lines and returns an empty result.
    /// </summary>
    class Statistics
    {

        /// <summary>
        /// Default cap for top results. It is copied into topNumb when an instance is built, so
        /// changing it later affects only instances created afterwards.
        /// </summary>
        internal static int topNumber = 10;


        DummyListView lv = null;
        /// <summary>
        /// Exactly one of lv and lllist is set by the constructor used. GetNext reads lv whenever
        /// it is non-null.
        /// </summary>
        List<LogLine> lllist = null;
        int topNumb = topNumber;



        public Statistics(DummyListView lvwork)
        {
            lv = lvwork;
            topNumb = topNumber;

        }

        /// <summary>
        /// lllistwork must not be null, because GetNext calls GetEnumerator on it at the first
        /// read.
        /// </summary>
        public Statistics(List<LogLine> lllistwork)
        {
            lllist = lllistwork;
            topNumb = topNumber;

        }

        /// <summary>
        /// topN caps the methods that apply a top limit. Because the cap is tested only after an
        /// Add, a value of 0 or less still lets one entry through.
        /// </summary>
        public Statistics(DummyListView lvwork, int topN)
        {
            lv = lvwork;
            topNumb = topN;

        }

        public Statistics(List<LogLine> lllistwork, int topN)
        {
            lllist = lllistwork;
            topNumb = topN;

        }

        /// <summary>
        /// List&lt;T&gt;.Enumerator is a struct. Keeping it in a field lets each MoveNext advance
        /// the stored copy between calls. nullEnum records whether the enumerator must be rebuilt
        /// before the next read.
        /// </summary>
        List<LogLine>.Enumerator llEnum;
        bool nullEnum = true;

        /// <summary>
        /// Only marks the enumerator for rebuilding. The next GetNext builds a fresh one and starts
        /// again from the first line.
        /// </summary>
        public void Reset()
        {
            nullEnum = true;
        }

        /// <summary>
        /// Returns the next line, or null once the source is used up. After the first null it keeps
        /// returning null until Reset is called. Adding to or removing from the underlying list
        /// during a pass makes MoveNext throw InvalidOperationException, as List&lt;T&gt;
        /// enumerators do.
        /// </summary>
        private LogLine GetNext()
        {
            if (lv != null)
            {
                if (nullEnum)
                {
                    // ListMode is read only when the enumerator is built. Switching between
                    // filtered and all items in the middle of a pass takes effect only after the
                    // next Reset.
                    if (lv.ListMode == DummyListViewMode.Filter)
                    {
                        llEnum = lv.FilterItems.GetEnumerator();
                    }
                    else
                    {
                        llEnum = lv.AllItems.GetEnumerator();
                    }
                    nullEnum = false;

                }
                if (!llEnum.MoveNext()) return null;
                return llEnum.Current;
            }
            else
            {
                if (nullEnum)
                {
                    llEnum = lllist.GetEnumerator();
                    nullEnum = false;

                }
                if (!llEnum.MoveNext()) return null;
                return llEnum.Current;
            }
        }


        /// <summary>
        /// Get top IP addresses
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, int> GetTopIP()
        {
            // Counts every line per IP address, with no date filter, then keeps the topNumb
            // highest counts.
            Dictionary<string, int> hitCount = new Dictionary<string, int>();

            LogLine line = null;

            while ((line = GetNext()) != null)
            {
                if (hitCount.ContainsKey(line.IPAddress))
                {
                    hitCount[line.IPAddress]++;
                }
                else
                {
                    hitCount.Add(line.IPAddress, 1);
                }
            }

            List<KeyValuePair<string, int>> topHitCounts = new List<KeyValuePair<string, int>>();
            topHitCounts.AddRange(hitCount);

            // Sorts descending by count. Negating the result is safe because Comparer<int>.Default
            // returns only -1, 0 or 1. List.Sort is unstable, so entries with equal counts come
            // out in no set order, and under a cap the entry kept at the boundary can vary.
            topHitCounts.Sort(delegate (KeyValuePair<string, int> kvp1, KeyValuePair<string, int> kvp2)
            {
                return Comparer<int>.Default.Compare(kvp1.Value, kvp2.Value) * -1;
            });

            // The sorted order survives only as the insertion order of this dictionary. Callers
            // reading the result in order rely on Dictionary enumerating in insertion order when
            // no key has been removed.
            Dictionary<string, int> returnDictionary = new Dictionary<string, int>();

            for (int j = 0; j < topHitCounts.Count; j++)
            {
                returnDictionary.Add(topHitCounts[j].Key, topHitCounts[j].Value);
                // The cap is tested after each Add. With topNumb 3 and 10 addresses, 3 entries are
                // returned; with topNumb 0, one entry is still returned.
                if (returnDictionary.Count >= topNumb) break;
            }

            return returnDictionary;
        }


        /// <summary>
        /// Get IP addresses that cause errors
        /// </summary>
        /// <param name="onlytop"></param>
        /// <returns></returns>
        public Dictionary<string, int> GetErrorIP(bool onlytop)
        {
            // Any code of 400 or above counts here, so 5xx responses are included, unlike in
            // GetTopErrorRequest.
            Dictionary<string, int> hitCount = new Dictionary<string, int>();

            LogLine line = null;

            while ((line = GetNext()) != null)
            {
                if (line.code >= 400)
                    if (hitCount.ContainsKey(line.IPAddress))
                    {
                        hitCount[line.IPAddress]++;
                    }
                    else
                    {
                        hitCount.Add(line.IPAddress, 1);
                    }
            }

            List<KeyValuePair<string, int>> topHitCounts = new List<KeyValuePair<string, int>>();
            topHitCounts.AddRange(hitCount);

            topHitCounts.Sort(delegate (KeyValuePair<string, int> kvp1, KeyValuePair<string, int> kvp2)
            {
                return Comparer<int>.Default.Compare(kvp1.Value, kvp2.Value) * -1;
            });

            Dictionary<string, int> returnDictionary = new Dictionary<string, int>();

            for (int j = 0; j < topHitCounts.Count; j++)
            {
                // Only addresses with more than 10 error lines are kept, so an address with
                // exactly 10 is dropped. The list is sorted descending, so once a count falls to
                // 10 or below, no later entry qualifies.
                if (topHitCounts[j].Value > 10) returnDictionary.Add(topHitCounts[j].Key, topHitCounts[j].Value);
                // With onlytop false, every address above the threshold is returned, without the
                // topNumb cap.
                if ((onlytop) && (returnDictionary.Count >= topNumb)) break;
            }

            return returnDictionary;
        }


        /// <summary>
        /// Get top requests
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, int> GetTopRequest()
        {
            Dictionary<string, int> hitCount = new Dictionary<string, int>();

            LogLine line = null;

            while ((line = GetNext()) != null)
            {
                if (hitCount.ContainsKey(line.Request))
                {
                    hitCount[line.Request]++;
                }
                else
                {
                    hitCount.Add(line.Request, 1);
                }
            }

            List<KeyValuePair<string, int>> topHitCounts = new List<KeyValuePair<string, int>>();
            topHitCounts.AddRange(hitCount);

            topHitCounts.Sort(delegate (KeyValuePair<string, int> kvp1, KeyValuePair<string, int> kvp2)
            {
                return Comparer<int>.Default.Compare(kvp1.Value, kvp2.Value) * -1;
            });

            Dictionary<string, int> returnDictionary = new Dictionary<string, int>();

            for (int j = 0; j < topHitCounts.Count; j++)
            {
                returnDictionary.Add(topHitCounts[j].Key, topHitCounts[j].Value);
                if (returnDictionary.Count >= topNumb) break;
            }

            return returnDictionary;
        }

        /// <summary>
        /// Get top requests that cause errors
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, int> GetTopErrorRequest()
        {
            Dictionary<string, int> hitCount = new Dictionary<string, int>();

            LogLine line = null;

            while ((line = GetNext()) != null)
            {
                // Only codes 400 to 499 are counted. 5xx and all other codes are ignored.
                if ((line.code >= 400) && (line.code <= 499))
                {
                    if (hitCount.ContainsKey(line.Request))
                    {
                        hitCount[line.Request]++;
                    }
                    else
                    {
                        hitCount.Add(line.Request, 1);
                    }
                }
            }

            List<KeyValuePair<string, int>> topHitCounts = new List<KeyValuePair<string, int>>();
            topHitCounts.AddRange(hitCount);

            topHitCounts.Sort(delegate (KeyValuePair<string, int> kvp1, KeyValuePair<string, int> kvp2)
            {
                return Comparer<int>.Default.Compare(kvp1.Value, kvp2.Value) * -1;
            });

            Dictionary<string, int> returnDictionary = new Dictionary<string, int>();

            for (int j = 0; j < topHitCounts.Count; j++)
            {
                returnDictionary.Add(topHitCounts[j].Key, topHitCounts[j].Value);
                if (returnDictionary.Count >= topNumb) break;
            }

            return returnDictionary;
        }

        /// <summary>
        /// Get top countries
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, int> GetTopCountry()
        {
            Dictionary<string, int> hitCount = new Dictionary<string, int>();

            LogLine line = null;

            while ((line = GetNext()) != null)
            {
                if (hitCount.ContainsKey(line.Country))
                {
                    hitCount[line.Country]++;
                }
                else
                {
                    hitCount.Add(line.Country, 1);
                }
            }

            List<KeyValuePair<string, int>> topHitCounts = new List<KeyValuePair<string, int>>();
            topHitCounts.AddRange(hitCount);

            topHitCounts.Sort(delegate (KeyValuePair<string, int> kvp1, KeyValuePair<string, int> kvp2)
            {
                return Comparer<int>.Default.Compare(kvp1.Value, kvp2.Value) * -1;
            });

            Dictionary<string, int> returnDictionary = new Dictionary<string, int>();

            for (int j = 0; j < topHitCounts.Count; j++)
            {
                // "N/A" is counted in the tally but skipped here. The cap test sits inside this
                // branch, so "N/A" does not use up one of the topNumb slots. With topNumb 10 and
                // "N/A" ranked second, ranks 1 and 3 to 11 are returned.
                if (topHitCounts[j].Key != "N/A")
                {
                    returnDictionary.Add(topHitCounts[j].Key, topHitCounts[j].Value);
                    if (returnDictionary.Count >= topNumb) break;
                }
            }

            return returnDictionary;
        }
        /// <summary>
        /// Get hits
        /// </summary>
        /// <param name="dtstart"></param>
        /// <param name="dtEnd"></param>
        /// <returns></returns>
        public Dictionary<DateTime, int> GetHits(DateTime dtstart, DateTime dtEnd)
        {
            Dictionary<DateTime, int> hitCount = new Dictionary<DateTime, int>();

            LogLine line = null;


            while ((line = GetNext()) != null)
            {
                // Both bounds are inclusive and are compared with the full timestamp. An end value
                // at midnight therefore excludes the rest of that day, such as an entry at 09:15
                // on the end date.
                if (line.DateT >= dtstart)
                {
                    if (line.DateT <= dtEnd)
                    {
                        // The time is stripped so that all lines of one day share a key. Days with
                        // no lines in range get no entry at all.
                        DateTime dt = new DateTime(line.DateT.Year, line.DateT.Month, line.DateT.Day, 0, 0, 0);
                        if (!hitCount.ContainsKey(dt))
                            hitCount.Add(dt, 1);
                        else
                            hitCount[dt]++;
                    }
                }
            }


            return hitCount;

        }

        /// <summary>
        /// Get the distinct IP addresses
        /// </summary>
        /// <param name="dtstart"></param>
        /// <param name="dtEnd"></param>
        /// <returns></returns>
        public List<string> GetDistinctIPAddresses(DateTime dtstart, DateTime dtEnd)
        {
            // The counts serve only to collect distinct keys and are then discarded. The returned
            // list is not sorted.
            Dictionary<string, int> hitCount = new Dictionary<string, int>();

            LogLine line = null;


            while ((line = GetNext()) != null)
            {
                if (line.DateT >= dtstart)
                {
                    if (line.DateT <= dtEnd)
                    {
                        if (!hitCount.ContainsKey(line.IPAddress))
                            hitCount.Add(line.IPAddress, 1);
                        else
                            hitCount[line.IPAddress]++;
                    }
                }
            }

            return new List<string>(hitCount.Keys);
        }

        /// <summary>
        /// Get the distinct Requests
        /// </summary>
        /// <param name="dtstart"></param>
        /// <param name="dtEnd"></param>
        /// <returns></returns>
        public List<string> GetDistinctRequest(DateTime dtstart, DateTime dtEnd)
        {
            Dictionary<string, int> hitCount = new Dictionary<string, int>();

            LogLine line = null;


            while ((line = GetNext()) != null)
            {
                if (line.DateT >= dtstart)
                {
                    if (line.DateT <= dtEnd)
                    {
                        if (!hitCount.ContainsKey(line.Request))
                            hitCount.Add(line.Request, 1);
                        else
                            hitCount[line.Request]++;
                    }
                }
            }
            return new List<string>(hitCount.Keys);

        }

        /// <summary>
        /// Get the distinct Referrers
        /// </summary>
        /// <param name="dtstart"></param>
        /// <param name="dtEnd"></param>
        /// <returns></returns>
        public List<string> GetDistinctReferrer(DateTime dtstart, DateTime dtEnd)
        {
            Dictionary<string, int> hitCount = new Dictionary<string, int>();

            LogLine line = null;


            while ((line = GetNext()) != null)
            {
                if (line.DateT >= dtstart)
                {
                    if (line.DateT <= dtEnd)
                    {
                        if (!hitCount.ContainsKey(line.Referrer))
                            hitCount.Add(line.Referrer, 1);
                        else
                            hitCount[line.Referrer]++;
                    }
                }
            }
            return new List<string>(hitCount.Keys);

        }

        /// <summary>
        /// Get the distinct UserAgent
        /// </summary>
        /// <param name="dtstart"></param>
        /// <param name="dtEnd"></param>
        /// <returns></returns>
        public List<string> GetDistinctUserAgent(DateTime dtstart, DateTime dtEnd)
        {
            Dictionary<string, int> hitCount = new Dictionary<string, int>();

            LogLine line = null;


            while ((line = GetNext()) != null)
            {
                if (line.DateT >= dtstart)
                {
                    if (line.DateT <= dtEnd)
                    {
                        // "-" marks a missing user agent and is left out of the distinct set.
                        if (line.UserAgent != "-")
                            if (!hitCount.ContainsKey(line.UserAgent))
                                hitCount.Add(line.UserAgent, 1);
                            else
                                hitCount[line.UserAgent]++;
                    }
                }
            }
            return new List<string>(hitCount.Keys);

        }

        /// <summary>
        /// Get the distinct Users
        /// </summary>
        /// <param name="dtstart"></param>
        /// <param name="dtEnd"></param>
        /// <returns></returns>
        public List<string> GetDistinctUsers(DateTime dtstart, DateTime dtEnd)
        {
            Dictionary<string, int> hitCount = new Dictionary<string, int>();

            LogLine line = null;


            while ((line = GetNext()) != null)
            {
                if (line.DateT >= dtstart)
                {
                    if (line.DateT <= dtEnd)
                    {
                        // "-" marks a missing user and is left out of the distinct set.
                        if (line.User != "-")
                            if (!hitCount.ContainsKey(line.User))
                                hitCount.Add(line.User, 1);
                            else
                                hitCount[line.User]++;
                    }
                }
            }
            return new List<string>(hitCount.Keys);

        }

        /// <summary>
        /// Get the distinct Countries
        /// </summary>
        /// <param name="dtstart"></param>
        /// <param name="dtEnd"></param>
        /// <returns></returns>
        public List<string> GetDistinctCountry(DateTime dtstart, DateTime dtEnd)
        {
            Dictionary<string, int> hitCount = new Dictionary<string, int>();

            LogLine line = null;


            while ((line = GetNext()) != null)
            {
                if (line.DateT >= dtstart)
                {
                    if (line.DateT <= dtEnd)
                    {
                        // "N/A" is left out of the distinct set.
                        if (line.Country != "N/A")
                            if (!hitCount.ContainsKey(line.Country))
                                hitCount.Add(line.Country, 1);
                            else
                                hitCount[line.Country]++;
                    }
                }
            }
            return new List<string>(hitCount.Keys);

        }



        /// <summary>
        /// Get status codes
        /// </summary>
        /// <param name="dtstart"></param>
        /// <param name="dtend"></param>
        /// <returns></returns>
        public Dictionary<DateTime, Dictionary<string, int>> GetStatusCodes(DateTime dtstart, DateTime dtend)
        {
            Dictionary<DateTime, Dictionary<string, int>> resp = new Dictionary<DateTime, Dictionary<string, int>>();

            LogLine line = null;

            while ((line = GetNext()) != null)
            {
                if (line.DateT >= dtstart)
                {
                    if (line.DateT <= dtend)
                    {
                        DateTime dt = new DateTime(line.DateT.Year, line.DateT.Month, line.DateT.Day, 0, 0, 0);
                        // Integer division maps a code to its class: 404 gives 4 and 200 gives 2.
                        // Codes of 600 or more, and negative codes, become class 0 and are counted
                        // under "0xx".
                        int code = line.Code / 100;
                        if (code > 5) code = 0;
                        if (code < 0) code = 0;

                        if (!resp.ContainsKey(dt))
                        {
                            // A new day starts with the five classes at zero, so each day has
                            // those keys even when they go unused. "0xx" is added only on days
                            // that actually have such a code.
                            resp.Add(dt, new Dictionary<string, int>());
                            resp[dt]["1xx"] = 0;
                            resp[dt]["2xx"] = 0;
                            resp[dt]["3xx"] = 0;
                            resp[dt]["4xx"] = 0;
                            resp[dt]["5xx"] = 0;
                            // Only "0xx" can be missing at this point. For classes 1 to 5 the key
                            // already exists, and the next line sets it to 1 for the day's first
                            // line.
                            if (!resp[dt].ContainsKey(code.ToString() + "xx")) resp[dt].Add(code.ToString() + "xx", 0);
                            resp[dt][code.ToString() + "xx"] = 1;
                        }
                        else
                        {
                            if (!resp[dt].ContainsKey(code.ToString() + "xx")) resp[dt].Add(code.ToString() + "xx", 0);
                            resp[dt][code.ToString() + "xx"]++;
                        }
                    }
                }
            }
            return resp;
        }

        /// <summary>
        /// Get status codes
        /// </summary>
        /// <param name="dtstart"></param>
        /// <param name="dtend"></param>
        /// <returns></returns>
        public Dictionary<DateTime, Dictionary<string, int>> GetStatusCodesDetailed(DateTime dtstart, DateTime dtend)
        {
            Dictionary<DateTime, Dictionary<string, int>> resp = new Dictionary<DateTime, Dictionary<string, int>>();

            LogLine line = null;

            while ((line = GetNext()) != null)
            {
                if (line.DateT >= dtstart)
                {
                    if (line.DateT <= dtend)
                    {
                        DateTime dt = new DateTime(line.DateT.Year, line.DateT.Month, line.DateT.Day, 0, 0, 0);
                        // Keeps the exact code rather than its class. Codes above 600 are counted
                        // under "0", while 600 itself keeps its own key.
                        int code = line.Code;

                        if (code > 600) code = 0;
                        string codes = code.ToString();

                        if (!resp.ContainsKey(dt))
                        {
                            // Rule kept by this method: every day's dictionary holds the same set
                            // of code keys. A new day is seeded at zero with the keys of the first
                            // day enumerated, and the break stops the copy after that one day.
                            resp.Add(dt, new Dictionary<string, int>());
                            //initialise
                            foreach (DateTime key in resp.Keys)
                            {
                                foreach (string code2 in resp[key].Keys)
                                {
                                    if (!resp[dt].ContainsKey(code2)) resp[dt].Add(code2, 0);
                                }
                                break;
                            }
                        }

                        if (!resp[dt].ContainsKey(codes))
                        {
                            resp[dt].Add(codes, 1);
                            // A code seen for the first time is added at zero to every other day,
                            // so all days keep the same keys; the current day has just received 1.
                            // For example, if day A holds "200" and "404" and day B's first line
                            // is 301, then B gets 200:0, 404:0 and 301:1, and A gets 301:0.
                            foreach (DateTime key in resp.Keys)
                            {
                                if (!resp[key].ContainsKey(codes)) resp[key].Add(codes, 0);
                            }
                        }
                        else
                        {
                            resp[dt][codes]++;
                        }
                    }
                }
            }
            return resp;
        }

        /// <summary>
        /// Get IP Types
        /// </summary>
        /// <param name="dtstart"></param>
        /// <param name="dtend"></param>
        /// <returns></returns>
        public Dictionary<DateTime, Dictionary<string, int>> GetIPTypes(DateTime dtstart, DateTime dtend)
        {
            Dictionary<DateTime, Dictionary<string, int>> resp = new Dictionary<DateTime, Dictionary<string, int>>();

            LogLine line = null;

            while ((line = GetNext()) != null)
            {
                if (line.DateT >= dtstart)
                {
                    if (line.DateT <= dtend)
                    {
                        //Get date to neutralise time
                        DateTime dt = new DateTime(line.DateT.Year, line.DateT.Month, line.DateT.Day, 0, 0, 0);
                        string codes = null;
                        if (line.ipaddr.IndexOf('.') < 0)
                        {
                            codes = "IPv6";
                        }
                        else
                        {
                            codes = "IPv4";
                        }

                        if (!resp.ContainsKey(dt))
                        {
                            resp.Add(dt, new Dictionary<string, int>());
                            // Both keys are preset so that the increment in the else branch always
                            // finds its key.
                            resp[dt]["IPv4"] = 0;
                            resp[dt]["IPv6"] = 0;
                            resp[dt][codes] = 1;
                        }
                        else
                        {
                            resp[dt][codes]++;
                        }
                    }
                }
            }
            return resp;
        }

        /// <summary>
        /// Get page type counts
        /// </summary>
        /// <param name="dtstart"></param>
        /// <param name="dtend"></param>
        /// <returns></returns>
        public Dictionary<DateTime, Dictionary<string, int>> GetPageTypeCounts(DateTime dtstart, DateTime dtend)
        {
            Dictionary<DateTime, Dictionary<string, int>> resp = new Dictionary<DateTime, Dictionary<string, int>>();

            LogLine line = null;

            while ((line = GetNext()) != null)
            {
                if (line.DateT >= dtstart)
                {
                    if (line.DateT <= dtend)
                    {
                        //Get date to neutralise time
                        DateTime dt = new DateTime(line.DateT.Year, line.DateT.Month, line.DateT.Day, 0, 0, 0);

                        //only interested in GET
                        if (line.request.StartsWith("GET"))
                        {


                            // The day is registered before the request is parsed. A day whose GET
                            // lines all fail to parse therefore still appears, with every type at
                            // zero.
                            if (!resp.ContainsKey(dt))
                            {
                                resp.Add(dt, new Dictionary<string, int>());
                                resp[dt].Add("ROOT", 0);
                                resp[dt].Add("PHP", 0);
                                resp[dt].Add("ASPX", 0);
                                resp[dt].Add("ASP", 0);
                                resp[dt].Add("HTML", 0);
                                resp[dt].Add("JS", 0);
                                resp[dt].Add("PDF", 0);
                                resp[dt].Add("JPG", 0);
                                resp[dt].Add("PNG", 0);
                                resp[dt].Add("GIF", 0);
                                resp[dt].Add("CSS", 0);
                                resp[dt].Add("SWF", 0);
                                resp[dt].Add("MP3", 0);
                                resp[dt].Add("ZIP", 0);
                                resp[dt].Add("RAR", 0);
                                resp[dt].Add("TXT", 0);
                                resp[dt].Add("OTHER", 0);

                            }

                            // Any exception while parsing drops this line silently. The day's
                            // entry, already created above, is kept.
                            try
                            {
                                // Guards Substring(4), which skips "GET " and would throw for a
                                // bare "GET". A continue inside the try moves on to the next line.
                                if (line.request.Length < 4) continue;
                                string request = line.request.Substring(4);
                                // Worked example: "GET /a/b.php?x=1 HTTP/1.1" becomes
                                // "/a/b.php?x=1 HTTP/1.1" after Substring(4). "HTTP" is found at
                                // 13, and Substring(0, 12) keeps "/a/b.php?x=1". The slash is at
                                // 0, and the '?' at 8 leaves "/a/b.php", which counts as PHP.
                                int i = request.IndexOf("HTTP");
                                // Using i - 1 also drops the space in front of "HTTP". When i is 0
                                // or -1 the text is left as it is.
                                if (i > 0) request = request.Substring(0, i - 1);

                                // request1 starts at the first slash. A target with no slash at
                                // all is not counted under any type.
                                int j = request.IndexOf("/");
                                if (j < 0) continue;
                                string request1 = request.Substring(j);


                                // The query string is removed so that extensions appearing in
                                // parameters are not matched.
                                int l = request1.IndexOf('?');
                                if (l > 0) request1 = request1.Substring(0, l);

                                // The extension tests below are substring matches anywhere in the
                                // path, taken in order, and the first match wins. ".aspx" must
                                // stay before ".asp", because ".asp" is its prefix. Because ".php"
                                // is tested before ".htm", "/a.php/b.html" counts as PHP. ".htm"
                                // also covers ".html", ".js" also catches ".json" and ".jsp", and
                                // ".jpeg" falls to OTHER. ROOT is only the exact path "/", which
                                // includes "/?x=1" once the query is cut off.
                                if (request1 == "/")
                                {
                                    resp[dt]["ROOT"]++;
                                }
                                else if (request1.IndexOf(".php", StringComparison.InvariantCultureIgnoreCase) > 0)
                                {
                                    resp[dt]["PHP"]++;
                                }
                                else if (request1.IndexOf(".htm", StringComparison.InvariantCultureIgnoreCase) > 0)
                                {
                                    resp[dt]["HTML"]++;
                                }
                                else if (request1.IndexOf(".aspx", StringComparison.InvariantCultureIgnoreCase) > 0)
                                {
                                    resp[dt]["ASPX"]++;
                                }
                                else if (request1.IndexOf(".asp", StringComparison.InvariantCultureIgnoreCase) > 0)
                                {
                                    resp[dt]["ASP"]++;
                                }
                                else if (request1.IndexOf(".js", StringComparison.InvariantCultureIgnoreCase) > 0)
                                {
                                    resp[dt]["JS"]++;
                                }
                                else if (request1.IndexOf(".pdf", StringComparison.InvariantCultureIgnoreCase) > 0)
                                {
                                    resp[dt]["PDF"]++;
                                }
                                else if (request1.IndexOf(".jpg", StringComparison.InvariantCultureIgnoreCase) > 0)
                                {
                                    resp[dt]["JPG"]++;
                                }
                                else if (request1.IndexOf(".gif", StringComparison.InvariantCultureIgnoreCase) > 0)
                                {
                                    resp[dt]["GIF"]++;
                                }
                                else if (request1.IndexOf(".png", StringComparison.InvariantCultureIgnoreCase) > 0)
                                {
                                    resp[dt]["PNG"]++;
                                }
                                else if (request1.IndexOf(".css", StringComparison.InvariantCultureIgnoreCase) > 0)
                                {
                                    resp[dt]["CSS"]++;
                                }
                                else if (request1.IndexOf(".swf", StringComparison.InvariantCultureIgnoreCase) > 0)
                                {
                                    resp[dt]["SWF"]++;
                                }
                                else if (request1.IndexOf(".mp3", StringComparison.InvariantCultureIgnoreCase) > 0)
                                {
                                    resp[dt]["MP3"]++;
                                }
                                else if (request1.IndexOf(".zip", StringComparison.InvariantCultureIgnoreCase) > 0)
                                {
                                    resp[dt]["ZIP"]++;
                                }
                                else if (request1.IndexOf(".rar", StringComparison.InvariantCultureIgnoreCase) > 0)
                                {
                                    resp[dt]["RAR"]++;
                                }
                                else if (request1.IndexOf(".txt", StringComparison.InvariantCultureIgnoreCase) > 0)
                                {
                                    resp[dt]["TXT"]++;
                                }
                                else
                                    resp[dt]["OTHER"]++;

                            }
                            catch
                            {

                            }
                        }
                    }
                }
            }
            return resp;
        }

        /// <summary>
        /// Get requests with call counts
        /// </summary>
        /// <param name="dtstart"></param>
        /// <param name="dtend"></param>
        /// <returns></returns>
        public Dictionary<string, int> GetRequestsPaths(DateTime dtstart, DateTime dtend)
        {
            Dictionary<string, int> hitCount = new Dictionary<string, int>();

            LogLine line = null;

            while ((line = GetNext()) != null)
            {
                if (line.dt >= dtstart)
                {
                    if (line.dt <= dtend)
                    {
                        // Lines that RequestHelper reduces to the same path share one count.
                        string request = RequestHelper.GetPathFromRequest(line.request);
                        if (!hitCount.ContainsKey(request))
                        {
                            hitCount.Add(request, 1);
                        }
                        else
                        {
                            hitCount[request]++;
                        }
                    }

                }
            }

            List<KeyValuePair<string, int>> topHitCounts = new List<KeyValuePair<string, int>>();
            topHitCounts.AddRange(hitCount);

            topHitCounts.Sort(delegate (KeyValuePair<string, int> kvp1, KeyValuePair<string, int> kvp2)
            {
                return Comparer<int>.Default.Compare(kvp1.Value, kvp2.Value) * -1;
            });

            Dictionary<string, int> returnDictionary = new Dictionary<string, int>();

            for (int j = 0; j < topHitCounts.Count; j++)
            {
                returnDictionary.Add(topHitCounts[j].Key, topHitCounts[j].Value);
                if (returnDictionary.Count >= topNumb) break;
            }

            return returnDictionary;
        }

        /// <summary>
        /// Get requests by page sorted simply by pages (without parameters) and count.
        /// </summary>
        /// <param name="dtstart"></param>
        /// <param name="dtend"></param>
        /// <returns></returns>
        public Dictionary<string, Tuple<string, string, int>> GetRequestsPagesIP(DateTime dtstart, DateTime dtend)
        {
            Dictionary<string, Tuple<string, string, int>> hitCount = new Dictionary<string, Tuple<string, string, int>>();

            LogLine line = null;

            while ((line = GetNext()) != null)
            {
                if (line.dt >= dtstart)
                {
                    if (line.dt <= dtend)
                    {
                        // The key joins the page with the address, so each page-and-address pair
                        // is counted separately.
                        string request = RequestHelper.RemoveParametersIfAvailable(line.request) + line.ipaddr;
                        if (hitCount.ContainsKey(request))
                        {
                            // Incrementing through the indexer compiles only because this Tuple is
                            // a reference type, so the stored entry is changed in place.
                            hitCount[request].Value3++;
                        }
                        else
                        {
                            // Value1 keeps the full request text of the first line seen for this
                            // key. Later lines with other parameters only raise Value3.
                            hitCount.Add(request, new Tuple<string, string, int>(line.request, line.ipaddr, 1));
                        }
                    }

                }
            }

            List<KeyValuePair<string, Tuple<string, string, int>>> topHitCounts = new List<KeyValuePair<string, Tuple<string, string, int>>>();
            topHitCounts.AddRange(hitCount);

            topHitCounts.Sort(delegate (KeyValuePair<string, Tuple<string, string, int>> kvp1, KeyValuePair<string, Tuple<string, string, int>> kvp2)
            {
                return Comparer<int>.Default.Compare(kvp1.Value.Value3, kvp2.Value.Value3) * -1;
            });

            Dictionary<string, Tuple<string, string, int>> returnDictionary = new Dictionary<string, Tuple<string, string, int>>();

            // Every pair is returned, with no topNumb cap.
            for (int j = 0; j < topHitCounts.Count; j++)
            {
                returnDictionary.Add(topHitCounts[j].Key, topHitCounts[j].Value);
            }

            return returnDictionary;
        }

        /// <summary>
        /// Same as GetRequestsPagesIP, but lines are grouped by RequestHelper.GetPathFromRequest
        /// instead of RemoveParametersIfAvailable. All pairs are returned, uncapped.
        /// </summary>
        public Dictionary<string, Tuple<string, string, int>> GetRequestsPathsIP(DateTime dtstart, DateTime dtend)
        {
            Dictionary<string, Tuple<string, string, int>> hitCount = new Dictionary<string, Tuple<string, string, int>>();

            LogLine line = null;

            while ((line = GetNext()) != null)
            {
                if (line.dt >= dtstart)
                {
                    if (line.dt <= dtend)
                    {
                        string request = RequestHelper.GetPathFromRequest(line.request) + line.ipaddr;
                        if (hitCount.ContainsKey(request))
                        {
                            hitCount[request].Value3++;
                        }
                        else
                        {
                            hitCount.Add(request, new Tuple<string, string, int>(line.request, line.ipaddr, 1));
                        }
                    }

                }
            }

            List<KeyValuePair<string, Tuple<string, string, int>>> topHitCounts = new List<KeyValuePair<string, Tuple<string, string, int>>>();
            topHitCounts.AddRange(hitCount);

            topHitCounts.Sort(delegate (KeyValuePair<string, Tuple<string, string, int>> kvp1, KeyValuePair<string, Tuple<string, string, int>> kvp2)
            {
                return Comparer<int>.Default.Compare(kvp1.Value.Value3, kvp2.Value.Value3) * -1;
            });

            Dictionary<string, Tuple<string, string, int>> returnDictionary = new Dictionary<string, Tuple<string, string, int>>();

            for (int j = 0; j < topHitCounts.Count; j++)
            {
                returnDictionary.Add(topHitCounts[j].Key, topHitCounts[j].Value);
            }

            return returnDictionary;
        }

        /// <summary>
        /// Counts lines per request with parameters removed, sorted descending and capped at
        /// topNumb.
        /// </summary>
        public Dictionary<string, int> GetRequestsPages(DateTime dtstart, DateTime dtend)
        {
            Dictionary<string, int> hitCount = new Dictionary<string, int>();

            LogLine line = null;

            while ((line = GetNext()) != null)
            {
                if (line.dt >= dtstart)
                {
                    if (line.dt <= dtend)
                    {
                        string request = RequestHelper.RemoveParametersIfAvailable(line.request);
                        if (hitCount.ContainsKey(request))
                        {
                            hitCount[request]++;
                        }
                        else
                        {
                            hitCount.Add(request, 1);
                        }
                    }

                }
            }

            List<KeyValuePair<string, int>> topHitCounts = new List<KeyValuePair<string, int>>();
            topHitCounts.AddRange(hitCount);

            topHitCounts.Sort(delegate (KeyValuePair<string, int> kvp1, KeyValuePair<string, int> kvp2)
            {
                return Comparer<int>.Default.Compare(kvp1.Value, kvp2.Value) * -1;
            });

            Dictionary<string, int> returnDictionary = new Dictionary<string, int>();

            for (int j = 0; j < topHitCounts.Count; j++)
            {
                returnDictionary.Add(topHitCounts[j].Key, topHitCounts[j].Value);
                if (returnDictionary.Count >= topNumb) break;
            }

            return returnDictionary;
        }


        /// <summary>
        /// Get bandwidth (size)
        /// </summary>
        /// <param name="dtstart"></param>
        /// <param name="dtend"></param>
        /// <returns></returns>
        public Dictionary<DateTime, long> GetBandwidth(DateTime dtstart, DateTime dtend)
        {
            Dictionary<DateTime, long> hitCount = new Dictionary<DateTime, long>();

            LogLine line = null;


            while ((line = GetNext()) != null)
            {
                if (line.DateT >= dtstart)
                {
                    if (line.DateT <= dtend)
                    {
                        // Sums Size per calendar day in long. The first line of a day seeds that
                        // day's total.
                        DateTime dt = new DateTime(line.DateT.Year, line.DateT.Month, line.DateT.Day, 0, 0, 0);
                        if (!hitCount.ContainsKey(dt))
                            hitCount.Add(dt, line.Size);
                        else
                            hitCount[dt] += line.Size;
                    }
                }
            }


            return hitCount;

        }

        /// <summary>
        /// Get top users
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, int> GetTopUsers()
        {
            Dictionary<string, int> hitCount = new Dictionary<string, int>();

            LogLine line = null;

            while ((line = GetNext()) != null)
            {
                // Counts lines per user over the whole source, with no date filter, then keeps the
                // topNumb highest counts.
                if (hitCount.ContainsKey(line.User))
                {
                    hitCount[line.User]++;
                }
                else
                {
                    hitCount.Add(line.User, 1);
                }
            }

            List<KeyValuePair<string, int>> topHitCounts = new List<KeyValuePair<string, int>>();
            topHitCounts.AddRange(hitCount);

            topHitCounts.Sort(delegate (KeyValuePair<string, int> kvp1, KeyValuePair<string, int> kvp2)
            {
                return Comparer<int>.Default.Compare(kvp1.Value, kvp2.Value) * -1;
            });

            Dictionary<string, int> returnDictionary = new Dictionary<string, int>();

            for (int j = 0; j < topHitCounts.Count; j++)
            {
                returnDictionary.Add(topHitCounts[j].Key, topHitCounts[j].Value);
                if (returnDictionary.Count >= topNumb) break;
            }

            return returnDictionary;
        }

        /// <summary>
        /// Totals time taken per user: Value2 is the summed timetaken and Value3 the line count.
        /// Rows are sorted by the total, not the mean. The mean is Value2 / Value3, so three lines
        /// of 100, 200 and 300 give 600 / 3 = 200. All users are returned.
        /// </summary>
        public Tuple<string, long, int>[] GetTimeTakenPerUser()
        {
            Dictionary<string, Tuple<string, long, int>> hitCount = new Dictionary<string, Tuple<string, long, int>>();

            LogLine line = null;

            while ((line = GetNext()) != null)
            {
                if (hitCount.ContainsKey(line.User))
                {
                    hitCount[line.User].Value2 = hitCount[line.User].Value2 + line.timetaken;
                    hitCount[line.User].Value3 = hitCount[line.User].Value3 + 1;
                }
                else
                {
                    Tuple<string, long, int> Value = new Tuple<string, long, int>(line.User, line.timetaken, 1);
                    hitCount.Add(line.User, Value);
                }
            }

            List<Tuple<string, long, int>> topHitCounts = new List<Tuple<string, long, int>>();
            topHitCounts.AddRange(hitCount.Values);

            topHitCounts.Sort(delegate (Tuple<string, long, int> kvp1, Tuple<string, long, int> kvp2)
            {
                // Descending by total in long. Comparer<long>.Default returns only -1, 0 or 1, so
                // the negation cannot overflow.
                return Comparer<long>.Default.Compare(kvp1.Value2, kvp2.Value2) * -1;
            });

            List<Tuple<string, long, int>> returnDictionary = new List<Tuple<string, long, int>>();

            for (int j = 0; j < topHitCounts.Count; j++)
            {
                returnDictionary.Add(topHitCounts[j]);
            }

            return returnDictionary.ToArray();
        }

        /// <summary>
        /// Same shape as GetTimeTakenPerUser, summing size instead of time. Value3 is again the
        /// line count, so the mean size per line is Value2 / Value3.
        /// </summary>
        public Tuple<string, long, int>[] GetSizePerUser()
        {
            Dictionary<string, Tuple<string, long, int>> hitCount = new Dictionary<string, Tuple<string, long, int>>();

            LogLine line = null;

            while ((line = GetNext()) != null)
            {
                if (hitCount.ContainsKey(line.User))
                {
                    hitCount[line.User].Value2 = hitCount[line.User].Value2 + line.size;
                    hitCount[line.User].Value3 = hitCount[line.User].Value3 + 1;
                }
                else
                {
                    Tuple<string, long, int> Value = new Tuple<string, long, int>(line.User, line.size, 1);
                    hitCount.Add(line.User, Value);
                }
            }

            List<Tuple<string, long, int>> topHitCounts = new List<Tuple<string, long, int>>();
            topHitCounts.AddRange(hitCount.Values);

            topHitCounts.Sort(delegate (Tuple<string, long, int> kvp1, Tuple<string, long, int> kvp2)
            {
                return Comparer<long>.Default.Compare(kvp1.Value2, kvp2.Value2) * -1;
            });

            List<Tuple<string, long, int>> returnDictionary = new List<Tuple<string, long, int>>();

            for (int j = 0; j < topHitCounts.Count; j++)
            {
                returnDictionary.Add(topHitCounts[j]);
            }

            return returnDictionary.ToArray();
        }


        /// <summary>
        /// Keyed by the full request text, so the same path with a different query string is a
        /// separate row.
        /// </summary>
        public Tuple<string, long, int>[] GetTimeTakenPerRequest()
        {
            Dictionary<string, Tuple<string, long, int>> hitCount = new Dictionary<string, Tuple<string, long, int>>();

            LogLine line = null;

            while ((line = GetNext()) != null)
            {
                if (hitCount.ContainsKey(line.Request))
                {
                    hitCount[line.Request].Value2 = hitCount[line.Request].Value2 + line.timetaken;
                    hitCount[line.Request].Value3 = hitCount[line.Request].Value3 + 1;
                }
                else
                {
                    Tuple<string, long, int> Value = new Tuple<string, long, int>(line.Request, line.timetaken, 1);
                    hitCount.Add(line.Request, Value);
                }
            }

            List<Tuple<string, long, int>> topHitCounts = new List<Tuple<string, long, int>>();
            topHitCounts.AddRange(hitCount.Values);

            topHitCounts.Sort(delegate (Tuple<string, long, int> kvp1, Tuple<string, long, int> kvp2)
            {
                return Comparer<long>.Default.Compare(kvp1.Value2, kvp2.Value2) * -1;
            });

            List<Tuple<string, long, int>> returnDictionary = new List<Tuple<string, long, int>>();

            for (int j = 0; j < topHitCounts.Count; j++)
            {
                returnDictionary.Add(topHitCounts[j]);
            }

            return returnDictionary.ToArray();
        }

        /// <summary>
        /// Keyed by the full request text. Value2 sums size in long and Value3 counts lines. Rows
        /// are sorted by total size.
        /// </summary>
        public Tuple<string, long, int>[] GetSizePerRequest()
        {
            Dictionary<string, Tuple<string, long, int>> hitCount = new Dictionary<string, Tuple<string, long, int>>();

            LogLine line = null;

            while ((line = GetNext()) != null)
            {
                if (hitCount.ContainsKey(line.Request))
                {
                    hitCount[line.Request].Value2 = hitCount[line.Request].Value2 + line.size;
                    hitCount[line.Request].Value3 = hitCount[line.Request].Value3 + 1;
                }
                else
                {
                    Tuple<string, long, int> Value = new Tuple<string, long, int>(line.Request, line.size, 1);
                    hitCount.Add(line.Request, Value);
                }
            }

            List<Tuple<string, long, int>> topHitCounts = new List<Tuple<string, long, int>>();
            topHitCounts.AddRange(hitCount.Values);

            topHitCounts.Sort(delegate (Tuple<string, long, int> kvp1, Tuple<string, long, int> kvp2)
            {
                return Comparer<long>.Default.Compare(kvp1.Value2, kvp2.Value2) * -1;
            });

            List<Tuple<string, long, int>> returnDictionary = new List<Tuple<string, long, int>>();

            for (int j = 0; j < topHitCounts.Count; j++)
            {
                returnDictionary.Add(topHitCounts[j]);
            }

            return returnDictionary.ToArray();
        }


        /// <summary>
        /// Get Visits (Count IP address for each hour)
        /// </summary>
        /// <param name="dtstart"></param>
        /// <param name="dtend"></param>
        /// <returns></returns>
        public Dictionary<string, int> GetVisitsCount(DateTime dtstart, DateTime dtend)
        {
            // A visit is one IP address active in one clock hour. hitCountTemp holds the
            // address-and-hour pairs already seen, and hitCount counts those pairs per address.
            // Requests from one address at 09:05, 09:50 and 10:10 give 2 visits. Requests at 09:55
            // and 10:05 also give 2, because hours are calendar hours, not 60-minute windows.
            Dictionary<string, int> hitCount = new Dictionary<string, int>();
            Dictionary<string, int> hitCountTemp = new Dictionary<string, int>();

            LogLine line = null;

            while ((line = GetNext()) != null)
            {
                if (line.DateT >= dtstart)
                {
                    if (line.DateT <= dtend)
                    {

                        DateTime dtTemp = new DateTime(line.DateT.Year, line.DateT.Month, line.DateT.Day, line.DateT.Hour, 0, 0);
                        // "yyyyMMddHH" always yields 10 digits at the end of the key. Two pairs
                        // therefore share a key only when both the address text and the hour
                        // match.
                        string val = line.ipaddr + dtTemp.ToString("yyyyMMddHH");
                        if (!hitCountTemp.ContainsKey(val))
                        {
                            hitCountTemp.Add(val, 1);

                            if (!hitCount.ContainsKey(line.ipaddr))
                            {
                                hitCount.Add(line.ipaddr, 1);
                            }
                            else
                                hitCount[line.ipaddr] += 1;
                        }
                    }
                }
            }

            // The pair tally is needed only during the pass. The per-address counts are what get
            // returned.
            hitCountTemp.Clear();

            List<KeyValuePair<string, int>> topHitCounts = new List<KeyValuePair<string, int>>();
            topHitCounts.AddRange(hitCount);

            topHitCounts.Sort(delegate (KeyValuePair<string, int> kvp1, KeyValuePair<string, int> kvp2)
            {
                return Comparer<int>.Default.Compare(kvp1.Value, kvp2.Value) * -1;
            });

            Dictionary<string, int> returnDictionary = new Dictionary<string, int>();

            for (int j = 0; j < topHitCounts.Count; j++)
            {
                returnDictionary.Add(topHitCounts[j].Key, topHitCounts[j].Value);
            }

            return returnDictionary;

        }

        /// <summary>
        /// Get hits sorted by IP address
        /// </summary>
        /// <param name="dtstart"></param>
        /// <param name="dtend"></param>
        /// <returns></returns>
        public Dictionary<string, int> GetHitsCount(DateTime dtstart, DateTime dtend)
        {
            // Counts all lines per address within the range, sorted descending, with no cap.
            Dictionary<string, int> hitCount = new Dictionary<string, int>();

            LogLine line = null;


            while ((line = GetNext()) != null)
            {
                if (line.DateT >= dtstart)
                {
                    if (line.DateT <= dtend)
                    {
                        if (!hitCount.ContainsKey(line.ipaddr))
                            hitCount.Add(line.ipaddr, 1);
                        else
                            hitCount[line.ipaddr] += 1;
                    }
                }
            }
            List<KeyValuePair<string, int>> topHitCounts = new List<KeyValuePair<string, int>>();
            topHitCounts.AddRange(hitCount);

            topHitCounts.Sort(delegate (KeyValuePair<string, int> kvp1, KeyValuePair<string, int> kvp2)
            {
                return Comparer<int>.Default.Compare(kvp1.Value, kvp2.Value) * -1;
            });

            Dictionary<string, int> returnDictionary = new Dictionary<string, int>();

            for (int j = 0; j < topHitCounts.Count; j++)
            {
                returnDictionary.Add(topHitCounts[j].Key, topHitCounts[j].Value);
            }

            return returnDictionary;

        }

        /// <summary>
        /// Get hits sorted by virtual host
        /// </summary>
        /// <param name="dtstart"></param>
        /// <param name="dtend"></param>
        /// <returns></returns>
        public Dictionary<string, int> GetHitsCountperVHost(DateTime dtstart, DateTime dtend)
        {
            Dictionary<string, int> hitCount = new Dictionary<string, int>();

            LogLine line = null;


            while ((line = GetNext()) != null)
            {
                if (line.DateT >= dtstart)
                {
                    if (line.DateT <= dtend)
                    {
                        // Lines with a null vhost are counted under "(Default)". A host literally
                        // named "(Default)" would merge with them.
                        string key = line.vhost ?? "(Default)";
                        if (!hitCount.ContainsKey(key))
                            hitCount.Add(key, 1);
                        else
                            hitCount[key] += 1;
                    }
                }
            }
            List<KeyValuePair<string, int>> topHitCounts = new List<KeyValuePair<string, int>>();
            topHitCounts.AddRange(hitCount);

            topHitCounts.Sort(delegate (KeyValuePair<string, int> kvp1, KeyValuePair<string, int> kvp2)
            {
                return Comparer<int>.Default.Compare(kvp1.Value, kvp2.Value) * -1;
            });

            Dictionary<string, int> returnDictionary = new Dictionary<string, int>();

            for (int j = 0; j < topHitCounts.Count; j++)
            {
                returnDictionary.Add(topHitCounts[j].Key, topHitCounts[j].Value);
            }

            return returnDictionary;

        }

        /// <summary>
        /// Get Visits (Count IP address for each hour) sorted by virtual host
        /// </summary>
        /// <param name="dtstart"></param>
        /// <param name="dtend"></param>
        /// <returns></returns>
        public Dictionary<string, int> GetVisitsCountperVHost(DateTime dtstart, DateTime dtend)
        {
            // Same visit rule as GetVisitsCount, but keyed by virtual host. A host counts once per
            // clock hour in which it had any line, whatever addresses those lines came from.
            Dictionary<string, int> hitCount = new Dictionary<string, int>();
            Dictionary<string, int> hitCountTemp = new Dictionary<string, int>();

            LogLine line = null;

            while ((line = GetNext()) != null)
            {
                if (line.DateT >= dtstart)
                {
                    if (line.DateT <= dtend)
                    {

                        DateTime dtTemp = new DateTime(line.DateT.Year, line.DateT.Month, line.DateT.Day, line.DateT.Hour, 0, 0);
                        string key = line.vhost ?? "(Default)";
                        string val = key + dtTemp.ToString("yyyyMMddHH");
                        if (!hitCountTemp.ContainsKey(val))
                        {
                            hitCountTemp.Add(val, 1);

                            if (!hitCount.ContainsKey(key))
                            {
                                hitCount.Add(key, 1);
                            }
                            else
                                hitCount[key] += 1;
                        }
                    }
                }
            }

            hitCountTemp.Clear();

            List<KeyValuePair<string, int>> topHitCounts = new List<KeyValuePair<string, int>>();
            topHitCounts.AddRange(hitCount);

            topHitCounts.Sort(delegate (KeyValuePair<string, int> kvp1, KeyValuePair<string, int> kvp2)
            {
                return Comparer<int>.Default.Compare(kvp1.Value, kvp2.Value) * -1;
            });

            Dictionary<string, int> returnDictionary = new Dictionary<string, int>();

            for (int j = 0; j < topHitCounts.Count; j++)
            {
                returnDictionary.Add(topHitCounts[j].Key, topHitCounts[j].Value);
            }

            return returnDictionary;

        }

        /// <summary>
        /// Get Bandwidth sorted by virtual host
        /// </summary>
        /// <param name="dtstart"></param>
        /// <param name="dtend"></param>
        /// <returns></returns>
        public Dictionary<string, long> GetBandwidthperVHost(DateTime dtstart, DateTime dtend)
        {
            // Sums size per virtual host in long, sorted descending and uncapped. A null vhost is
            // counted under "(Default)".
            Dictionary<string, long> hitCount = new Dictionary<string, long>();

            LogLine line = null;


            while ((line = GetNext()) != null)
            {
                if (line.DateT >= dtstart)
                {
                    if (line.DateT <= dtend)
                    {
                        string key = line.vhost ?? "(Default)";
                        if (!hitCount.ContainsKey(key))
                            hitCount.Add(key, line.size);
                        else
                            hitCount[key] += line.size;
                    }
                }
            }
            List<KeyValuePair<string, long>> topHitCounts = new List<KeyValuePair<string, long>>();
            topHitCounts.AddRange(hitCount);

            topHitCounts.Sort(delegate (KeyValuePair<string, long> kvp1, KeyValuePair<string, long> kvp2)
            {
                return Comparer<long>.Default.Compare(kvp1.Value, kvp2.Value) * -1;
            });

            Dictionary<string, long> returnDictionary = new Dictionary<string, long>();

            for (int j = 0; j < topHitCounts.Count; j++)
            {
                returnDictionary.Add(topHitCounts[j].Key, topHitCounts[j].Value);
            }

            return returnDictionary;

        }

        /// <summary>
        /// Get top 404 errors
        /// </summary>
        /// <param name="dtstart"></param>
        /// <param name="dtend"></param>
        /// <returns></returns>
        public Dictionary<string, int> GetTop404(DateTime dtstart, DateTime dtend)
        {
            Dictionary<string, int> hitCount = new Dictionary<string, int>();

            LogLine line = null;


            while ((line = GetNext()) != null)
            {
                if (line.DateT >= dtstart)
                {
                    if (line.DateT <= dtend)
                    {
                        // Code / 100 == 4 accepts every code from 400 to 499, not only 404.
                        if (line.Code / 100 == 4)
                        {
                            if (hitCount.ContainsKey(line.Request))
                            {
                                hitCount[line.Request]++;
                            }
                            else
                            {
                                hitCount.Add(line.Request, 1);
                            }
                        }
                    }
                }
            }

            List<KeyValuePair<string, int>> topHitCounts = new List<KeyValuePair<string, int>>();
            topHitCounts.AddRange(hitCount);

            topHitCounts.Sort(delegate (KeyValuePair<string, int> kvp1, KeyValuePair<string, int> kvp2)
            {
                return Comparer<int>.Default.Compare(kvp1.Value, kvp2.Value) * -1;
            });

            Dictionary<string, int> returnDictionary = new Dictionary<string, int>();

            for (int j = 0; j < topHitCounts.Count; j++)
            {
                returnDictionary.Add(topHitCounts[j].Key, topHitCounts[j].Value);
                if (returnDictionary.Count >= topNumb) break;
            }

            return returnDictionary;

        }

        /// <summary>
        /// Get top IP addresses that cause errors
        /// </summary>
        /// <param name="dtstart"></param>
        /// <param name="dtend"></param>
        /// <returns></returns>
        public Dictionary<string, int> GetTopErrorIP(DateTime dtstart, DateTime dtend)
        {
            Dictionary<string, int> hitCount = new Dictionary<string, int>();

            LogLine line = null;


            while ((line = GetNext()) != null)
            {
                if (line.DateT >= dtstart)
                {
                    if (line.DateT <= dtend)
                    {
                        // Any code from 400 to 499 counts against the address. 5xx codes do not.
                        if (line.Code / 100 == 4)
                        {
                            if (hitCount.ContainsKey(line.ipaddr))
                            {
                                hitCount[line.ipaddr]++;
                            }
                            else
                            {
                                hitCount.Add(line.ipaddr, 1);
                            }
                        }
                    }
                }
            }

            List<KeyValuePair<string, int>> topHitCounts = new List<KeyValuePair<string, int>>();
            topHitCounts.AddRange(hitCount);

            topHitCounts.Sort(delegate (KeyValuePair<string, int> kvp1, KeyValuePair<string, int> kvp2)
            {
                return Comparer<int>.Default.Compare(kvp1.Value, kvp2.Value) * -1;
            });

            Dictionary<string, int> returnDictionary = new Dictionary<string, int>();

            for (int j = 0; j < topHitCounts.Count; j++)
            {
                returnDictionary.Add(topHitCounts[j].Key, topHitCounts[j].Value);
                if (returnDictionary.Count >= topNumb) break;
            }

            return returnDictionary;

        }

        /// <summary>
        /// Get top referrers, using url as key.
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, int> GetTopReferrer()
        {
            Dictionary<string, int> hitCount = new Dictionary<string, int>();

            LogLine line = null;

            while ((line = GetNext()) != null)
            {
                // Null and empty referrers are skipped. "-" is never added, so the ContainsKey
                // test above never matches it and "-" never appears in the result.
                if (!string.IsNullOrEmpty(line.Referrer))
                {
                    if (hitCount.ContainsKey(line.Referrer))
                    {
                        hitCount[line.Referrer]++;
                    }
                    else if (line.Referrer != "-") // don't add to count
                    {
                        hitCount.Add(line.Referrer, 1);
                    }
                }
            }

            List<KeyValuePair<string, int>> topHitCounts = new List<KeyValuePair<string, int>>();
            topHitCounts.AddRange(hitCount);

            topHitCounts.Sort(delegate (KeyValuePair<string, int> kvp1, KeyValuePair<string, int> kvp2)
            {
                return Comparer<int>.Default.Compare(kvp1.Value, kvp2.Value) * -1;
            });

            Dictionary<string, int> returnDictionary = new Dictionary<string, int>();

            for (int j = 0; j < topHitCounts.Count; j++)
            {
                returnDictionary.Add(topHitCounts[j].Key, topHitCounts[j].Value);
                if (returnDictionary.Count >= topNumb) break;
            }

            return returnDictionary;
        }

        /// <summary>
        /// Get top referrer domains only
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, int> GetTopReferrerDomain()
        {
            Dictionary<string, int> hitCount = new Dictionary<string, int>();

            LogLine line = null;

            while ((line = GetNext()) != null)
            {
                // Domains are lower-cased with the invariant culture so that case variants of one
                // host merge. Null or empty results from GetDomain are skipped.
                if (line.Referrer != "-")
                {
                    string dom = Utilities.GetDomain(line.Referrer);
                    if (!string.IsNullOrEmpty(dom))
                    {
                        dom = dom.ToLowerInvariant();
                        if (hitCount.ContainsKey(dom))
                        {
                            hitCount[dom]++;
                        }
                        else
                        {
                            hitCount.Add(dom, 1);
                        }
                    }
                }
            }

            List<KeyValuePair<string, int>> topHitCounts = new List<KeyValuePair<string, int>>();
            topHitCounts.AddRange(hitCount);

            topHitCounts.Sort(delegate (KeyValuePair<string, int> kvp1, KeyValuePair<string, int> kvp2)
            {
                return Comparer<int>.Default.Compare(kvp1.Value, kvp2.Value) * -1;
            });

            Dictionary<string, int> returnDictionary = new Dictionary<string, int>();

            for (int j = 0; j < topHitCounts.Count; j++)
            {
                returnDictionary.Add(topHitCounts[j].Key, topHitCounts[j].Value);
                if (returnDictionary.Count >= topNumb) break;
            }

            return returnDictionary;
        }

        /// <summary>
        /// Get top User Agents
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, int> GetTopUserAgents()
        {
            Dictionary<string, int> hitCount = new Dictionary<string, int>();

            LogLine line = null;

            while ((line = GetNext()) != null)
            {
                // Null and empty user agents are skipped, and "-" is never added, so it never gets
                // a count.
                if (!string.IsNullOrEmpty(line.useragent))
                {
                    if (hitCount.ContainsKey(line.useragent))
                    {
                        hitCount[line.useragent]++;
                    }
                    else if (line.useragent != "-") // don't add to count
                    {
                        hitCount.Add(line.useragent, 1);
                    }
                }
            }

            List<KeyValuePair<string, int>> topHitCounts = new List<KeyValuePair<string, int>>();
            topHitCounts.AddRange(hitCount);

            topHitCounts.Sort(delegate (KeyValuePair<string, int> kvp1, KeyValuePair<string, int> kvp2)
            {
                return Comparer<int>.Default.Compare(kvp1.Value, kvp2.Value) * -1;
            });

            Dictionary<string, int> returnDictionary = new Dictionary<string, int>();

            for (int j = 0; j < topHitCounts.Count; j++)
            {
                returnDictionary.Add(topHitCounts[j].Key, topHitCounts[j].Value);
                if (returnDictionary.Count >= topNumb) break;
            }

            return returnDictionary;
        }
        /// <summary>
        /// Get broken down list of browsers.
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, int> GetTopBrowsers()
        {
            Dictionary<string, int> hitCount = new Dictionary<string, int>();

            LogLine line = null;

            while ((line = GetNext()) != null)
            {
                if (!string.IsNullOrEmpty(line.useragent))
                {
                    string browser = line.useragent;

                    // DetermineUserAgent replaces the string through ref, so counts are keyed by
                    // its result. A result of "-" is not counted.
                    Browsers.DetermineUserAgent(ref browser);

                    if (hitCount.ContainsKey(browser))
                    {
                        hitCount[browser]++;
                    }
                    else if (browser != "-") // don't add to count
                    {
                        hitCount.Add(browser, 1);
                    }
                }
            }

            List<KeyValuePair<string, int>> topHitCounts = new List<KeyValuePair<string, int>>();
            topHitCounts.AddRange(hitCount);

            topHitCounts.Sort(delegate (KeyValuePair<string, int> kvp1, KeyValuePair<string, int> kvp2)
            {
                return Comparer<int>.Default.Compare(kvp1.Value, kvp2.Value) * -1;
            });

            Dictionary<string, int> returnDictionary = new Dictionary<string, int>();

            for (int j = 0; j < topHitCounts.Count; j++)
            {
                returnDictionary.Add(topHitCounts[j].Key, topHitCounts[j].Value);
                if (returnDictionary.Count >= topNumb) break;
            }

            return returnDictionary;
        }

        /// <summary>
        /// Get IP addresses that looked for robots.txt
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, int> GetBotIPAddresses()
        {
            Dictionary<string, int> hitCount = new Dictionary<string, int>();

            LogLine line = null;

            while ((line = GetNext()) != null)
            {
                // The result is unsorted and uncapped. An address gains one count for each line
                // whose request text contains "robots.txt", as judged by ExistsInString.
                if (line.request.ExistsInString("robots.txt"))
                {

                    if (!hitCount.ContainsKey(line.ipaddr))
                    {
                        hitCount.Add(line.ipaddr, 1);
                    }
                    else
                    {
                        hitCount[line.ipaddr]++;
                    }
                }
            }

            return hitCount;
        }

        /// <summary>
        /// Get User agents that looked for robots.txt
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, int> GetBotUserAgent()
        {
            Dictionary<string, int> hitCount = new Dictionary<string, int>();

            LogLine line = null;

            while ((line = GetNext()) != null)
            {
                // Keyed by the full user agent string of each line whose request text contains
                // "robots.txt"; the result is unsorted and uncapped.
                if (line.request.ExistsInString("robots.txt"))
                {

                    if (!hitCount.ContainsKey(line.useragent))
                    {
                        hitCount.Add(line.useragent, 1);
                    }
                    else
                    {
                        hitCount[line.useragent]++;
                    }
                }
            }

            return hitCount;
        }

        /// <summary>
        /// Get User agents of known bots
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, int> GetBotUserAgentByUserAgent()
        {
            Dictionary<string, int> hitCount = new Dictionary<string, int>();

            LogLine line = null;

            while ((line = GetNext()) != null)
            {
                // Uses the same Bots.IsABot test as GetBotIPAddressesUserAgent, but keys the count
                // by the full user agent string.
                if (Bots.IsABot(line.useragent))
                {

                    if (!hitCount.ContainsKey(line.useragent))
                    {
                        hitCount.Add(line.useragent, 1);
                    }
                    else
                    {
                        hitCount[line.useragent]++;
                    }
                }
            }

            return hitCount;
        }

        /// <summary>
        /// Get names of known bots
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, int> GetBotNameByUserAgent()
        {
            Dictionary<string, int> hitCount = new Dictionary<string, int>();

            LogLine line = null;

            while ((line = GetNext()) != null)
            {
                // Lines for which GetBot returns null or empty are not counted.
                string bot = Bots.GetBot(line.useragent);
                if (!string.IsNullOrEmpty(bot))
                    if (!hitCount.ContainsKey(bot))
                    {
                        hitCount.Add(bot, 1);
                    }
                    else
                    {
                        hitCount[bot]++;
                    }

            }

            return hitCount;
        }

        /// <summary>
        /// Get IP Addresses of known bots
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, int> GetBotIPAddressesUserAgent()
        {
            Dictionary<string, int> hitCount = new Dictionary<string, int>();

            LogLine line = null;

            while ((line = GetNext()) != null)
            {
                if (Bots.IsABot(line.useragent))
                {

                    if (!hitCount.ContainsKey(line.ipaddr))
                    {
                        hitCount.Add(line.ipaddr, 1);
                    }
                    else
                    {
                        hitCount[line.ipaddr]++;
                    }
                }
            }

            return hitCount;
        }




        /// <summary>
        /// Get Search terms
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, int> GetSearchTerms()
        {
            Dictionary<string, int> hitCount = new Dictionary<string, int>();

            LogLine line = null;

            while ((line = GetNext()) != null)
            {
                if (line.referrer != null)
                {

                    // Only referrers that contain one of these names anywhere, ignoring case, are
                    // parsed. The match runs over the whole referrer string, including its path
                    // and query.
                    if ((line.referrer == "-")
                                || ((line.referrer.IndexOf("google", StringComparison.InvariantCultureIgnoreCase) < 0)
                                && (line.referrer.IndexOf("bing", StringComparison.InvariantCultureIgnoreCase) < 0)
                                && (line.referrer.IndexOf("yahoo", StringComparison.InvariantCultureIgnoreCase) < 0)
                                && (line.referrer.IndexOf("altavista", StringComparison.InvariantCultureIgnoreCase) < 0)
                                && (line.referrer.IndexOf("ask.com", StringComparison.InvariantCultureIgnoreCase) < 0)))
                        continue;

                    string referrer = RequestHelper.GetSearchTerms(line.referrer);
                    // A null result means no search terms were found, and the line is skipped.
                    if (referrer != null)
                    {
                        if (!hitCount.ContainsKey(referrer))
                        {
                            hitCount.Add(referrer, 1);
                        }
                        else
                        {
                            hitCount[referrer]++;
                        }
                    }
                }
            }

            List<KeyValuePair<string, int>> topHitCounts = new List<KeyValuePair<string, int>>();
            topHitCounts.AddRange(hitCount);

            topHitCounts.Sort(delegate (KeyValuePair<string, int> kvp1, KeyValuePair<string, int> kvp2)
            {
                return Comparer<int>.Default.Compare(kvp1.Value, kvp2.Value) * -1;
            });

            Dictionary<string, int> returnDictionary = new Dictionary<string, int>();

            for (int j = 0; j < topHitCounts.Count; j++)
            {
                // All terms are returned, sorted descending, with no cap.
                returnDictionary.Add(topHitCounts[j].Key, topHitCounts[j].Value);
            }

            return returnDictionary;
        }

        /// <summary>
        /// Get referrer by domain name by count IP addresses.  Remove www.
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, int> GetReferrerVisits()
        {
            Dictionary<string, int> hitCount = new Dictionary<string, int>();
            SortedList<string, int> referrerIPTally = new SortedList<string, int>();

            LogLine line = null;

            while ((line = GetNext()) != null)
            {
                if (!string.IsNullOrEmpty(line.referrer) && line.referrer != "-")
                {
                    // The key is the address plus the hour in "yyyy dd MMM HH" form. MMM is the
                    // month abbreviation of the current culture.
                    string referrerIP = line.ipaddr + line.dt.ToString("yyyy dd MMM HH");

                    // Address-and-hour pairs already present in referrerIPTally are skipped.
                    if (!referrerIPTally.ContainsKey(referrerIP))
                    {
                        try
                        {
                            string referrer = RequestHelper.ExtractDomainNameFromURL(line.referrer);
                            if (referrer.StartsWith("www."))
                                referrer = referrer.Substring(4);
                            if (!hitCount.ContainsKey(referrer))
                            {
                                hitCount.Add(referrer, 1);
                            }
                            else
                            {
                                hitCount[referrer]++;
                            }
                            referrerIPTally.Add(referrerIP, 0);
                        }
                        catch
                        {
                            // Any failure while extracting the domain is logged with the raw
                            // referrer, and the line is skipped.
                            Debug.Error(line.referrer);
                        }

                    }
                }
            }

            List<KeyValuePair<string, int>> topHitCounts = new List<KeyValuePair<string, int>>();
            topHitCounts.AddRange(hitCount);

            topHitCounts.Sort(delegate (KeyValuePair<string, int> kvp1, KeyValuePair<string, int> kvp2)
            {
                return Comparer<int>.Default.Compare(kvp1.Value, kvp2.Value) * -1;
            });

            Dictionary<string, int> returnDictionary = new Dictionary<string, int>();

            for (int j = 0; j < topHitCounts.Count; j++)
            {
                returnDictionary.Add(topHitCounts[j].Key, topHitCounts[j].Value);
            }

            return returnDictionary;
        }

        /// <summary>
        /// Get Hot linked URLS from referrer.
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, int> GetHotLinkedURLs(string excludeDomain)
        {
            // Counts external referrers that link directly to files with the extensions listed
            // below. The key is the referring URL, not the file requested.
            Dictionary<string, int> hitCount = new Dictionary<string, int>();

            LogLine line = null;

            while ((line = GetNext()) != null)
            {
                if (!string.IsNullOrEmpty(line.referrer) && line.referrer != "-")
                {
                    // excludeDomain is matched as a substring anywhere in the referrer, ignoring
                    // case under the current culture. This test sits outside the try, so a null
                    // excludeDomain throws ArgumentNullException out of the method.
                    if (line.referrer.IndexOf(excludeDomain, StringComparison.CurrentCultureIgnoreCase) < 0)
                    {

                        try
                        {
                            string request = line.referrer;

                            // Extensions are matched anywhere in the request line, including its
                            // query string, and a match at position 0 is not counted.
                            if ((line.request.IndexOf(".jpg", StringComparison.CurrentCultureIgnoreCase) > 0) ||
                                (line.request.IndexOf(".png", StringComparison.CurrentCultureIgnoreCase) > 0) ||
                                (line.request.IndexOf(".gif", StringComparison.CurrentCultureIgnoreCase) > 0) ||
                                (line.request.IndexOf(".zip", StringComparison.CurrentCultureIgnoreCase) > 0) ||
                                (line.request.IndexOf(".pdf", StringComparison.CurrentCultureIgnoreCase) > 0) ||
                                (line.request.IndexOf(".rar", StringComparison.CurrentCultureIgnoreCase) > 0) ||
                                (line.request.IndexOf(".exe", StringComparison.CurrentCultureIgnoreCase) > 0) ||
                                (line.request.IndexOf(".bmp", StringComparison.CurrentCultureIgnoreCase) > 0)
                                )
                            {
                                if (!hitCount.ContainsKey(request))
                                {
                                    hitCount.Add(request, 1);
                                }
                                else
                                {
                                    hitCount[request]++;
                                }
                            }
                        }
                        catch
                        {
                            Debug.Error(line.referrer);
                        }

                    }
                }
            }

            List<KeyValuePair<string, int>> topHitCounts = new List<KeyValuePair<string, int>>();
            topHitCounts.AddRange(hitCount);

            topHitCounts.Sort(delegate (KeyValuePair<string, int> kvp1, KeyValuePair<string, int> kvp2)
            {
                return Comparer<int>.Default.Compare(kvp1.Value, kvp2.Value) * -1;
            });

            Dictionary<string, int> returnDictionary = new Dictionary<string, int>();

            for (int j = 0; j < topHitCounts.Count; j++)
            {
                returnDictionary.Add(topHitCounts[j].Key, topHitCounts[j].Value);
            }

            return returnDictionary;
        }

        /// <summary>
        /// Get external referrers
        /// </summary>
        /// <param name="excludeDomain"></param>
        /// <returns></returns>
        public Dictionary<string, int> GetExternalReferrers(string excludeDomain)
        {
            // Returns every referrer that does not contain excludeDomain, keyed by the full
            // referrer URL, sorted descending and uncapped.
            Dictionary<string, int> hitCount = new Dictionary<string, int>();

            LogLine line = null;

            while ((line = GetNext()) != null)
            {
                if (!string.IsNullOrEmpty(line.referrer) && line.referrer != "-")
                {
                    // The same substring test as in GetHotLinkedURLs. It sits outside the try, so
                    // a null excludeDomain throws out of the method.
                    if (line.referrer.IndexOf(excludeDomain, StringComparison.CurrentCultureIgnoreCase) < 0)
                    {
                        try
                        {
                            string request = line.referrer;
                            if (!hitCount.ContainsKey(request))
                            {
                                hitCount.Add(request, 1);
                            }
                            else
                            {
                                hitCount[request]++;
                            }
                        }
                        catch
                        {
                            Debug.Error(line.referrer);
                        }

                    }
                }
            }

            List<KeyValuePair<string, int>> topHitCounts = new List<KeyValuePair<string, int>>();
            topHitCounts.AddRange(hitCount);

            topHitCounts.Sort(delegate (KeyValuePair<string, int> kvp1, KeyValuePair<string, int> kvp2)
            {
                return Comparer<int>.Default.Compare(kvp1.Value, kvp2.Value) * -1;
            });

            Dictionary<string, int> returnDictionary = new Dictionary<string, int>();

            for (int j = 0; j < topHitCounts.Count; j++)
            {
                returnDictionary.Add(topHitCounts[j].Key, topHitCounts[j].Value);
            }

            return returnDictionary;
        }

        /// <summary>
        /// Get requests by external referrers required to link our site to external site.
        /// </summary>
        /// <param name="myDomain"></param>
        /// <returns></returns>
        public Dictionary<string, int> GetRequestsLinkedExternalSites(string myDomain)
        {
            // Counts request lines whose referrer does not contain myDomain. The key is the
            // request, not the referrer.
            Dictionary<string, int> hitCount = new Dictionary<string, int>();

            LogLine line = null;

            while ((line = GetNext()) != null)
            {
                if (!string.IsNullOrEmpty(line.referrer) && line.referrer != "-")
                {
                    if (line.referrer.IndexOf(myDomain, StringComparison.CurrentCultureIgnoreCase) < 0)
                    {
                        try
                        {
                            string request = line.request;
                            if (!hitCount.ContainsKey(request))
                            {
                                hitCount.Add(request, 1);
                            }
                            else
                            {
                                hitCount[request]++;
                            }
                        }
                        catch
                        {
                            Debug.Error(line.referrer);
                        }
                    }
                }
            }

            List<KeyValuePair<string, int>> topHitCounts = new List<KeyValuePair<string, int>>();
            topHitCounts.AddRange(hitCount);

            topHitCounts.Sort(delegate (KeyValuePair<string, int> kvp1, KeyValuePair<string, int> kvp2)
            {
                return Comparer<int>.Default.Compare(kvp1.Value, kvp2.Value) * -1;
            });

            Dictionary<string, int> returnDictionary = new Dictionary<string, int>();

            for (int j = 0; j < topHitCounts.Count; j++)
            {
                returnDictionary.Add(topHitCounts[j].Key, topHitCounts[j].Value);
            }

            return returnDictionary;
        }

        /// <summary>
        /// The country match ignores case under the current culture, and string.Equals treats two
        /// nulls as equal. The result is unsorted and uncapped.
        /// </summary>
        public Dictionary<string, int> GetCountryIPAddresses(string country)
        {
            Dictionary<string, int> hitCount = new Dictionary<string, int>();

            LogLine line = null;

            while ((line = GetNext()) != null)
            {
                if (string.Equals(line.Country, country, StringComparison.CurrentCultureIgnoreCase))
                {
                    if (!hitCount.ContainsKey(line.ipaddr))
                    {
                        hitCount.Add(line.ipaddr, 1);
                    }
                    else
                    {
                        hitCount[line.ipaddr]++;
                    }
                }
            }

            return hitCount;
        }

        /// <summary>
        /// The city match ignores case under the current culture, and string.Equals treats two
        /// nulls as equal. The result is unsorted and uncapped.
        /// </summary>
        public Dictionary<string, int> GetCityIPAddresses(string city)
        {
            Dictionary<string, int> hitCount = new Dictionary<string, int>();

            LogLine line = null;

            while ((line = GetNext()) != null)
            {
                if (string.Equals(line.city, city, StringComparison.CurrentCultureIgnoreCase))
                {
                    if (!hitCount.ContainsKey(line.ipaddr))
                    {
                        hitCount.Add(line.ipaddr, 1);
                    }
                    else
                    {
                        hitCount[line.ipaddr]++;
                    }
                }
            }

            return hitCount;
        }

        /// <summary>
        /// Get page count to count number of pages accumulated
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, int> GetPagesCount(DateTime dtstart, DateTime dtend)
        {
            // The page is the text between the first and last space of the request. "GET /a.html
            // HTTP/1.1" gives i 3 and j 11, and Substring(4, 7) returns "/a.html". Requests with
            // fewer than two spaces are skipped. Query strings are kept, so one page with
            // different parameters counts separately.
            Dictionary<string, int> hitCount = new Dictionary<string, int>();

            LogLine line = null;


            while ((line = GetNext()) != null)
            {
                if (line.DateT >= dtstart)
                {
                    if (line.DateT <= dtend)
                    {
                        int i = line.Request.IndexOf(' ');
                        int j = line.Request.LastIndexOf(' ');
                        if (i >= 0)
                        {
                            if (j >= 0)
                            {
                                if (i != j)
                                {
                                    string request = line.Request.Substring(i + 1, j - (i + 1));
                                    if (!hitCount.ContainsKey(request))
                                        hitCount.Add(request, 1);
                                    else
                                        hitCount[request] += 1;
                                }
                            }
                        }
                    }
                }
            }

            List<KeyValuePair<string, int>> topHitCounts = new List<KeyValuePair<string, int>>();
            topHitCounts.AddRange(hitCount);

            topHitCounts.Sort(delegate (KeyValuePair<string, int> kvp1, KeyValuePair<string, int> kvp2)
            {
                return Comparer<int>.Default.Compare(kvp1.Value, kvp2.Value) * -1;
            });

            Dictionary<string, int> returnDictionary = new Dictionary<string, int>();

            for (int j = 0; j < topHitCounts.Count; j++)
            {
                returnDictionary.Add(topHitCounts[j].Key, topHitCounts[j].Value);
            }

            return returnDictionary;

        }

        /// <summary>
        /// Returns Top behaviour patterns for entire site.
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, int> GetTopBehaviourFlow(bool includeBots)
        {
            // When includeBots is false, bots are filtered twice: BehaviourFlow is told to exclude
            // them, and lines that pass Bots.IsABot never reach ComputeInner.
            BehaviourFlow bf = new BehaviourFlow(!includeBots);
            Dictionary<string, int> behaviours = new Dictionary<string, int>();

            LogLine line = null;

            while ((line = GetNext()) != null)
            {
                if (!includeBots)
                    if (Bots.IsABot(line.useragent)) continue;
                bf.ComputeInner(line);

            }

            foreach (var behaviour in bf.CommonBehaviour())
            {
                // Without bots, any flow whose key mentions "robots.txt" is dropped as well.
                // Count() is LINQ's count over each behaviour.
                if (includeBots || behaviour.Key.IndexOf("robots.txt") < 0) behaviours.Add(behaviour.Key, behaviour.Count());
            }

            List<KeyValuePair<string, int>> topHitCounts = new List<KeyValuePair<string, int>>();
            topHitCounts.AddRange(behaviours);

            topHitCounts.Sort(delegate (KeyValuePair<string, int> kvp1, KeyValuePair<string, int> kvp2)
            {
                return Comparer<int>.Default.Compare(kvp1.Value, kvp2.Value) * -1;
            });

            Dictionary<string, int> returnDictionary = new Dictionary<string, int>();

            for (int j = 0; j < topHitCounts.Count; j++)
            {
                returnDictionary.Add(topHitCounts[j].Key, topHitCounts[j].Value);
                // The cap is applied after sorting, so only the topNumb most common flows are
                // returned, or one flow when topNumb is 0 or less.
                if (returnDictionary.Count >= topNumb) break;
            }

            return returnDictionary;
        }

    }
}
