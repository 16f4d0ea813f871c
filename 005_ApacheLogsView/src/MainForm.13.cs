using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GARVEDEX.Parser;

namespace ApacheLogsView
{
    public partial class MainForm
    {
        // GAP(5): filter toolbars.
        private void _AssignFilter(Filter f)
        {
            throw new NotImplementedException("GAP(5)");
        }

        private void IEIDateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("GAP(5)");
        }

        private void IEIToolStripMenuItem_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("GAP(5)");
        }

        private void toolStripDDBtnRequestType_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("GAP(5)");
        }

        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("GAP(5)");
        }

        private void botsToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("GAP(5)");
        }

        private void botsbyUserAgentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("GAP(5)");
        }

        private void countryToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("GAP(5)");
        }

        private void topIPAddressesToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("GAP(5)");
        }

        private void errorIPAddressesToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("GAP(5)");
        }

        private void clearToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("GAP(5)");
        }

        private void showHideAdvancedFilterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("GAP(5)");
        }
    }
}
