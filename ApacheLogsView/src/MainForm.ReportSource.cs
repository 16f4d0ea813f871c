using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GARVEDEX.Parser;
using ApacheLogsView.Properties;

namespace ApacheLogsView
{
    public partial class MainForm
    {
        /// <summary>
        /// The lines the reports are made from: with prefs.repFull all lines of the current log,
        /// else the filtered ones. Null when no log is open.
        /// </summary>
        internal List<LogLine> getActiveLogLineList_Reports()
        {
            return prefs.repFull ? getActiveLogLineList() : getActiveLogLineList_Filtered();
        }

        /// <summary>Shows the saved data source of the reports, statistics and graphs in their menus.</summary>
        private void setReportStatisticsDS()
        {
            reportSourceFilteredDataToolStripMenuItem.Checked = !prefs.repFull;
            statisticsSourceFilteredDataToolStripMenuItem.Checked = !prefs.statFull;
            graphSourceFilteredDataToolStripMenuItem.Checked = !prefs.graphFull;
        }

        /// <summary>
        /// Visits per country on the world map; the date-range item first asks for the days.
        /// </summary>
        private void worldToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<LogLine> liLogLines_Reports = getActiveLogLineList_Reports();

            if (liLogLines_Reports == null)
            {
                MessageBox.Show(this, Resources.MainForm_NoLogOpenReport, "http Logs Viewer",
                                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            bool range = sender == visualCountryVisitsstartDateToolStripMenuItem;
            DateTime dtStart = DateTime.Now;
            DateTime dtEnd = DateTime.Now;
            if (range && !ShowDateTimeForm2(30, out dtStart, out dtEnd))
                return;

            RunThread(delegate
            {
                List<LogLine> liLogLines = new List<LogLine>();
                foreach (LogLine ll in liLogLines_Reports)
                {
                    if (!range || (ll.dt >= dtStart && ll.dt <= dtEnd))
                        liLogLines.Add(ll);
                }
                if (liLogLines.Count == 0)
                {
                    this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox), Resources.MainForm_NoMatches, "http Logs Viewer");
                    return;
                }
                string dtStr = range ? " (from: " + dtStart.ToString("dd/MMM/yyyy") + " to " + dtEnd.ToString("dd/MMM/yyyy") + ")" : string.Empty;
                ShowReportForm(liLogLines, REP_ReportVisitCountry, Resources.MainForm_Report_GeoCountryVisits + dtStr, false);
            });
        }

        private void reportSourceFilteredDataToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            // A checked item means reports use the filtered data, so repFull is false.
            prefs.repFull = !reportSourceFilteredDataToolStripMenuItem.Checked;
        }
    }
}
