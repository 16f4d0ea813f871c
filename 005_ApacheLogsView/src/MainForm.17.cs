using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GARVEDEX.Parser;

namespace ApacheLogsView
{
    public partial class MainForm
    {
        // GAP(9): about, unlock code, updates.
        private void checkupdate()
        {
            throw new NotImplementedException("GAP(9)");
        }

        private void callHome()
        {
            throw new NotImplementedException("GAP(9)");
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("GAP(9)");
        }

        private void unlockCodeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("GAP(9)");
        }
    }
}
