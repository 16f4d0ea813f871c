/*
 * Each statistics menu handler passes a title, a tab-separated column header, column widths and a
 * lambda to one of four helpers: dated, asked, distinct, or request/IP. Each helper first gets the
 * Statistics through getStatisticsOrWarn and stops when there is none. It then asks for a date
 * range or a typed value, calls the lambda, and turns the result into header plus rows joined by
 * double tabs. That text and the raw data go together to StatisticsForm.ShowStatistics. The source
 * checkbox handler only flips prefs.statFull, which getStatistics is expected to read on the next
 * request.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using ApacheLogsView.Properties;
using GARVEDEX.Parser;

namespace ApacheLogsView
{
    public partial class MainForm
    {
        private void statisticsSourceFilteredDataToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            // Checked means statistics read the filtered data, so statFull is false, as for graphs.
            prefs.statFull = !statisticsSourceFilteredDataToolStripMenuItem.Checked;
        }

        /// <summary>
        /// The header has two columns and the widths array has two entries, one per column in
        /// order. Every handler keeps that pairing, and showRequestsIP uses three of each.
        /// </summary>
        private void bandwidthToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The lambda receives the Statistics and the range that showDatedStatistics got from
            // the date dialog, so the handler itself never touches the range.
            showDatedStatistics(Resources.MainForm_Bandwidth, "Date\t\tBytes", new int[] { 50, 20 }, (s, a, b) => s.GetBandwidth(a, b));
        }

        private void hitsPerVirtualHostToolStripMenuItem_Click(object sender, EventArgs e)
        {
            showDatedStatistics(Resources.MainForm_HitsCountbyVHost, "Virtual Host\t\tHits", new int[] { 60, 15 }, (s, a, b) => s.GetHitsCountperVHost(a, b));
        }

        private void visitsPerVirtualHostToolStripMenuItem_Click(object sender, EventArgs e)
        {
            showDatedStatistics(Resources.MainForm_VisitsCountbyVHost, "Virtual Host\t\tVisits", new int[] { 60, 15 }, (s, a, b) => s.GetVisitsCountperVHost(a, b));
        }

        private void bandwidthPerVirtualHostToolStripMenuItem_Click(object sender, EventArgs e)
        {
            showDatedStatistics(Resources.MainForm_BandwidthbyVHost, "Virtual Host\t\tBytes", new int[] { 60, 20 }, (s, a, b) => s.GetBandwidthperVHost(a, b));
        }

        private void requestAnalysisbyPageToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            showDatedStatistics(Resources.MainForm_RequestPages, "Page\t\tCount", new int[] { 80, 15 }, (s, a, b) => s.GetRequestsPages(a, b));
        }

        private void requestPathsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            showDatedStatistics(Resources.MainForm_RequestPaths, "Path\t\tCount", new int[] { 80, 15 }, (s, a, b) => s.GetRequestsPaths(a, b));
        }

        /// <summary>
        /// The request/IP items go through showRequestsIP, which writes its own three-column
        /// header, so only the title and the lambda differ between them.
        /// </summary>
        private void requestAnalysisbyPageHostToolStripMenuItem_Click(object sender, EventArgs e)
        {
            showRequestsIP(Resources.MainForm_RequestPages_Host, (s, a, b) => s.GetRequestsPagesIP(a, b));
        }

        private void requestAnalysisbyPathIPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            showRequestsIP(Resources.MainForm_RequestPaths_Host, (s, a, b) => s.GetRequestsPathsIP(a, b));
        }

        /// <summary>
        /// The distinct items produce a plain list of strings, shown as a single column under the
        /// given header.
        /// </summary>
        private void countryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            showDistinct(Resources.MainForm_DistinctCountry, "Country", (s, a, b) => s.GetDistinctCountry(a, b));
        }

        private void iPAddressesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            showDistinct(Resources.MainForm_DistinctIPAddresses, "IP Address", (s, a, b) => s.GetDistinctIPAddresses(a, b));
        }

        private void requestToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            showDistinct(Resources.MainForm_DistinctRequests, "Request", (s, a, b) => s.GetDistinctRequest(a, b));
        }

        private void referrerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            showDistinct(Resources.MainForm_DistinctReferrers, "Referrer", (s, a, b) => s.GetDistinctReferrer(a, b));
        }

        private void userAgentToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            showDistinct(Resources.MainForm_DistinctUserAgents, "User Agent", (s, a, b) => s.GetDistinctUserAgent(a, b));
        }

        private void userToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            showDistinct(Resources.MainForm_DistinctUsers, "User", (s, a, b) => s.GetDistinctUsers(a, b));
        }

        /// <summary>
        /// These items ask for a domain, country or city instead of a date range. The typed text
        /// reaches the lambda as its second argument.
        /// </summary>
        private void externalReferrersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            showAskedStatistics(Resources.MainForm_EnterDomain, Resources.MainForm_EnterYourDomain, Resources.MainForm_ExternalReferrers, "Referrer\t\tCount", (s, d) => s.GetExternalReferrers(d));
        }

        private void referrerHotlinkingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            showAskedStatistics(Resources.MainForm_EnterDomain, Resources.MainForm_EnterYourDomain, Resources.MainForm_ReferrerHotlinking, "Referrer\t\tCount", (s, d) => s.GetHotLinkedURLs(d));
        }

        private void requestsLinkedFromExternalReferrersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            showAskedStatistics(Resources.MainForm_EnterDomain, Resources.MainForm_EnterYourDomain, Resources.MainForm_Requestlinkedexternalreferrers, "Request\t\tCount", (s, d) => s.GetRequestsLinkedExternalSites(d));
        }

        private void countryIPAddressesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            showAskedStatistics(Resources.MainForm_EnterCountryName, Resources.MainForm_EnterCountryWhichFetchIPAddresses, Resources.MainForm_CountryIPAddresses, "IP Address\t\tCount", (s, c) => s.GetCountryIPAddresses(c));
        }

        private void cityIPAddressesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            showAskedStatistics(Resources.MainForm_EnterCityName, Resources.MainForm_EnterCityWhichFetchIPAddresses, Resources.MainForm_CityIPAddresses, "IP Address\t\tCount", (s, c) => s.GetCityIPAddresses(c));
        }

        private void topBehaviourToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // getStatisticsOrWarn has already shown the message when this is null. This handler
            // asks for no range, so nothing else needs cancelling.
            Statistics stats = getStatisticsOrWarn();
            if (stats == null) return;
            // Both behaviour items are wired here; the "bots included" one keeps the bots.
            bool includeBots = sender == topBehaviourBotsIncludedToolStripMenuItem;
            // Only the bots-included item gets the bracketed suffix, so the two behaviour windows
            // can be told apart by title.
            string title = Resources.MainForm_Behaviour + (includeBots ? " " + Resources.MainForm_Bracket_Include_Bots : "");
            showStatistics(title, "Behaviour\t\tCount", new int[] { 100, 15 }, stats.GetTopBehaviourFlow(includeBots));
        }

        /// <summary>
        /// getStatistics, or null after the same "no log open" message as the other statistics.
        /// </summary>
        private Statistics getStatisticsOrWarn()
        {
            // This warning is shared by every statistics item, so each one shows the same error
            // box when there is no log to read.
            Statistics stats = getStatistics();
            if (stats == null)
            {
                MessageBox.Show(this, Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return stats;
        }

        /// <summary>
        /// One row per key: the key (a day as day-month-year) and its figure.
        /// </summary>
        private void showStatistics<K, V>(string title, string header, int[] widths, Dictionary<K, V> res)
        {
            StringBuilder sb = new StringBuilder(100);
            sb.AppendLine(header);
            foreach (K key in res.Keys)
            {
                // A type parameter cannot be cast straight to DateTime, so the key is boxed to
                // object first. Date keys print as two-digit day and month with a four-digit year,
                // and other keys print through their own ToString.
                object k = key is DateTime ? ((DateTime)(object)key).ToString("dd-MM-yyyy") : (object)key;
                // The double tab matches the separator in each header, which keeps the text rows
                // in line with the widths. Rows follow the dictionary's enumeration order and are
                // not sorted here.
                sb.AppendFormat("{0}\t\t{1}\r\n", k, res[key]);
            }
            // Both the formatted text and the dictionary itself are handed on, so the form
            // receives the data as well as its printed version.
            StatisticsForm.ShowStatistics(Resources.MainForm_Statistics + " - " + title, sb.ToString(), widths, res, false);
        }

        private void showDatedStatistics<K, V>(string title, string header, int[] widths, Func<Statistics, DateTime, DateTime, Dictionary<K, V>> get)
        {
            Statistics stats = getStatisticsOrWarn();
            DateTime startDate, endDate;
            // The || short-circuits, so no date dialog opens when there are no statistics.
            // Cancelling the dialog also ends the method without computing anything.
            if (stats == null || !ShowDateTimeForm2(7, out startDate, out endDate)) return;
            showStatistics(title, header, widths, get(stats, startDate, endDate));
        }

        /// <summary>
        /// Statistics of one value the user types in (a domain, a country, a city).
        /// </summary>
        private void showAskedStatistics(string askTitle, string askPrompt, string title, string header, Func<Statistics, string, Dictionary<string, int>> get)
        {
            // Statistics are checked before the input box, so the user is not asked to type a
            // value when no log is open.
            Statistics stats = getStatisticsOrWarn();
            if (stats == null) return;
            string value = InputForm.ShowInputForm(askTitle, askPrompt, string.Empty);
            // IsNullOrEmpty stops on both a null answer and an empty one, so the lambda always
            // gets a non-empty string.
            if (string.IsNullOrEmpty(value)) return;
            // All asked statistics share the widths 80 and 15, since each shows one text column
            // and a count.
            showStatistics(title, header, new int[] { 80, 15 }, get(stats, value));
        }

        private void showDistinct(string title, string header, Func<Statistics, DateTime, DateTime, List<string>> get)
        {
            Statistics stats = getStatisticsOrWarn();
            DateTime startDate, endDate;
            if (stats == null || !ShowDateTimeForm2(7, out startDate, out endDate)) return;
            // Each string becomes one line under the header, so the single width of 80 covers the
            // whole row.
            List<string> res = get(stats, startDate, endDate);
            StringBuilder sb = new StringBuilder(100);
            sb.AppendLine(header);
            foreach (string x in res)
            {
                sb.AppendLine(x);
            }
            StatisticsForm.ShowStatistics(Resources.MainForm_Statistics + " - " + title, sb.ToString(), new int[] { 80 }, res, false);
        }

        /// <summary>
        /// Request, IP address and count per request and address; the tuples are the data.
        /// </summary>
        private void showRequestsIP(string title, Func<Statistics, DateTime, DateTime, Dictionary<string, GARVEDEX.Common.Tuple<string, string, int>>> get)
        {
            Statistics stats = getStatisticsOrWarn();
            DateTime startDate, endDate;
            if (stats == null || !ShowDateTimeForm2(7, out startDate, out endDate)) return;
            // Only the dictionary's values are kept, because each tuple already holds the request,
            // address and count that make up a row. The keys are dropped.
            List<GARVEDEX.Common.Tuple<string, string, int>> res = new List<GARVEDEX.Common.Tuple<string, string, int>>(get(stats, startDate, endDate).Values);
            StringBuilder sb = new StringBuilder(100);
            sb.AppendLine("Request\t\tIP Address\t\tCount");
            foreach (GARVEDEX.Common.Tuple<string, string, int> t in res)
            {
                // Value1, Value2 and Value3 fill the request, IP address and count columns in the
                // order of the header written above.
                sb.AppendFormat("{0}\t\t{1}\t\t{2}\r\n", t.Value1, t.Value2, t.Value3);
            }
            // The tuples go to the form as an array, and the three widths match the three
            // tab-separated columns.
            StatisticsForm.ShowStatistics(Resources.MainForm_Statistics + " - " + title, sb.ToString(), new int[] { 80, 30, 15 }, res.ToArray(), false);
        }
    }
}
