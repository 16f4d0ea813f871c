/*
 * Menu handlers that turn the loaded log statistics into tab-separated text reports. Each handler
 * fetches the current Statistics object and stops with an error box if it is null. Some handlers
 * then ask for a date range. Each calls one Statistics query, writes a header row and one row per
 * result into a StringBuilder, and hands the title, text, column widths and raw result to
 * StatisticsForm.ShowStatistics. The IP report differs: it lifts the shared Statistics.topNumber
 * limit for its query and resolves host names in parallel on a background thread before showing
 * its table.
 */
using System;
using GARVEDEX.Common;
using ApacheLogsView.Properties;
using System.Collections.Generic;
using GARVEDEX.Report;
using System.Threading;
using GARVEDEX.RTF;
using GARVEDEX.Parser;
using System.Windows.Forms;
using System.Threading.Tasks;
using System.Collections.Concurrent;
using System.Text;
using System.Linq;

namespace ApacheLogsView
{
    public partial class MainForm : Form
    {
        #region Add Stats Here!
        /// <summary>
        /// Shows per-day counts of IPv4 and IPv6 hits within a date range the user picks. Each row
        /// is one day key from GetIPTypes, with the date written as dd-MM-yyyy, for example
        /// "05-03-2021\t\t120\t\t7".
        /// </summary>
        private void iPv6VsIPv4ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Statistics stats = getStatistics();

            if (stats == null)
            {
                MessageBox.Show(this, Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // These initial values are placeholders; ShowDateTimeForm2 overwrites both through its
            // out parameters before either is read.
            DateTime startDate = DateTime.MinValue;
            DateTime endDate = DateTime.MaxValue;

            // A false return ends the handler before any query runs, so nothing is shown.
            if (!ShowDateTimeForm2(7, out startDate, out endDate))
            {
                return;
            }

            Dictionary<DateTime, Dictionary<string, int>> ret = stats.GetIPTypes(startDate, endDate);
            StringBuilder sb = new StringBuilder(100);
            sb.AppendLine("Date\t\tv4\t\t\tv6");
            foreach (DateTime cKey in ret.Keys)
            {
                // The indexer throws KeyNotFoundException if a day's inner dictionary lacks "IPv4"
                // or "IPv6". GetIPTypes must therefore supply both keys for every day, even when a
                // count is zero.
                Dictionary<string, int> answers = ret[cKey];
                sb.AppendFormat("{0}\t\t{1}\t\t{2}\r\n", cKey.ToString("dd-MM-yyyy"), answers["IPv4"], answers["IPv6"]);
            }
            // The three widths line up with the Date, v4 and v6 columns, and the nested dictionary
            // is passed along with the printed text.
            StatisticsForm.ShowStatistics(Resources.MainForm_Statistics + " - " + Resources.MainForm_IPv4vsIPv6HitsperDay, sb.ToString(), new int[] { 30, 15, 15 }, ret, false);
        }

        /// <summary>
        /// Lists every client IP address with its hit count and a reverse-lookup host name, doing
        /// the lookups in the background.
        /// </summary>
        private void iPToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Statistics.topNumber is static state shared by all reports. It is saved here and put
            // back in the finally block so later reports keep their usual limit.
            int originalTopSetting = Statistics.topNumber;
            // Int32.MaxValue makes GetTopIP return all addresses rather than a top slice. The
            // raised value only has to hold until GetTopIP returns, and that call runs on this
            // thread before any background work starts.
            Statistics.topNumber = Int32.MaxValue;
            try
            {
                // The wait cursor covers the query; the finally block resets it on every exit,
                // including the early return below.
                Cursor = Cursors.WaitCursor;

                Statistics stats = getStatistics();

                if (stats == null)
                {
                    MessageBox.Show(this, Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                Dictionary<string, int> res = stats.GetTopIP();

                StringBuilder sb = new StringBuilder(100);
                sb.AppendLine("IP Address\t\tHost\t\tCount");
                // This is only a notice. Above 50 addresses the user is warned that the lookups
                // are slow, but the work starts either way.
                if (res.Count > 50)
                {
                    MessageBox.Show(this, "This statistic will take some time to generate since there are " + res.Count.ToString() + " IP addresses to resolve. This will run in the background. Please be patient.", "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                // Host-name resolution runs through RunThread, off the UI thread. The lambda
                // captures res and sb, which this handler does not touch again after this point.
                RunThread(new ThreadStart(() =>
                {
                    // A ConcurrentDictionary is used because Parallel.ForEach writes results from
                    // several threads at once.
                    ConcurrentDictionary<string, string> rIPs = new ConcurrentDictionary<string, string>();
                    Parallel.ForEach(res.Keys, (ip) =>
                    {
                        // Each address is resolved on its own. A null result is replaced by "N/A",
                        // so every address ends up with a host entry.
                        string rip = IPUtils.GetHostFromIPAddress(ip);
                        if (rip == null)
                        {
                            rip = "N/A";
                        }
                        // Keys of res are distinct, so each address is added exactly once; the
                        // update delegate would only keep the latest value.
                        rIPs.AddOrUpdate(ip, rip, (key, oldValue) => rip);
                    });

                    // Rows follow the key order of res, not the order in which lookups finished.
                    // rIPs[ip] cannot miss here, because Parallel.ForEach has returned and every
                    // key has been filled.
                    foreach (string ip in res.Keys)
                    {
                        sb.AppendFormat("{0}\t\t{1}\t\t{2}\r\n", ip, rIPs[ip], res[ip]);
                    }

                    // The data array is built in rIPs key order, which ConcurrentDictionary does
                    // not define, so it may differ from the row order of the text. Each tuple
                    // holds the address, the host and the count from res.
                    List<GARVEDEX.Common.Tuple<string, string, int>> tuples = new List<GARVEDEX.Common.Tuple<string, string, int>>();
                    IEnumerator<string> keys = rIPs.Keys.GetEnumerator();
                    while (keys.MoveNext())
                    {
                        tuples.Add(new GARVEDEX.Common.Tuple<string, string, int>(keys.Current, rIPs[keys.Current], res[keys.Current]));
                    }

                    // Widths 30, 70 and 13 fit the address, host and count columns. This is the
                    // only report in the file that passes true as the last argument.
                    StatisticsForm.ShowStatistics(Resources.MainForm_Statistics + " - IP Addresses & Reverse IP Hosts", sb.ToString(), new int[] { 30, 70, 13 }, tuples.ToArray(), true);
                }));
            }
            finally
            {
                // Runs whenever the handler returns, including the early return on a null
                // Statistics.
                Cursor = Cursors.Default;
                Statistics.topNumber = originalTopSetting;
            }
        }
        /// <summary>
        /// Per-user size report. Each GetSizePerUser tuple carries the user in Value1, the summed
        /// size in Value2 and the hit count in Value3, matching the header columns.
        /// </summary>
        private void sizePerUserToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Statistics stats = getStatistics();

            if (stats == null)
            {
                MessageBox.Show(this, Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            GARVEDEX.Common.Tuple<string, long, int>[] res = stats.GetSizePerUser();

            StringBuilder sb = new StringBuilder(100);
            sb.AppendLine("Size\tNumber of Hits\t\tAverage\t\tUser");
            foreach (GARVEDEX.Common.Tuple<string, long, int> tuple in res)
            {
                // Casting Value2 to double keeps the fraction: 1500 over 4 hits gives 375, not an
                // integer-truncated value. A zero hit count gives NaN for a zero total, or
                // Infinity otherwise, rather than an exception.
                double avg = (double)tuple.Value2 / tuple.Value3;
                // The arguments are reordered so that Value1, the user, lands in the last column
                // as the header expects. The "F" format fixes the decimals, so 375 prints as
                // 375.00 under a culture with two default digits.
                sb.AppendFormat("{1}\t\t{2}\t\t\t{3}\t\t{0}\r\n", tuple.Value1, tuple.Value2, tuple.Value3, avg.ToString("F"));
            }
            // The raw tuple array is passed, so the report data carries total and hits but not the
            // computed average.
            StatisticsForm.ShowStatistics(Resources.MainForm_Statistics + " - " + Resources.MainForm_SizeperUser, sb.ToString(), new int[] { 15, 20, 15, 80 }, res, false);
        }
        /// <summary>
        /// Per-request size report, built the same way as the per-user one but keyed by request.
        /// </summary>
        private void sizePerRequestToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Statistics stats = getStatistics();

            if (stats == null)
            {
                MessageBox.Show(this, Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            GARVEDEX.Common.Tuple<string, long, int>[] res = stats.GetSizePerRequest();

            StringBuilder sb = new StringBuilder(100);
            sb.AppendLine("Size\tNumber of Hits\t\tAverage\t\tRequest");
            foreach (GARVEDEX.Common.Tuple<string, long, int> tuple in res)
            {
                double avg = (double)tuple.Value2 / tuple.Value3;
                // Here avg goes in as a plain double with no format string. A value like 1000/3
                // therefore prints at full default precision instead of two fixed decimals.
                sb.AppendFormat("{0}\t\t{1}\t\t\t{2}\t\t{3}\r\n", tuple.Value2, tuple.Value3, avg, tuple.Value1);
            }
            StatisticsForm.ShowStatistics(Resources.MainForm_Statistics + " - " + Resources.MainForm_SizeperRequest, sb.ToString(), new int[] { 15, 20, 15, 80 }, res, false);
        }
        /// <summary>
        /// Time-taken report per user, following the same total, hits, average and user layout as
        /// the size reports.
        /// </summary>
        private void timeTakenForUserToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Statistics stats = getStatistics();

            if (stats == null)
            {
                MessageBox.Show(this, Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            GARVEDEX.Common.Tuple<string, long, int>[] res = stats.GetTimeTakenPerUser();
            // TupleII rows hold total, hits, average and user in display order, so the data passed
            // to the report includes the average.
            List<TupleII<long, int, double, string>> tuples = new List<TupleII<long, int, double, string>>();

            StringBuilder sb = new StringBuilder(100);
            sb.AppendLine("TimeTaken\tNumber of Hits\t\tAverage\t\tUser");
            foreach (GARVEDEX.Common.Tuple<string, long, int> tuple in res)
            {
                double avg = (double)tuple.Value2 / tuple.Value3;
                sb.AppendFormat("{1}\t\t{2}\t\t\t{3}\t\t{0}\r\n", tuple.Value1, tuple.Value2, tuple.Value3, avg.ToString("F"));
                // The same avg used in the text row goes into the tuple, so the printed table and
                // the passed data agree on each row.
                tuples.Add(new TupleII<long, int, double, string>(tuple.Value2, tuple.Value3, avg, tuple.Value1));
            }
            StatisticsForm.ShowStatistics(Resources.MainForm_Statistics + " - " + Resources.MainForm_TimeTakenperUser, sb.ToString(), new int[] { 15, 20, 15, 80 }, tuples.ToArray(), false);
        }
        /// <summary>
        /// Time-taken report per request, keyed by request instead of user.
        /// </summary>
        private void timeTakenForRequestToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Statistics stats = getStatistics();

            if (stats == null)
            {
                MessageBox.Show(this, Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            GARVEDEX.Common.Tuple<string, long, int>[] res = stats.GetTimeTakenPerRequest();
            List<TupleII<long, int, double, string>> tuples = new List<TupleII<long, int, double, string>>();

            StringBuilder sb = new StringBuilder(100);
            sb.AppendLine("TimeTaken\tNumber of Hits\t\tAverage\t\tRequest");
            foreach (GARVEDEX.Common.Tuple<string, long, int> tuple in res)
            {
                double avg = (double)tuple.Value2 / tuple.Value3;
                // As in the size-per-request report, avg is printed without a format string, so it
                // is not rounded.
                sb.AppendFormat("{0}\t\t{1}\t\t\t{2}\t\t{3}\r\n", tuple.Value2, tuple.Value3, avg, tuple.Value1);
                tuples.Add(new TupleII<long, int, double, string>(tuple.Value2, tuple.Value3, avg, tuple.Value1));
            }
            StatisticsForm.ShowStatistics(Resources.MainForm_Statistics + " - " + Resources.MainForm_TimeTakenperRequest, sb.ToString(), new int[] { 15, 20, 15, 80 }, tuples.ToArray(), false);
        }
        /// <summary>
        /// Counts requests within a chosen date range, using GetTop404, under the report title
        /// resource shown below.
        /// </summary>
        private void top404URLsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Statistics stats = getStatistics();

            if (stats == null)
            {
                MessageBox.Show(this, Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            DateTime startDate = DateTime.MinValue;
            DateTime endDate = DateTime.MaxValue;

            if (!ShowDateTimeForm2(7, out startDate, out endDate))
            {
                return;
            }

            Dictionary<string, int> res = stats.GetTop404(startDate, endDate);

            StringBuilder sb = new StringBuilder(100);
            sb.AppendLine("Request\t\tCount");
            // Rows follow the key order of the returned dictionary; no sorting or limiting happens
            // in this handler.
            foreach (string key in res.Keys)
            {
                sb.AppendFormat("{0}\t\t{1}\r\n", key, res[key]);
            }
            StatisticsForm.ShowStatistics(Resources.MainForm_Statistics + " - " + Resources.MainForm_Top4xxRequests, sb.ToString(), new int[] { 80, 15 }, res, false);
        }
        /// <summary>
        /// Counts IP addresses from GetTopErrorIP within the chosen date range.
        /// </summary>
        private void topErrorIPAddresses4xxToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Statistics stats = getStatistics();

            if (stats == null)
            {
                MessageBox.Show(this, Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            DateTime startDate = DateTime.MinValue;
            DateTime endDate = DateTime.MaxValue;

            if (!ShowDateTimeForm2(7, out startDate, out endDate))
            {
                return;
            }

            // Both dates come from the dialog, so the range filtering itself happens inside
            // GetTopErrorIP.
            Dictionary<string, int> res = stats.GetTopErrorIP(startDate, endDate);

            StringBuilder sb = new StringBuilder(100);
            sb.AppendLine("IP Address\t\tCount");
            foreach (string key in res.Keys)
            {
                sb.AppendFormat("{0}\t\t{1}\r\n", key, res[key]);
            }
            StatisticsForm.ShowStatistics(Resources.MainForm_Statistics + " - " + Resources.MainForm_TopErrorIPAddresses4xx, sb.ToString(), new int[] { 40, 15 }, res, false);
        }
        /// <summary>
        /// Referrer counts over the whole log, with no date prompt.
        /// </summary>
        private void top10ReferrersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Statistics stats = getStatistics();

            if (stats == null)
            {
                MessageBox.Show(this, Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Any top-N limit would come from Statistics; this handler prints every entry it
            // receives.
            Dictionary<string, int> res = stats.GetTopReferrer();

            StringBuilder sb = new StringBuilder(100);
            sb.AppendLine("Referrer\t\tCount");
            foreach (string key in res.Keys)
            {
                sb.AppendFormat("{0}\t\t{1}\r\n", key, res[key]);
            }
            StatisticsForm.ShowStatistics(Resources.MainForm_Statistics + " - " + Resources.MainForm_TopReferrers, sb.ToString(), new int[] { 80, 15 }, res, false);
        }
        /// <summary>
        /// Referrer counts grouped by GetTopReferrerDomain, again with no date prompt.
        /// </summary>
        private void topReferersDomainsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Statistics stats = getStatistics();

            if (stats == null)
            {
                MessageBox.Show(this, Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            Dictionary<string, int> res = stats.GetTopReferrerDomain();

            StringBuilder sb = new StringBuilder(100);
            sb.AppendLine("Referrer Domain\t\tCount");
            foreach (string key in res.Keys)
            {
                sb.AppendFormat("{0}\t\t{1}\r\n", key, res[key]);
            }
            // A narrower first column (70) than the full referrer report (80), since the keys here
            // come from a separate domain query.
            StatisticsForm.ShowStatistics(Resources.MainForm_Statistics + " - " + Resources.MainForm_TopReferrers_Domains, sb.ToString(), new int[] { 70, 15 }, res, false);
        }
        /// <summary>
        /// User-agent counts over the whole log.
        /// </summary>
        private void topUserAgentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Statistics stats = getStatistics();

            if (stats == null)
            {
                MessageBox.Show(this, Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            Dictionary<string, int> res = stats.GetTopUserAgents();

            StringBuilder sb = new StringBuilder(100);
            sb.AppendLine("User Agent\t\tCount");
            foreach (string key in res.Keys)
            {
                sb.AppendFormat("{0}\t\t{1}\r\n", key, res[key]);
            }
            StatisticsForm.ShowStatistics(Resources.MainForm_Statistics + " - " + Resources.MainForm_TopUserAgents, sb.ToString(), new int[] { 80, 15 }, res, false);
        }
        /// <summary>
        /// Browser counts from GetTopBrowsers, shown in a 50-wide name column.
        /// </summary>
        private void topBrowsersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Statistics stats = getStatistics();

            if (stats == null)
            {
                MessageBox.Show(this, Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            Dictionary<string, int> res = stats.GetTopBrowsers();

            StringBuilder sb = new StringBuilder(100);
            sb.AppendLine("Browser\t\tCount");
            foreach (string key in res.Keys)
            {
                sb.AppendFormat("{0}\t\t{1}\r\n", key, res[key]);
            }
            StatisticsForm.ShowStatistics(Resources.MainForm_Statistics + " - " + Resources.MainForm_TopBrowsers, sb.ToString(), new int[] { 50, 15 }, res, false);
        }
        /// <summary>
        /// Per-user counts from GetTopUsers, with no date range.
        /// </summary>
        private void topUsersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Statistics stats = getStatistics();

            if (stats == null)
            {
                MessageBox.Show(this, Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            Dictionary<string, int> res = stats.GetTopUsers();

            StringBuilder sb = new StringBuilder(100);
            sb.AppendLine("User\t\tCount");
            foreach (string key in res.Keys)
            {
                sb.AppendFormat("{0}\t\t{1}\r\n", key, res[key]);
            }
            StatisticsForm.ShowStatistics(Resources.MainForm_Statistics + " - " + Resources.MainForm_TopUsers, sb.ToString(), new int[] { 70, 15 }, res, false);
        }
        /// <summary>
        /// Bot IP report whose rows use single tabs, and which passes null column widths to
        /// ShowStatistics.
        /// </summary>
        private void botIPAddressesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Statistics stats = getStatistics();

            if (stats == null)
            {
                MessageBox.Show(this, Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            Dictionary<string, int> res = stats.GetBotIPAddresses();

            StringBuilder sb = new StringBuilder(100);
            sb.AppendLine("Bot IP\tCount");
            foreach (string key in res.Keys)
            {
                sb.AppendFormat("{0}\t{1}\r\n", key, res[key]);
            }
            // Null widths are passed as-is; how StatisticsForm lays out the columns then is up to
            // that form.
            StatisticsForm.ShowStatistics(Resources.MainForm_Statistics + " - " + Resources.MainForm_BotIPAddresses, sb.ToString(), null, res, false);
        }
        /// <summary>
        /// Same single-tab layout and null widths as the plain bot IP report, but fed by
        /// GetBotIPAddressesUserAgent.
        /// </summary>
        private void botIPAddressesusingUserAgentHeaderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Statistics stats = getStatistics();

            if (stats == null)
            {
                MessageBox.Show(this, Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Unlike the plain bot IP report (robots.txt requests), the bots are told by their
            // user agent.
            Dictionary<string, int> res = stats.GetBotIPAddressesUserAgent();

            StringBuilder sb = new StringBuilder(100);
            sb.AppendLine("Bot IP\tCount");
            foreach (string key in res.Keys)
            {
                sb.AppendFormat("{0}\t{1}\r\n", key, res[key]);
            }
            StatisticsForm.ShowStatistics(Resources.MainForm_Statistics + " - " + Resources.MainForm_BotIPAddresses_UserAgent, sb.ToString(), null, res, false);
        }
        /// <summary>
        /// Bot user-agent counts from GetBotUserAgent, with two-tab separators and null widths.
        /// </summary>
        private void botUserAgentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Statistics stats = getStatistics();

            if (stats == null)
            {
                MessageBox.Show(this, Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            Dictionary<string, int> res = stats.GetBotUserAgent();

            StringBuilder sb = new StringBuilder(100);
            sb.AppendLine("Bot User Agent\t\tCount");
            foreach (string key in res.Keys)
            {
                sb.AppendFormat("{0}\t\t{1}\r\n", key, res[key]);
            }
            StatisticsForm.ShowStatistics(Resources.MainForm_Statistics + " - " + Resources.MainForm_BotUserAgent, sb.ToString(), null, res, false);
        }
        /// <summary>
        /// Bot user-agent counts from GetBotUserAgentByUserAgent, otherwise laid out like the
        /// previous report.
        /// </summary>
        private void botUserAgentusingUserAgentHeaderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Statistics stats = getStatistics();

            if (stats == null)
            {
                MessageBox.Show(this, Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            Dictionary<string, int> res = stats.GetBotUserAgentByUserAgent();

            StringBuilder sb = new StringBuilder(100);
            sb.AppendLine("Bot User Agent\t\tCount");
            foreach (string key in res.Keys)
            {
                sb.AppendFormat("{0}\t\t{1}\r\n", key, res[key]);
            }
            StatisticsForm.ShowStatistics(Resources.MainForm_Statistics + " - " + Resources.MainForm_BotUserAgentByUserAgent, sb.ToString(), null, res, false);
        }
        /// <summary>
        /// Bot name counts from GetBotNameByUserAgent, using single-tab rows and null widths.
        /// </summary>
        private void botNameusingUserAgentHeaderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Statistics stats = getStatistics();

            if (stats == null)
            {
                MessageBox.Show(this, Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            Dictionary<string, int> res = stats.GetBotNameByUserAgent();

            StringBuilder sb = new StringBuilder(100);
            sb.AppendLine("Bot Name\tCount");
            foreach (string key in res.Keys)
            {
                sb.AppendFormat("{0}\t{1}\r\n", key, res[key]);
            }
            StatisticsForm.ShowStatistics(Resources.MainForm_Statistics + " - " + Resources.MainForm_BotNameByUserAgent, sb.ToString(), null, res, false);
        }
        /// <summary>
        /// Per-day request counts broken down by file type within a chosen date range.
        /// </summary>
        private void fileTypesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Statistics stats = getStatistics();

            if (stats == null)
            {
                MessageBox.Show(this, Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            DateTime startDate = DateTime.MinValue;
            DateTime endDate = DateTime.MaxValue;

            if (!ShowDateTimeForm2(7, out startDate, out endDate))
            {
                return;
            }

            Dictionary<DateTime, Dictionary<string, int>> ret = stats.GetPageTypeCounts(startDate, endDate);
            StringBuilder sb = new StringBuilder(100);
            // There are 18 header columns: the date followed by 17 types. "Oth" is the header for
            // the "OTHER" key read below.
            sb.Append("Date\tROOT\tPHP\tHTML\tJS\tJPG\tPNG\tGIF\tCSS\tPDF\t" +
                                  "Oth\tASP\tASPX\tSWF\tMP3\tZIP\tRAR\t" +
                                  "TXT\r\n");
            // One width per header column, 20 for the date and 10 for each type, so the array must
            // grow with any new column.
            int[] cols = { 20, 10, 10, 10, 10, 10, 10, 10, 10, 10, 
                            10, 10, 10, 10, 10, 10, 10, 10 };

            foreach (DateTime key in ret.Keys)
            {
                // Placeholders {0} to {17} map to the date and then the 17 type keys in header
                // order. Every day's inner dictionary must hold all 17 keys, or the indexer throws
                // KeyNotFoundException.
                sb.AppendFormat("{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}\t{7}\t{8}\t{9}\t{10}\t" +
                                       "{11}\t{12}\t{13}\t{14}\t{15}\t{16}\t{17}\r\n", key.ToString("dd-MM-yyyy"),
                                       ret[key]["ROOT"],
                                       ret[key]["PHP"],
                                       ret[key]["HTML"], ret[key]["JS"], ret[key]["JPG"],
                                       ret[key]["PNG"], ret[key]["GIF"], ret[key]["CSS"],
                                       ret[key]["PDF"], ret[key]["OTHER"], ret[key]["ASP"],
                                       ret[key]["ASPX"], ret[key]["SWF"], ret[key]["MP3"],
                                       ret[key]["ZIP"], ret[key]["RAR"], ret[key]["TXT"]);
            }
            // The nested per-day dictionary is passed with the text, as in the IPv4 and IPv6
            // report.
            StatisticsForm.ShowStatistics(Resources.MainForm_Statistics + " - " + Resources.MainForm_FileTypes, sb.ToString(), cols, ret, false);
        }
        /// <summary>
        /// Page counts within a chosen date range.
        /// </summary>
        private void pagesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Statistics stats = getStatistics();

            if (stats == null)
            {
                MessageBox.Show(this, Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            DateTime startDate = DateTime.MinValue;
            DateTime endDate = DateTime.MaxValue;

            if (!ShowDateTimeForm2(7, out startDate, out endDate))
            {
                return;
            }

            Dictionary<string, int> res = stats.GetPagesCount(startDate, endDate);

            StringBuilder sb = new StringBuilder(100);
            sb.AppendLine("Page\t\tCount");
            foreach (string key in res.Keys)
            {
                sb.AppendFormat("{0}\t\t{1}\r\n", key, res[key]);
            }
            StatisticsForm.ShowStatistics(Resources.MainForm_Statistics + " - " + Resources.MainForm_PageCounts, sb.ToString(), new int[] { 60, 15 }, res, false);
        }
        /// <summary>
        /// Search-term counts over the whole log, using three tabs between columns in both the
        /// header and the rows.
        /// </summary>
        private void searchTermsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Statistics stats = getStatistics();

            if (stats == null)
            {
                MessageBox.Show(this, Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            Dictionary<string, int> res = stats.GetSearchTerms();

            StringBuilder sb = new StringBuilder(100);
            sb.AppendLine("Search Terms\t\t\tCount");
            foreach (string key in res.Keys)
            {
                sb.AppendFormat("{0}\t\t\t{1}\r\n", key, res[key]);
            }
            StatisticsForm.ShowStatistics(Resources.MainForm_Statistics + " - " + Resources.MainForm_SearchTerms, sb.ToString(), new int[] { 70, 20 }, res, false);
        }
        /// <summary>
        /// Visit counts by IP address within a chosen date range. The rows use three tabs while the
        /// header uses two.
        /// </summary>
        private void visitsCountToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Statistics stats = getStatistics();

            if (stats == null)
            {
                MessageBox.Show(this, Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            DateTime startDate = DateTime.MinValue;
            DateTime endDate = DateTime.MaxValue;

            if (!ShowDateTimeForm2(7, out startDate, out endDate))
            {
                return;
            }

            Dictionary<string, int> res = stats.GetVisitsCount(startDate, endDate);

            StringBuilder sb = new StringBuilder(100);
            sb.AppendLine("IP Address\t\tCount");
            foreach (string key in res.Keys)
            {
                sb.AppendFormat("{0}\t\t\t{1}\r\n", key, res[key]);
            }
            StatisticsForm.ShowStatistics(Resources.MainForm_Statistics + " - " + Resources.MainForm_VisitCountbyIP, sb.ToString(), new int[] { 50, 15 }, res, false);
        }
        /// <summary>
        /// Hit counts by IP address within a chosen date range, laid out like the visits report.
        /// </summary>
        private void hitsCountToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Statistics stats = getStatistics();

            if (stats == null)
            {
                MessageBox.Show(this, Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            DateTime startDate = DateTime.MinValue;
            DateTime endDate = DateTime.MaxValue;

            if (!ShowDateTimeForm2(7, out startDate, out endDate))
            {
                return;
            }

            Dictionary<string, int> res = stats.GetHitsCount(startDate, endDate);

            StringBuilder sb = new StringBuilder(100);
            sb.AppendLine("IP Address\t\tHit Count");
            foreach (string key in res.Keys)
            {
                sb.AppendFormat("{0}\t\t\t{1}\r\n", key, res[key]);
            }
            StatisticsForm.ShowStatistics(Resources.MainForm_Statistics + " - " + Resources.MainForm_HitsCountbyIP, sb.ToString(), new int[] { 50, 15 }, res, false);
        }
        /// <summary>
        /// Referrer visit counts over the whole log, with no date prompt and 50 and 15 column
        /// widths.
        /// </summary>
        private void referrerVisitsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Statistics stats = getStatistics();

            if (stats == null)
            {
                MessageBox.Show(this, Resources.MainForm_NoLogOpenReport, "http Logs Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            Dictionary<string, int> res = stats.GetReferrerVisits();

            StringBuilder sb = new StringBuilder(100);
            sb.AppendLine("Referrer\t\tCount");
            foreach (string key in res.Keys)
            {
                sb.AppendFormat("{0}\t\t\t{1}\r\n", key, res[key]);
            }
            StatisticsForm.ShowStatistics(Resources.MainForm_Statistics + " - " + Resources.MainForm_ReferrerVisits, sb.ToString(), new int[] { 50, 15 }, res, false);
        }
        #endregion
    }
}
