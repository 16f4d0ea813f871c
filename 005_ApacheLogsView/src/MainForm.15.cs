using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GARVEDEX.Parser;

namespace ApacheLogsView
{
    public partial class MainForm
    {
        // GAP(7): report data source and the world map report.
        internal List<LogLine> getActiveLogLineList_Reports()
        {
            throw new NotImplementedException("GAP(7)");
        }

        private void setReportStatisticsDS()
        {
            throw new NotImplementedException("GAP(7)");
        }

        private void worldToolStripMenuItem_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("GAP(7)");
        }

        private void reportSourceFilteredDataToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            throw new NotImplementedException("GAP(7)");
        }
    }
}
