/*
 * Finds a row in a DummyListView whose log line passes every filter turned on in a SearchRequest,
 * then selects that row and scrolls to it. Find starts at the first or last row, depending on
 * srequest.down. FindNext carries on one row past the last match, which is kept in currentitem.
 * FindInternal tests a single row by joining the results of the per-field helpers.
 */
using System;
using System.Windows.Forms;
using GARVEDEX.Parser;

namespace ApacheLogsView
{
    public class Search
    {
        private DummyListView lv;
        /// <summary>
        /// Holds the index of the last match and is set only when a row matches. Before any match
        /// it is 0, so FindNext starts from row 1 going down, or returns false going up.
        /// </summary>
        private int currentitem;
        private SearchRequest srequest;

        public DummyListView ApplicableListView
        {
            get
            {
                return lv;
            }
        }
        public Search(DummyListView lv, SearchRequest srequest)
        {
            this.lv = lv;
            this.srequest = srequest;
        }

        private static bool SearchIP(ref String ip, LogLine ll)
        {
            
            if (ll.ipaddr.IndexOf(ip) == 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// When contains is true, any substring matches; when it is false, the whole request must
        /// be equal. Both ways ignore case.
        /// </summary>
        private static bool SearchRequest(ref String req, LogLine ll, bool contains)
        {
            if (contains)
            {
                if (ll.request.IndexOf(req, StringComparison.InvariantCultureIgnoreCase) >= 0)
                    return true;
            }
            else
            {
                if (ll.request.Equals(req, StringComparison.InvariantCultureIgnoreCase))
                    return true;
            }
            return false;
        }

        private static bool SearchDate(DateTime date, LogLine ll, GLE compare)
        {
            switch (compare)
            {
                case GLE.Equal:
                    // Equal checks only the calendar day and ignores the time. Less and Greater
                    // compare the full DateTime and include the bound, so a line stamped exactly
                    // at date passes both.
                    if ((ll.dt.Day == date.Day) && (ll.dt.Month == date.Month) && (ll.dt.Year == date.Year))
                        return true;
                    break;
                case GLE.Less:
                    if (ll.dt <= date)
                        return true;
                    break;
                case GLE.Greater:
                    if (ll.dt >= date)
                        return true;
                    break;
            }
            return false;
        }

        private static bool SearchReferrer(ref String referrer, LogLine ll, bool contains)
        {
            // Once this filter is on, a line with no referrer never matches, whatever the search
            // text.
            if (ll.referrer == null)
                return false;
            if (contains)
            {
                if (ll.referrer.IndexOf(referrer, StringComparison.InvariantCultureIgnoreCase) >= 0)
                    return true;
            }
            else
            {
                if (ll.referrer.Equals(referrer, StringComparison.InvariantCultureIgnoreCase))
                    return true;
            }
            return false;
        }

        private static bool SearchUserAgent(ref String userAgent, LogLine ll, bool contains)
        {
            // A missing user agent fails the filter, just as a missing referrer does above.
            if (ll.useragent == null)
                return false;
            if (contains)
            {
                if (ll.useragent.IndexOf(userAgent, StringComparison.InvariantCultureIgnoreCase) >= 0)
                    return true;
            }
            else
            {
                if (ll.useragent.Equals(userAgent, StringComparison.InvariantCultureIgnoreCase))
                    return true;
            }
            return false;
        }

        public bool Find()
        {
            // Going down starts at row 0, and going up starts at the last row.
            if (srequest.down)
                return this.Find(0);
            else
                return this.Find(lv.TotalItems - 1);
        }

        private bool Find(int start)
        {
            // Only negative starts are clamped, and only going down. Going up from an empty list
            // gives -1, so the upward loop reads no row.
            if (start < 0 && srequest.down)
                start = 0;
            if (srequest.down)
            {
                for (int i = start; i < lv.TotalItems; i++)
                {   
                    if (FindInternal(i))
                        return true;
                }
            }
            else
            {
                for (int i = start; i >= 0; i--)
                {
                    if (FindInternal(i))
                        return true;
                }
            }
            return false;
        }

        private bool FindInternal(int x)
        {
            bool dateFound = false;
            bool ipFound = false;
            bool requestFound = false;
            bool referrerFound = false;
            bool userAgentFound = false;

            
            // Callers only pass indexes in the range 0 to TotalItems - 1.
            LogLine ll = lv.GetLogLine(x);

            //advanced search
            if (srequest.hasDate)
                dateFound = SearchDate(srequest.date, ll, srequest.dateCompare);
            else
                dateFound = true;

            if (srequest.hasIP)
                ipFound = SearchIP(ref srequest.ip, ll);
            else
                ipFound = true;

            if (srequest.hasRequest)
                requestFound = SearchRequest(ref srequest.request, ll, srequest.containsRequest);
            else
                requestFound = true;

            if (srequest.hasReferrer)
                referrerFound = SearchReferrer(ref srequest.referrer, ll, srequest.containsReferer);
            else
                referrerFound = true;

            if (srequest.hasUserAgent)
                userAgentFound = SearchUserAgent(ref srequest.userAgent, ll, srequest.containsUserAgent);
            else
                userAgentFound = true;

            // A row matches when every enabled filter holds, and a disabled filter counts as
            // passed. With no filters on, the first row tried matches.
            if ((dateFound) & (ipFound) & (requestFound) & (referrerFound) & (userAgentFound))
            {
                // The match is added to SelectedIndices without clearing rows that are already
                // selected. currentitem records it so FindNext can go on from here.
                lv.SelectedIndices.Add(x);
                lv.EnsureVisible(x);
                currentitem = x;
                return true;
            }


            return false;
        }

        public bool FindNext()
        {
            return FindNext(currentitem);
        }
        public bool FindNext(int i)
        {
            // Moves one row past the last match in the search direction. Going past either end
            // returns false, so the search does not wrap around.
            if (srequest.down)
                i++;
            else
                i--;
            if (i >= lv.TotalItems)
                return false;
            if (i < 0) return false;
            return Find(i);
        }
    }
}
