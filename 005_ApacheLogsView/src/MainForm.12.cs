using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GARVEDEX.Parser;

namespace ApacheLogsView
{
    public partial class MainForm
    {
        // GAP(4): logs, tabs, lists, refresh, sort, find, copy, split.
        private Search currentSearch;

        private bool addLog(LoggerInfo li)
        {
            throw new NotImplementedException("GAP(4)");
        }

        private bool addLog(string filename, bool accesslog, bool append, RemoteInfo ri)
        {
            throw new NotImplementedException("GAP(4)");
        }

        private DummyListView getCurrentListView()
        {
            throw new NotImplementedException("GAP(4)");
        }

        private LoggerInfo getCurrentLoggerInfo()
        {
            throw new NotImplementedException("GAP(4)");
        }

        private List<LogLine> getActiveLogLineList()
        {
            throw new NotImplementedException("GAP(4)");
        }

        private List<LogLine> getActiveLogLineList_Filtered()
        {
            throw new NotImplementedException("GAP(4)");
        }

        private string getCurrentLogName()
        {
            throw new NotImplementedException("GAP(4)");
        }

        private void RefreshLists()
        {
            throw new NotImplementedException("GAP(4)");
        }

        private void _updateListViewItemsCount(int total, int shown)
        {
            throw new NotImplementedException("GAP(4)");
        }

        private void ClipboardCopy(Control control, string text)
        {
            throw new NotImplementedException("GAP(4)");
        }

        private void tabControl1_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            throw new NotImplementedException("GAP(4)");
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            throw new NotImplementedException("GAP(4)");
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            throw new NotImplementedException("GAP(4)");
        }

        private void MainForm_DragEnter(object sender, DragEventArgs e)
        {
            throw new NotImplementedException("GAP(4)");
        }

        private void MainForm_DragDrop(object sender, DragEventArgs e)
        {
            throw new NotImplementedException("GAP(4)");
        }

        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("GAP(4)");
        }

        private void countListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("GAP(4)");
        }

        private void iPAddressToCountryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("GAP(4)");
        }

        private void iPAddressToHostToolStripMenuItem_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("GAP(4)");
        }

        private void showHideGeneralToolStripMenuItem_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("GAP(4)");
        }

        private void showHideFilterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("GAP(4)");
        }

        private void showHideSortToolStripMenuItem_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("GAP(4)");
        }

        private void showHideFunctionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("GAP(4)");
        }

        private void splitLogFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("GAP(4)");
        }

        private void tabControl1_CloseButtonClick(object sender, EventArgs e)
        {
            throw new NotImplementedException("GAP(4)");
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            throw new NotImplementedException("GAP(4)");
        }

        private void toolStripBtnFind_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("GAP(4)");
        }

        private void toolStripBtnRefresh_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("GAP(4)");
        }

        private void toolStripBtnScroll_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("GAP(4)");
        }

        private void toolStripBtnSplitLog_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("GAP(4)");
        }

        private void toolStripRefreshNow_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("GAP(4)");
        }

        private void toolStripSplitButtonSort_ButtonClick(object sender, EventArgs e)
        {
            throw new NotImplementedException("GAP(4)");
        }

        private void SOToolStripMenuItem_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("GAP(4)");
        }

        private void tsBtnSortAsc_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("GAP(4)");
        }
    }
}
